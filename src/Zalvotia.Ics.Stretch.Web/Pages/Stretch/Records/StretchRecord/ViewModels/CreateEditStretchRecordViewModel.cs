/*
 * Carries every field of a stretch record for a create or edit form: device and bridge
 * identifiers, unit and project names, measurement totals, the qualified flag, the close fields
 * and the stretch mode. It only holds values. Labels come from the Display names, which are
 * key-like strings shared with the other stretch view models.
 */
using Zalvotia.Ics.Stretch.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchRecord.ViewModels;

public class CreateEditStretchRecordViewModel
{
    [Display(Name = "StretchRecordDeviceNo")]
    public string? DeviceNo { get; set; }
    [Display(Name = "StretchRecordServerTime")]
    public DateTime ServerTime { get; set; }
    [Display(Name = "StretchRecordContractingUnit")]
    public string? ContractingUnit { get; set; }
    [Display(Name = "StretchRecordSupervisionUnit")]
    public string? SupervisionUnit { get; set; }
    [Display(Name = "StretchRecordProject")]
    public string? Project { get; set; }
    [Display(Name = "StretchRecordEngineering")]
    public string? Engineering { get; set; }
    [Display(Name = "StretchRecordBridgeNo")]
    public string? BridgeNo { get; set; }
    [Display(Name = "StretchRecordRecordTime")]
    public DateTime RecordTime { get; set; }
    [Display(Name = "StretchRecordSteelStrandCount")]
    public int SteelStrandCount { get; set; }
    [Display(Name = "StretchRecordStrength")]
    public string? Strength { get; set; }
    [Display(Name = "StretchRecordRetractionAmount")]
    public double RetractionAmount { get; set; }
    [Display(Name = "StretchRecordIsQualified")]
    public bool IsQualified { get; set; }
    [Display(Name = "StretchRecordIsClosed")]
    public bool IsClosed { get; set; }
    [Display(Name = "StretchRecordCloserId")]
    public Guid? CloserId { get; set; }
    [Display(Name = "StretchRecordCloserName")]
    public string? CloserName { get; set; }
    /// <summary>
    /// Unlike CloseStretchRecordViewModel, CloseTime here is a non-nullable DateTime, so an open
    /// record still carries a value (the DateTime default when it is unset).
    /// </summary>
    [Display(Name = "StretchRecordCloseTime")]
    public DateTime CloseTime { get; set; }
    [Display(Name = "StretchRecordReason")]
    public string? Reason { get; set; }
    [Display(Name = "StretchRecordTreatmentMethod")]
    public string? TreatmentMethod { get; set; }
    [Display(Name = "StretchRecordResult")]
    public string? Result { get; set; }
    /// <summary>
    /// StretchMode uses the same StretchRecordMode enum as the temporary detail view model.
    /// </summary>
    [Display(Name = "StretchRecordStretchMode")]
    public StretchRecordMode StretchMode { get; set; }
}
