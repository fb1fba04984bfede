/*
 * Razor page model for the alert record list that only authorized users can reach. On GET it sets
 * a closed-status filter and builds the three choices for that filter.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;


namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.AlertRecord
{
    [Authorize]
    public class IndexModel : StretchPageModel
    {
        [Display(Name = "StretchRecordIsClosed")]
        public int IsClosed { get; set; }

        public List<SelectListItem> IsClosedList;

        public virtual async Task OnGetAsync()
        {
            // -1 matches the value of the first option below, the IsClosed_All entry.
            IsClosed = -1;

            IsClosedList = new List<SelectListItem>
            {
            new SelectListItem(L["IsClosed_All"].Value, "-1"),
            new SelectListItem(L["IsClosed_False"].Value, "0"),
            new SelectListItem(L["IsClosed_True"].Value, "1")
            };

            // The method does no asynchronous work, and awaiting an already completed task returns
            // at once.
            await Task.CompletedTask;
        }
    }
}
