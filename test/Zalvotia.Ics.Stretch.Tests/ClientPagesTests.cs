/*
 * Drives the client create and edit Razor modals with HTTP form posts, then reads the stored
 * client back through IStretchClientAppService. The edit page must echo every saved value,
 * including the date, the remark and the checked temporary-data box. An edit post that leaves out
 * IsTemporaryDataMode must store it as false.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using Zalvotia.Ics.Stretch.Clients;

namespace Zalvotia.Ics.Stretch.Tests;

public class ClientPagesTests(StretchWebFactory factory) : IClassFixture<StretchWebFactory>
{
    [Fact]
    public async Task Create_Then_Edit_Through_The_Modals()
    {
        var client = factory.CreateClient();
        var url = "/Stretch/Clients/StretchClient/";
        (await StretchWebFactory.PostFormAsync(client, url + "CreateModal", new() { ["ViewModel.Name"] = "Jack", ["ViewModel.DeviceNo"] = "CP-1", ["ViewModel.IsTemporaryDataMode"] = "true", ["ViewModel.CalibrationDate1"] = "2026-03-02", ["ViewModel.Remark"] = "r1" })).EnsureSuccessStatusCode();
        var id = (await factory.Service<IStretchClientAppService>().GetAllListAsync()).Items.Single(c => c.DeviceNo == "CP-1").Id;
        var page = await client.GetStringAsync($"{url}EditModal?id={id}");
        // "checked" can only come from the IsTemporaryDataMode checkbox, which the create post set
        // to true.
        Assert.All(new[] { "value=\"Jack\"", "value=\"2026-03-02\"", "r1</textarea>", "checked" }, html => Assert.Contains(html, page));
        (await StretchWebFactory.PostFormAsync(client, $"{url}EditModal?id={id}", new() { ["ViewModel.Name"] = "Jack 2", ["ViewModel.DeviceNo"] = "CP-1" })).EnsureSuccessStatusCode();
        // The edit form omitted the checkbox field, and the stored flag is expected to read false.
        var edited = await factory.Service<IStretchClientAppService>().GetAsync(id);
        Assert.Equal(("Jack 2", false), (edited.Name, edited.IsTemporaryDataMode));
    }
}
