/*
 * Renders the detail widget for one stretch record: InvokeAsync loads the record and its detail
 * rows by the same id through two injected services, wraps them in a view model and passes it to
 * Default.cshtml.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Records.Dtos;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Widgets;

namespace Zalvotia.Ics.Stretch.Web.Components.Stretch.StretchDetailWidget;

[Widget(StyleFiles = new[] { "~/Components/Stretch/StretchDetailWidget/index.css" })]
public class StretchDetailWidgetViewComponent : AbpViewComponent
{
    private readonly IStretchRecordAppService _recordService;
    private readonly IStretchDetailAppService _detailService;

    public StretchDetailWidgetViewComponent(
        IStretchRecordAppService recordService,
        IStretchDetailAppService detailService)
    {
        _recordService = recordService;
        _detailService = detailService;
    }

    public async Task<IViewComponentResult> InvokeAsync(System.Guid id)
    {
        // The record is awaited before the details are requested, so the two calls run in turn,
        // not in parallel.
        var viewModel = new StretchHomeWidgetViewModel
        {
            ViewModel = await _recordService.GetAsync(id),
            Details = await _detailService.GetAllListAsync(id)
        };
        return View("~/Components/Stretch/StretchDetailWidget/Default.cshtml", viewModel);
    }
}
/// <summary>
/// A separate type from the same-named class in the StretchHomeWidget namespace.
/// </summary>
public class StretchHomeWidgetViewModel
{
    public StretchRecordDto ViewModel { get; set; }
    public List<StretchDetailDto> Details { get; set; }
}
