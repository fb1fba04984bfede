/*
 * Tests the alert badge and the two alert modals against the web host from StretchWebFactory. One
 * test switches the simple view mode setting and checks the badge's order and modal URL. The other
 * uploads three records and closes one, then checks which records and detail values the normal and
 * simple modal pages render.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zalvotia.Ics.MessageNumber.Web;
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch.Tests;

public class AlertTests : IClassFixture<StretchWebFactory>
{
    private readonly StretchWebFactory _factory;

    public AlertTests(StretchWebFactory factory)
    {
        _factory = factory;
    }

    /// <summary>
    /// Each margin becomes one detail whose HoleLocation is the device number followed by the
    /// margin, so AL-1 with -7 gives AL-1-7. isReplace is true, so earlier records with the same
    /// device and bridge numbers are deleted first.
    /// </summary>
    private Task<StretchRecordDto> UploadAsync(string deviceNo, params double[] margins)
    {
        var input = new CreateUpdateStretchRecordDto { DeviceNo = deviceNo, RecordTime = DateTime.Now };
        input.Details = margins.Select(m => new CreateStretchDetailDto { HoleLocation = $"{deviceNo}{m}", ElongationMargin = m, A210Elongation = 11.1, A220Elongation = 22.2, A250Elongation = 55.5, A2100Elongation = 100.4 }).ToList();
        return _factory.Service<IStretchDataUploadAppService>().CreateAsync(input, true);
    }

    [Theory]
    [InlineData("false", "Stretch/Records/AlertRecord/ListModal")]
    [InlineData("true", "Stretch/SimpleRecords/AlertRecord/ListModal")]
    public async Task Badge_Opens_The_List_Of_The_View_Mode(string simple, string url)
    {
        // The stub setting provider reads configuration Settings:{name}, so UseSetting on the host
        // switches the view mode.
        await using var host = _factory.WithWebHostBuilder(b => b.UseSetting("Settings:Zalvotia.Ics.Stretch.SimpleViewMode", simple));
        var context = new MessageNumberContext();
        context.Items.Add(new MessageNumberItem { Name = "Stretch" });
        await host.Services.GetRequiredService<IMessageNumberWebContributor>().ConfigureAsync(context);
        // Both modes expect Order 13; only the modal path differs between them.
        Assert.Equal((13, url), (context.Items[0].Order, context.Items[0].ModalUrl));
    }

    [Fact]
    public async Task Badge_Lists_Show_Open_Alerts_And_The_Simple_Detail()
    {
        // The assertions assume AL-1 (margins 2 and -7) and AL-2 (margin 9) are unqualified, while
        // AL-3 (margin 1) is qualified. AL-2 is then closed, leaving AL-1 as the only open alert.
        var (open, closed, qualified) = (await UploadAsync("AL-1", 2, -7), await UploadAsync("AL-2", 9), await UploadAsync("AL-3", 1));
        await _factory.Service<IStretchRecordAppService>().CloseAsync(closed.Id, true, null, "x", DateTime.Now, "", "", "");
        var client = _factory.CreateClient();
        var page = await client.GetStringAsync("/Stretch/Records/AlertRecord/ListModal");
        Assert.Contains($"DetailModal?id={open.Id}", page);
        Assert.DoesNotMatch($"{closed.Id}|{qualified.Id}", page);
        var list = await client.GetStringAsync("/Stretch/SimpleRecords/AlertRecord/ListModal");
        // The texts >AL-12<, >AL-29< and >AL-31< are the qualified or non-open hole locations.
        // None may be listed, since only unqualified details of open alerts appear.
        Assert.DoesNotMatch(">AL-12<|>AL-29<|>AL-31<", list);
        // Follows the simple list's link for detail AL-1-7 and checks that the page it opens shows
        // all four elongation values.
        page = await client.GetStringAsync(Regex.Match(list, "href=\"([^\"]+)\" data-modal>AL-1-7<").Groups[1].Value);
        Assert.All(new[] { "11.1", "22.2", "55.5", "100.4" }, v => Assert.Contains(v, page));
    }
}
