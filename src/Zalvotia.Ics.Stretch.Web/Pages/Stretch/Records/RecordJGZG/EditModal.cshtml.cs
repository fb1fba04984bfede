/*
 * Shows a stretch record in an edit modal and saves changes: GET loads the record by id into an
 * editable view model, and POST maps the bound view model to an update DTO and updates the record
 * with the same id.
 */
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Records.Dtos;
using Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.RecordJGZG.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Volo.Abp.ObjectMapping;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.RecordJGZG;

[Authorize]
public class EditModalModel : StretchPageModel
{
    /// <summary>
    /// Round-trips through a hidden field, so the POST updates the record that GET loaded.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public EditStretchRecordViewModel ViewModel { get; set; }
    private readonly IStretchRecordAppService _recordService;

    public EditModalModel(IStretchRecordAppService recordService)
    {
        _recordService = recordService;
    }

    public virtual async Task OnGetAsync()
    {
        var dto = await _recordService.GetAsync(Id);
        ViewModel = ObjectMapper.Map<StretchRecordDto, EditStretchRecordViewModel>(dto);
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        await _recordService.UpdateAsync(Id,
                ObjectMapper.Map<EditStretchRecordViewModel, UpdateStretchRecordDto>(ViewModel)
                );
        // An empty 204 response; no page is rendered after the save.
        return NoContent();
    }
}
