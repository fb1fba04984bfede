/*
 * Reads tensioning records from uploaded Excel workbooks and stores them through
 * IStretchDataUploadAppService. OnPostAsync opens each uploaded file and hands it to ImportAsync.
 * ImportAsync picks the workbook format, lets GetRecord turn the first sheet into one record with
 * a detail per hole, stamps the chosen device number on the record and its details, and calls
 * CreateAsync with replacement on. GetRecord reads header cells at fixed positions and then walks
 * the body two rows at a time, and GetStretchMode turns the mode text into an enum value. The
 * outcome of every file, stored or failed, is shown in one alert.
 */
using Zalvotia.Ics.Stretch.Enums;
using Zalvotia.Ics.Stretch.Brivalin.StretchApp.Utils;
using Zalvotia.Ics.Stretch.Records.Dtos;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.Alerts;

namespace Zalvotia.Ics.Stretch.Web.Pages.Stretch.Imports
{
    public class IndexModel : StretchPageModel
    {
        private readonly IStretchDataUploadAppService _service;

        /// <summary>
        /// Device number written onto the record and onto each of its details; the form must supply
        /// it.
        /// </summary>
        [Required]
        [BindProperty]
        [Display(Name = "StretchClientDeviceNo")]
        public string DeviceNo { get; set; }

        /// <summary>
        /// Each uploaded workbook is imported on its own; a missing or empty list only raises a
        /// warning.
        /// </summary>
        [BindProperty]
        [Display(Name = "SelectImportDataExcel")]
        [Required]
        [DataType(DataType.Upload)]
        public List<IFormFile> ExcelFiles { get; set; }

        public IndexModel(IStretchDataUploadAppService service)
        {
            _service = service;
        }

        public virtual Task OnGetAsync()
        {
            return Task.CompletedTask;
        }

        public virtual async Task OnPostAsync()
        {
            // No file was chosen, so the page warns and stores nothing.
            if (ExcelFiles == null || ExcelFiles.Count < 1)
            {
                Alerts.Warning(L["SelectImportDataExcel"]);
            }
            else
            {
                // Collects one line per file in upload order: either the stored bridge number, or
                // the file name with the exception message.
                List<string> bridgeNoList = new List<string>();
                foreach (var file in ExcelFiles)
                {
                    // Each file has its own try, so a workbook that throws is reported and the
                    // remaining files are still imported.
                    try
                    {
                        // Files whose names end in .xlsx, in any letter case, are read with XSSF;
                        // every other name goes to the older binary HSSF reader.
                        bool isXlsx = file.FileName.Right(5).ToLower() == ".xlsx";
                        using (Stream fs = file.OpenReadStream())
                        {
                            // Passes isReplace true, so an earlier record of the same device and
                            // bridge number is removed before this one is stored.
                            var bridgeNo = await ImportAsync(DeviceNo, fs, isXlsx, true);
                            bridgeNoList.Add(bridgeNo);
                        }
                    }
                    catch (Exception ex)
                    {
                        bridgeNoList.Add($"{file.FileName} (异常：{ex.Message})");
                        Logger.LogError(ex.ToString());
                    }
                }
                // Each entry is HTML-encoded before joining, so file names and exception texts
                // show as plain text while the line-break separators still break lines.
                Alerts.Success("导入成功：" + string.Join("<br/>", bridgeNoList.Select(WebUtility.HtmlEncode)));
            }
        }

        /// <summary>
        /// Returns every directory below path, but not path itself, depth first: the direct
        /// children come first, then each child's descendants in turn. Example: with a/b, a/b/c and
        /// a/d, GetAllDir(a) gives b, d, c.
        /// </summary>
        public string[] GetAllDir(string path)
        {
            var dirs = new List<string>();
            var current = Directory.GetDirectories(path);
            dirs.AddRange(current);
            foreach (var item in current)
            {
                var sub = GetAllDir(item);
                if (sub != null && sub.Any())
                {
                    dirs.AddRange(sub);
                }
            }
            return dirs.ToArray();
        }

        public string[] GetAllDirFiles(string path, string[] searchPatterns)
        {
            // Searches only the directories from GetAllDir, so files directly in path are not
            // listed. A file that matches several patterns appears once for each pattern it
            // matches.
            var alldir = GetAllDir(path);
            var files = new List<string>();
            foreach (var dir in alldir)
            {
                foreach (var searchPattern in searchPatterns)
                {
                    var current = Directory.GetFiles(dir, searchPattern);
                    if (current != null && current.Any())
                    {
                        files.AddRange(current);
                    }
                }
            }
            return files.ToArray();
        }

