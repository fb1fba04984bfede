// Stands in for the ABP packages Volo.Abp.AspNetCore.Mvc, .Mvc.UI, .Mvc.UI.Bundling, .Mvc.UI.Widgets and
// .Mvc.UI.Theme.Shared: the members that the web layer calls, handing on to ASP.NET Core.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Unicode;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.AspNetCore.Mvc.ViewComponents;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.WebEncoders;
using Volo.Abp.AspNetCore.Mvc.Localization;
using Volo.Abp.AspNetCore.Mvc.UI.Alerts;
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;
using Volo.Abp.AspNetCore.Mvc.UI.Widgets;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectMapping;
using Volo.Abp.Users;
using Volo.Abp.VirtualFileSystem;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpMvcBuilderExtensions
    {
        public static IMvcBuilder AddApplicationPartIfNotExists(this IMvcBuilder builder, Assembly assembly)
        {
            return builder.PartManager.ApplicationParts.OfType<AssemblyPart>().Any(p => p.Assembly == assembly)
                ? builder
                : builder.AddApplicationPart(assembly);
        }
    }
}

namespace Volo.Abp.AspNetCore.Mvc
{
    /// <summary>
    /// Empty in this stub; ABP's AbpViewComponent also gives view components services such as
    /// ObjectMapper and LazyServiceProvider.
    /// </summary>
    public abstract class AbpViewComponent : ViewComponent
    {
    }
}

namespace Volo.Abp.AspNetCore.Mvc.Localization
{
    /// <summary>
    /// Display names and validation messages of the types in an assembly localize through its resource.
    /// </summary>
    public class AbpMvcDataAnnotationsLocalizationOptions
    {
        public Dictionary<Assembly, Type> AssemblyResources { get; } = new();

