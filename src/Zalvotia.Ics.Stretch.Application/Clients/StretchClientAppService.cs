/*
 * Reads and writes tensioning devices directly through StretchDbContext and maps them to DTOs with
 * IObjectMapper. Every method works on one context instance per service instance and saves
 * immediately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Volo.Abp.ObjectMapping;
using Zalvotia.Ics.Stretch.Clients.Dtos;
using Zalvotia.Ics.Stretch.EntityFrameworkCore;

namespace Zalvotia.Ics.Stretch.Clients;

public class StretchClientAppService : IStretchClientAppService, ITransientDependency
{
    private readonly StretchDbContext _db;
    private readonly IObjectMapper _mapper;

    public StretchClientAppService(StretchDbContext db, IObjectMapper mapper)
    {
        _db = db;
        _mapper = mapper;
    }

    public async Task<StretchClientDto> GetAsync(Guid id)
    {
        // SingleAsync throws when no device has this id, so callers get an error rather than null.
        return _mapper.Map<StretchClient, StretchClientDto>(await _db.StretchClients.SingleAsync(c => c.Id == id));
    }

    public async Task<StretchClientDto> CreateAsync(CreateUpdateStretchClientDto input)
    {
        var client = _mapper.Map<CreateUpdateStretchClientDto, StretchClient>(input);
        // The Id is assigned after mapping, so any Id the mapper might set is always replaced.
        client.Id = Guid.NewGuid();
        _db.StretchClients.Add(client);
        await _db.SaveChangesAsync();
        return _mapper.Map<StretchClient, StretchClientDto>(client);
    }

    public async Task<StretchClientDto> UpdateAsync(Guid id, CreateUpdateStretchClientDto input)
    {
        var client = await _db.StretchClients.SingleAsync(c => c.Id == id);
        // Maps onto the tracked entity, so SaveChangesAsync writes only the columns that change
        // tracking sees as altered.
        _mapper.Map(input, client);
        await _db.SaveChangesAsync();
        return _mapper.Map<StretchClient, StretchClientDto>(client);
    }

    public async Task<PagedResultDto<StretchClientDto>> GetListAsync(PagedAndSortedResultRequestDto input)
    {
        // Sorting by Name before paging keeps pages consistent, though devices with equal names
        // have no fixed order between them.
        var query = _db.StretchClients.OrderBy(c => c.Name);
        // Worked example: SkipCount 20 and MaxResultCount 10 return the 21st to 30th devices by
        // name.
        var items = await query.Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
        // The total comes from a second query over all devices, not just the page.
        return new PagedResultDto<StretchClientDto>(await query.CountAsync(), _mapper.Map<List<StretchClient>, List<StretchClientDto>>(items));
    }

    public async Task<ListResultDto<StretchClientDto>> GetAllListAsync()
    {
        var items = await _db.StretchClients.OrderBy(c => c.Name).ToListAsync();
        return new ListResultDto<StretchClientDto>(_mapper.Map<List<StretchClient>, List<StretchClientDto>>(items));
    }
}
