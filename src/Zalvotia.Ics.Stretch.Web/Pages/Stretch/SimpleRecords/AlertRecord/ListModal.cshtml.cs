/*
 * Pairs each open alert record with its unqualified details for the simple view's alert modal,
 * loading the details one record at a time.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.SimpleRecords.AlertRecord;

/// <summary>
/// The alert badge's modal in simple view mode: the open alerts, each with its unqualified details.
/// </summary>
[Authorize]
public class ListModalModel : StretchPageModel
{
    private readonly IStretchRecordAppService _recordService;
    private readonly IStretchDetailAppService _detailService;

    public List<(StretchRecordDto Record, List<StretchDetailDto> Details)> Alerts { get; } = new();

    public ListModalModel(IStretchRecordAppService recordService, IStretchDetailAppService detailService)
    {
        _recordService = recordService;
        _detailService = detailService;
    }

    public virtual async Task OnGetAsync()
    {
        // Uses the same filter and 1000-record cap as the normal alert modal.
        var result = await _recordService.GetListAsync(new GetStretchRecordListInput { IsQualified = 0, IsClosed = 0, MaxResultCount = 1000 });
        foreach (var record in result.Items)
        {
            // Each record costs one more service call, so 1000 open alerts mean 1000 extra detail
            // queries.
            var details = await _detailService.GetAllListAsync(record.Id);
            // FindAll returns a new list. A record whose details are all qualified is still
            // listed, with an empty list.
            Alerts.Add((record, details.FindAll(d => !d.IsQualified)));
        }
    }
}
