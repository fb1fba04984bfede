/*
 * Tests the temporary detail create and edit modals against the temporary-details list API.
 * SaveAsync posts one modal form and then reads the row back by device and bridge. Creating stores
 * a row that is not yet submitted. Saving it again through the edit modal keeps its id, marks it
 * submitted and stamps the submission time.
 */
using System.Net;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Xunit;
using Zalvotia.Ics.Stretch.Enums;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch.Tests;

public class TemporaryDetailTests : IClassFixture<StretchWebFactory>
{
    private readonly StretchWebFactory _factory;

    public TemporaryDetailTests(StretchWebFactory factory)
    {
        _factory = factory;
    }

    /// <summary>
    /// An empty id posts to the create modal, and a row id posts to the edit modal.
    /// </summary>
    private async Task<StretchTemporaryDetailDto> SaveAsync(string page, string deviceNo, string bridgeNo, string id = "")
    {
        var response = await StretchWebFactory.PostFormAsync(_factory.CreateClient(), $"/Stretch/Records/StretchTemporaryDetail/{page}?id={id}", new()
        {
            ["ViewModel.DeviceNo"] = deviceNo, ["ViewModel.BridgeNo"] = bridgeNo, ["ViewModel.RecordTime"] = "2026-03-02",
            ["ViewModel.HoleLocation"] = "N1", ["ViewModel.StretchMode"] = "DOUBLE"
        });
        Assert.Equal(HttpStatusCode.NoContent, response.StatusCode);
        // Takes the first listed row, which is only the saved row because each device and bridge
        // pair used here has a single row.
        return (await ListAsync($"deviceNo={deviceNo}&bridgeNo={bridgeNo}")).Items[0];
    }

    private Task<PagedResultDto<StretchTemporaryDetailDto>> ListAsync(string query)
    {
        return _factory.CreateClient().GetFromJsonAsync<PagedResultDto<StretchTemporaryDetailDto>>("/api/stretch/temporary-details?" + query);
    }

    [Fact]
    public async Task Create_Stores_The_Row_And_Edit_Submits_It()
    {
        var row = await SaveAsync("CreateModal", "TD-1", "K1");
        // A freshly created row is unsubmitted and has no submission time.
        Assert.Equal((StretchRecordMode.DOUBLE, "N1", false, null), (row.StretchMode, row.HoleLocation, row.IsSubmited, row.SubmitedTime));
        // The edit moves the row to bridge K2, so the lookup finds it under the new bridge with
        // the same id.
        var saved = await SaveAsync("EditModal", "TD-1", "K2", row.Id.ToString());
        Assert.Equal((row.Id, true), (saved.Id, saved.IsSubmited));
        Assert.NotNull(saved.SubmitedTime);
    }

    [Fact]
    public async Task List_Filters_By_Device_And_Bridge()
    {
        var row = await SaveAsync("CreateModal", "TD-3", "K7-left");
        await SaveAsync("CreateModal", "TD-3", "K8");
        await SaveAsync("CreateModal", "TD-4", "K7-left");
        // Bridge "K7" partially matches K7-left but not K8, and the device filter leaves out the
        // TD-4 row.
        Assert.Equal(row.Id, Assert.Single((await ListAsync("deviceNo=TD-3&bridgeNo=K7")).Items).Id);
    }
}
