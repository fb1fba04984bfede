/*
 * Modal page model that edits one temporary detail chosen by Id. GET builds the same four
 * stretch-mode choices as the create modal and loads the detail into the view model. POST maps the
 * form to the update DTO, marks it submitted, and updates the detail with the same Id.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.Rendering;

using Volo.Abp.Application.Dtos;
using System;
using System.Collections.Generic;
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Enums;
using Zalvotia.Ics.Stretch.Records.Dtos;
using Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchTemporaryDetail.ViewModels;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchTemporaryDetail;

public class EditModalModel : StretchPageModel
{
    [BindProperty]
    public EditStretchTemporaryDetailViewModel ViewModel { get; set; }
    public List<SelectListItem> StretchModeList { get; private set; }

    /// <summary>
    /// Bound from the query on GET and posted back in a hidden field, so the update targets the
    /// record that was loaded.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    private readonly IStretchTemporaryDetailAppService _service;

    public EditModalModel(IStretchTemporaryDetailAppService service)
    {
            _service = service;
    }

    public virtual async Task OnGetAsync()
    {
        StretchModeList= new List<SelectListItem>(4)
            {
            new SelectListItem(L["StretchRecordMode.NONE"].Value, StretchRecordMode.NONE.ToString()),
            new SelectListItem(L["StretchRecordMode.SINGLE"].Value, StretchRecordMode.SINGLE.ToString()),
             new SelectListItem(L["StretchRecordMode.DOUBLE"].Value, StretchRecordMode.DOUBLE.ToString()),
             new SelectListItem(L["StretchRecordMode.FOUR"].Value, StretchRecordMode.FOUR.ToString())
            };
        var dto = await _service.GetAsync(Id);

        ViewModel = ObjectMapper.Map<StretchTemporaryDetailDto, EditStretchTemporaryDetailViewModel>(dto);
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {

        var dto = ObjectMapper.Map<EditStretchTemporaryDetailViewModel, UpdateStretchTemporaryDetailDto>(ViewModel);
        // Every save through this modal sets IsSubmited, whatever the form held, so editing a
        // detail here also submits it.
        dto.IsSubmited = true;
        await _service.UpdateAsync(Id, dto);
        return NoContent();
    }
}
