/*
 * Carries one temporary stretch detail for an edit form. It holds fields that also appear on the
 * record view model, the hole location, actual and theory figures, staged readings under the
 * prefixes A1 and A2, and two sets of jack and gauge data. It only holds values and declares which
 * inputs are required; no logic runs here. Labels come from Display names, mostly StretchDetail
 * keys, while the record-level fields reuse StretchRecord keys.
 */
using Zalvotia.Ics.Stretch.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchTemporaryDetail.ViewModels;

public class EditStretchTemporaryDetailViewModel
{
    [Display(Name = "StretchDetailDeviceNo")]
    public string? DeviceNo { get; set; }
    [Required]
    [Display(Name = "StretchDetailRecordTime")]
    public DateTime RecordTime { get; set; }
    /// <summary>
    /// RecordTime, BridgeNo and HoleLocation are the only Required members; for the strings,
    /// Required rejects null, empty and whitespace-only input, because AllowEmptyStrings is false
    /// by default.
    /// </summary>
    [Required]
    [Display(Name = "StretchDetailBridgeNo")]
    public string BridgeNo { get; set; }
    /// <summary>
    /// ContractingUnit through RetractionAmount use StretchRecord display keys, so they share
    /// labels with the record forms.
    /// </summary>
    [Display(Name = "StretchRecordContractingUnit")]
    public string? ContractingUnit { get; set; }
    [Display(Name = "StretchRecordSupervisionUnit")]
    public string? SupervisionUnit { get; set; }
    [Display(Name = "StretchRecordProject")]
    public string? Project { get; set; }
    [Display(Name = "StretchRecordEngineering")]
    public string? Engineering { get; set; }
    [Display(Name = "StretchRecordStrength")]
    public string? Strength { get; set; }
    [Display(Name = "StretchRecordSteelStrandCount")]
    public int SteelStrandCount { get; set; }
    [Display(Name = "StretchRecordRetractionAmount")]
    public double RetractionAmount { get; set; }
    [Required]
    [Display(Name = "StretchDetailHoleLocation")]
    public string HoleLocation { get; set; }
    /// <summary>
    /// Hole is optional while HoleLocation is required, so a detail can be saved with only its
    /// location.
    /// </summary>
    [Display(Name = "StretchDetailHole")]
    public string? Hole { get; set; }
    [Display(Name = "StretchDetailIsQualified")]
    public bool IsQualified { get; set; }
    [Display(Name = "StretchDetailStretchMode")]
    public StretchRecordMode StretchMode { get; set; }
    /// <summary>
    /// The actual and theory load and elongation values and ElongationMargin are each bound as
    /// entered; none is derived from another here.
    /// </summary>
    [Display(Name = "StretchDetailTensionControl")]
    public double TensionControl { get; set; }
    [Display(Name = "StretchDetailActualLoad")]
    public double ActualLoad { get; set; }
    [Display(Name = "StretchDetailTheoryLoad")]
    public double TheoryLoad { get; set; }
    [Display(Name = "StretchDetailActualElongation")]
    public double ActualElongation { get; set; }
    [Display(Name = "StretchDetailTheoryElongation")]
    public double TheoryElongation { get; set; }
    [Display(Name = "StretchDetailElongationMargin")]
    public double ElongationMargin { get; set; }
    /// <summary>
    /// Staged readings follow one pattern: the prefix A1 or A2, then 10, 20, 50 or 100, then Load,
    /// Pressure or Elongation. That gives eight groups and 24 doubles. For example, A110Load is
    /// prefix A1 with stage 10, not a number 110.
    /// </summary>
    [Display(Name = "StretchDetailA110Load")]
    public double A110Load { get; set; }
    [Display(Name = "StretchDetailA110Pressure")]
    public double A110Pressure { get; set; }
    [Display(Name = "StretchDetailA110Elongation")]
    public double A110Elongation { get; set; }
    [Display(Name = "StretchDetailA210Load")]
    public double A210Load { get; set; }
    [Display(Name = "StretchDetailA210Pressure")]
    public double A210Pressure { get; set; }
    [Display(Name = "StretchDetailA210Elongation")]
    public double A210Elongation { get; set; }
    [Display(Name = "StretchDetailA120Load")]
    public double A120Load { get; set; }
    [Display(Name = "StretchDetailA120Pressure")]
    public double A120Pressure { get; set; }
    [Display(Name = "StretchDetailA120Elongation")]
    public double A120Elongation { get; set; }
    [Display(Name = "StretchDetailA220Load")]
    public double A220Load { get; set; }
    [Display(Name = "StretchDetailA220Pressure")]
    public double A220Pressure { get; set; }
    [Display(Name = "StretchDetailA220Elongation")]
    public double A220Elongation { get; set; }
    [Display(Name = "StretchDetailA150Load")]
    public double A150Load { get; set; }
    [Display(Name = "StretchDetailA150Pressure")]
    public double A150Pressure { get; set; }
    [Display(Name = "StretchDetailA150Elongation")]
    public double A150Elongation { get; set; }
    [Display(Name = "StretchDetailA250Load")]
    public double A250Load { get; set; }
    [Display(Name = "StretchDetailA250Pressure")]
    public double A250Pressure { get; set; }
    [Display(Name = "StretchDetailA250Elongation")]
    public double A250Elongation { get; set; }
    [Display(Name = "StretchDetailA1100Load")]
    public double A1100Load { get; set; }
    [Display(Name = "StretchDetailA1100Pressure")]
    public double A1100Pressure { get; set; }
    [Display(Name = "StretchDetailA1100Elongation")]
    public double A1100Elongation { get; set; }
    [Display(Name = "StretchDetailA2100Load")]
    public double A2100Load { get; set; }
    [Display(Name = "StretchDetailA2100Pressure")]
    public double A2100Pressure { get; set; }
    [Display(Name = "StretchDetailA2100Elongation")]
    public double A2100Elongation { get; set; }
    /// <summary>
    /// A1 and A2 each have an actual elongation and a retraction amount, alongside the record-level
    /// RetractionAmount above.
    /// </summary>
    [Display(Name = "StretchDetailA1ActualElongation")]
    public double A1ActualElongation { get; set; }
    [Display(Name = "StretchDetailA1RetractionAmount")]
    public double A1RetractionAmount { get; set; }
    [Display(Name = "StretchDetailA2ActualElongation")]
    public double A2ActualElongation { get; set; }
    [Display(Name = "StretchDetailA2RetractionAmount")]
    public double A2RetractionAmount { get; set; }
    /// <summary>
    /// Jack number, gauge number and calibration date come in matching sets numbered 1 and 2.
    /// </summary>
    [Display(Name = "StretchDetailJackNo1")]
    public string? JackNo1 { get; set; }
    [Display(Name = "StretchDetailOilPressureGaugeNo1")]
    public string? OilPressureGaugeNo1 { get; set; }
    /// <summary>
    /// DataType.Date asks the form for a date-only input, and the property is nullable so an unset
    /// calibration binds to null rather than to DateTime.MinValue.
    /// </summary>
    [DataType(DataType.Date)]
    [Display(Name = "StretchDetailCalibrationDate1")]
    public DateTime? CalibrationDate1 { get; set; }
    [Display(Name = "StretchDetailJackNo2")]
    public string? JackNo2 { get; set; }
    [Display(Name = "StretchDetailOilPressureGaugeNo2")]
    public string? OilPressureGaugeNo2 { get; set; }
    [DataType(DataType.Date)]
    [Display(Name = "StretchDetailCalibrationDate2")]
    public DateTime? CalibrationDate2 { get; set; }
    /// <summary>
    /// Posted fields are matched by property name, so the name IsSubmited must stay identical in
    /// the view and in any posted data.
    /// </summary>
    [Display(Name = "StretchDetailIsSubmited")]
    public bool IsSubmited { get; set; }
}
