// Stands in for Volo.Abp.Ddd.Application.Contracts: the paging request and result DTOs.
using System.Collections.Generic;

namespace Volo.Abp.Application.Dtos;

public class PagedResultRequestDto
{
    public int SkipCount { get; set; }
    /// <summary>
    /// This stub has no range check. ABP validates MaxResultCount against
    /// PagedResultRequestDto.MaxMaxResultCount.
    /// </summary>
    public int MaxResultCount { get; set; } = 10;
}

public class PagedAndSortedResultRequestDto : PagedResultRequestDto
{
    public string Sorting { get; set; }
}

public class ListResultDto<T>
{
    public IReadOnlyList<T> Items { get; set; } = [];

    public ListResultDto()
    {
    }

    public ListResultDto(IReadOnlyList<T> items) => Items = items;
}

public class PagedResultDto<T> : ListResultDto<T>
{
    public long TotalCount { get; set; }

    public PagedResultDto()
    {
    }

    public PagedResultDto(long totalCount, IReadOnlyList<T> items) : base(items) => TotalCount = totalCount;
}
