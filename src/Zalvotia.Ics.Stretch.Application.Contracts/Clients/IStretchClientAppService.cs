/*
 * Defines reading, creating and updating of tensioning devices, plus a name-ordered page and an
 * unpaged full list for pickers.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.Stretch.Clients.Dtos;

namespace Zalvotia.Ics.Stretch.Clients;

/// <summary>
/// 张拉设备
/// </summary>
public interface IStretchClientAppService
{
    Task<StretchClientDto> GetAsync(Guid id);
    Task<StretchClientDto> CreateAsync(CreateUpdateStretchClientDto input);
    Task<StretchClientDto> UpdateAsync(Guid id, CreateUpdateStretchClientDto input);
    Task<PagedResultDto<StretchClientDto>> GetListAsync(PagedAndSortedResultRequestDto input);
    Task<ListResultDto<StretchClientDto>> GetAllListAsync();
}
