/*
 * Requires an authenticated user. On GET it only pre-fills a default date range for the page and
 * loads no report data.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.Stretch.Records;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Reports.CountReport;

[Authorize]
public class IndexModel : StretchPageModel
{
    [Display(Name = "StartTime")]
    public DateTime StartTime { get; set; }
    
    [Display(Name = "EndTime")]
    public DateTime EndTime { get; set; }

    public virtual async Task OnGetAsync()
    {
        // Both bounds are local midnight taken from DateTime.Today. AddMonths(-1) clamps the day
        // when the previous month is shorter, so the 31st becomes that month's last day.
        StartTime=DateTime.Today.AddMonths(-1);
        EndTime=DateTime.Today;
        await Task.CompletedTask;
    }
}
