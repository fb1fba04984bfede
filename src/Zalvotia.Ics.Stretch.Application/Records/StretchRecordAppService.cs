/*
 * Creates records together with their details, updates them in two ways, closes them, lists them
 * with filters, and counts them per device. It works on StretchDbContext directly and maps
 * entities with IObjectMapper. Extra properties are parsed from and written back to the record's
 * JSON column on update. Per-detail qualification is computed here at creation, while the record's
 * own IsQualified is taken from the input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Volo.Abp.ObjectMapping;
using Zalvotia.Ics.Stretch.EntityFrameworkCore;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch.Records;

public class StretchRecordAppService : IStretchRecordAppService, ITransientDependency
{
    /// <summary>
    /// A duct is qualified when its elongation deviates from the theory by at most 6 %.
    /// </summary>
    public static bool IsQualified(CreateStretchDetailDto detail) => Math.Abs(detail.ElongationMargin) <= 6;

    private readonly StretchDbContext _db;
    private readonly IObjectMapper _mapper;

    public StretchRecordAppService(StretchDbContext db, IObjectMapper mapper)
    {
        _db = db;
        _mapper = mapper;
    }

    public async Task<StretchRecordDto> GetAsync(Guid id)
    {
        return _mapper.Map<StretchRecord, StretchRecordDto>(await _db.StretchRecords.SingleAsync(r => r.Id == id));
    }

    /// <summary>
    /// Stores the record as given and its details, each qualified by its elongation margin.
    /// </summary>
    public async Task<StretchRecordDto> CreateAsync(CreateUpdateStretchRecordDto input)
    {
        // The record's own IsQualified is copied from the input, not derived from the details'
        // flags below.
        var record = _mapper.Map<CreateUpdateStretchRecordDto, StretchRecord>(input);
        // The Id is assigned before the loop because each detail's RecordId copies it.
        record.Id = Guid.NewGuid();
        _db.StretchRecords.Add(record);
        foreach (var item in input.Details)
        {
            var detail = _mapper.Map<CreateStretchDetailDto, StretchDetail>(item);
            detail.Id = Guid.NewGuid();
            detail.RecordId = record.Id;
            // For example, a margin of -5.5 gives true, 6.0 gives true and 6.01 gives false.
            detail.IsQualified = IsQualified(item);
            _db.StretchDetails.Add(detail);
        }
        // A single SaveChangesAsync writes the record and all its details together, so a failure
        // stores none of them.
        await _db.SaveChangesAsync();
        return _mapper.Map<StretchRecord, StretchRecordDto>(record);
    }

    public async Task<StretchRecordDto> UpdateAsync(Guid id, CreateUpdateStretchRecordDto input)
    {
        var record = await _db.StretchRecords.SingleAsync(r => r.Id == id);
        // Overwrites every mapped header field, including the closing fields. Existing details are
        // neither changed nor removed.
        _mapper.Map(input, record);
        await _db.SaveChangesAsync();
        return _mapper.Map<StretchRecord, StretchRecordDto>(record);
    }

    /// <summary>
    /// Changes the header fields and sets each given extra property, keeping the others.
    /// </summary>
    public async Task<StretchRecordDto> UpdateAsync(Guid id, UpdateStretchRecordDto input)
    {
        var record = await _db.StretchRecords.SingleAsync(r => r.Id == id);
        record.ContractingUnit = input.ContractingUnit;
        record.SupervisionUnit = input.SupervisionUnit;
        record.Project = input.Project;
        record.Strength = input.Strength;
        // Starts from the stored dictionary so that keys absent from the input survive the update.
        var properties = StretchApplicationAutoMapperProfile.ReadExtraProperties(record.ExtraProperties);
        foreach (var item in input.ExtraProperties)
        {
            // A null value stores null, and other values store their ToString text. Setting a key
            // that already exists replaces it.
            properties[item.Key] = item.Value?.ToString();
        }
        // The whole dictionary is serialized back, replacing the previous JSON text.
        record.ExtraProperties = JsonSerializer.Serialize(properties);
        await _db.SaveChangesAsync();
        return _mapper.Map<StretchRecord, StretchRecordDto>(record);
    }

    public async Task CloseAsync(Guid id, bool isClosed, Guid? closerId, string closerName, DateTime closeTime, string reason, string treatmentMethod, string result)
    {
        // SingleAsync throws for an unknown id before any field changes.
        var record = await _db.StretchRecords.SingleAsync(r => r.Id == id);
        record.IsClosed = isClosed;
        record.CloserId = closerId;
        record.CloserName = closerName;
        record.CloseTime = closeTime;
        record.Reason = reason;
        record.TreatmentMethod = treatmentMethod;
        record.Result = result;
        await _db.SaveChangesAsync();
    }

    public async Task<PagedResultDto<StretchRecordDto>> GetListAsync(GetStretchRecordListInput input)
    {
        // Each filter below adds a Where clause, so all the given conditions must hold together.
        var query = _db.StretchRecords.AsQueryable();
        if (input.StartTime.HasValue)
        {
            query = query.Where(r => r.RecordTime >= input.StartTime.Value);
        }
        if (input.EndTime.HasValue)
        {
            query = query.Where(r => r.RecordTime <= input.EndTime.Value);
        }
        if (input.ClientId.HasValue)
        {
            // This looks up the client's device number in a separate query. If no client has that
            // Id, deviceNo is null and the filter compares records against null.
            var deviceNo = await _db.StretchClients.Where(c => c.Id == input.ClientId.Value).Select(c => c.DeviceNo).SingleOrDefaultAsync();
            query = query.Where(r => r.DeviceNo == deviceNo);
        }
        if (!string.IsNullOrEmpty(input.DeviceNo))
        {
            query = query.Where(r => r.DeviceNo == input.DeviceNo);
        }
        if (!string.IsNullOrEmpty(input.BridgeNo))
        {
            // Substring match, so "K12" also matches "K120".
            query = query.Where(r => r.BridgeNo.Contains(input.BridgeNo));
        }
        if (input.IsQualified >= 0)
        {
            // Example: 1 keeps qualified records, while 0 or any other non-negative value keeps
            // unqualified ones.
            query = query.Where(r => r.IsQualified == (input.IsQualified == 1));
        }
        if (input.IsClosed >= 0)
        {
            query = query.Where(r => r.IsClosed == (input.IsClosed == 1));
        }
        // Newest first; Skip and Take apply after the filters and the ordering.
        var items = await query.OrderByDescending(r => r.RecordTime).Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
        // The total counts every record that passes the filters, not just the returned page.
        return new PagedResultDto<StretchRecordDto>(await query.CountAsync(), _mapper.Map<List<StretchRecord>, List<StretchRecordDto>>(items));
    }

    public async Task<List<StretchRecordReportDto>> GetReportAsync(DateTime startTime, DateTime endTime)
    {
        // Grouping and counting run in the database. A device with three records in range, two of
        // them flagged qualified, yields RecordCount 3 and QualifiedCount 2. Devices with no
        // records in range are absent, and rows come back sorted by DeviceNo.
        return await _db.StretchRecords
            .Where(r => r.RecordTime >= startTime && r.RecordTime <= endTime)
            .GroupBy(r => r.DeviceNo)
            .Select(g => new StretchRecordReportDto { DeviceNo = g.Key, RecordCount = g.Count(), QualifiedCount = g.Count(r => r.IsQualified) })
            .OrderBy(r => r.DeviceNo)
            .ToListAsync();
    }
}
