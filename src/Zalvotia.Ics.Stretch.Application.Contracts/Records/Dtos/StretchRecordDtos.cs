/*
 * Groups the input and output shapes of tensioning records. The create form or an importer sends a
 * header with its duct details. A separate, narrower type edits only a few header fields plus
 * extra properties. The list filter uses integer tri-state flags. The report row counts records
 * per device.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Data;
using Zalvotia.Ics.Stretch.Enums;

namespace Zalvotia.Ics.Stretch.Records.Dtos;

/// <summary>
/// A record with its details as an importer or the create form hands it over.
/// </summary>
public class CreateUpdateStretchRecordDto
{
    public string? DeviceNo { get; set; }
    public DateTime ServerTime { get; set; }
    public string? ContractingUnit { get; set; }
    public string? SupervisionUnit { get; set; }
    public string? Project { get; set; }
    public string? Engineering { get; set; }
    public string? BridgeNo { get; set; }
    public DateTime RecordTime { get; set; }
    public int SteelStrandCount { get; set; }
    public string? Strength { get; set; }
    public double RetractionAmount { get; set; }
    /// <summary>
    /// Stored exactly as given on create. It is not derived from the details, whose own flags are
    /// computed separately.
    /// </summary>
    public bool IsQualified { get; set; }
    public bool IsClosed { get; set; }
    public Guid? CloserId { get; set; }
    public string? CloserName { get; set; }
    /// <summary>
    /// Non-nullable, so a record that was never closed carries the DateTime default.
    /// </summary>
    public DateTime CloseTime { get; set; }
    public string? Reason { get; set; }
    public string? TreatmentMethod { get; set; }
    public string? Result { get; set; }
    public StretchRecordMode StretchMode { get; set; }
    /// <summary>
    /// Starts empty, so a create without details stores only the header. Only CreateAsync reads
    /// this list; the update overload taking this type saves the header alone.
    /// </summary>
    public List<CreateStretchDetailDto> Details { get; set; } = new();
}

public class StretchRecordDto : IHasExtraProperties
{
    public Guid Id { get; set; }
    /// <summary>
    /// Filled from the record's JSON text when mapped.
    /// </summary>
    public ExtraPropertyDictionary ExtraProperties { get; set; } = new();
    public string DeviceNo { get; set; }
    public DateTime ServerTime { get; set; }
    public string ContractingUnit { get; set; }
    public string SupervisionUnit { get; set; }
    public string Project { get; set; }
    public string Engineering { get; set; }
    public string BridgeNo { get; set; }
    public DateTime RecordTime { get; set; }
    public int SteelStrandCount { get; set; }
    public string Strength { get; set; }
    public double RetractionAmount { get; set; }
    public bool IsQualified { get; set; }
    public bool IsClosed { get; set; }
    public Guid? CloserId { get; set; }
    public string CloserName { get; set; }
    public DateTime CloseTime { get; set; }
    public string Reason { get; set; }
    public string TreatmentMethod { get; set; }
    public string Result { get; set; }
    public StretchRecordMode StretchMode { get; set; }
    /// <summary>
    /// Comes from the stored record; the create input has no such field.
    /// </summary>
    public double ControlLoad { get; set; }
}

/// <summary>
/// The editable header fields of a record and its extra properties.
/// </summary>
public class UpdateStretchRecordDto : IHasExtraProperties
{
    /// <summary>
    /// Each key given here is written into the record's stored properties, and keys not given are
    /// kept. Null values are stored as null, and other values as their ToString text.
    /// </summary>
    public ExtraPropertyDictionary ExtraProperties { get; set; } = new();
    public string ContractingUnit { get; set; }
    public string SupervisionUnit { get; set; }
    public string Project { get; set; }
    public string Strength { get; set; }
}

/// <summary>
/// Filter of the record list: -1 all, 0 false, 1 true for IsQualified and IsClosed.
/// </summary>
public class GetStretchRecordListInput : PagedAndSortedResultRequestDto
{
    /// <summary>
    /// Both bounds are inclusive on RecordTime, and either may be left out.
    /// </summary>
    public DateTime? StartTime { get; set; }
    public DateTime? EndTime { get; set; }
    /// <summary>
    /// Resolved to that client's DeviceNo and applied together with any DeviceNo given below, so
    /// both must match.
    /// </summary>
    public Guid? ClientId { get; set; }
    public string? DeviceNo { get; set; }
    /// <summary>
    /// Matched as a substring, so "K12" also finds "K120".
    /// </summary>
    public string? BridgeNo { get; set; }
    /// <summary>
    /// -1 leaves the flag unfiltered. Any value of 0 or above filters: 1 means true, and every
    /// other value means false, so 2 acts like 0.
    /// </summary>
    public int IsQualified { get; set; } = -1;
    public int IsClosed { get; set; } = -1;
}

/// <summary>
/// Records and qualified records of one device within a report's range.
/// </summary>
public class StretchRecordReportDto
{
    /// <summary>
    /// Only devices with at least one record whose RecordTime lies in the range appear; the bounds
    /// are inclusive.
    /// </summary>
    public string DeviceNo { get; set; }
    public int RecordCount { get; set; }
    public int QualifiedCount { get; set; }
}