        /// <summary>
        /// Reads one workbook into a record, sets its time and device number, and stores it.
        /// Returns the bridge number that the service reports. The caller owns the stream and
        /// disposes it.
        /// </summary>
        public async Task<string> ImportAsync(string deviceNo, Stream stream, bool isXlsx, bool isReplace)
        {
            IWorkbook workbook;
            if (isXlsx)
            {
                workbook = new XSSFWorkbook(stream);
            }
            else
            {
                workbook = new HSSFWorkbook(stream);
            }

            var createUpdateStretchRecordDto = GetRecord(workbook);
            // The record time becomes the earliest detail time, replacing the header date read in
            // GetRecord. Each detail time is that header date plus the row's time of day, so the
            // result is the header date at its earliest row time. Example: rows at 09:40 and 08:15
            // give 08:15 on the header date.
            createUpdateStretchRecordDto.RecordTime = createUpdateStretchRecordDto.Details.Min(d => d.RecordTime);
            // The workbook is closed once everything has been read, before the service call.
            workbook.Close();
            // GetRecord runs before any device number is known, so the record and each of its
            // details get it here.
            createUpdateStretchRecordDto.DeviceNo = deviceNo;
            foreach (var d in createUpdateStretchRecordDto.Details)
            {
                d.DeviceNo = deviceNo;
            }
            var recordDto = await _service.CreateAsync(createUpdateStretchRecordDto,isReplace);
            return recordDto.BridgeNo;
        }
        /// <summary>
        /// Same import without replacement: an earlier record of the same device and bridge number
        /// is not removed first.
        /// </summary>
        public Task<string> ImportAsync(string deviceNo, Stream stream, bool isXlsx)
        {
            return ImportAsync(deviceNo, stream, isXlsx, false);
        }

