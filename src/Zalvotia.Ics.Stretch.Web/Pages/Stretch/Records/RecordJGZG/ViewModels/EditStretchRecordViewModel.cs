/*
 * Holds the editable part of a stretch record: contracting and supervision units, contract,
 * concrete grade and the prestressing tendon descriptors. Each of its eleven properties also
 * appears in DetailStretchRecordViewModel with the same name, type and display key, so the two
 * models line up property by property.
 */
using Zalvotia.Ics.Stretch.Records.Dtos;
using System.ComponentModel.DataAnnotations;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.RecordJGZG.ViewModels
{
    /// <summary>
    /// All properties are strings without validation attributes, so null or empty input passes
    /// model binding unchecked. Numeric fields such as ControlLoad, the times and the closing data
    /// are absent, so they cannot be changed through this model.
    /// </summary>
    public class EditStretchRecordViewModel
    {
        /// <summary>
        /// 施工单位
        /// </summary>
        [Display(Name = "RecordSGDW")]
        public string ContractingUnit { get; set; }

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
        /// 砼的等级
        /// </summary>
        [Display(Name = "StretchRecordStrength")]
        public string Strength { get; set; }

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
        /// 预应力筋编号示意图
        /// </summary>
        [Display(Name = "RecordYYLJBHSYT")]
        public string YYLJBHSYT { get; set; }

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
    }
}
