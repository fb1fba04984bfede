/*
 * Page model of the temporary detail list, with a filter on record time, device number and bridge
 * number. GET does no work. Each filter field is optional and is shown as a small form control
 * labelled by its localization key.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchTemporaryDetail.ViewModels;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchTemporaryDetail;

public class IndexModel : StretchPageModel
{
    public virtual async Task OnGetAsync()
    {
        await Task.CompletedTask;
    }
    /// <summary>
    /// Not bound from the request, and the page model does not assign it.
    /// </summary>
    public StretchTemporaryDetailFilterInput StretchTemporaryDetailFilter {get;set;}
}

public class StretchTemporaryDetailFilterInput
{
        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "StretchTemporaryDetailRecordTime")]
        public DateTime? RecordTime { get; set; }

        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "StretchTemporaryDetailDeviceNo")]
        public string? DeviceNo { get; set; }

        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "StretchTemporaryDetailBridgeNo")]
        public string? BridgeNo { get; set; }
}
