/*
 * Loads the client list page through the full host and checks that the shared layout renders the
 * imports menu link, the alert-record modal link and the page's own index.js, and that the script
 * file is actually served.
 */
using System.Threading.Tasks;
using Xunit;

namespace Zalvotia.Ics.Stretch.Tests;

public class HostTests(StretchWebFactory factory) : IClassFixture<StretchWebFactory>
{
    [Fact]
    public async Task Page_Renders_In_The_Layout_With_Menu_Badge_And_Its_Script()
    {
        var client = factory.CreateClient();
        var page = await client.GetStringAsync("/Stretch/Clients/StretchClient");
        Assert.Contains("href=\"/Stretch/Imports\">数据导入</a>", page);
        Assert.Contains("href=\"/Stretch/Records/AlertRecord/ListModal\" data-modal>", page);
        Assert.Contains("<script src=\"/Pages/Stretch/Clients/StretchClient/index.js\">", page);
        (await client.GetAsync("/Pages/Stretch/Clients/StretchClient/index.js")).EnsureSuccessStatusCode();
    }
}
