/*
 * Holds the values a create form posts for one detail entry: device, bridge and record keys,
 * project text, load, pressure and elongation readings, and two groups of jack and gauge data.
 * Validation comes only from the data annotations, where DeviceNo, RecordTime and BridgeNo are
 * marked required. Each Display name is a key, not shown text. StretchWebModule maps this
 * assembly's data annotations to StretchResource, so these keys are translated through that
 * resource.
 */
using System;
using Zalvotia.Ics.Stretch.Enums;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.Stretch.Records;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchTemporaryDetail.ViewModels;

/// <summary>
/// The class has no methods or computed members. Values such as ElongationMargin or
/// ActualElongation are exactly what was posted, and nothing here checks them against the theory
/// values.
/// </summary>
public class CreateStretchTemporaryDetailViewModel
{

    /// <summary>
    /// Required rejects null. Because AllowEmptyStrings stays false, it also rejects an empty or
    /// whitespace-only string for DeviceNo and BridgeNo.
    /// </summary>
    [Required]
    [Display(Name = "StretchDetailDeviceNo")]
    public string DeviceNo { get; set; }


    /// <summary>
    /// RecordId has no Required attribute. If no value is posted, it keeps the default Guid.
    /// </summary>
    [Display(Name = "StretchDetailRecordId")]
    public Guid RecordId { get; set; }


    [Required]
    [Display(Name = "StretchDetailRecordTime")]
    public DateTime RecordTime { get; set; }


    [Required]
    [Display(Name = "StretchDetailBridgeNo")]
    public string BridgeNo { get; set; }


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


    /// <summary>
    /// No range attribute bounds SteelStrandCount or the double readings below. When a field is not
    /// posted, the property keeps 0.
    /// </summary>
    [Display(Name = "StretchRecordSteelStrandCount")]
    public int SteelStrandCount { get; set; }

    [Display(Name = "StretchDetailRetractionAmount")]
    public double RetractionAmount { get; set; }


    [Display(Name = "StretchDetailHoleLocation")]
    public string? HoleLocation { get; set; }


    [Display(Name = "StretchDetailHole")]
    public string? Hole { get; set; }


    /// <summary>
    /// If no value is posted for IsQualified, it binds as false.
    /// </summary>
    [Display(Name = "StretchDetailIsQualified")]
    public bool IsQualified { get; set; }


    /// <summary>
    /// MVC enum binding accepts either the StretchRecordMode member name or its numeric value.
    /// </summary>
    [Display(Name = "StretchDetailStretchMode")]
    public StretchRecordMode StretchMode { get; set; }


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
    /// From here, the A1 and A2 readings mirror each other. For each of the suffixes 10, 20, 50,
    /// 100 and 110 there is a Load, Pressure and Elongation triple on each side. The list then ends
    /// with the A1 and A2 ActualElongation and RetractionAmount pairs.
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


    [Display(Name = "StretchDetailA1110Load")]
    public double A1110Load { get; set; }


    [Display(Name = "StretchDetailA1110Pressure")]
    public double A1110Pressure { get; set; }


    [Display(Name = "StretchDetailA1110Elongation")]
    public double A1110Elongation { get; set; }


    [Display(Name = "StretchDetailA2110Load")]
    public double A2110Load { get; set; }


    [Display(Name = "StretchDetailA2110Pressure")]
    public double A2110Pressure { get; set; }


    [Display(Name = "StretchDetailA2110Elongation")]
    public double A2110Elongation { get; set; }


    [Display(Name = "StretchDetailA1ActualElongation")]
    public double A1ActualElongation { get; set; }


    [Display(Name = "StretchDetailA1RetractionAmount")]
    public double A1RetractionAmount { get; set; }


    [Display(Name = "StretchDetailA2ActualElongation")]
    public double A2ActualElongation { get; set; }


    [Display(Name = "StretchDetailA2RetractionAmount")]
    public double A2RetractionAmount { get; set; }


    /// <summary>
    /// Data1, JackNo1, OilPressureGaugeNo1 and CalibrationDate1 form one group, and the fields
    /// ending in 2 repeat it. The calibration dates are nullable, so a blank field binds to null
    /// instead of producing a model error.
    /// </summary>
    [Display(Name = "StretchDetailData1")]
    public string? Data1 { get; set; }


    [Display(Name = "StretchDetailJackNo1")]
    public string? JackNo1 { get; set; }


    [Display(Name = "StretchDetailOilPressureGaugeNo1")]
    public string? OilPressureGaugeNo1 { get; set; }


    [Display(Name = "StretchDetailCalibrationDate1")]
    public DateTime? CalibrationDate1 { get; set; }


    [Display(Name = "StretchDetailData2")]
    public string? Data2 { get; set; }


    [Display(Name = "StretchDetailJackNo2")]
    public string? JackNo2 { get; set; }


    [Display(Name = "StretchDetailOilPressureGaugeNo2")]
    public string? OilPressureGaugeNo2 { get; set; }


    [Display(Name = "StretchDetailCalibrationDate2")]
    public DateTime? CalibrationDate2 { get; set; }


    /// <summary>
    /// If no value is posted for IsSubmited, it binds as false, the same as an explicit false.
    /// </summary>
    [Display(Name = "StretchDetailIsSubmited")]
    public bool IsSubmited { get; set; }

}
