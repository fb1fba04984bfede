/*
 * Backs a detail modal for one stretch record. OnGetAsync loads the record, the list of detail
 * rows fetched with the same Id, and a close form built from the record the same way the close
 * modal builds it. OnPostAsync handles that close form only: it stamps the current user when
 * IsClosed is set and clears the closer otherwise, then calls CloseAsync with the server's current
 * local time.
 */
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Records.Dtos;
using Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchRecord.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchRecord;

[Authorize]
public class DetailModalModel : StretchPageModel
{
    private readonly IStretchRecordAppService _recordService;
    private readonly IStretchDetailAppService _detailService;

    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }
    [BindProperty]
    public StretchRecordDto ViewModel { get; set; }
    [BindProperty]
    public List<StretchDetailDto> Details { get; set; }
    [BindProperty]
    public CloseStretchRecordViewModel CloseModel { get; set; }

    public DetailModalModel(IStretchRecordAppService recordService, IStretchDetailAppService detailService)
    {
        _recordService = recordService;
        _detailService = detailService;
    }

    public virtual async Task OnGetAsync()
    {
        var data = await _recordService.GetAsync(Id);
        ViewModel = data;

        // Details are requested with the record's own Id, so this list belongs to the record that
        // is shown.
        Details = await _detailService.GetAllListAsync(Id);

        CloseModel = new CloseStretchRecordViewModel();
        CloseModel.IsClosed = data.IsClosed;
        if (data.IsClosed)
        {
            CloseModel.CloserId = data.CloserId;
            CloseModel.CloserName = data.CloserName;
            CloseModel.CloseTime = data.CloseTime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        CloseModel.Reason = data.Reason;
        CloseModel.TreatmentMethod = data.TreatmentMethod;
        CloseModel.Result = data.Result;
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        if (CloseModel.IsClosed)
        {
            CloseModel.CloserId = CurrentUser.Id;
            CloseModel.CloserName = CurrentUser.Name;
        }
        else
        {
            // Reopening stores Guid.Empty and an empty name rather than null, so a reopened record
            // still carries a non-null closer id.
            CloseModel.CloserId = Guid.Empty;
            CloseModel.CloserName = "";
        }
        await _recordService.CloseAsync(Id, CloseModel.IsClosed, CloseModel.CloserId, CloseModel.CloserName, DateTime.Now, CloseModel.Reason, CloseModel.TreatmentMethod, CloseModel.Result);
        return NoContent();
    }
}
