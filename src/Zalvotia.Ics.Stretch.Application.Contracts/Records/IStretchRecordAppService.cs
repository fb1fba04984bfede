/*
 * Defines three services. The record service has two update overloads chosen by input type: a full
 * overwrite, and a header-and-extra-properties edit. It also offers closing, a filtered page and a
 * per-device report. The detail service is read-only, either by id or by parent record. The
 * temporary detail service creates, updates, reads and pages rows.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch.Records;

/// <summary>
/// 张拉记录
/// </summary>
public interface IStretchRecordAppService
{
    Task<StretchRecordDto> GetAsync(Guid id);
    Task<StretchRecordDto> CreateAsync(CreateUpdateStretchRecordDto input);
    /// <summary>
    /// This full overload maps every header field of the input onto the record, but leaves its
    /// details untouched.
    /// </summary>
    Task<StretchRecordDto> UpdateAsync(Guid id, CreateUpdateStretchRecordDto input);
    /// <summary>
    /// This narrower overload changes four header fields and merges extra properties.
    /// </summary>
    Task<StretchRecordDto> UpdateAsync(Guid id, UpdateStretchRecordDto input);
    /// <summary>
    /// Takes each closing field separately and overwrites all of them, so passing false for
    /// isClosed reopens the record.
    /// </summary>
    Task CloseAsync(Guid id, bool isClosed, Guid? closerId, string closerName, DateTime closeTime, string reason, string treatmentMethod, string result);
    Task<PagedResultDto<StretchRecordDto>> GetListAsync(GetStretchRecordListInput input);
    /// <summary>
    /// Returns one row per device; both bounds are inclusive.
    /// </summary>
    Task<List<StretchRecordReportDto>> GetReportAsync(DateTime startTime, DateTime endTime);
}

/// <summary>
/// 张拉明细
/// </summary>
public interface IStretchDetailAppService
{
    Task<StretchDetailDto> GetAsync(Guid id);
    /// <summary>
    /// Returns the details of one record, sorted by time and then by hole location; an unknown
    /// record gives an empty list.
    /// </summary>
    Task<List<StretchDetailDto>> GetAllListAsync(Guid recordId);
}

/// <summary>
/// 临时张拉明细
/// </summary>
public interface IStretchTemporaryDetailAppService
{
    Task<StretchTemporaryDetailDto> GetAsync(Guid id);
    Task<StretchTemporaryDetailDto> CreateAsync(CreateStretchTemporaryDetailDto input);
    Task<StretchTemporaryDetailDto> UpdateAsync(Guid id, UpdateStretchTemporaryDetailDto input);
    Task<PagedResultDto<StretchTemporaryDetailDto>> GetListAsync(GetStretchTemporaryDetailListInput input);
}
