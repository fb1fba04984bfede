/*
 * Loads one stretch record and its detail rows for a read-only modal: the record id arrives on the
 * GET request, the record is fetched and mapped to a view model, and the detail rows are fetched
 * separately with that same id.
 */
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Records.Dtos;
using Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.RecordJGZG.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.ObjectMapping;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.RecordJGZG;

[Authorize]
public class DetailModalModel : StretchPageModel
{
    private readonly IStretchRecordAppService _recordService;
    private readonly IStretchDetailAppService _detailService;
    /// <summary>
    /// Bound on GET too, so the id from the query string is set before OnGetAsync runs; it is also
    /// rendered as a hidden field.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public DetailStretchRecordViewModel ViewModel { get; set; }
    [BindProperty]
    public List<StretchDetailDto> Details { get; set; }
    public DetailModalModel(IStretchRecordAppService recordService, IStretchDetailAppService detailService)
    {
        _recordService = recordService;
        _detailService = detailService;
    }


    public virtual async Task OnGetAsync()
    {
        var dto = await _recordService.GetAsync(Id);
        ViewModel = ObjectMapper.Map<StretchRecordDto, DetailStretchRecordViewModel>(dto);
        Details = await _detailService.GetAllListAsync(Id);
    }
}
