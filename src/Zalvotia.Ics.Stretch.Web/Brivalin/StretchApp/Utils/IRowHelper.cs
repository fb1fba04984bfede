/*
 * Extension methods that read one cell of an NPOI row as text, a number or a date without
 * throwing. A missing cell or any exception while reading yields a fallback value instead: "", 0,
 * DateTime.MinValue or null. When a cell's date value can't be read, the date readers fall back on
 * GetString and parse that text.
 */
using NPOI.SS.UserModel;
using System;
namespace Zalvotia.Ics.Stretch.Brivalin.StretchApp.Utils;


internal static class IRowHelper
{
    /// <summary>
    /// 获取字符串
    /// </summary>
    public static string GetString(this IRow row, int col)
    {
        var c = row.GetCell(col);
        if (c == null) return "";
        string rt;
        try
        {
            switch (c.CellType)
            {
                case CellType.Numeric:
                    // double.ToString follows the current culture, so 3.5 may come out as "3,5".
                    rt = c.NumericCellValue.ToString();
                    break;
                case CellType.Formula:
                    // Formula cells are read through their cached result, and only a numeric
                    // result is returned; a text result gives "".
                    if (c.CachedFormulaResultType == CellType.Numeric)
                    {
                        rt = c.NumericCellValue.ToString();
                    }
                    else
                    {
                        rt = "";
                    }
                    break;
                default:
                    // Any exception from this getter for other cell types is caught below and
                    // becomes "".
                    rt = c.StringCellValue;
                    break;
            }
        }
        catch
        {
            rt = "";
        }
        return rt;
    }

    /// <summary>
    /// 获取数字
    /// </summary>
    public static double GetNumeric(this IRow row, int col)
    {
        var c = row.GetCell(col);
        if (c == null) return 0;
        double rt;

        try
        {
            switch (c.CellType)
            {
                case CellType.Numeric:
                    rt = c.NumericCellValue;
                    break;
                case CellType.String:
                    rt = Convert.ToDouble(c.StringCellValue);
                    break;
                case CellType.Formula:
                    switch (c.CachedFormulaResultType)
                    {
                        case CellType.Numeric:
                            rt = c.NumericCellValue;
                            break;
                        case CellType.String:
                            rt = Convert.ToDouble(c.StringCellValue);
                            break;
                        default:
                            rt = 0;
                            break;
                    }
                    break;
                default:
                    rt = 0;
                    break;
            }
        }
        catch
        {
            rt = 0;
        }
        return rt;
    }




    public static DateTime GetDateTime(this IRow row, int col)
    {
        var c = row.GetCell(col);
        if (c == null)
        {
            return DateTime.MinValue;
        }
        try
        {
            // A null date value returns DateTime.MinValue, the same as a missing cell, so callers
            // can't tell the two apart.
            if (!c.DateCellValue.HasValue)
            {
                return DateTime.MinValue;
            }
            return c.DateCellValue.Value;
        }
        catch
        {
            try
            {
                // GetString never throws, so only Convert.ToDateTime can fail here, and its
                // parsing follows the current culture.
                var s = row.GetString(col);
                
                return Convert.ToDateTime(s);
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }

        }
    }

    public static DateTime? GetDateTimeOrNull(this IRow row, int col)
    {
        var c = row.GetCell(col);
        if (c == null)
        {
            return null;
        }
        try
        {
            // Unlike GetDateTime, a null date value is passed through as null rather than mapped
            // to DateTime.MinValue.
            return c.DateCellValue;
        }
        catch
        {
            try
            {
                var s = row.GetString(col);

                return Convert.ToDateTime(s);
            }
            catch (Exception)
            {
                return null;
            }

        }
    }
}
