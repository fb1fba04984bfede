/*
 * Tests the JGZG record edit and detail modals and the object mapping that exposes extra
 * properties as view-model fields. Records are created directly through IStretchRecordAppService,
 * and the edit modal is then posted with every header and extra field. Each posted value must
 * appear in the detail modal's HTML, and a record with no extra properties must map them to empty
 * strings.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Volo.Abp.ObjectMapping;
using Xunit;
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Records.Dtos;
using Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.RecordJGZG.ViewModels;

namespace Zalvotia.Ics.Stretch.Tests;

public class RecordJGZGTests : IClassFixture<StretchWebFactory>
{
    private readonly StretchWebFactory _factory;

    public RecordJGZGTests(StretchWebFactory factory)
    {
        _factory = factory;
    }

    private Task<StretchRecordDto> CreateAsync(string deviceNo)
    {
        return _factory.Service<IStretchRecordAppService>().CreateAsync(new CreateUpdateStretchRecordDto { DeviceNo = deviceNo, BridgeNo = "B1", RecordTime = DateTime.Now });
    }

    [Fact]
    public async Task Edit_Then_Detail_Shows_Header_And_Extra_Fields()
    {
        var record = await CreateAsync("JG-1");
        var client = _factory.CreateClient();
        var fields = new[] { "ContractingUnit", "SupervisionUnit", "Project", "Strength", "SGBD", "BH", "YZLC", "TSJQD", "YYLJBHSYT", "TXML", "KZZLL" };
        // Each value is "<field>-v", so it can be matched as a whole element text between > and <
        // in the detail page.
        var response = await StretchWebFactory.PostFormAsync(client, "/Stretch/Records/RecordJGZG/EditModal?id=" + record.Id, fields.ToDictionary(f => "ViewModel." + f, f => f + "-v"));
        // A successful edit post answers 204 NoContent rather than redirecting.
        Assert.Equal(HttpStatusCode.NoContent, response.StatusCode);
        var page = await client.GetStringAsync("/Stretch/Records/RecordJGZG/DetailModal?id=" + record.Id);
        Assert.All(fields, f => Assert.Contains($">{f}-v<", page));
    }

    [Fact]
    public async Task Missing_Extra_Properties_Read_As_Empty_Strings()
    {
        // The record is created with no extra properties at all, and every mapped field must come
        // back as an empty string, not null.
        var m = _factory.Service<IObjectMapper>().Map<StretchRecordDto, DetailStretchRecordViewModel>(await CreateAsync("JG-2"));
        Assert.All(new[] { m.SGBD, m.BH, m.YZLC, m.TSJQD, m.YYLJBHSYT, m.TXML, m.KZZLL }, v => Assert.Equal("", v));
    }
}
