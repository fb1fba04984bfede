/*
 * Reads, creates, updates and pages temporary stretch detail rows directly through
 * StretchDbContext, and converts between entities and DTOs with the ABP object mapper. Create and
 * update each recompute SubmitedTime from IsSubmited and save at once. The list applies optional
 * day, device and bridge filters, returns one page ordered newest RecordTime first, and counts
 * every filtered row for the total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Volo.Abp.ObjectMapping;
using Zalvotia.Ics.Stretch.EntityFrameworkCore;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch.Records;

public class StretchTemporaryDetailAppService : IStretchTemporaryDetailAppService, ITransientDependency
{
    private readonly StretchDbContext _db;
    private readonly IObjectMapper _mapper;

    public StretchTemporaryDetailAppService(StretchDbContext db, IObjectMapper mapper)
    {
        _db = db;
        _mapper = mapper;
    }

    public async Task<StretchTemporaryDetailDto> GetAsync(Guid id)
    {
        // SingleAsync throws when no row has this id, so an unknown id surfaces as an exception,
        // not as null.
        return _mapper.Map<StretchTemporaryDetail, StretchTemporaryDetailDto>(await _db.StretchTemporaryDetails.SingleAsync(d => d.Id == id));
    }

    public async Task<StretchTemporaryDetailDto> CreateAsync(CreateStretchTemporaryDetailDto input)
    {
        var detail = _mapper.Map<CreateStretchTemporaryDetailDto, StretchTemporaryDetail>(input);
        // The create map ignores Id, so the key is assigned here before the row is tracked.
        detail.Id = Guid.NewGuid();
        detail.SubmitedTime = detail.IsSubmited ? DateTime.Now : null;
        _db.StretchTemporaryDetails.Add(detail);
        await _db.SaveChangesAsync();
        return _mapper.Map<StretchTemporaryDetail, StretchTemporaryDetailDto>(detail);
    }

    public async Task<StretchTemporaryDetailDto> UpdateAsync(Guid id, UpdateStretchTemporaryDetailDto input)
    {
        var detail = await _db.StretchTemporaryDetails.SingleAsync(d => d.Id == id);
        // Copies the update DTO onto the tracked entity in place, so SaveChangesAsync writes only
        // the columns that changed.
        _mapper.Map(input, detail);
        // Every update that leaves IsSubmited true moves SubmitedTime to the current time, even if
        // the row was already submitted. Setting IsSubmited to false clears the time.
        detail.SubmitedTime = detail.IsSubmited ? DateTime.Now : null;
        await _db.SaveChangesAsync();
        return _mapper.Map<StretchTemporaryDetail, StretchTemporaryDetailDto>(detail);
    }

    public async Task<PagedResultDto<StretchTemporaryDetailDto>> GetListAsync(GetStretchTemporaryDetailListInput input)
    {
        var query = _db.StretchTemporaryDetails.AsQueryable();
        if (input.RecordTime.HasValue)
        {
            // Only the date part of the input counts. An input at 15:30 gives the half-open range
            // from that day's midnight up to the next midnight.
            var day = input.RecordTime.Value.Date;
            query = query.Where(d => d.RecordTime >= day && d.RecordTime < day.AddDays(1));
        }
        if (!string.IsNullOrEmpty(input.DeviceNo))
        {
            query = query.Where(d => d.DeviceNo == input.DeviceNo);
        }
        if (!string.IsNullOrEmpty(input.BridgeNo))
        {
            // The device number must match exactly, while the bridge number matches as a
            // substring.
            query = query.Where(d => d.BridgeNo.Contains(input.BridgeNo));
        }
        // With SkipCount 20 and MaxResultCount 10, this returns rows 21 to 30 of the newest-first
        // order.
        var items = await query.OrderByDescending(d => d.RecordTime).Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
        // The count runs as a second query on the filtered, unpaged query, so TotalCount covers
        // every match, not just this page.
        return new PagedResultDto<StretchTemporaryDetailDto>(await query.CountAsync(), _mapper.Map<List<StretchTemporaryDetail>, List<StretchTemporaryDetailDto>>(items));
    }
}
