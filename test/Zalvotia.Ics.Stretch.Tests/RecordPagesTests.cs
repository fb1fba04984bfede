/*
 * Drives the stretch record Razor modals over HTTP: create, edit, close and the close form inside
 * the detail modal, checking the stored record through IStretchRecordAppService after each post.
 * Closing must record the signed-in user's name, the reason, the treatment method, the result and
 * a server-side close time. Reopening must clear IsClosed and the closer name, whether it is done
 * from CloseModal or from DetailModal.
 */
using System;
using System.Threading.Tasks;
using Xunit;
using Zalvotia.Ics.Stretch.Enums;
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch.Tests;

public class RecordPagesTests(StretchWebFactory factory) : IClassFixture<StretchWebFactory>
{
    /// <summary>
    /// The trailing slash lets each test append a modal name directly.
    /// </summary>
    private const string Url = "/Stretch/Records/StretchRecord/";

    private Task<StretchRecordDto> GetAsync(Guid id) => factory.Service<IStretchRecordAppService>().GetAsync(id);

    [Fact]
    public async Task Create_Then_Edit_Through_The_Modals()
    {
        var client = factory.CreateClient();
        (await StretchWebFactory.PostFormAsync(client, Url + "CreateModal", new() { ["ViewModel.DeviceNo"] = "RP-1", ["ViewModel.BridgeNo"] = "B1" })).EnsureSuccessStatusCode();
        // A form post returns no id, so the new record is found by its unique device number.
        var id = Assert.Single((await factory.Service<IStretchRecordAppService>().GetListAsync(new GetStretchRecordListInput { DeviceNo = "RP-1" })).Items).Id;
        Assert.Contains("value=\"B1\"", await client.GetStringAsync($"{Url}EditModal?id={id}"));
        (await StretchWebFactory.PostFormAsync(client, $"{Url}EditModal?id={id}", new() { ["ViewModel.BridgeNo"] = "B2", ["ViewModel.StretchMode"] = "SINGLE" })).EnsureSuccessStatusCode();
        var record = await GetAsync(id);
        Assert.Equal(("B2", StretchRecordMode.SINGLE), (record.BridgeNo, record.StretchMode));
    }

    [Fact]
    public async Task Close_And_Reopen_Through_CloseModal_Then_Reopen_Through_DetailModal()
    {
        // The detail's hole location N7 is what the detail modal is later expected to list.
        var input = new CreateUpdateStretchRecordDto { Details = { new CreateStretchDetailDto { HoleLocation = "N7", ElongationMargin = 9 } } };
        var id = (await factory.Service<IStretchDataUploadAppService>().CreateAsync(input, true)).Id;
        var client = factory.CreateClient();
        // The close modal's form offers an IsClosed input with the value true.
        Assert.Contains("name=\"ViewModel.IsClosed\" value=\"true\"", await client.GetStringAsync($"{Url}CloseModal?id={id}"));
        (await StretchWebFactory.PostFormAsync(client, $"{Url}CloseModal?id={id}", new() { ["ViewModel.IsClosed"] = "true", ["ViewModel.Reason"] = "r", ["ViewModel.TreatmentMethod"] = "t", ["ViewModel.Result"] = "ok" })).EnsureSuccessStatusCode();
        var record = await GetAsync(id);
        // The closer name is taken from the user the host signs requests in as, not from the form.
        Assert.Equal((true, "admin", "r", "t", "ok"), (record.IsClosed, record.CloserName, record.Reason, record.TreatmentMethod, record.Result));
        // The close time is stamped by the server at the moment of the post, so it falls within
        // the last minute.
        Assert.InRange(record.CloseTime, DateTime.Now.AddMinutes(-1), DateTime.Now);
        (await StretchWebFactory.PostFormAsync(client, $"{Url}CloseModal?id={id}", new() { ["ViewModel.IsClosed"] = "false" })).EnsureSuccessStatusCode();
        // Reopening clears the closer name to an empty string.
        Assert.Equal((false, ""), ((await GetAsync(id)).IsClosed, (await GetAsync(id)).CloserName));
        (await StretchWebFactory.PostFormAsync(client, $"{Url}CloseModal?id={id}", new() { ["ViewModel.IsClosed"] = "true" })).EnsureSuccessStatusCode();
        Assert.Contains("N7", await client.GetStringAsync($"{Url}DetailModal?id={id}"));
        (await StretchWebFactory.PostFormAsync(client, $"{Url}DetailModal?id={id}", new() { ["CloseModel.IsClosed"] = "false" })).EnsureSuccessStatusCode();
        Assert.Equal((false, ""), ((await GetAsync(id)).IsClosed, (await GetAsync(id)).CloserName));
    }
}
