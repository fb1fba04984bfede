/*
 * Page model of the module's start page; GET does no work and sets no data.
 */
using Zalvotia.Ics.Stretch.Localization;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Zalvotia.Ics.Stretch.Web.Pages.Stretch;
using Microsoft.Extensions.Localization;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch
{
    public class IndexModel : StretchPageModel
    {
        public void OnGet()
        {

        }
    }
}
