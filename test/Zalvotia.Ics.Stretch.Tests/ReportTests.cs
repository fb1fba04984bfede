/*
 * Checks the report pages' default date range and scripts, the per-device report API, and the home
 * page widget. UploadAsync creates records without replacement, one detail each, so every call
 * adds a record. Margin 1 makes a qualified record and margin 9 an unqualified one. The expected
 * counts depend on which record times fall inside the requested range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Xunit;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch.Tests;

public class ReportTests : IClassFixture<StretchWebFactory>
{
    private readonly StretchWebFactory _factory;

    public ReportTests(StretchWebFactory factory)
    {
        _factory = factory;
    }

    /// <summary>
    /// Each record carries one N1 detail whose Hole value is the marker the home page test looks
    /// for.
    /// </summary>
    private Task<StretchRecordDto> UploadAsync(string deviceNo, string time, string hole, double margin)
    {
        var input = new CreateUpdateStretchRecordDto { DeviceNo = deviceNo, BridgeNo = "B", RecordTime = DateTime.Parse(time) };
        input.Details.Add(new CreateStretchDetailDto { DeviceNo = deviceNo, BridgeNo = "B", HoleLocation = "N1", Hole = hole, ElongationMargin = margin });
        return _factory.Service<IStretchDataUploadAppService>().CreateAsync(input, false);
    }

    [Fact]
    public async Task Reports_Count_Records_Per_Device_Within_Range()
    {
        var client = _factory.CreateClient();
        foreach (var page in new[] { "CountReport", "QualifiedReport" })
        {
            var html = await client.GetStringAsync($"/Stretch/Reports/{page}");
            // Both report pages prefill their start date with the day one month before today.
            Assert.Contains($"value=\"{DateTime.Today.AddMonths(-1):yyyy-MM-dd}\"", html);
            Assert.Contains($"/Pages/Stretch/Reports/{page}/index.js", html);
        }
        await UploadAsync("RP-1", "2025-05-01", "a", 1);
        await UploadAsync("RP-1", "2025-05-31 23:00", "b", 9);
        await UploadAsync("RP-1", "2025-06-01", "c", 1);
        await UploadAsync("RP-2", "2025-05-10", "d", 1);
        await UploadAsync("RP-2", "2025-04-30 23:59", "e", 9);
        // The range runs from the first day of the month to its last second. RP-1 has two records
        // inside it, one of them unqualified, and a third on the next day that falls outside,
        // giving (2, 1). RP-2's record one minute before the start is excluded, giving (1, 1).
        var report = await client.GetFromJsonAsync<List<StretchRecordReportDto>>("/api/stretch/records/report?startTime=2025-05-01&endTime=2025-05-31T23:59:59");
        Assert.Equal(new[] { ("RP-1", 2, 1), ("RP-2", 1, 1) }, report.Select(r => (r.DeviceNo, r.RecordCount, r.QualifiedCount)));
    }

    [Fact]
    public async Task Home_Shows_Chart_And_Newest_Record_Details()
    {
        // Both record times lie later than those of the other tests, so HM-2's record is the
        // newest overall and the only one whose details the home page shows.
        await UploadAsync("HM-1", "2030-01-01", "HM-OLD", 1);
        await UploadAsync("HM-2", "2030-01-02", "HM-NEW", 1);
        var html = await _factory.CreateClient().GetStringAsync("/");
        Assert.Contains("/Components/Stretch/StretchChartHomeWidget/index.js", html);
        Assert.Contains("HM-NEW", html);
        Assert.DoesNotContain("HM-OLD", html);
    }
}
