/*
 * Stores a tensioning device with its default header values, the jack and gauge data for each end,
 * and its notification settings. Records link to a device only through the DeviceNo text, not by a
 * key.
 */
using System;

namespace Zalvotia.Ics.Stretch.Clients;

/// <summary>
/// 张拉设备 (tensioning device)
/// </summary>
public class StretchClient
{
    public Guid Id { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// The record list's ClientId filter resolves a client to this value and matches records by
    /// string equality.
    /// </summary>
    public string DeviceNo { get; set; }
    public double MaxAnchorStress { get; set; }
    public bool IsTemporaryDataMode { get; set; }
    public string SmsPhoneNumbers { get; set; }
    public Guid? MessageCenterGroupId { get; set; }
    public string ContractingUnit { get; set; }
    public string SupervisionUnit { get; set; }
    public string Project { get; set; }
    public string Engineering { get; set; }
    public string Strength { get; set; }
    public string JackNo1 { get; set; }
    public string OilPressureGaugeNo1 { get; set; }
    /// <summary>
    /// Nullable; a null value means no date has been entered for that end.
    /// </summary>
    public DateTime? CalibrationDate1 { get; set; }
    public string JackNo2 { get; set; }
    public string OilPressureGaugeNo2 { get; set; }
    public DateTime? CalibrationDate2 { get; set; }
    public string Remark { get; set; }
}