        /// <summary>
        /// Builds the record from the first sheet, or returns null when that sheet has no row at
        /// index 8, where the body starts. All row and column indexes are zero-based.
        /// </summary>
        protected virtual CreateUpdateStretchRecordDto GetRecord(IWorkbook book)
        {
            var sheet = book.GetSheetAt(0);
            var firstRow = sheet.GetRow(8);
            if (firstRow != null)
            {
                // The header fills rows 1 to 5, with value cells in column 2 on the left and
                // column 9 on the right.
                int r0 = 1;
                int c0 = 2;
                int c1 = 9;
                var r0row = sheet.GetRow(r0);
                var r1row = sheet.GetRow(r0 + 1);
                var r2row = sheet.GetRow(r0 + 2);
                var r3row = sheet.GetRow(r0 + 3);
                var r4row = sheet.GetRow(r0 + 4);
                // Convert.ToInt32 rounds the numeric strand count to the nearest whole number, and
                // halves go to the even neighbour. Example: 12.5 gives 12 and 13.5 gives 14.
                var record = new CreateUpdateStretchRecordDto
                {
                    BridgeNo = IRowHelper.GetString(r0row, c0),
                    Project = IRowHelper.GetString(r0row, c1),//合同序列号
                    ContractingUnit = IRowHelper.GetString(r1row, c0),
                    SupervisionUnit = IRowHelper.GetString(r1row, c1),
                    RecordTime = IRowHelper.GetDateTime(r2row, c0),
                    SteelStrandCount = Convert.ToInt32(IRowHelper.GetNumeric(r2row, c1)),
                    Strength = IRowHelper.GetString(r3row, c0),
                    RetractionAmount = IRowHelper.GetNumeric(r3row, c1),
                    StretchMode = GetStretchMode(IRowHelper.GetString(r4row, c0)),
                    Details = new List<CreateStretchDetailDto>()
                };

                // Each hole takes two rows, one per jack: i is the first row and i+1 the second.
                // The pairs are rows 8 and 9, then 10 and 11, and so on. The loop goes on while
                // the second row of a pair exists, and it stops at the first pair whose column 0
                // cell is empty.
                for (int i = 8; sheet.GetRow(i + 1) != null; i += 2)
                {
                    var row0 = sheet.GetRow(i);
                    var row1 = sheet.GetRow(i + 1);
                    var holeLocation = IRowHelper.GetString(row0, 0);
                    if (string.IsNullOrEmpty(holeLocation))
                    {
                        break; //换行，则跳出循环
                    }

                    var time = IRowHelper.GetDateTime(row0, 25);
                   
                    // Keeps only the time of day from column 25 and puts it on the header's date,
                    // so all details share the record's date.
                    time = Convert.ToDateTime($"{record.RecordTime.ToString("yyyy-MM-dd")} {time.ToString("HH:mm:ss")}");

                    // Four column groups of three cells, starting at columns 5, 8, 11 and 14. Each
                    // group holds pressure, load and elongation at offsets 0, 1 and 2, so the
                    // groups span columns 5 to 16. Columns 17, 18, 20 and 21 hold anchor stress,
                    // anchor elongation, retraction and actual elongation.
                    int col1 = 5, col2 = col1 + 3, col3 = col2 + 3, col4 = col3 + 3;
                    // Row i fills the fields ending in 1 and those starting with A1, and row i+1
                    // fills those ending in 2 and those starting with A2. The overall elongation
                    // and load figures come from the first row only. DeviceNo is still unset at
                    // this point.
                    var detail = new CreateStretchDetailDto
                    {
                        DeviceNo = record.DeviceNo,
                        BridgeNo = record.BridgeNo,
                        HoleLocation = holeLocation,
                        RecordTime = time,
                        Hole = "",
                        JackNo1 = IRowHelper.GetString(row0, 2),
                        OilPressureGaugeNo1 = IRowHelper.GetString(row0, 3),
                        CalibrationDate1 = IRowHelper.GetDateTime(row0, 4),
                        A110Pressure = IRowHelper.GetNumeric(row0, col1),
                        A120Pressure = IRowHelper.GetNumeric(row0, col2),
                        A150Pressure = IRowHelper.GetNumeric(row0, col3),
                        A1100Pressure = IRowHelper.GetNumeric(row0, col4),
                        A110Load = IRowHelper.GetNumeric(row0, col1 + 1),
                        A120Load = IRowHelper.GetNumeric(row0, col2 + 1),
                        A150Load = IRowHelper.GetNumeric(row0, col3 + 1),
                        A1100Load = IRowHelper.GetNumeric(row0, col4 + 1),
                        A110Elongation = IRowHelper.GetNumeric(row0, col1 + 2),
                        A120Elongation = IRowHelper.GetNumeric(row0, col2 + 2),
                        A150Elongation = IRowHelper.GetNumeric(row0, col3 + 2),
                        A1100Elongation = IRowHelper.GetNumeric(row0, col4 + 2),
                        AnchorStress1 = IRowHelper.GetNumeric(row0, 17),
                        AnchorElongation1 = IRowHelper.GetNumeric(row0, 18),
                        A1RetractionAmount = IRowHelper.GetNumeric(row0, 20),
                        A1ActualElongation = IRowHelper.GetNumeric(row0, 21),

                        JackNo2 = IRowHelper.GetString(row1, 2),
                        OilPressureGaugeNo2 = IRowHelper.GetString(row1, 3),
                        CalibrationDate2 = IRowHelper.GetDateTime(row1, 4),
                        A210Pressure = IRowHelper.GetNumeric(row1, col1),
                        A220Pressure = IRowHelper.GetNumeric(row1, col2),
                        A250Pressure = IRowHelper.GetNumeric(row1, col3),
                        A2100Pressure = IRowHelper.GetNumeric(row1, col4),
                        A210Load = IRowHelper.GetNumeric(row1, col1 + 1),
                        A220Load = IRowHelper.GetNumeric(row1, col2 + 1),
                        A250Load = IRowHelper.GetNumeric(row1, col3 + 1),
                        A2100Load = IRowHelper.GetNumeric(row1, col4 + 1),
                        A210Elongation = IRowHelper.GetNumeric(row1, col1 + 2),
                        A220Elongation = IRowHelper.GetNumeric(row1, col2 + 2),
                        A250Elongation = IRowHelper.GetNumeric(row1, col3 + 2),
                        A2100Elongation = IRowHelper.GetNumeric(row1, col4 + 2),
                        AnchorStress2 = IRowHelper.GetNumeric(row1, 17),
                        AnchorElongation2 = IRowHelper.GetNumeric(row1, 18),
                        A2RetractionAmount = IRowHelper.GetNumeric(row1, 20),
                        A2ActualElongation = IRowHelper.GetNumeric(row1, 21),

                        ActualElongation = IRowHelper.GetNumeric(row0, 21),
                        TheoryElongation = IRowHelper.GetNumeric(row0, 22),
                        ElongationMargin = IRowHelper.GetNumeric(row0, 23),
                        TheoryLoad = IRowHelper.GetNumeric(row0, 26),
                        ActualLoad = IRowHelper.GetNumeric(row0, 27),
                    };
                    //当出现锚固张拉应力为0时，填充
                   
                    if (detail.AnchorStress2 == 0 && detail.AnchorStress1 > 0)
                    {
                        // Example: a first-row anchor stress of 15.2 and a second-row value of 0
                        // give 15.2 for both; a second-row value that is not zero is kept.
                        detail.AnchorStress2 = detail.AnchorStress1;
                    }

                    //当不存在时，才添加
                    if (!record.Details.Any(d => d.HoleLocation == detail.HoleLocation))
                    {
                        // The first pair with a given hole location wins; later pairs with the
                        // same location are dropped along with their values.
                        record.Details.Add(detail);
                    }
                }

                return record;
            }

            return null;
        }

        /// <summary>
        /// Returns only SINGLE, DOUBLE or NONE, never FOUR. The SINGLE marker is checked first, so
        /// text that carries markers for both modes maps to SINGLE. Matching uses the current
        /// culture.
        /// </summary>
        protected virtual StretchRecordMode GetStretchMode(string text)
        {
            if (text.Contains("单", StringComparison.CurrentCulture))
            {
                return StretchRecordMode.SINGLE;
            }
            else if (text.Contains("对", StringComparison.CurrentCulture) ||
                text.Contains("双", StringComparison.CurrentCulture))
            {
                return StretchRecordMode.DOUBLE;
            }
            else
            {
                return StretchRecordMode.NONE;
            }
        }
    }
}
