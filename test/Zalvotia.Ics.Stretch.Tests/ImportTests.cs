/*
 * Builds Excel workbooks in memory with NPOI in two sheet layouts, posts them as multipart uploads
 * to the import page and the import modal, then reads the stored records back through the app
 * services. PostAsync fetches an antiforgery token before each post. CheckAsync compares each
 * record's header fields, its sorted hole locations and the sixteen stage values of every duct.
 * Both tests put a one-byte file among good ones to check that a broken file does not stop the
 * others from importing.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;
using Zalvotia.Ics.Stretch.Clients;
using Zalvotia.Ics.Stretch.Clients.Dtos;
using Zalvotia.Ics.Stretch.Enums;
using Zalvotia.Ics.Stretch.Records;
using Zalvotia.Ics.Stretch.Records.Dtos;

namespace Zalvotia.Ics.Stretch.Tests;

public class ImportTests(StretchWebFactory factory) : IClassFixture<StretchWebFactory>
{
    /// <summary>
    /// Reuses an existing row so several cells on one row survive, but CreateCell replaces any cell
    /// already at that column. The dynamic value picks the SetCellValue overload for strings,
    /// numbers or dates at run time.
    /// </summary>
    private static void Set(ISheet s, int r, int c, dynamic v) => (s.GetRow(r) ?? s.CreateRow(r)).CreateCell(c).SetCellValue(v);

    /// <summary>
    /// Fills a single new sheet and serialises the whole workbook, returning the upload file name
    /// together with its bytes.
    /// </summary>
    private static (string, byte[]) File(string name, IWorkbook book, Action<ISheet> fill)
    {
        fill(book.CreateSheet());
        var stream = new MemoryStream();
        book.Write(stream);
        return (name, stream.ToArray());
    }

    // Bridge no. = file type; stage columns 5-16 hold their number on end 1, +100 on end 2; the third pair has no hole location.
    private static void LayoutA(ISheet s)
    {
        // The bridge number cell holds "xls" or "xlsx" depending on the workbook type, so the two
        // files make separate records and the page's success message names each one.
        Set(s, 1, 2, s.Workbook is HSSFWorkbook ? "xls" : "xlsx"); Set(s, 1, 9, "P"); Set(s, 2, 2, "CU"); Set(s, 3, 2, new DateTime(2026, 3, 2)); Set(s, 3, 9, 2); Set(s, 4, 9, 6); Set(s, 5, 2, "双");
        // Three ducts at rows 8, 10 and 12, with end 1 on row i and end 2 on row i + 1.
        for (int i = 8; i < 14; i += 2)
        {
            // Column 25 holds a time of 14:i. The expected record time joins the header date with
            // the first duct's 14:08.
            Set(s, i, 23, i - 3); Set(s, i, 25, new DateTime(2000, 1, 1, 14, i, 0));
            // Only columns 5, 7, 8, 10, 11, 13, 14 and 16 reach the stored stages, as the expected
            // array shows. For example, column 7 gives 7 on end 1 and 107 on end 2.
            for (int c = 5; c < 17; c++) { Set(s, i, c, c); Set(s, i + 1, c, 100 + c); }
            // Only the ducts on rows 8 and 10 get N8 and N10, and the expected hole list shows
            // that the third duct is not stored.
            if (i < 12) Set(s, i, 0, "N" + i);
        }
    }

    // Blocks at columns 8, 16, 24, 32 hold row * 10 + offset, margin 1; the block at 16 has no hole location.
    private static void LayoutB(ISheet s)
    {
        // Row 17 is left for hole locations and row 30 holds 1 in every column. Every block uses
        // the same c % 8 offsets, so all details get equal stages: 212, for example, is row 21 at
        // offset 2.
        for (int r = 5; r < 31; r++) for (int c = 8; c < 40; c++) if (r != 17) Set(s, r, c, r == 30 ? 1 : r * 10 + c % 8);
        // Block 16 has no hole location, and the expected list "N24 N32 N8" leaves it out.
        foreach (var c in new[] { 8, 24, 32 }) Set(s, 17, c, "N" + c);
        Set(s, 0, 0, "P"); Set(s, 3, 5, "CU"); Set(s, 7, 32, new DateTime(2026, 3, 2, 9, 30, 0));
    }

    // Pressure and elongation of each end at each stage.
    private static double[] Stages(StretchDetailDto d) => (from e in "12" from s in new[] { 10, 20, 50, 100 } from k in new[] { "Pressure", "Elongation" } select (double)typeof(StretchDetailDto).GetProperty($"A{e}{s}{k}").GetValue(d)).ToArray();

    /// <summary>
    /// Sends the token, one form field and each file under "ExcelFiles". EnsureSuccessStatusCode
    /// turns any failing status into the HttpRequestException that the modal test catches.
    /// </summary>
    private async Task<string> PostAsync(string url, string field, string value, params (string Name, byte[] Data)[] files)
    {
        var client = factory.CreateClient();
        var content = new MultipartFormDataContent { { new StringContent(await StretchWebFactory.TokenAsync(client, url)), "__RequestVerificationToken" }, { new StringContent(value), field } };
        foreach (var file in files) content.Add(new ByteArrayContent(file.Data), "ExcelFiles", file.Name);
        var response = await client.PostAsync(url, content);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadAsStringAsync();
    }

    // Checks each record of the device: its header, its hole locations and the stages of each duct.
    private async Task CheckAsync(string deviceNo, int count, string holes, double[] stages, params object[] header)
    {
        // Reads every record of the device, so count checks how many records the imports left
        // behind.
        var records = (await factory.Service<IStretchRecordAppService>().GetListAsync(new GetStretchRecordListInput { DeviceNo = deviceNo })).Items;
        Assert.Equal(count, records.Count);
        foreach (var r in records)
        {
            Assert.Equal(header, new object[] { r.Project, r.ContractingUnit, r.RecordTime, r.SteelStrandCount, r.StretchMode, r.IsQualified });
            var details = await factory.Service<IStretchDetailAppService>().GetAllListAsync(r.Id);
            // Sorting is ordinal, which puts "N10" ahead of "N8".
            Assert.Equal(holes, string.Join(" ", details.Select(d => d.HoleLocation).Order()));
            Assert.All(details, d => Assert.Equal(stages, Stages(d)));
        }
    }

    [Fact]
    public async Task Layout_A_Xlsx_And_Xls_Import_Through_The_Page_And_Replace()
    {
        // The broken file sits between the two good ones. The page reports success for xlsx, an
        // exception for bad.xlsx, and then success for xls.
        var page = await PostAsync("/Stretch/Imports", "DeviceNo", "IA-1", File("a.xlsx", new XSSFWorkbook(), LayoutA), ("bad.xlsx", new byte[] { 1 }), File("a.xls", new HSSFWorkbook(), LayoutA));
        Assert.Matches("导入成功：xlsx<br/>bad.xlsx \\(异常：.*<br/>xls\\s", page);
        // Posting the xls file again replaces its record, so the device still holds two records,
        // not three.
        await PostAsync("/Stretch/Imports", "DeviceNo", "IA-1", File("a.xls", new HSSFWorkbook(), LayoutA));
        await CheckAsync("IA-1", 2, "N10 N8", [5, 7, 8, 10, 11, 13, 14, 16, 105, 107, 108, 110, 111, 113, 114, 116], "P", "CU", new DateTime(2026, 3, 2, 14, 8, 0), 2, StretchRecordMode.DOUBLE, false);
    }

    [Fact]
    public async Task Layout_B_Imports_Through_The_Modal_Which_Reports_A_Failed_File()
    {
        var client = await factory.Service<IStretchClientAppService>().CreateAsync(new CreateUpdateStretchClientDto { Name = "B", DeviceNo = "IB-1" });
        // The modal answers 400 when any file fails, yet the good file's record is still stored,
        // as the count of one below shows.
        var failure = await Assert.ThrowsAsync<HttpRequestException>(() => PostAsync("/Stretch/Records/StretchRecord/Import/ImportModal", "ClientId", client.Id.ToString(), File("b.xlsx", new XSSFWorkbook(), LayoutB), ("bad.xlsx", new byte[] { 1 })));
        Assert.Equal(HttpStatusCode.BadRequest, failure.StatusCode);
        await CheckAsync("IB-1", 1, "N24 N32 N8", [200, 202, 210, 212, 220, 222, 240, 242, 204, 206, 214, 216, 224, 226, 244, 246], "P", "CU", new DateTime(2026, 3, 2, 9, 30, 0), 3, StretchRecordMode.NONE, true);
    }
}
