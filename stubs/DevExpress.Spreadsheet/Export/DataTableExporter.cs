// Stand-in for DevExpress.Spreadsheet.Export.DataTableExporter: fills a DataTable from a worksheet range, converting each cell to its column's type.
using System.Data;
using System.Globalization;
using ClosedXML.Excel;

namespace DevExpress.Spreadsheet.Export;

public enum DataTableExporterAction
{
    /// <summary>Put DataTableValue in the row and go on.</summary>
    Continue,
    SkipRow,
}

public class CellValueConversionErrorEventArgs : EventArgs
{
    public object DataTableValue { get; set; }
    public DataTableExporterAction Action { get; set; }
}

public class CellValueToColumnTypeConverter
{
    /// <summary>When true, error cells (#N/A, #DIV/0! ...) give DBNull instead of a conversion error.</summary>
    public bool SkipErrorValues { get; set; } = true;
}

public class DataTableExporterOptions
{
    /// <summary>When true, empty cells are converted (to "" in text columns); otherwise they give DBNull.</summary>
    public bool ConvertEmptyCells { get; set; }
    public CellValueToColumnTypeConverter DefaultCellValueToColumnTypeConverter { get; } = new CellValueToColumnTypeConverter();
}

public class DataTableExporter
{
    private readonly Worksheet sheet;
    private readonly CellRange range;
    private readonly DataTable table;
    private readonly bool rangeHasHeaders;

    internal DataTableExporter(Worksheet sheet, CellRange range, DataTable table, bool rangeHasHeaders)
    {
        this.sheet = sheet;
        this.range = range;
        this.table = table;
        this.rangeHasHeaders = rangeHasHeaders;
    }

    public DataTableExporterOptions Options { get; } = new DataTableExporterOptions();

    public event EventHandler<CellValueConversionErrorEventArgs> CellValueConversionError;

    /// <summary>Adds one table row per data row of the range, column by column in order.</summary>
    public void Export()
    {
        var a = range.Xl.RangeAddress;
        int top = a.FirstAddress.RowNumber + (rangeHasHeaders ? 1 : 0);
        int left = a.FirstAddress.ColumnNumber;
        int columns = Math.Min(a.ColumnSpan, table.Columns.Count);
        for (int r = top; r <= a.LastAddress.RowNumber; r++)
        {
            DataRow row = table.NewRow();
            bool skip = false;
            for (int i = 0; i < columns && !skip; i++)
            {
                IXLCell cell = sheet.Xl.Cell(r, left + i);
                if (TryConvert(cell, table.Columns[i].DataType, out object converted))
                {
                    row[i] = converted;
                    continue;
                }
                var e = new CellValueConversionErrorEventArgs { DataTableValue = DBNull.Value, Action = DataTableExporterAction.Continue };
                CellValueConversionError?.Invoke(this, e);
                if (e.Action == DataTableExporterAction.SkipRow)
                    skip = true;
                else
                    row[i] = e.DataTableValue ?? DBNull.Value;
            }
            if (!skip)
                table.Rows.Add(row);
        }
    }

    private bool TryConvert(IXLCell cell, Type type, out object result)
    {
        XLCellValue v = cell.Value;
        result = DBNull.Value;
        if (v.IsBlank)
        {
            if (Options.ConvertEmptyCells && type == typeof(string))
                result = "";
            return true;
        }
        if (v.IsError)
            return Options.DefaultCellValueToColumnTypeConverter.SkipErrorValues;
        if (type == typeof(string))
        {
            // Text columns take the text the cell shows, through its number format.
            result = cell.GetFormattedString();
            return true;
        }
        if (type == typeof(DateTime))
        {
            if (v.IsDateTime) { result = v.GetDateTime(); return true; }
            if (v.IsNumber) { result = DateTime.FromOADate(v.GetNumber()); return true; }
            if (v.IsText && DateTime.TryParse(v.GetText(), out var d)) { result = d; return true; }
            return false;
        }
        if (type == typeof(TimeSpan))
        {
            if (v.IsTimeSpan) { result = v.GetTimeSpan(); return true; }
            if (v.IsText && TimeSpan.TryParse(v.GetText(), out var t)) { result = t; return true; }
            return false;
        }
        if (type == typeof(bool))
        {
            if (v.IsBoolean) { result = v.GetBoolean(); return true; }
            if (v.IsText && bool.TryParse(v.GetText(), out var b)) { result = b; return true; }
            return false;
        }
        try
        {
            object source = v.IsText ? v.GetText() : v.IsBoolean ? v.GetBoolean() : v.GetUnifiedNumber();
            result = Convert.ChangeType(source, type, CultureInfo.CurrentCulture);
            return true;
        }
        catch (Exception ex) when (ex is FormatException or InvalidCastException or OverflowException)
        {
            result = DBNull.Value;
            return false;
        }
    }
}
