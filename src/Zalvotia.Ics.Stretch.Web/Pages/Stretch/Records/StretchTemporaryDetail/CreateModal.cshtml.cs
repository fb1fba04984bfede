/*
 * Modal page model that creates a temporary detail. GET fills the stretch-mode choices and an
 * empty view model for the form. POST maps the posted view model to the create DTO, passes it to
 * the temporary detail service, and replies with an empty 204.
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
using Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchTemporaryDetail.ViewModels;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchTemporaryDetail;

public class CreateModalModel : StretchPageModel
{
    [BindProperty]
    public CreateStretchTemporaryDetailViewModel ViewModel { get; set; }
    /// <summary>
    /// Built only in OnGetAsync, with four options. Each option shows the localized name under the
    /// key StretchRecordMode.X and carries the enum member's name as its value, so the posted text
    /// matches a StretchRecordMode member.
    /// </summary>
    public List<SelectListItem> StretchModeList { get; private set; }

    private readonly IStretchTemporaryDetailAppService _service;

    public CreateModalModel(IStretchTemporaryDetailAppService service)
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
        ViewModel = new CreateStretchTemporaryDetailViewModel();
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {

        var dto = ObjectMapper.Map<CreateStretchTemporaryDetailViewModel, CreateStretchTemporaryDetailDto>(ViewModel);

        await _service.CreateAsync(dto);
        return NoContent();
    }
}
