using Zalvotia.Ics.Stretch.Records.StretchRecord;
using System;
using System.Collections.Generic;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchRecord
{
    public class DetailModalModel : AbpPageModel
    {
        public Guid Id { get; set; }

        /// <summary>
        /// The view loops over this without a null check, so it must be set.
        /// </summary>
        public List<StretchDetailDto> Details { get; set; }

        /// <summary>
        /// When IsQualified is false, the view adds the processing-result section.
        /// </summary>
        public StretchRecordViewModel ViewModel { get; set; }
    }
}