        public void AddAssemblyResource(Type resourceType, params Assembly[] assemblies)
        {
            foreach (var assembly in assemblies)
            {
                AssemblyResources[assembly] = resourceType;
            }
        }
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.RazorPages
{
    /// <summary>
    /// Its services come lazily from the request's services.
    /// </summary>
    public abstract class AbpPageModel : PageModel
    {
        public Type LocalizationResourceType { get; set; }
        public Type ObjectMapperContext { get; set; }
        public IAbpLazyServiceProvider LazyServiceProvider => Get<IAbpLazyServiceProvider>();
        /// <summary>
        /// This stub creates a new localizer on every access, straight from
        /// LocalizationResourceType. ABP's page model caches the localizer and falls back to the
        /// default localization resource when that type is null.
        /// </summary>
        public IStringLocalizer L => Get<IStringLocalizerFactory>().Create(LocalizationResourceType);
        /// <summary>
        /// ObjectMapperContext is ignored here, so the default IObjectMapper always does the
        /// mapping. ABP's page model resolves the mapper for that context type when
        /// ObjectMapperContext is set.
        /// </summary>
        public IObjectMapper ObjectMapper => Get<IObjectMapper>();
        public AlertList Alerts => Get<AlertList>();
        public ILogger Logger => Get<ILoggerFactory>().CreateLogger(GetType());
        public ICurrentUser CurrentUser => Get<ICurrentUser>();

        protected NoContentResult NoContent() => new();

        private T Get<T>() => HttpContext.RequestServices.GetRequiredService<T>();
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Alerts
{
    /// <summary>
    /// Type is the Bootstrap alert kind: success, warning, info or danger.
    /// </summary>
    public record AlertMessage(string Type, string Text, string Title);

    /// <summary>
    /// The alerts of one request; the layout shows them.
    /// </summary>
    public class AlertList : List<AlertMessage>, IScopedDependency
    {
        public void Success(string text, string title = null) => Add(new("success", text, title));
        public void Warning(string text, string title = null) => Add(new("warning", text, title));
        public void Info(string text, string title = null) => Add(new("info", text, title));
        public void Danger(string text, string title = null) => Add(new("danger", text, title));
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Bundling
{
    public class BundleConfigurationContext
    {
        public List<string> Files { get; } = new();
    }

    public abstract class BundleContributor
    {
        public virtual void ConfigureBundle(BundleConfigurationContext context)
        {
        }
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Widgets
{
    /// <summary>
    /// A page that shows the view component gets these style and script files, and those of its ScriptTypes.
    /// </summary>
    public class WidgetAttribute : Attribute
    {
        public string[] StyleFiles { get; set; } = [];
        public string[] ScriptFiles { get; set; } = [];
        public Type[] ScriptTypes { get; set; } = [];
        public bool AutoInitialize { get; set; }
    }

    /// <summary>
    /// Records in HttpContext.Items the view components that a request shows.
    /// </summary>
    public class WidgetTrackingViewComponentFactory(IViewComponentActivator activator) : DefaultViewComponentFactory(activator), IViewComponentFactory
    {
        public new object CreateViewComponent(ViewComponentContext context)
        {
            var items = context.ViewContext.HttpContext.Items;
            ((List<Type>)(items[typeof(WidgetAttribute)] ??= new List<Type>())).Add(context.ViewComponentDescriptor.TypeInfo);
            return base.CreateViewComponent(context);
        }
    }

    /// <summary>
    /// The layout writes the tags after the page body has rendered, so every widget shown is known; each file once.
    /// </summary>
    public static class WidgetResources
    {
        public static IHtmlContent WidgetStyles(this HttpContext context) =>
            Tags(context, w => w.StyleFiles, "<link rel=\"stylesheet\" href=\"{0}\" />");

        public static IHtmlContent WidgetScripts(this HttpContext context) =>
            Tags(context, w => w.ScriptTypes.SelectMany(Contributed).Concat(w.ScriptFiles), "<script src=\"{0}\"></script>");

        private static IHtmlContent Tags(HttpContext context, Func<WidgetAttribute, IEnumerable<string>> files, string format) =>
            new HtmlString(string.Concat(((List<Type>)context.Items[typeof(WidgetAttribute)] ?? [])
                .Select(t => t.GetCustomAttribute<WidgetAttribute>()).Where(w => w != null).SelectMany(files)
                .Select(f => f.TrimStart('~')).Distinct().Select(f => string.Format(format, f))));

        private static IEnumerable<string> Contributed(Type contributor)
        {
            var context = new BundleConfigurationContext();
            ((BundleContributor)Activator.CreateInstance(contributor)).ConfigureBundle(context);
            return context.Files;
        }
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared
{
    public class AbpAspNetCoreMvcUiThemeSharedModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            var services = context.Services;
            var resources = services.ExecutePreConfiguredActions<AbpMvcDataAnnotationsLocalizationOptions>().AssemblyResources;
            // Only [Required] members are required, as the view models mark them.
            var mvc = services.AddMvc()
                .AddViewLocalization()
                .AddDataAnnotationsLocalization(o => o.DataAnnotationLocalizerProvider =
                    (type, factory) => factory.Create(resources.GetValueOrDefault(type.Assembly, type)));
            services.ExecutePreConfiguredActions(mvc);
            services.AddSingleton<IStringLocalizerFactory, JsonStringLocalizerFactory>();
            services.AddSingleton<IViewComponentFactory, WidgetTrackingViewComponentFactory>();
            services.Configure<WebEncoderOptions>(o => o.TextEncoderSettings = new TextEncoderSettings(UnicodeRanges.All));
            services.AddHttpContextAccessor();
            services.AddAuthentication("ConfiguredUser").AddScheme<AuthenticationSchemeOptions, ConfiguredUserAuthenticationHandler>("ConfiguredUser", null);
            // The embedded files of the modules are served beside the web root.
            services.AddOptions<StaticFileOptions>().PostConfigure<IOptions<AbpVirtualFileSystemOptions>, IWebHostEnvironment>((o, vfs, env) =>
                o.FileProvider = new CompositeFileProvider(vfs.Value.FileSets.Prepend(o.FileProvider ?? env.WebRootFileProvider)));
        }
    }
}
