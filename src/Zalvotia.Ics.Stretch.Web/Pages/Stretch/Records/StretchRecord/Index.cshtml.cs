/*
 * Prepares the filter form of the stretch record list page. OnGetAsync sets a default time window,
 * three-way qualified and closed choices, and a client drop-down built from the client service.
 * These values only seed the form; no records are queried here.
 */
using Zalvotia.Ics.Stretch.Clients;
using Zalvotia.Ics.Stretch.Clients.Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchRecord;

[Authorize]
public class IndexModel : StretchPageModel
{
    public List<SelectListItem> IsQualifiedList;
    public List<SelectListItem> IsClosedList;
    public List<SelectListItem> ClientList;

    private readonly IStretchClientAppService _clientService;

    /// <summary>
    /// This is an int rather than a bool so the filter can have a third state: -1 matches the All
    /// item, 0 means false and 1 means true.
    /// </summary>
    [Display(Name = "StretchRecordIsQualified")]
    public int IsQualified { get; set; }
    [Display(Name = "StretchRecordIsClosed")]
    public int IsClosed { get; set; }
    public DateTime FilterStartTime { get; set; }
    public DateTime FilterEndTime { get; set; }

    [Display(Name = "StretchRecordDeviceNo")]
    public string DeviceNo { get; set; }
    [Display(Name = "StretchRecordBridgeNo")]
    public string BridgeNo { get; set; }
    [SelectItems(nameof(ClientList))]
    [Display(Name = "StretchRecordDeviceNo")]
    public Guid? ClientId { get; set; }

    public IndexModel(IStretchClientAppService clientService)
    {
        _clientService = clientService;
    }

    public virtual async Task OnGetAsync()
    {
        // The window runs from midnight seven days ago to 23:59:59 today, because tomorrow's
        // midnight minus one second is the last second of today, so eight calendar days, including
        // today, are covered.
        FilterStartTime = DateTime.Today.AddDays(-7);
        FilterEndTime = DateTime.Today.AddDays(1).AddSeconds(-1);

        IsQualified = -1;
        IsQualifiedList = new List<SelectListItem>()
        {
            new SelectListItem(L["IsQualified_All"].Value, "-1"),
            new SelectListItem(L["IsQualified_False"].Value, "0"),
            new SelectListItem(L["IsQualified_True"].Value, "1")
        };

        IsClosed = -1;
        IsClosedList = new List<SelectListItem>()
        {
            new SelectListItem(L["IsClosed_All"].Value, "-1"),
            new SelectListItem(L["IsClosed_False"].Value, "0"),
            new SelectListItem(L["IsClosed_True"].Value, "1")
        };

        // Only the first 100 clients are fetched, so any beyond that do not appear in the
        // drop-down.
        var clientList = await _clientService.GetListAsync(new PagedAndSortedResultRequestDto { MaxResultCount = 100 });
        ClientList = clientList.Items.Select(item => new SelectListItem(item.Name, item.Id.ToString())).ToList();
        // The blank first item lets the user leave the nullable ClientId empty, which binds to
        // null.
        ClientList.Insert(0, new SelectListItem("", ""));
    }
}
