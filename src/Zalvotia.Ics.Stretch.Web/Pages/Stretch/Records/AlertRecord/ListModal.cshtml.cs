/*
 * Fills the alert modal with the records that the record service returns for IsQualified 0 and
 * IsClosed 0.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.AlertRecord;

/// <summary>
/// The alert badge's modal: the open alerts (unqualified records not closed), newest first.
/// </summary>
[Authorize]
public class ListModalModel : StretchPageModel
{
    private readonly IStretchRecordAppService _recordService;

    public IReadOnlyList<StretchRecordDto> Records { get; set; }

    public ListModalModel(IStretchRecordAppService recordService)
    {
        _recordService = recordService;
    }

    public virtual async Task OnGetAsync()
    {
        // Only one page of at most 1000 is read and TotalCount is ignored, so any open alerts
        // beyond 1000 are not shown.
        var result = await _recordService.GetListAsync(new GetStretchRecordListInput { IsQualified = 0, IsClosed = 0, MaxResultCount = 1000 });
        Records = result.Items;
    }
}
