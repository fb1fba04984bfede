/*
 * Carries the home widget's height and its more-link URL as strings.
 */
namespace Zalvotia.Ics.Stretch.Web.Components.StretchHomeWidget
{
    public class StretchHomeWidgetViewModel
    {
        public string Height { get; set; }
        public string MoreUrl { get; set; }
    }

}
