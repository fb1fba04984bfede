// Stands in for Volo.Abp.UI.Navigation: menus that the registered menu contributors build.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.UI.Navigation;

public static class StandardMenus
{
    public const string Main = "Main";
}

public class AbpNavigationOptions
{
    public List<IMenuContributor> MenuContributors { get; } = new();
}

public interface IMenuContributor
{
    Task ConfigureMenuAsync(MenuConfigurationContext context);
}

public class MenuConfigurationContext(ApplicationMenu menu, IServiceProvider serviceProvider)
{
    public ApplicationMenu Menu => menu;
    public IServiceProvider ServiceProvider => serviceProvider;

    public IStringLocalizer GetLocalizer<TResource>() => serviceProvider.GetRequiredService<IStringLocalizer<TResource>>();
}

public class ApplicationMenu(string name)
{
    public string Name { get; set; } = name;
    public List<ApplicationMenuItem> Items { get; } = new();

    public ApplicationMenu AddItem(ApplicationMenuItem item)
    {
        Items.Add(item);
        return this;
    }
}

public class ApplicationMenuItem(string name, string displayName, string url = null, string icon = null, int order = 1000)
{
    public string Name { get; set; } = name;
    public string DisplayName { get; set; } = displayName;
    public string Url { get; set; } = url;
    public string Icon { get; set; } = icon;
    public int Order { get; set; } = order;
    public List<ApplicationMenuItem> Items { get; } = new();

    public ApplicationMenuItem AddItem(ApplicationMenuItem item)
    {
        Items.Add(item);
        return this;
    }
}

/// <summary>
/// The layout gets a menu by name; every contributor runs on it.
/// </summary>
public class MenuManager(IOptions<AbpNavigationOptions> options, IServiceProvider serviceProvider) : ITransientDependency
{
    /// <summary>
    /// Contributors run in registration order, and no permission check follows. ABP's MenuManager
    /// removes items whose required permission is not granted.
    /// </summary>
    public async Task<ApplicationMenu> GetAsync(string name)
    {
        var menu = new ApplicationMenu(name);
        foreach (var contributor in options.Value.MenuContributors)
        {
            await contributor.ConfigureMenuAsync(new MenuConfigurationContext(menu, serviceProvider));
        }
        return menu;
    }
}
