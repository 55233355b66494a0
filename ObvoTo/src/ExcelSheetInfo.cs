/*
 * Holds the contents of one spreadsheet sheet as plain strings: a title, a sheet name, subtitle
 * key-value pairs, column headers and data rows, with each row given as its own list of cell
 * strings.
 */
using System.Collections.Generic;

using DevExpress.Spreadsheet;

namespace ObvoTo
{
    /// <summary>
    /// Excel Sheet 정보
    /// </summary>
    public class ExcelSheetInfo
    {
        public string Title { get; set; } = null!;
        public string SheetName { get; set; } = null!;
        public Dictionary<string, string> SubTitle { get; set; } = null!;
        public IEnumerable<string> ColumnList { get; set; } = null!;
        public IEnumerable<List<string>> RowDataList { get; set; } = null!;

        /// <summary>
        /// Leaves all five properties null despite the null! initializers, so callers using this
        /// constructor must set each one before it is read.
        /// </summary>
        public ExcelSheetInfo() { }

        public ExcelSheetInfo(string title, string sheetName, Dictionary<string, string> subTitle, IEnumerable<string> columnList, IEnumerable<List<string>> rowDataList)
        {
            Title = title;
            SheetName = sheetName;
            SubTitle = subTitle;
            ColumnList = columnList;
            RowDataList = rowDataList;
        }
    }
}
