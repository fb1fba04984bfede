/*
 * Base class for this module's Razor page models. Its constructor points localization at
 * StretchResource and object mapping at StretchWebModule's AutoMapper configuration.
 */
using Zalvotia.Ics.Stretch.Localization;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch;

public abstract class StretchPageModel : AbpPageModel
{
    protected StretchPageModel()
    {
        LocalizationResourceType = typeof(StretchResource);
        ObjectMapperContext = typeof(StretchWebModule);
    }
}
