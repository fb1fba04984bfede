/*
 * Abstract Razor page base that sets the Stretch localization resource and the web module's
 * object-mapping context for every derived page.
 */
using Zalvotia.Ics.Stretch.Localization;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Zalvotia.Ics.Stretch.Web.Pages;

/* Inherit your PageModel classes from this class.
 */
public abstract class StretchPageModel : AbpPageModel
{
    protected StretchPageModel()
    {
        // Set in the constructor so each subclass gets both settings without assigning them
        // itself.
        LocalizationResourceType = typeof(StretchResource);
        ObjectMapperContext = typeof(StretchWebModule);
    }
}
