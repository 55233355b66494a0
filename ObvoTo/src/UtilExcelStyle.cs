/*
 * Static helpers that apply fixed formatting to DevExpress spreadsheet cells and ranges for
 * tabular sheets. Single-cell helpers take zero-based row and column indexes, style that cell in
 * place and return it, so the caller can then set its value. Range helpers take left column, top
 * row, right column and bottom row indexes and return nothing. No helper keeps state, and each
 * sets only the properties it names, so calling two on one cell layers their effects.
 */
using System;
using System.Drawing;
using DevExpress.Spreadsheet;

namespace ObvoTo;

public static class UtilExcelStyle
{
    //헤더 셀 스타일
    public static Cell HeaderCellStyle(Worksheet sheet, int row, int col, bool wrap = true)
    {
        // Indexes are zero-based, so sheet[1, 2] is cell C2.
        var cell = sheet[row, col];
        cell.Font.FontStyle = SpreadsheetFontStyle.Bold;
        cell.Font.Color = Color.Black;
        cell.Font.Size = 11;
        cell.Fill.BackgroundColor = Color.LightGray;
        cell.Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
        cell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
        cell.Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);
        // Wrapping is on by default, so long header text breaks within the column width instead of
        // spilling into neighbours.
        cell.Alignment.WrapText = wrap;

        return cell;
    }

    /// <summary>
    /// Gives the same look as the single-cell HeaderCellStyle, with the flag likewise controlling
    /// wrapping.
    /// </summary>
    public static Cell Stroke_HeaderCellStyle(Worksheet sheet, int row, int col, bool warp = true)
    {
        var cell = sheet[row, col];
        cell.Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);
        cell.Font.FontStyle = SpreadsheetFontStyle.Bold;
        cell.Font.Color = Color.Black;
        cell.Font.Size = 11;
        cell.Fill.BackgroundColor = Color.LightGray;
        cell.Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
        cell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
        cell.Alignment.WrapText = warp;

        return cell;
    }

    /// <summary>
    /// Body cell with regular weight and no fill, centred both ways, always wrapped, with a thin
    /// outline.
    /// </summary>
    public static Cell Stroke_TextCellStyle_Center(Worksheet sheet, int row, int col)
    {
        var cell = sheet[row, col];
        cell.Font.Color = Color.Black;
        cell.Font.Size = 11;
        cell.Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);
        cell.Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
        cell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
        cell.Alignment.WrapText = true;

        return cell;
    }

    /// <summary>
    /// Matches the centred variant except that text is aligned right.
    /// </summary>
    public static Cell Stroke_TextCellStyle_Right(Worksheet sheet, int row, int col)
    {
        var cell = sheet[row, col];
        cell.Font.Color = Color.Black;
        cell.Font.Size = 11;
        cell.Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);
        cell.Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
        cell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;
        cell.Alignment.WrapText = true;

        return cell;
    }

    public static Cell Stroke_PerValueCellStyle(Worksheet sheet, int row, int col)
    {
        var cell = sheet[row, col];
        cell.Font.Size = 11;
        // Thousands separator and one decimal place, so 1234.56 displays as 1,234.6 and 0.04 as
        // 0.0, while the stored value is unchanged.
        cell.NumberFormat = "#,##0.0";
        cell.Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
        cell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;
        cell.Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);

        return cell;
    }

    public static Cell TitleCellStyle(Worksheet sheet, string title)
    {
        // Fixed at row 0, column 1, which is B1.
        var cell = sheet[0, 1];
        cell.Font.Size = 20;
        cell.Font.FontStyle = SpreadsheetFontStyle.Bold;
        cell.Font.Color = Color.Black;
        cell.Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
        cell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
        cell.Value = "◎ " + title;
        // Merging B1 through L1 spreads the title over eleven columns; the merged block shows the
        // top-left cell, which is why the value goes into B1.
        sheet.MergeCells(sheet.Range["B1 : L1"]);

        return cell;
    }
    
    //헤더 셀 스타일, L, T, R, B
    public static void HeaderCellStyle(Worksheet sheet, int left,int top, int right, int bottom)
    {
        // FromLTRB(0, 1, 3, 1) would cover A2:D2; the formatting object returned by
        // BeginUpdateFormatting collects changes that reach the range only when passed to
        // EndUpdateFormatting.
        var cell = sheet.Range.FromLTRB(left, top, right, bottom)
            .BeginUpdateFormatting();
        
        cell.Font.FontStyle = SpreadsheetFontStyle.Bold;
        cell.Font.Color = Color.Black;
        cell.Font.Size = 11;
        cell.Fill.BackgroundColor = Color.LightGray;
        cell.Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
        cell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

        sheet.Range.FromLTRB(left, top, right, bottom).EndUpdateFormatting(cell);
    }

    public static void DataRangeBorderStyle(Worksheet sheet, int left , int top , int right , int bottom)
    {
        var cell = sheet.Range.FromLTRB(left, top, right, bottom);
        // Medium outer frame with thin inner grid lines, so the table reads as one block; fonts
        // and alignment are left untouched.
        cell.Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
        cell.SetInsideBorders(Color.Black, BorderLineStyle.Thin);
    }
    
    /// <summary>
    /// Gives the same borders as DataRangeBorderStyle on a range the caller already has, then
    /// centres vertically and wraps, leaving horizontal alignment as it was.
    /// </summary>
    public static void DataRangeCellStyle(CellRange range)
    {
        var cell = range;
        cell.Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
        cell.SetInsideBorders(Color.Black, BorderLineStyle.Thin);

        cell.Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
        cell.Alignment.WrapText = true;
    }
}
