/*
 * Root module of the host; its DependsOn pulls in the web and application modules.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Stretch.Web.Host;

[DependsOn(typeof(StretchWebModule), typeof(StretchApplicationModule))]
public class StretchWebHostModule : AbpModule
{
}
