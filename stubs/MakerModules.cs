// Stands in for the maker's other modules (Zalvotia.Ics.MessageCenter.Web, .MessageNumber.Web, .Theme.Home, .Dashboard,
// Zalvotia.Abp.AspNetCore.Mvc.UI.Packages(.Echarts)) and for Bangle.Abp.TagHelperPlus: module classes and the members called.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.MessageCenter.Web
{
    public class MessageCenterWebModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.MessageCenter.Web.EasySelectors
{
    /// <summary>
    /// Marks a message group picker; abp-input renders the Guid? as a plain text input.
    /// </summary>
    public class MessageGroupEasySelectorAttribute : Attribute
    {
        public MessageGroupEasySelectorAttribute(string listUrl, string getUrl, string valueField, string textField)
        {
        }
    }
}

namespace Zalvotia.Ics.MessageNumber.Web
{
    public class MessageNumberWebSharedModule : AbpModule
    {
    }

    public interface IMessageNumberWebContributor
    {
        Task ConfigureAsync(MessageNumberContext context);
    }

    public class MessageNumberItem
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public int Order { get; set; }
        public string ModalUrl { get; set; }
    }

    public class MessageNumberContext
    {
        public List<MessageNumberItem> Items { get; } = new();

        public MessageNumberItem FindItem(string name) => Items.Find(i => i.Name == name);
    }

    /// <summary>
    /// The layout's badges: one item per name of configuration MessageNumber:Items, then every contributor runs on
    /// them; in Order.
    /// </summary>
    public class MessageNumberManager(IConfiguration configuration, IEnumerable<IMessageNumberWebContributor> contributors)
        : ITransientDependency
    {
        public async Task<List<MessageNumberItem>> GetItemsAsync()
        {
            var context = new MessageNumberContext();
            foreach (var name in configuration.GetSection("MessageNumber:Items").Get<string[]>() ?? [])
            {
                context.Items.Add(new MessageNumberItem { Name = name, DisplayName = name });
            }
            foreach (var contributor in contributors)
            {
                await contributor.ConfigureAsync(context);
            }
            return context.Items.OrderBy(i => i.Order).ToList();
        }
    }
}

namespace Zalvotia.Ics.Theme.Home
{
    public class ZalvotiaIcsThemeHomeModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.Dashboard
{
    public class DashboardApplicationContractsModule : AbpModule
    {
    }
}

namespace Bangle.Abp.TagHelperPlus
{
    public class BangleAbpTagHelperPlusModule : AbpModule
    {
    }
}

namespace Zalvotia.Abp.AspNetCore.Mvc.UI.Packages
{
    public class ZalvotiaAbpAspNetCoreMvcUiPackagesSharedModule : AbpModule
    {
    }
}

namespace Zalvotia.Abp.AspNetCore.Mvc.UI.Packages.Echarts
{
    public class EchartsScriptContributor : BundleContributor
    {
        public override void ConfigureBundle(BundleConfigurationContext context) => context.Files.Add("/libs/echarts/dist/echarts.min.js");
    }
}
