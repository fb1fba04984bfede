/*
 * Reads stored duct details and maps them to DTOs; it never writes. Details are created only
 * through the record service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;
using Volo.Abp.ObjectMapping;
using Zalvotia.Ics.Stretch.EntityFrameworkCore;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch.Records;

public class StretchDetailAppService : IStretchDetailAppService, ITransientDependency
{
    private readonly StretchDbContext _db;
    private readonly IObjectMapper _mapper;

    public StretchDetailAppService(StretchDbContext db, IObjectMapper mapper)
    {
        _db = db;
        _mapper = mapper;
    }

    public async Task<StretchDetailDto> GetAsync(Guid id)
    {
        // SingleAsync throws when the id matches no detail.
        return _mapper.Map<StretchDetail, StretchDetailDto>(await _db.StretchDetails.SingleAsync(d => d.Id == id));
    }

    public async Task<List<StretchDetailDto>> GetAllListAsync(Guid recordId)
    {
        // Sorted by time and then by HoleLocation as text, so "N10" comes before "N2".
        var items = await _db.StretchDetails.Where(d => d.RecordId == recordId)
            .OrderBy(d => d.RecordTime).ThenBy(d => d.HoleLocation).ToListAsync();
        return _mapper.Map<List<StretchDetail>, List<StretchDetailDto>>(items);
    }
}
