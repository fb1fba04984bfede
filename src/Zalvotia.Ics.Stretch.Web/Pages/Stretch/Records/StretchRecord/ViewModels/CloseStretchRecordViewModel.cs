/*
 * Holds the close fields of a stretch record for the close and detail modals. CloseTime is a
 * string because the page models write it preformatted as yyyy-MM-dd HH:mm:ss.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchRecord.ViewModels;

public class CloseStretchRecordViewModel
{
    [HiddenInput]
    [Display(Name = "StretchRecordIsClosed")]
    public bool IsClosed { get; set; }
    [HiddenInput]
    [Display(Name = "StretchRecordCloserId")]
    public Guid? CloserId { get; set; }
    /// <summary>
    /// This field is read-only in the form, and on post the page models overwrite CloserId and
    /// CloserName with the current user or with empty values.
    /// </summary>
    [ReadOnlyInput]
    [Display(Name = "StretchRecordCloserName")]
    public string? CloserName { get; set; }
    [ReadOnlyInput]
    [Display(Name = "StretchRecordCloseTime")]
    public string? CloseTime { get; set; }
    [Display(Name = "StretchRecordReason")]
    public string? Reason { get; set; }
    [Display(Name = "StretchRecordTreatmentMethod")]
    public string? TreatmentMethod { get; set; }
    [TextArea(Rows = 4)]
    [Display(Name = "StretchRecordResult")]
    public string? Result { get; set; }
}
