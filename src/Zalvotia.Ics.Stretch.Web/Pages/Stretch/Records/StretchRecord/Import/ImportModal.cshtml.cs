/*
 * Imports stretch records from uploaded Excel workbooks for a client chosen in the modal. GET
 * fills the client dropdown; POST loads the chosen client once and feeds each file through
 * ImportAsync. ImportAsync opens the workbook as .xlsx or .xls, has GetRecord read one record and
 * its details from fixed cells of the first sheet, stamps the client's device number on all of
 * them, and saves them through the data upload service with isReplace set to true. Files that fail
 * are gathered into one bad-request message.
 */
using Zalvotia.Ics.Stretch.Clients;
using Zalvotia.Ics.Stretch.Clients.Dtos;
using Zalvotia.Ics.Stretch.Brivalin.StretchApp.Utils;
using Zalvotia.Ics.Stretch.Records.Dtos;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Records.StretchRecord.Import;

public class ImportModalModel : StretchPageModel
{
    public List<SelectListItem> ClientList { get; set; }
    [BindProperty]
    [SelectItems(nameof(ClientList))]
    [Required]
    [Display(Name = "StretchRecordImportClientId")]
    public Guid ClientId { get; set; }

    [BindProperty]
    [Display(Name = "SelectImportDataExcel")]
    [Required]
    [DataType(DataType.Upload)]
    public List<IFormFile> ExcelFiles { get; set; }
    /// <summary>
    /// Resolved lazily through the lazy service provider, so OnGetAsync, which uses only the client
    /// service, never resolves the upload service.
    /// </summary>
    private IStretchDataUploadAppService DataUploadService => LazyServiceProvider.GetRequiredService<IStretchDataUploadAppService>();
    private IStretchClientAppService ClientService => LazyServiceProvider.GetRequiredService<IStretchClientAppService>();

    public virtual async Task OnGetAsync()
    {
        // Unlike the record list page, this asks for all clients rather than the first 100.
        var clientResult = await ClientService.GetAllListAsync();
        ClientList = clientResult.Items.Select(item => new SelectListItem(item.Name, item.Id.ToString()))
                                  .ToList();
        ClientList.Insert(0, new SelectListItem("", ""));
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        // With no files, the handler warns and returns 204 before the client is even loaded.
        if (ExcelFiles == null || ExcelFiles.Count < 1)
        {
            Alerts.Warning(L["SelectImportDataExcel"]);
            return NoContent();
        }

        // Loaded once before the loop, because every file is stamped with this client's DeviceNo.
        var client = await ClientService.GetAsync(ClientId);
        List<string> failedList = new List<string>();

        foreach (var excelFile in ExcelFiles)
        {
            Logger.LogInformation(excelFile.FileName);

            // A file that fails to parse or save is logged and skipped, so the remaining files
            // still import; the failures are then answered as a bad request that the modal shows.
            try
            {
                // Names whose last five characters, lower-cased, are not ".xlsx" (".xls" included)
                // go to the legacy binary reader.
                bool isXlsx = excelFile.FileName.Right(5).ToLower() == ".xlsx";
                using Stream stream = excelFile.OpenReadStream();
                // The using declaration disposes the stream when each iteration ends, also when
                // ImportAsync throws.
                await ImportAsync(client.DeviceNo, stream, isXlsx, true);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.ToString());
                // Each entry becomes one line of the bad-request body.
                failedList.Add($"{excelFile.FileName} (异常：{ex.Message})");
            }
        }

        if (failedList.Count > 0)
        {
            return BadRequest(string.Join(Environment.NewLine, failedList));
        }

        // Reached only when every file imported.
        Alerts.Success(L["SelectImportDataExcel"]);

