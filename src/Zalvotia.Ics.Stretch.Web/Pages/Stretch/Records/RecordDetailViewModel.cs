using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records;

/// <summary>
/// Page model of the simple view's detail modal: one detail row chosen by Id.
/// </summary>
public class RecordDetailViewModel : StretchPageModel
{
    private readonly IStretchDetailAppService _detailService;

    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    public StretchDetailDto Detail { get; set; }

    public RecordDetailViewModel(IStretchDetailAppService detailService)
    {
        _detailService = detailService;
    }

    public virtual async Task OnGetAsync()
    {
        Detail = await _detailService.GetAsync(Id);
    }
}
