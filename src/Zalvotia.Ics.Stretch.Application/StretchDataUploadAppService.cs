/*
 * Accepts an uploaded stretch record and can first delete earlier records of the same device and
 * bridge, together with their details. It then stamps the server time, derives the qualified flag
 * from the details, and hands the input to StretchRecordAppService.CreateAsync.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.Stretch.EntityFrameworkCore;
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch;

public class StretchDataUploadAppService : IStretchDataUploadAppService, ITransientDependency
{
    private readonly StretchDbContext _db;
    private readonly StretchRecordAppService _recordService;

    public StretchDataUploadAppService(StretchDbContext db, StretchRecordAppService recordService)
    {
        _db = db;
        _recordService = recordService;
    }

    /// <summary>
    /// The record is qualified when every detail is; ServerTime is the time of the upload.
    /// </summary>
    public async Task<StretchRecordDto> CreateAsync(CreateUpdateStretchRecordDto input, bool isReplace)
    {
        if (isReplace)
        {
            var oldRecords = await _db.StretchRecords.Where(r => r.DeviceNo == input.DeviceNo && r.BridgeNo == input.BridgeNo).ToListAsync();
            var oldIds = oldRecords.Select(r => r.Id).ToList();
            // Details go before their records. Nothing is saved in this method: both removals stay
            // pending in the tracked context until a later SaveChanges on it.
            _db.StretchDetails.RemoveRange(_db.StretchDetails.Where(d => oldIds.Contains(d.RecordId)));
            _db.StretchRecords.RemoveRange(oldRecords);
        }
        // Overwrites any time the client sent.
        input.ServerTime = DateTime.Now;
        // All over an empty Details list is true, so a record with no details counts as qualified.
        input.IsQualified = input.Details.All(StretchRecordAppService.IsQualified);
        return await _recordService.CreateAsync(input);
    }
}
