/*
 * Backs a modal that shows and changes the closed state of one stretch record. OnGetAsync loads
 * the record by the bound Id and copies its close fields into the view model. OnPostAsync sends
 * the posted values back through CloseAsync, taking the closer and the close time from the server
 * side rather than from the form.
 */
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchRecord.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchRecord;

[Authorize]
public class CloseModalModel : StretchPageModel
{
    private readonly IStretchRecordAppService _service;

    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public CloseStretchRecordViewModel ViewModel { get; set; }

    public CloseModalModel(IStretchRecordAppService service)
    {
        _service = service;
    }

    public virtual async Task OnGetAsync()
    {
        var data = await _service.GetAsync(Id);
        ViewModel = new CloseStretchRecordViewModel();
        ViewModel.IsClosed = data.IsClosed;
        if (data.IsClosed)
        {
            ViewModel.CloserId = data.CloserId;
            ViewModel.CloserName = data.CloserName;
            // Closer and time are filled only for a closed record; for an open one they stay null,
            // so the read-only inputs render empty.
            ViewModel.CloseTime = data.CloseTime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        ViewModel.Reason = data.Reason;
        ViewModel.TreatmentMethod = data.TreatmentMethod;
        ViewModel.Result = data.Result;
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        if (ViewModel.IsClosed)
        {
            ViewModel.CloserId = CurrentUser.Id;
            ViewModel.CloserName = CurrentUser.Name;
        }
        else
        {
            ViewModel.CloserId = Guid.Empty;
            ViewModel.CloserName = "";
        }
        // DateTime.Now is the server's local time, and it is passed even when IsClosed is false;
        // the CloseTime string in the view model is never sent back.
        await _service.CloseAsync(Id, ViewModel.IsClosed, ViewModel.CloserId, ViewModel.CloserName, DateTime.Now, ViewModel.Reason, ViewModel.TreatmentMethod, ViewModel.Result);
        return NoContent();
    }
}
