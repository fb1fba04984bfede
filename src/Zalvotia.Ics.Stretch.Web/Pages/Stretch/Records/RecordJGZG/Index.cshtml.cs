/*
 * Prepares the record list page's filter form: dropdown choices for qualified and closed status, a
 * device dropdown filled from the client service, and default filter values. Everything is built
 * in OnGetAsync, so the three lists and Filter are null until it has run.
 */
using Zalvotia.Ics.Stretch.Clients;
using Zalvotia.Ics.Stretch.Records;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.RecordJGZG;


public class IndexModel : StretchPageModel
{
    /// <summary>
    /// Filter form fields; the two int flags use -1 for no filter, 0 for false and 1 for true,
    /// matching the option values built below.
    /// </summary>
    public class FilterModel
    {
        [Display(Name = "StretchRecordRecordTime")]
        public DateTime StartDate { get; set; }
        [Display(Name = "StretchRecordRecordTime")]
        public DateTime EndDate { get; set; }
        [Display(Name = "StretchRecordBridgeNo")]
        public string BridgeNo { get; set; }
        [Display(Name = "StretchRecordIsQualified")]
        public int IsQualified { get; set; }
        [Display(Name = "StretchRecordIsClosed")]
        public int IsClosed { get; set; }
        /// <summary>
        /// Nullable, so choosing the blank first device option can leave it unset.
        /// </summary>
        [Display(Name = "StretchRecordDeviceNo")]
        [SelectItems(nameof(ClientList))]
        public Guid? ClientId { get; set; }
    }

    public FilterModel Filter { get; set; }

    public List<SelectListItem> IsQualifiedList;
    public List<SelectListItem> IsClosedList;
    public List<SelectListItem> ClientList;

    private readonly IStretchClientAppService _clientService;

    public IndexModel(IStretchClientAppService clientService)
    {
        _clientService = clientService;
    }

    public virtual async Task OnGetAsync()
    {
        IsQualifiedList = new List<SelectListItem>(3)
        {
            new SelectListItem(L["IsQualified_All"].Value, "-1"),
            new SelectListItem(L["IsQualified_False"].Value, "0"),
            new SelectListItem(L["IsQualified_True"].Value, "1")
        };
        IsClosedList = new List<SelectListItem>(3)
        {
           new SelectListItem(L["IsClosed_All"].Value, "-1"),
           new SelectListItem(L["IsClosed_False"].Value,"0"),
           new SelectListItem(L["IsClosed_True"].Value,"1"),
        };

        // Only the first 100 clients are requested, so a device beyond that count does not appear
        // in the dropdown.
        var clientResult = await _clientService.GetListAsync(new() { MaxResultCount = 100 });
        ClientList = clientResult.Items.Select(item => new SelectListItem(item.Name, item.Id.ToString()))
                                  .ToList();
        // Blank first entry so the dropdown starts with no device selected.
        ClientList.Insert(0, new SelectListItem("", ""));

        // Defaults to the span from one calendar month before today up to today, and -1 picks the
        // All option in both status lists.
        Filter = new FilterModel
        {
            StartDate = DateTime.Today.AddMonths(-1),
            EndDate = DateTime.Today,
            IsQualified = -1,
            IsClosed = -1
        };
    }
}