        return NoContent();
    }

    /// <summary>
    /// The workbook is closed as soon as the record is read, before the save. The device number is
    /// written to the record and to each detail here because GetRecord copies record.DeviceNo into
    /// the details before it has been assigned.
    /// </summary>
    public async Task ImportAsync(string deviceNo, Stream stream, bool isXlsx, bool isReplace)
    {
        IWorkbook book;
        if (isXlsx)
        {
            book = new XSSFWorkbook(stream);
        }
        else
        {
            book = new HSSFWorkbook(stream);
        }

        var record = GetRecord(book);
        book.Close();
        record.DeviceNo = deviceNo;
        foreach (var item in record.Details)
        {
            item.DeviceNo = deviceNo;
        }

        // 保存记录和明细
        await DataUploadService.CreateAsync(record, isReplace);
    }

    /// <summary>
    /// Reads one record from fixed cells of the first sheet. Header data comes from rows 0 to 9:
    /// project at row 0 column 0, units in column 5 of rows 3 and 5, and bridge number, time and
    /// strength in rows 7 and 9. Jack and gauge data comes from rows 11 and 12, and up to four
    /// detail blocks from rows 17 to 30. A sheet with no row 8 yields null.
    /// </summary>
    protected virtual CreateUpdateStretchRecordDto GetRecord(IWorkbook book)
    {
        const int Col_0 = 0;
        const int Col_5 = 5;
        const int Col_8 = 8;
        const int Col_13 = 13;
        const int Col_19 = 19;

        const int Col_32 = 32;

        var sheet = book.GetSheetAt(0);

        // 行数为 0时，返回
        if (sheet.GetRow(8) == null) return null;

        var row_0 = sheet.GetRow(0);
        var row_3 = sheet.GetRow(3);
        var row_5 = sheet.GetRow(5);
        var row_7 = sheet.GetRow(7);
        var row_9 = sheet.GetRow(9);
        var row_11 = sheet.GetRow(11);
        var row_12 = sheet.GetRow(12);
        var row_17 = sheet.GetRow(17);
        var row_18 = sheet.GetRow(18);
        var row_20 = sheet.GetRow(20);
        var row_21 = sheet.GetRow(21);
        var row_22 = sheet.GetRow(22);
        var row_23 = sheet.GetRow(23);
        var row_24 = sheet.GetRow(24);
        var row_26 = sheet.GetRow(26);
        var row_27 = sheet.GetRow(27);
        var row_28 = sheet.GetRow(28);
        var row_29 = sheet.GetRow(29);
        var row_30 = sheet.GetRow(30);

        var record = new CreateUpdateStretchRecordDto
        {
            BridgeNo = row_7.GetString(Col_19),
            Project = row_0.GetString(Col_0),
            ContractingUnit = row_3.GetString(Col_5),
            SupervisionUnit = row_5.GetString(Col_5),
            RecordTime = row_7.GetDateTime(Col_32),
            Strength = row_9.GetString(Col_19),
            Details = new List<CreateStretchDetailDto>()
        };
        Logger.LogInformation("RecordTime = {0}", record.RecordTime);

        //千斤顶编号
        string jackNo1 = row_11.GetString(Col_0);
        // Row 11 holds the first jack's number, gauge and calibration date, row 12 the second's;
        // the same values go into every detail.
        string jackNo2 = row_12.GetString(Col_0);
        string oilPressureGaugeNo1 = row_11.GetString(Col_8);
        string oilPressureGaugeNo2 = row_12.GetString(Col_8);
        DateTime? calibrationDate1 = row_11.GetDateTimeOrNull(Col_13);
        DateTime? calibrationDate2 = row_12.GetDateTimeOrNull(Col_13);

        // 创建存储明细
        for (int i = 0; i < 4; ++i)
        {
            // Each of the four blocks is 8 columns wide, starting at column 8. The first jack's
            // pressure is at col and its elongation at col+2; the second jack's are at col+4 and
            // col+6. So i=0 uses columns 8, 10, 12 and 14, and i=3 uses 32, 34, 36 and 38.
            int col = Col_8 + (i * 8);
            string holeLocation = row_17.GetString(col);
            // A block whose hole location in row 17 is empty is skipped, so a record holds zero to
            // four details.
            if (string.IsNullOrEmpty(holeLocation)) continue;
            var detail = new CreateStretchDetailDto
            {
                DeviceNo = record.DeviceNo,
                BridgeNo = record.BridgeNo,
                HoleLocation = holeLocation,
                RecordTime = record.RecordTime,
                Hole = "",
                //千斤顶编号
                Name1 = row_18.GetString(col),
                JackNo1 = jackNo1,
                OilPressureGaugeNo1 = oilPressureGaugeNo1,
                CalibrationDate1 = calibrationDate1,
                A110Pressure = row_20.GetNumeric(col),
                A120Pressure = row_21.GetNumeric(col),
                A150Pressure = row_22.GetNumeric(col),
                A1100Pressure = row_24.GetNumeric(col),
                A1110Pressure = row_23.GetNumeric(col),
                A110Elongation = row_20.GetNumeric(col + 2),
                A120Elongation = row_21.GetNumeric(col + 2),
                A150Elongation = row_22.GetNumeric(col + 2),
                A1100Elongation = row_24.GetNumeric(col + 2),
                A1110Elongation = row_23.GetNumeric(col + 2),
                AnchorPressure1 = row_24.GetNumeric(col),
                AnchorElongation1 = row_24.GetNumeric(col + 2),
                A1ActualElongation = row_26.GetNumeric(col),
                A1RetractionAmount = row_27.GetNumeric(col),

                //千斤顶编号
                Name2 = row_18.GetString(col + 4),
                JackNo2 = jackNo2,
                OilPressureGaugeNo2 = oilPressureGaugeNo2,
                CalibrationDate2 = calibrationDate2,
                A210Pressure = row_20.GetNumeric(col + 4),
                A220Pressure = row_21.GetNumeric(col + 4),
                A250Pressure = row_22.GetNumeric(col + 4),
                A2100Pressure = row_24.GetNumeric(col + 4),
                A2110Pressure = row_23.GetNumeric(col + 4),
                A210Elongation = row_20.GetNumeric(col + 6),
                A220Elongation = row_21.GetNumeric(col + 6),
                A250Elongation = row_22.GetNumeric(col + 6),
                A2100Elongation = row_24.GetNumeric(col + 6),
                A2110Elongation = row_23.GetNumeric(col + 6),
                AnchorPressure2 = row_24.GetNumeric(col + 4),
                AnchorElongation2 = row_24.GetNumeric(col + 6),
                A2ActualElongation = row_26.GetNumeric(col + 4),
                A2RetractionAmount = row_27.GetNumeric(col + 4),

                ActualElongation = row_28.GetNumeric(col),
                TheoryElongation = row_29.GetNumeric(col),
                ElongationMargin = row_30.GetNumeric(col),
            };
            record.Details.Add(detail);
        }

        // The strand count is the number of blocks kept; for example, locations in blocks 1 and 3
        // only give 2.
        record.SteelStrandCount = record.Details.Count;
        return record;
    }
}
