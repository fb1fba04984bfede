/*
 * Form model shared by the create and edit client modals, whose pages map it to and from the
 * client DTOs with ObjectMapper. Its data annotation attributes supply the validation rules and
 * the label keys, all prefixed with StretchClient.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.Stretch.Web.Pages.Stretch;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Zalvotia.Ics.MessageCenter.Web.EasySelectors;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Clients.StretchClient.ViewModels
{
    public class CreateEditStretchClientViewModel
    {
        /// <summary>
        /// Name and DeviceNo are the only properties marked Required.
        /// </summary>
        [Required]
        [Display(Name = "StretchClientName")]
        public string Name { get; set; }

        [Required]
        [Display(Name = "StretchClientDeviceNo")]
        public string DeviceNo { get; set; }

        /// <summary>
        /// Non-nullable, unlike the calibration dates and the group id, which can be left empty.
        /// </summary>
        [Display(Name = "StretchClientMaxAnchorStress")]
        public double MaxAnchorStress { get; set; }

        [Display(Name = "StretchClientIsTemporaryDataMode")]
        public bool IsTemporaryDataMode { get; set; }

        [Display(Name = "StretchClientSmsPhoneNumbers")]
        public string SmsPhoneNumbers { get; set; }

        /// <summary>
        /// The selector gets two message-center group API paths, the second with an {id}
        /// placeholder, plus the field names id and name. The chosen group is kept as a nullable
        /// Guid, so leaving it unset is allowed.
        /// </summary>
        [Display(Name = "StretchClientMessageCenterGroupId")]
        [MessageGroupEasySelector("/api/ics/message-center/users/group", "/api/ics/message-center/users/group/{id}","id","name")]
        public Guid? MessageCenterGroupId { get; set; }

        [Display(Name = "StretchClientContractingUnit")]
        public string ContractingUnit { get; set; }

        [Display(Name = "StretchClientSupervisionUnit")]
        public string SupervisionUnit { get; set; }

        [Display(Name = "StretchClientProject")]
        public string Project { get; set; }

        [Display(Name = "StretchClientEngineering")]
        public string Engineering { get; set; }

        [Display(Name = "StretchClientStrength")]
        public string Strength { get; set; }

        /// <summary>
        /// Jack number, oil pressure gauge number and calibration date come in two numbered sets, 1
        /// and 2, with the same three fields each.
        /// </summary>
        [Display(Name = "StretchClientJackNo1")]
        public string JackNo1 { get; set; }

        [Display(Name = "StretchClientOilPressureGaugeNo1")]
        public string OilPressureGaugeNo1 { get; set; }

        [Display(Name = "StretchClientCalibrationDate1")]
        public DateTime? CalibrationDate1 { get; set; }

        [Display(Name = "StretchClientJackNo2")]
        public string JackNo2 { get; set; }

        [Display(Name = "StretchClientOilPressureGaugeNo2")]
        public string OilPressureGaugeNo2 { get; set; }

        [Display(Name = "StretchClientCalibrationDate2")]
        public DateTime? CalibrationDate2 { get; set; }

        /// <summary>
        /// Renders as a four-row text area instead of a single-line input.
        /// </summary>
        [Display(Name = "StretchClientRemark")]
        [TextArea(Rows = 4)]
        public string Remark { get; set; }

    }
}
