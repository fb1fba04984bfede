/*
 * Sets up the web layer as an ABP module. The DependsOn list makes the named modules load first.
 * PreConfigureServices registers data-annotation localization and adds this assembly to MVC.
 * ConfigureServices then adds the menu, embedded files and AutoMapper maps, which StretchPageModel
 * uses through its ObjectMapperContext.
 */
using Zalvotia.Abp.AspNetCore.Mvc.UI.Packages;
using Zalvotia.Ics.MessageCenter.Web;
using Zalvotia.Ics.MessageNumber.Web;
using Zalvotia.Ics.Stretch.Localization;
using Zalvotia.Ics.Stretch.Web.Menus;
using Zalvotia.Ics.Theme.Home;
using Bangle.Abp.TagHelperPlus;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc.Localization;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap;
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;
using Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared;
using Volo.Abp.AspNetCore.Mvc.UI.Widgets;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;
using Volo.Abp.UI.Navigation;
using Volo.Abp.VirtualFileSystem;
using Zalvotia.Ics.Dashboard;

namespace Zalvotia.Ics.Stretch.Web;

[DependsOn(
    typeof(StretchApplicationContractsModule),
    typeof(AbpAspNetCoreMvcUiThemeSharedModule),
    typeof(AbpAutoMapperModule)
)]
[DependsOn(typeof(MessageNumberWebSharedModule))]
[DependsOn(typeof(ZalvotiaIcsThemeHomeModule))]
[DependsOn(typeof(BangleAbpTagHelperPlusModule))]
[DependsOn(typeof(ZalvotiaAbpAspNetCoreMvcUiPackagesSharedModule))]
[DependsOn(typeof(MessageCenterWebModule))]
[DependsOn(typeof(DashboardApplicationContractsModule))]
public class StretchWebModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        // Routes Display and validation attribute text from this assembly through StretchResource,
        // so keys such as the view model's Display names get translated.
        context.Services.PreConfigure<AbpMvcDataAnnotationsLocalizationOptions>(options =>
        {
            options.AddAssemblyResource(
                typeof(StretchResource),
                typeof(StretchWebModule).Assembly
            );
        });

        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            // Adds this assembly's pages and controllers to MVC only if they are not already
            // registered, so they are never added twice.
            mvcBuilder.AddApplicationPartIfNotExists(typeof(StretchWebModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpNavigationOptions>(options =>
        {
            options.MenuContributors.Add(new StretchMenuContributor());
        });

        Configure<AbpVirtualFileSystemOptions>(options =>
        {
            // Serves resources embedded in this assembly through ABP's virtual file system.
            options.FileSets.AddEmbedded<StretchWebModule>();
        });

        context.Services.AddAutoMapperObjectMapper<StretchWebModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            // validate: true makes AutoMapper check the maps it finds for unmapped destination
            // members when the configuration is built.
            options.AddMaps<StretchWebModule>(validate: true);
        });
    }
}
