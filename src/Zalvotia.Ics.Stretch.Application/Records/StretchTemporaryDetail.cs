/*
 * Stores a temporary detail row that carries its own copy of the header fields and both ends'
 * readings, all in one table. It mirrors StretchTemporaryDetailDto field for field. Its submit
 * flag and time mark when a row has been handed on, and it links to a record only through
 * RecordId.
 */
using System;
using Zalvotia.Ics.Stretch.Enums;

namespace Zalvotia.Ics.Stretch.Records;

/// <summary>
/// 临时张拉明细: a detail row kept until it is submitted.
/// </summary>
public class StretchTemporaryDetail
{
    public Guid Id { get; set; }
    /// <summary>
    /// Header values are duplicated on every row, so rows of the same beam can differ if edited
    /// separately.
    /// </summary>
    public string? DeviceNo { get; set; }
    public DateTime RecordTime { get; set; }
    public string BridgeNo { get; set; }
    public string? ContractingUnit { get; set; }
    public string? SupervisionUnit { get; set; }
    public string? Project { get; set; }
    public string? Engineering { get; set; }
    public string? Strength { get; set; }
    public int SteelStrandCount { get; set; }
    public double RetractionAmount { get; set; }
    public string HoleLocation { get; set; }
    public string? Hole { get; set; }
    /// <summary>
    /// A stored flag kept as given; the margin rule used for StretchDetail is not applied to this
    /// type.
    /// </summary>
    public bool IsQualified { get; set; }
    public StretchRecordMode StretchMode { get; set; }
    /// <summary>
    /// Unlike StretchRecord, which has ControlLoad, this row keeps its own TensionControl column.
    /// </summary>
    public double TensionControl { get; set; }
    public double ActualLoad { get; set; }
    public double TheoryLoad { get; set; }
    public double ActualElongation { get; set; }
    public double TheoryElongation { get; set; }
    public double ElongationMargin { get; set; }
    /// <summary>
    /// Readings are ordered by stage with end 1 before end 2 at each stage, up to the 100 stage;
    /// the 110 stage follows further down.
    /// </summary>
    public double A110Load { get; set; }
    public double A110Pressure { get; set; }
    public double A110Elongation { get; set; }
    public double A210Load { get; set; }
    public double A210Pressure { get; set; }
    public double A210Elongation { get; set; }
    public double A120Load { get; set; }
    public double A120Pressure { get; set; }
    public double A120Elongation { get; set; }
    public double A220Load { get; set; }
    public double A220Pressure { get; set; }
    public double A220Elongation { get; set; }
    public double A150Load { get; set; }
    public double A150Pressure { get; set; }
    public double A150Elongation { get; set; }
    public double A250Load { get; set; }
    public double A250Pressure { get; set; }
    public double A250Elongation { get; set; }
    public double A1100Load { get; set; }
    public double A1100Pressure { get; set; }
    public double A1100Elongation { get; set; }
    public double A2100Load { get; set; }
    public double A2100Pressure { get; set; }
    public double A2100Elongation { get; set; }
    /// <summary>
    /// Per-end results, following the stage readings.
    /// </summary>
    public double A1ActualElongation { get; set; }
    public double A1RetractionAmount { get; set; }
    public double A2ActualElongation { get; set; }
    public double A2RetractionAmount { get; set; }
    public string? JackNo1 { get; set; }
    public string? OilPressureGaugeNo1 { get; set; }
    public DateTime? CalibrationDate1 { get; set; }
    public string? JackNo2 { get; set; }
    public string? OilPressureGaugeNo2 { get; set; }
    public DateTime? CalibrationDate2 { get; set; }
    /// <summary>
    /// Submission state: the time stays null until a value is set.
    /// </summary>
    public bool IsSubmited { get; set; }
    public DateTime? SubmitedTime { get; set; }
    /// <summary>
    /// Non-nullable, so a row saved without a record link holds Guid.Empty.
    /// </summary>
    public Guid RecordId { get; set; }
    /// <summary>
    /// The 110-stage readings include a load for each end, which StretchDetail does not have.
    /// </summary>
    public double A1110Load { get; set; }
    public double A1110Pressure { get; set; }
    public double A1110Elongation { get; set; }
    public double A2110Load { get; set; }
    public double A2110Pressure { get; set; }
    public double A2110Elongation { get; set; }
    /// <summary>
    /// Nullable free text columns with no structure imposed here.
    /// </summary>
    public string? Data1 { get; set; }
    public string? Data2 { get; set; }
}
