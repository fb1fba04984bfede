/*
 * Declares a home-page chart widget that loads no server data: InvokeAsync only returns
 * Default.cshtml, while the widget attribute adds the ECharts script contributor, a stylesheet and
 * index.js, and AutoInitialize asks ABP to run the widget's script setup on page load.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Widgets;
using Zalvotia.Abp.AspNetCore.Mvc.UI.Packages.Echarts;

namespace Zalvotia.Ics.Stretch.Web.Components.StretchChartHomeWidget;

[Widget(
    AutoInitialize = true,
    StyleFiles = new[] { "/Components/Stretch/StretchChartHomeWidget/index.css" },
    ScriptTypes = new[] { typeof(EchartsScriptContributor) },
    ScriptFiles = new[] { "/Components/Stretch/StretchChartHomeWidget/index.js" }
)]
public class StretchChartHomeWidgetViewComponent : AbpViewComponent
{
    public async Task<IViewComponentResult> InvokeAsync()
    {
        return View("~/Components/Stretch/StretchChartHomeWidget/Default.cshtml");
    }
}
