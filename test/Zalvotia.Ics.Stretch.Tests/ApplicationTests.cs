/*
 * Exercises the stretch record upload service and the record list API on a StretchWebFactory host
 * that every test in this class shares. UploadAsync builds one record with a detail per margin and
 * sends it straight to IStretchDataUploadAppService. ListAsync reads the same data back through
 * the HTTP list endpoint, so each test checks service writes against HTTP reads. Each test keeps
 * to its own device numbers, which stops its counts and filters from seeing records made by the
 * other tests.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Xunit;
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch.Tests;

public class ApplicationTests : IClassFixture<StretchWebFactory>
{
    /// <summary>
    /// Class fixture instance that xUnit passes to the constructor; every test in this class uses
    /// the same one.
    /// </summary>
    private readonly StretchWebFactory _factory;

    public ApplicationTests(StretchWebFactory factory)
    {
        _factory = factory;
    }

    /// <summary>
    /// Sends isReplace straight to CreateAsync, and every detail repeats the record's device and
    /// bridge. With margins 5.9 and -6.5, for example, the details get hole locations N0 and N1.
    /// </summary>
    private Task<StretchRecordDto> UploadAsync(string deviceNo, string bridgeNo, bool isReplace, params double[] margins)
    {
        var input = new CreateUpdateStretchRecordDto { DeviceNo = deviceNo, BridgeNo = bridgeNo, RecordTime = new DateTime(2026, 3, 2, 9, 0, 0) };
        foreach (var margin in margins)
        {
            // The hole location reads Details.Count before the Add, so the numbering starts at N0.
            input.Details.Add(new CreateStretchDetailDto { DeviceNo = deviceNo, BridgeNo = bridgeNo, HoleLocation = $"N{input.Details.Count}", ElongationMargin = margin });
        }
        return _factory.Service<IStretchDataUploadAppService>().CreateAsync(input, isReplace);
    }

    private Task<PagedResultDto<StretchRecordDto>> ListAsync(string query)
    {
        // The query is appended as is, so callers must pass text that is already URL-safe.
        return _factory.CreateClient().GetFromJsonAsync<PagedResultDto<StretchRecordDto>>("/api/stretch/records?" + query);
    }

    [Fact]
    public async Task Upload_Qualifies_By_Margin_And_Replaces_Only_When_Asked()
    {
        // The margins 5.9 and -6.5 give per-detail results of true and false, and one failing
        // detail is enough to fail the whole record.
        var record = await UploadAsync("UP-1", "B1", true, 5.9, -6.5);
        Assert.False(record.IsQualified);
        var details = await _factory.Service<IStretchDetailAppService>().GetAllListAsync(record.Id);
        Assert.Equal(new[] { true, false }, details.ConvertAll(d => d.IsQualified));
        // Margins of exactly 6 and -6 still qualify. Because this upload replaces the record, the
        // list still holds only one record for UP-1.
        Assert.True((await UploadAsync("UP-1", "B1", true, 6, -6)).IsQualified);
        Assert.Equal(1, (await ListAsync("deviceNo=UP-1")).TotalCount);
        // With isReplace false the same device and bridge gain a second record instead of
        // overwriting the first.
        await UploadAsync("UP-1", "B1", false, 1);
        Assert.Equal(2, (await ListAsync("deviceNo=UP-1")).TotalCount);
    }

    [Fact]
    public async Task Record_List_Filters()
    {
        // Margin 9 makes this the only unqualified record. It is then closed, so the qualified and
        // closed filters below can both single it out.
        var bad = await UploadAsync("FL-1", "K7-left", true, 9);
        await UploadAsync("FL-1", "K8-right", true, 1);
        await UploadAsync("FL-2", "K7-left", true, 1);
        // Closes the record with a null closer id and empty reason, treatment and result.
        await _factory.Service<IStretchRecordAppService>().CloseAsync(bad.Id, true, null, "x", DateTime.Now, "", "", "");
        Assert.Equal(2, (await ListAsync("deviceNo=FL-1")).TotalCount);
        // The bridge filter is a partial match: "K7" finds K7-left on both FL-1 and FL-2 but not
        // K8-right.
        Assert.Equal(2, (await ListAsync("bridgeNo=K7")).TotalCount);
        // Boolean filters take 0 and 1 in the query string.
        Assert.Equal(bad.Id, Assert.Single((await ListAsync("deviceNo=FL-1&isQualified=0")).Items).Id);
        Assert.Equal(bad.Id, Assert.Single((await ListAsync("bridgeNo=K7&isClosed=1")).Items).Id);
        Assert.Single((await ListAsync("bridgeNo=K7&isClosed=0")).Items);
        // A start time after the record day and an end time before it each exclude every FL-1
        // record.
        Assert.Equal(0, (await ListAsync("deviceNo=FL-1&startTime=2026-03-03")).TotalCount);
        Assert.Equal(0, (await ListAsync("deviceNo=FL-1&endTime=2026-03-01")).TotalCount);
        // A client filter selects records by the client's DeviceNo, so only the FL-2 record comes
        // back.
        var client = await _factory.Service<Clients.IStretchClientAppService>().CreateAsync(new Clients.Dtos.CreateUpdateStretchClientDto { Name = "c", DeviceNo = "FL-2" });
        Assert.Equal("FL-2", Assert.Single((await ListAsync($"clientId={client.Id}")).Items).DeviceNo);
    }

    [Fact]
    public async Task Close_Then_Reopen_And_Extra_Properties_Round_Trip()
    {
        var service = _factory.Service<IStretchRecordAppService>();
        var record = await UploadAsync("CL-1", "B1", true, 8);
        var closer = Guid.NewGuid();
        // Closing stores the closer id, name, close time, reason, treatment method and result that
        // are passed in.
        await service.CloseAsync(record.Id, true, closer, "li", new DateTime(2026, 3, 4), "r", "t", "ok");
        var closed = await service.GetAsync(record.Id);
        Assert.True(closed.IsClosed);
        Assert.Equal((closer, "li", "ok"), (closed.CloserId, closed.CloserName, closed.Result));
        // Calling CloseAsync with false reopens the record.
        await service.CloseAsync(record.Id, false, Guid.Empty, "", DateTime.Now, "r", "t", "ok");
        Assert.False((await service.GetAsync(record.Id)).IsClosed);

        var update = new UpdateStretchRecordDto { ContractingUnit = "CU" };
        update.ExtraProperties["SGBD"] = "deck";
        // The first update stores SGBD. The second update's dictionary no longer holds SGBD, yet
        // the result still keeps it next to BH, which shows that updates merge extra properties by
        // key rather than replace the whole set.
        await service.UpdateAsync(record.Id, update);
        update.ExtraProperties.Remove("SGBD");
        update.ExtraProperties["BH"] = "7";
        var updated = await service.UpdateAsync(record.Id, update);
        Assert.Equal("CU", updated.ContractingUnit);
        Assert.Equal(new Dictionary<string, object> { ["SGBD"] = "deck", ["BH"] = "7" }, updated.ExtraProperties);
    }
}
