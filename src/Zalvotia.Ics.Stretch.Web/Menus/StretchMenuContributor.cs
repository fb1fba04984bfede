/*
 * Builds the Stretch group of the main navigation. It holds seven localized links: record, alert
 * and temporary-detail lists, clients, data import, and the count and qualified reports.
 */
using System.Threading.Tasks;
using Volo.Abp.UI.Navigation;
using Zalvotia.Ics.Stretch.Localization;

namespace Zalvotia.Ics.Stretch.Web.Menus;

/// <summary>
/// Adds a Stretch entry to the main menu with one item per StretchMenus key.
/// </summary>
public class StretchMenuContributor : IMenuContributor
{
    public Task ConfigureMenuAsync(MenuConfigurationContext context)
    {
        // Contributors run for every menu that is requested, so this name check keeps the group
        // out of other menus.
        if (context.Menu.Name == StandardMenus.Main)
        {
            // Texts come from StretchResource keys of the form Menu:Name. A key with no
            // translation shows the key text itself.
            var l = context.GetLocalizer<StretchResource>();
            // The group carries no URL of its own; only its children link to pages.
            var root = new ApplicationMenuItem(StretchMenus.Prefix, l["Menu:Stretch"]);
            root.AddItem(new ApplicationMenuItem(StretchMenus.StretchRecord, l["Menu:StretchRecord"], "/Stretch/Records/StretchRecord"));
            root.AddItem(new ApplicationMenuItem(StretchMenus.AlertRecord, l["Menu:AlertRecord"], "/Stretch/Records/AlertRecord"));
            root.AddItem(new ApplicationMenuItem(StretchMenus.StretchClient, l["Menu:StretchClient"], "/Stretch/Clients/StretchClient"));
            root.AddItem(new ApplicationMenuItem(StretchMenus.ImportData, l["Menu:ImportData"], "/Stretch/Imports"));
            root.AddItem(new ApplicationMenuItem(StretchMenus.CountReport, l["Menu:CountReport"], "/Stretch/Reports/CountReport"));
            root.AddItem(new ApplicationMenuItem(StretchMenus.QualifiedReport, l["Menu:QualifiedReport"], "/Stretch/Reports/QualifiedReport"));
            root.AddItem(new ApplicationMenuItem(StretchMenus.StretchTemporaryDetail, l["Menu:StretchTemporaryDetail"], "/Stretch/Records/StretchTemporaryDetail"));
            // All items share the default order, so they appear in the order they were added.
            context.Menu.AddItem(root);
        }
        return Task.CompletedTask;
    }
}
