/*
 * Carries one duct's readings for both jack ends. CreateStretchDetailDto travels inside a record's
 * Details list on create. StretchDetailDto adds the keys and the qualified flag, which the record
 * service sets itself. Each end has its own name, jack, gauge and calibration date. It is followed
 * by pressure, load and elongation per stage, then anchor values, retraction and actual
 * elongation.
 */
using System;

namespace Zalvotia.Ics.Stretch.Records.Dtos;

/// <summary>
/// One duct of a record: the readings of both jack ends at the 10/20/50/100 % stages.
/// </summary>
public class CreateStretchDetailDto
{
    public string DeviceNo { get; set; }
    public string BridgeNo { get; set; }
    public string HoleLocation { get; set; }
    public string Hole { get; set; }
    public DateTime RecordTime { get; set; }
    /// <summary>
    /// Fields ending in 1 belong to jack end 1, and the matching block ending in 2 mirrors them for
    /// end 2.
    /// </summary>
    public string Name1 { get; set; }
    public string JackNo1 { get; set; }
    public string OilPressureGaugeNo1 { get; set; }
    public DateTime? CalibrationDate1 { get; set; }
    /// <summary>
    /// After the A, the digit picks the end and the rest gives the stage. A150Pressure is end 1 at
    /// 50 %, and A2100Load is end 2 at 100 %.
    /// </summary>
    public double A110Pressure { get; set; }
    public double A120Pressure { get; set; }
    public double A150Pressure { get; set; }
    public double A1100Pressure { get; set; }
    /// <summary>
    /// The 110 stage has pressure and elongation but no load field; loads stop at 100.
    /// </summary>
    public double A1110Pressure { get; set; }
    public double A110Load { get; set; }
    public double A120Load { get; set; }
    public double A150Load { get; set; }
    public double A1100Load { get; set; }
    public double A110Elongation { get; set; }
    public double A120Elongation { get; set; }
    public double A150Elongation { get; set; }
    public double A1100Elongation { get; set; }
    public double A1110Elongation { get; set; }
    public double AnchorStress1 { get; set; }
    public double AnchorPressure1 { get; set; }
    public double AnchorElongation1 { get; set; }
    public double A1RetractionAmount { get; set; }
    public double A1ActualElongation { get; set; }
    public string Name2 { get; set; }
    public string JackNo2 { get; set; }
    public string OilPressureGaugeNo2 { get; set; }
    public DateTime? CalibrationDate2 { get; set; }
    public double A210Pressure { get; set; }
    public double A220Pressure { get; set; }
    public double A250Pressure { get; set; }
    public double A2100Pressure { get; set; }
    public double A2110Pressure { get; set; }
    public double A210Load { get; set; }
    public double A220Load { get; set; }
    public double A250Load { get; set; }
    public double A2100Load { get; set; }
    public double A210Elongation { get; set; }
    public double A220Elongation { get; set; }
    public double A250Elongation { get; set; }
    public double A2100Elongation { get; set; }
    public double A2110Elongation { get; set; }
    public double AnchorStress2 { get; set; }
    public double AnchorPressure2 { get; set; }
    public double AnchorElongation2 { get; set; }
    public double A2RetractionAmount { get; set; }
    public double A2ActualElongation { get; set; }
    /// <summary>
    /// These totals cover the whole duct. ElongationMargin alone decides IsQualified when the
    /// record service stores the detail: a margin of -5.5 qualifies and 6.2 does not.
    /// </summary>
    public double ActualElongation { get; set; }
    public double TheoryElongation { get; set; }
    public double ElongationMargin { get; set; }
    public double TheoryLoad { get; set; }
    public double ActualLoad { get; set; }
}

/// <summary>
/// Id and RecordId are always generated on create. IsQualified is computed from ElongationMargin,
/// so a caller cannot supply it through the create type.
/// </summary>
public class StretchDetailDto : CreateStretchDetailDto
{
    public Guid Id { get; set; }
    public Guid RecordId { get; set; }
    public bool IsQualified { get; set; }
}
