/*
 * Exports a collection of project-management records to an Excel workbook, using one of four
 * layouts chosen by a ManagementCategoryFillter value. ProjectManagementExcelExport asks for a
 * save path through OpenExcelSaveDialog, writes a title, then a header row built by
 * ProjectManagementOverallColumns and ColumsCellInit, then one row per record. Each record value
 * is read by property name through reflection in TypeToConvertValue, with dates reformatted by
 * StrDatetimeToStrValueConvert. The order of cells written per category must match the order of
 * header names for that category. The workbook is then styled, saved, and optionally opened after
 * the user confirms.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using DevExpress.Spreadsheet;
using System.Reflection;
using common = FensaTia.Localization.Res;
using doc = ObvoTo.Localization.Res;

namespace ObvoTo
{
    public static partial class UtilExcel
    {
        //프로젝트 전체 데이터 현황 엑셀 다운로드
        public static bool ProjectManagementExcelExport<T>(ManagementCategoryFillter category, IEnumerable<T> raws, bool IsAutoOpen = false)
        {
            // Returns false when no path is chosen or when any step throws; otherwise it returns
            // true once the file is saved, whether or not the user then opens it.
            try
            {
                // The category's display text becomes both the suggested file name and the sheet
                // title.
                string strFileName = $"사업관리종합정보_{category.GetDisplayAttributeInfo()}";  //다운로드 파일명 (Sheet명)
                string filepath = OpenExcelSaveDialog(strFileName); //파일 다이얼로그
                string strTitleName = strFileName;
                // Both null and an empty string stop the export here; OpenExcelSaveDialog has
                // already shown its own alert for a null path.
                if (string.IsNullOrEmpty(filepath))
                    return false;

                // Row index 3 holds the header and data starts at row index 4, leaving the rows
                // above for the title written by TitleCellStyle.
                int row = 3;
                int col = 1;
                // The count is taken before the write loop, so raws is enumerated twice and must
                // yield the same records both times; cnt later sizes the bordered range.
                var cnt = raws.Count();

                // The header list length fixes how many columns are styled and bordered, so it
                // must equal the number of cells each case below writes per row.
                int endcolumn = ProjectManagementOverallColumns(category).Count();
                using Workbook workBook = new Workbook();
                workBook.DocumentSettings.R1C1ReferenceStyle = true;
                Worksheet worksheet = workBook.Worksheets[0];   //첫번째 시트를 선택

                //타이틀 설정
                UtilExcelStyle.TitleCellStyle(worksheet, strTitleName == null ? category.ToString() : strTitleName);

                //컬럼 레이아웃
                UtilExcelStyle.HeaderCellStyle(worksheet, col, row, col + endcolumn - 1, row);

                //컬럼이름 Cell Init
                ColumsCellInit(worksheet, row, col, ProjectManagementOverallColumns(category));

                //데이터 Cell Init
                row++;
                // Each record starts again at column index 1, the same column where the header
                // names begin.
                col = 1;
                foreach (var raw in raws)
                {
                    // Each case writes its cells left to right in the same order as
                    // ProjectManagementOverallColumns lists the headers for that category; adding
                    // or moving a cell here needs the matching header change there. An unlisted
                    // category writes nothing, but the row counter still advances.
                    switch (category)
                    {
                        case ManagementCategoryFillter.ByProject:
                            // Values are written as strings, so numeric columns hold formatted
                            // text with unit suffixes rather than numbers Excel can sum.
                            worksheet[row, col].Value = TypeToConvertValue(raw, "ProjectName"); //프로젝트명
                            col++;
                            worksheet[row, col].Value = TypeToConvertValue(raw, "ProgressStatus"); //진행상태
                            col++;
                            // Empty or default dates become blank cells, and text that does not
                            // parse as a date is copied through unchanged.
                            worksheet[row, col].Value = StrDatetimeToStrValueConvert(TypeToConvertValue(raw, "ContractDate"), "yyyy-MM-dd"); //계약일자
                            col++;
                            worksheet[row, col].Value = StrDatetimeToStrValueConvert(TypeToConvertValue(raw, "CompleteDueDate"), "yyyy-MM-dd"); //계약완료/예정일자
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            // The value is read from raw.BudgetCost if that property exists,
                            // otherwise from the BudgetCost property of raw.ContractBudget. N0
                            // adds group separators and no decimals, so 1234.5 becomes "1,235" and
                            // the cell reads "1,235백만". A missing value still shows the suffix
                            // alone.
                            worksheet[row, col].Value = TypeToConvertValue(raw, "BudgetCost", "ContractBudget", format: "N0") + "백만";    //사업비(계약금액)
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = TypeToConvertValue(raw, "ContractCount", format: "N0") + "전";    //계약대수
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            // Count and ratio share one cell. With InstallCount 12 and
                            // InstallRatio 33.3 (a double), N0 gives "12전(33%)".
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "InstallCount", format: "N0")}{"전"}({TypeToConvertValue(raw, "InstallRatio", format: "N0")}{"%"})";   //설치대수(비율)
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "OperationCount", format: "N0")}{"전"}({TypeToConvertValue(raw, "OperationRatio", format: "N0")}{"%"})";  //운영대수(비율)
                            col++;
                            // Name and rank come from the nested ProjectManagerInfo object, joined
                            // with " / ", and the contact follows after a newline inside the same
                            // cell.
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "Name", "ProjectManagerInfo")} / {TypeToConvertValue(raw, "Rank", "ProjectManagerInfo")}\n{TypeToConvertValue(raw, "Contact", "ProjectManagerInfo")}";
                            col++;
                            break;
                        // Ten value cells plus two manager cells give eleven columns, matching the
                        // eleven headers listed for ByCompany.
                        case ManagementCategoryFillter.ByCompany:
                            worksheet[row, col].Value = TypeToConvertValue(raw, "CompanyName"); //업체명
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = TypeToConvertValue(raw, "BudgetCost", "ContractBudget", format: "N0") + "백만";    //사업비(계약금액)
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = TypeToConvertValue(raw, "ContractCount", format: "N0") + "EA";    //계약대수
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = TypeToConvertValue(raw, "RemoteUnitAssetCount", format: "N0") + "EA";    //원격단말장치 자산대수
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            // Ratios in this layout use N1, so ReserveCount 3 with ReserveRatio
                            // 12.34 yields "3EA(12.3%)", while the ByProject layout rounds ratios
                            // to whole numbers.
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "ReserveCount", format: "N0")}{"EA"}({TypeToConvertValue(raw, "ReserveRatio", format: "N1")}{"%"})";   //예비품(비율)
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "OperationCount", format: "N0")}{"EA"}({TypeToConvertValue(raw, "OperationRatio", format: "N1")}{"%"})";  //운영중(비율)
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "RepairCount", format: "N0")}{"EA"}({TypeToConvertValue(raw, "RepairRatio", format: "N1")}{"%"})";  //수리중(비율)
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "DumpedCount", format: "N0")}{"EA"}({TypeToConvertValue(raw, "DumpedRatio", format: "N1")}{"%"})";   //폐기(비율)
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "UnsubscribeCount", format: "N0")}{"EA"}({TypeToConvertValue(raw, "UnsubscribeRatio", format: "N1")}{"%"})";    //미운영(비율)
                            col++;
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "Name", "ProjectManagerInfo")} / {TypeToConvertValue(raw, "Rank", "ProjectManagerInfo")}\n{TypeToConvertValue(raw, "Contact", "ProjectManagerInfo")}"; //영영기사(&PM)
                            col++;
                            // The field manager comes from FieldManagerInfo rather than
                            // ProjectManagerInfo; each part is looked up on that nested object and
                            // is blank if it cannot be read.
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "Name", "FieldManagerInfo")} / {TypeToConvertValue(raw, "Rank", "FieldManagerInfo")}\n{TypeToConvertValue(raw, "Contact", "FieldManagerInfo")}"; //현장관리자
                            col++;
                            break;
                        // Ten cells, ending with the expected monthly cost and the
                        // communication-company manager, matching the ten ByCommunicationType
                        // headers.
                        case ManagementCategoryFillter.ByCommunicationType:
                            worksheet[row, col].Value = TypeToConvertValue(raw, "IspCommType"); //통신사
                            col++;
                            worksheet[row, col].Value = TypeToConvertValue(raw, "RemoteUnitCompanyListDisplay"); //고객사
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = TypeToConvertValue(raw, "RemoteUnitAssetCount", format: "N0") + "EA";    //원격단말장치 자산대수
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "ReserveCount", format: "N0")}{"EA"}({TypeToConvertValue(raw, "ReserveRatio", format: "N1")}{"%"})";   //예비품(비율)
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "OperationCount", format: "N0")}{"EA"}({TypeToConvertValue(raw, "OperationRatio", format: "N1")}{"%"})";  //운영중(비율)
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "RepairCount", format: "N0")}{"EA"}({TypeToConvertValue(raw, "RepairRatio", format: "N1")}{"%"})";  //수리중(비율)
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "DumpedCount", format: "N0")}{"EA"}({TypeToConvertValue(raw, "DumpedRatio", format: "N1")}{"%"})";   //폐기(비율)
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "UnsubscribeCount", format: "N0")}{"EA"}({TypeToConvertValue(raw, "UnsubscribeRatio", format: "N1")}{"%"})";    //미운영(비율)
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            // The suffix here is thousand won, so an ExpectedPrice of 45000 is
                            // written as "45,000천원".
                            worksheet[row, col].Value = TypeToConvertValue(raw, "ExpectedPrice", format: "N0") + "천원";    //당월 통신비 예정금액
                            col++;
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "Name", "ProjectManagerInfo")} / {TypeToConvertValue(raw, "Rank", "ProjectManagerInfo")}\n{TypeToConvertValue(raw, "Contact", "ProjectManagerInfo")}"; //통신사담당자
                            col++;
                            break;
                        // Eight cells with no manager column, matching the eight ByProtocol
                        // headers.
                        case ManagementCategoryFillter.ByProtocol:
                            worksheet[row, col].Value = TypeToConvertValue(raw, "ProtocolType"); //프로토콜명
                            col++;
                            worksheet[row, col].Value = TypeToConvertValue(raw, "RemoteUnitCompanyListDisplay"); //고객사
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = TypeToConvertValue(raw, "RemoteUnitAssetCount", format: "N0") + "EA";    //원격단말장치 자산대수
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "ReserveCount", format: "N0")}{"EA"}({TypeToConvertValue(raw, "ReserveRatio", format: "N1")}{"%"})";   //예비품(비율)
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "OperationCount", format: "N0")}{"EA"}({TypeToConvertValue(raw, "OperationRatio", format: "N1")}{"%"})";  //운영중(비율)
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "RepairCount", format: "N0")}{"EA"}({TypeToConvertValue(raw, "RepairRatio", format: "N1")}{"%"})";  //수리중(비율)
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "DumpedCount", format: "N0")}{"EA"}({TypeToConvertValue(raw, "DumpedRatio", format: "N1")}{"%"})";   //폐기(비율)
                            col++;
                            worksheet[row, col].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;    //Align 오른쪽
                            worksheet[row, col].Value = $"{TypeToConvertValue(raw, "UnsubscribeCount", format: "N0")}{"EA"}({TypeToConvertValue(raw, "UnsubscribeRatio", format: "N1")}{"%"})";    //미운영(비율)
                            col++;
                            break;
                    }
                    // Advancing the row after every record keeps the rows in the same order as
                    // raws, even when a record writes no cells.
                    row++;
                    col = 1;
                }

                //목차의 데이터 행의 UI 처리
                UtilExcelStyle.DataRangeBorderStyle(worksheet, col, 3, col + endcolumn - 1, 3 + cnt);

                // An OverflowException from auto-fitting is only logged, so the file is still
                // saved with default column widths.
                try
                {
                    worksheet.Cells.AutoFitColumns(); //Cell 크기 설정
                }
                catch (OverflowException ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                }

                // Saving happens before the confirmation prompt, so the file already exists on
                // disk when the user decides whether to open it.
                WorkbookSave(workBook, filepath, false);

                // Only an explicit YES opens the file; any other answer, including null, skips
                // opening and still returns true.
                DialogReturnType? dr = DialogManager.Confirm(common.common_Success + "\r\n" + doc.doc_FileOpenAsk, iconType: MessageBoxIconType.INFO);
                if (dr == DialogReturnType.YES)
                {
                    Util.ExecuteProcess(filepath);    //파일 열기
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure in building, styling or saving ends here: the details are logged and
                // the user sees a generic export error.
                string errMsg = $"{common.common_Error}\r\n{doc.doc_ExcelFileGenerationError}";
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                DialogManager.Alert(errMsg);
                return false;
            }
        }

        /// <summary>
        /// Offers .xlsx and .xls filters and passes IsTypeXls through to the dialog helper; the
        /// returned path is handed back unchanged.
        /// </summary>
        public static string OpenExcelSaveDialog(string fileName = "", bool IsTypeXls = false)
        {
            try
            {
                string filepath = UtilUI.SaveFileDialog("파일 저장", null, "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls", fileName, IsTypeXls);
                // A null path triggers an error alert here, so callers only need to abort and show
                // nothing more.
                if (filepath == null)
                {
                    DialogManager.Alert(common.common_Error + "\r\n" + doc.doc_ExcelFileGenerationError);
                }
                return filepath;
            }
            catch (Exception ex)
            {
                // On an exception the user sees the exception message as well as the generic
                // error, and null is returned, which callers treat as no path chosen.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                DialogManager.Alert($"{common.common_Error}\r\n{doc.doc_ExcelFileGenerationError}\r\n{ex.Message}");
                return null;
            }
        }

        #region 메소드
        /// <summary>
        /// raws 프로퍼티추출
        /// </summary>
        private static string TypeToConvertValue<T>(T t, string propertyname, string classname = "", string format = "")
        {
            // Starts as an empty string, which is what callers receive when neither the property
            // nor the nested property can be read.
            var reval = "";
            try
            {
                // Lookup is on the runtime type of t, not on T, so properties of derived record
                // types are found even when T is a base type.
                var pro = t.GetType().GetProperty(propertyname);
                if (pro != null)
                {
                    // The runtime type of the value, not the declared property type, chooses the
                    // branch; a null value has no type and falls through to ToString.
                    var type = pro.GetValue(t)?.GetType();
                    if (type == typeof(double))
                    {
                        // The format is applied only to double and int; values such as decimal or
                        // long are written with a plain ToString and ignore it.
                        reval = ((double)pro.GetValue(t)).ToString(format);
                    }
                    else if (type == typeof(int))
                    {
                        reval = ((int)pro.GetValue(t)).ToString(format);
                    }
                    else
                    {
                        // A null value makes reval null, and callers concatenating a unit suffix
                        // then produce just the suffix.
                        reval = pro.GetValue(t)?.ToString();
                    }
                }
                else if (!string.IsNullOrEmpty(classname))
                {
                    // Fallback path: when the named property is not on t itself, it is looked up
                    // on the object held by the property called classname.
                    pro = t.GetType().GetProperty(classname);
                    if (pro == null)
                    {
                        reval = "";
                    }
                    else
                    {
                        // value is only used to pick the branch, and the lookup chain is repeated
                        // below to produce the text.
                        var value = pro.GetValue(t)?.GetType().GetProperty(propertyname)?.GetValue(pro.GetValue(t));
                        if (value?.GetType() == typeof(double))
                        {
                            reval = ((double)pro.GetValue(t).GetType().GetProperty(propertyname).GetValue(pro.GetValue(t)))
                            .ToString(format);
                        }
                        else if (value?.GetType() == typeof(int))
                        {
                            reval = ((int)pro.GetValue(t).GetType().GetProperty(propertyname).GetValue(pro.GetValue(t)))
                            .ToString(format);
                        }
                        else
                        {
                            // If the nested object is null or lacks the property, this throws, and
                            // the catch below logs it and returns the empty reval.
                            reval = pro.GetValue(t).GetType().GetProperty(propertyname).GetValue(pro.GetValue(t))?.ToString();
                        }
                    }
                }
                return reval;
            }
            catch (Exception ex)
            {
                // Failures are logged rather than rethrown, so a bad property name yields a blank
                // cell instead of stopping the whole export.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                return reval;
            }
        }

        /// <summary>
        /// 컬럼명 생성
        /// </summary>
        private static void ColumsCellInit(Worksheet sheet, int row, int col, List<string> cols)
        {
            // Names are written left to right on one row, starting at col, in list order; an empty
            // list writes nothing.
            var columnlastnum = col;
            foreach (var columnname in cols)
            {
                sheet[row, columnlastnum].Value = columnname;
                columnlastnum++;
            }
        }

        /// <summary>
        /// 문자열날짜(yyyy-MM-dd HH:mm:ss) -> "2023-10-16 10:33:20"
        /// dateformat(yyyy-MM-dd) -> "2023-10-16"
        /// 날짜문자열 포맷변환
        /// </summary>
        private static string StrDatetimeToStrValueConvert(string strdate, string format)
        {
            // Any exception yields an empty string, so callers always get a string back.
            try
            {
                var tmp = "";
                if (string.IsNullOrEmpty(strdate))
                {
                    return tmp;
                }

                // Parsing uses the current culture. Text that does not parse, such as "N/A", is
                // returned unchanged rather than blanked.
                if (!DateTime.TryParse(strdate, out var dateTime))
                {
                    tmp = strdate;
                }
                else
                {
                    // DateTime.MinValue (0001-01-01 00:00:00) is treated as no date and becomes an
                    // empty cell.
                    if (dateTime == default)
                    {
                        return tmp;
                    }

                    tmp = dateTime.ToString(format);
                }
                return tmp;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Builds the localized header names for a category, in the exact order
        /// ProjectManagementExcelExport writes the cells. The list length also sets the styled and
        /// bordered column width; ByProject has 9 names, ByCompany 11, ByCommunicationType 10 and
        /// ByProtocol 8.
        /// </summary>
        private static List<string> ProjectManagementOverallColumns(ManagementCategoryFillter category)
        {
            try
            {
                // An unlisted category leaves the list empty, so no header cells are written and
                // endcolumn becomes 0.
                List<string> colums = [];
                switch (category)
                {
                    case ManagementCategoryFillter.ByProject:
                        colums.Add(common.common_ProjectName);
                        colums.Add(common.common_ProgressStatus);
                        colums.Add(common.common_ContractDate);
                        colums.Add(common.common_CompletionAndDueDate);
                        colums.Add(common.common_ProjectBudget);
                        colums.Add(common.common_ContractCount);
                        // The "(%)" suffix marks columns whose cells hold a count followed by a
                        // percentage in parentheses.
                        colums.Add(common.common_CompletionAndInstallCount + "(%)");
                        colums.Add(common.common_OperationCount + "(%)");
                        colums.Add(common.common_OrderManager);
                        break;
                    case ManagementCategoryFillter.ByCompany:
                        colums.Add(common.common_RemoteUnitCompany);
                        colums.Add(common.common_ProjectBudget);
                        colums.Add(common.common_ContractCount);
                        // "(EA)" labels the count-only asset column, matching the EA suffix
                        // written in its cells.
                        colums.Add(common.common_RemoteUnitAsset + "(EA)");
                        colums.Add(common.common_DeviceReserved + "(%)");
                        colums.Add(common.common_DeviceOnRunning + "(%)");
                        colums.Add(common.common_DeviceRepair + "(%)");
                        colums.Add(common.common_DeviceDumpedUnregistered + "(%)");
                        colums.Add(common.common_DeviceUnregistered + "(%)");
                        colums.Add(common.common_SalesManager);
                        colums.Add(common.common_OnSiteManager);
                        break;
                    case ManagementCategoryFillter.ByCommunicationType:
                        colums.Add(common.common_CommunicationType);
                        colums.Add(common.common_RemoteUnitCompany);
                        colums.Add(common.common_RemoteUnitAsset + "(EA)");
                        colums.Add(common.common_DeviceReserved + "(%)");
                        colums.Add(common.common_DeviceOnRunning + "(%)");
                        colums.Add(common.common_DeviceRepair + "(%)");
                        colums.Add(common.common_DeviceDumpedUnregistered + "(%)");
                        colums.Add(common.common_DeviceUnregistered + "(%)");
                        // The "(천원)" unit matches the suffix written on ExpectedPrice cells.
                        colums.Add(common.common_CommunicationCostExpectedForThisMonthByThousandWon + "(천원)");
                        colums.Add(common.common_CommunicationCompanyManager);
                        break;
                    case ManagementCategoryFillter.ByProtocol:
                        colums.Add(common.common_ProtocolName);
                        colums.Add(common.common_RemoteUnitCompany);
                        colums.Add(common.common_RemoteUnitAsset + "(EA)");
                        colums.Add(common.common_DeviceReserved + "(%)");
                        colums.Add(common.common_DeviceOnRunning + "(%)");
                        colums.Add(common.common_DeviceRepair + "(%)");
                        colums.Add(common.common_DeviceDumpedUnregistered + "(%)");
                        colums.Add(common.common_DeviceUnregistered + "(%)");
                        break;
                }
                return colums;
            }
            catch (Exception)
            {
                // On failure the caller gets an empty list, with the same effect as an unlisted
                // category.
                return [];
            }
        }
        #endregion
    }
}
