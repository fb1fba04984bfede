/*
 * Carries the fields of one stretch record: site and contract data, record time, measured values,
 * qualification and closing status, remedy notes, stretch mode and the prestressing tendon
 * descriptors. It holds no logic, so whatever fills it decides every value. Each property's
 * Display attribute gives a short key as its display name rather than readable text. No validation
 * attributes are present, so nothing limits ranges or rejects empty values. Its eleven editable
 * counterparts are in EditStretchRecordViewModel, with matching names, types and keys.
 */
using Zalvotia.Ics.Stretch.Enums;
using Zalvotia.Ics.Stretch.Records.Dtos;
using System;
using System.ComponentModel.DataAnnotations;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.RecordJGZG.ViewModels
{
    /// <summary>
    /// Value-type properties keep their defaults when left unset: RecordTime and CloseTime become
    /// DateTime.MinValue, numbers become 0, flags become false, and StretchMode takes the enum's
    /// zero value. An open record with no close time therefore still holds a date, and only
    /// CloserId, a Guid?, can be null. IsClosed is a bool here, unlike the int filter on the alert
    /// index page, which adds -1 for all. KZZLL, a string, and ControlLoad, its numeric form, share
    /// the RecordKZZLL key, so both get the same label.
    /// </summary>
    public class DetailStretchRecordViewModel
    {
        /// <summary>
        /// 施工单位
        /// </summary>
        [Display(Name = "RecordSGDW")]
        public string ContractingUnit { get; set; }

        /// <summary>
        /// 设备号
        /// </summary>
        [Display(Name = "StretchRecordDeviceNo")]
        public string DeviceNo { get; set; }

        /// <summary>
        /// 施工技术监督单位
        /// </summary>
        [Display(Name = "StretchRecordSupervisionUnit")]
        public string SupervisionUnit { get; set; }

        /// <summary>
        /// 合同序列号
        /// </summary>
        [Display(Name = "StretchRecordProject")]
        public string Project { get; set; }

        /// <summary>
        /// 工程名称
        /// </summary>
        [Display(Name = "StretchRecordEngineering")]
        public string Engineering { get; set; }

        /// <summary>
        /// 桥号
        /// </summary>
        [Display(Name = "StretchRecordBridgeNo")]
        public string BridgeNo { get; set; }

        /// <summary>
        /// 记录时间
        /// </summary>
        [Display(Name = "StretchRecordRecordTime")]
        public DateTime RecordTime { get; set; }

        /// <summary>
        /// 千斤顶作用总轮数
        /// </summary>
        [Display(Name = "StretchRecordSteelStrandCount")]
        public int SteelStrandCount { get; set; }

        /// <summary>
        /// 砼的等级
        /// </summary>
        [Display(Name = "StretchRecordStrength")]
        public string Strength { get; set; }

        /// <summary>
        /// 回缩量
        /// </summary>
        [Display(Name = "StretchRecordRetractionAmount")]
        public double RetractionAmount { get; set; }

        /// <summary>
        /// 是否达标
        /// </summary>
        [Display(Name = "StretchRecordIsQualified")]
        public bool IsQualified { get; set; }

        /// <summary>
        /// 是否结案
        /// </summary>
        [Display(Name = "StretchRecordIsClosed")]
        public bool IsClosed { get; set; }

        /// <summary>
        /// 结案人ID
        /// </summary>
        [Display(Name = "StretchRecordCloserId")]
        public Guid? CloserId { get; set; }

        /// <summary>
        /// 结案人
        /// </summary>
        [Display(Name = "StretchRecordCloserName")]
        public string CloserName { get; set; }

        /// <summary>
        /// 结案时间
        /// </summary>
        [Display(Name = "StretchRecordCloseTime")]
        public DateTime CloseTime { get; set; }

        /// <summary>
        /// 原因
        /// </summary>
        [Display(Name = "StretchRecordReason")]
        public string Reason { get; set; }

        /// <summary>
        /// 处理办法
        /// </summary>
        [Display(Name = "StretchRecordTreatmentMethod")]
        public string TreatmentMethod { get; set; }

        /// <summary>
        /// 处理结果
        /// </summary>
        [Display(Name = "StretchRecordResult")]
        public string Result { get; set; }

        /// <summary>
        /// 张拉模式
        /// </summary>
        [Display(Name = "StretchRecordStretchMode")]
        public StretchRecordMode StretchMode { get; set; }

        /// <summary>
        /// 预应力筋编号示意图
        /// </summary>
        [Display(Name = "RecordYYLJBHSYT")]
        public string YYLJBHSYT { get; set; }

        /// <summary>
        /// 施工部位
        /// </summary>
        [Display(Name = "RecordSGBD")]
        public string SGBD { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        [Display(Name = "RecordBH")]
        public string BH { get; set; }

        /// <summary>
        /// 预应力筋理论长度
        /// </summary>
        [Display(Name = "RecordYZLC")]
        public string YZLC { get; set; }

        /// <summary>
        /// 钢绞线强度
        /// </summary>
        [Display(Name = "RecordTSJQD")]
        public string TSJQD { get; set; }

        /// <summary>
        /// 钢绞线类别
        /// </summary>
        [Display(Name = "RecordTXML")]
        public string TXML { get; set; }

        /// <summary>
        /// 控制张拉力
        /// </summary>
        [Display(Name = "RecordKZZLL")]
        public string KZZLL { get; set; }

        /// <summary>
        /// 控制张拉力（数值）
        /// </summary>
        [Display(Name = "RecordKZZLL")]
        public double ControlLoad { get; set; }

    }
}
