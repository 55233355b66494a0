/*
 * Reads and writes spreadsheet files for the device upload screen and for result reports, using
 * the DevExpress Workbook API. An uploaded file can be checked against the expected header names
 * and then parsed row by row into RmUnitUploadData objects. The parse maps columns by position and
 * does not check the headers itself, so a caller relying on column order must run the header
 * check. The ResultExcelDown overloads and the stock count export build or extend a workbook, save
 * it through WorkbookSave and can then ask whether to open it. Every method catches its own
 * exceptions and logs them, so failures surface as false, an empty list or a dialog.
 */
using LanvoRix;
using FensaTia.Localization;
using DorleZo;
using DevExpress.Spreadsheet;
using DevExpress.Spreadsheet.Export;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;

namespace ObvoTo
{
    /// <summary>
    /// Excel관련 기능을 정의합니다.
    /// </summary>
    public static partial class UtilExcel
    {
        #region [UPLOAD Excel] 



        /// <summary>
        /// 단말기 업로드 Grid에서 Excel로 파일 생성 시 엑셀 내 헤더의 수를 체크합니다.
        /// </summary>
        /// <param name="headers">엑셀로 생성 될 파일의 Header 내용 (Excel 컬럼명으로 사용됨)</param>
        /// <param name="path">엑셀 파일 경로</param>
        /// <returns>성공 / 실패</returns>
        public static bool RmUnitUploadExcelFileHeaderCheck(string path, List<RmUnitExcelUploadHeader> headers)
        {
            try
            {
                // The number of expected headers sets how many leading columns of the sheet are
                // compared.
                var hcnt = headers.Count;

                // An empty header list would let the loop below pass trivially, so it is refused
                // and logged instead of reporting a match.
                if (hcnt==0)
                {
                    LogUtil.AddLog(string.Format(Res.common_Error + "\r\n" + "{0} Cnt : {1}", "헤더체크목록 오류", hcnt));
                    return false;
                }

                using (var wb = new Workbook())
                {
                    // Only the first worksheet is inspected; any other sheets in the file are
                    // ignored.
                    wb.LoadDocument(path);
                    var worksheet = wb.Worksheets[0];

                    //제목부터 컬럼 수 만큼 반환
                    var dataRange = worksheet.GetDataRange();
                    dataRange = worksheet.Range.FromLTRB(0, 1, hcnt - 1, dataRange.BottomRowIndex-1);

                    //헤더 체크
                    for (int i = 0; i < hcnt; i++)
                    {
                        // Headers are matched by position: cell (0, i) must equal the trimmed
                        // display name of headers[i]. A file with the right names in a different
                        // order fails. Columns beyond hcnt are not looked at.
                        if (worksheet.Cells[0, i].Value.ToString().Trim() != headers[i].GetDisplayAttributeInfo(DisplayAttrType.NAME).ToString().Trim())
                        {
                            return false;
                        }
                    }

                    // Reached only when all hcnt header cells matched.
                    return true;
                }            
            }
            catch (Exception e)
            {
                // Any failure, such as an unreadable file, is logged, shown to the user and
                // reported as a failed check.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
                DialogManager.Alert(Res.common_Error + "\r\n단말기 업로드파일 헤더체크 오류"+ "\r\n" + e.Message);
                return false;
            }
        }



        /// <summary>
        /// 단말기 업로드 Grid에서 Excel로 파일 생성 시 엑셀 데이터파일을 파싱합니다.
        /// </summary>
        public static List<RmUnitUploadData> RmUnitUploadExcelFileDataParse(string path, List<RmUnitExcelUploadHeader> headers, CommType commType, IspType ispType)
        {
            try
            {                
                // hcnt limits the parsed range to the first hcnt columns, so extra columns on the
                // right never reach the DataTable.
                var hcnt = headers.Count;

                DataTable tb = new DataTable();
                using (Workbook wb = new Workbook())
                {
                    wb.LoadDocument(path);

                    //sheet는 첫번째 시트만 가져온다.
                    var worksheet = wb.Worksheets[0];

                    //제목부터 컬럼 수 만큼 반환
                    var dataRange = worksheet.GetDataRange();
                    // The range runs from row 0 so that the header row is included; with the true
                    // flag below it becomes the column names. For example, 4 headers and data down
                    // to row 10 give columns 0 to 3 and rows 0 to 10.
                    dataRange = worksheet.Range.FromLTRB(0, 0, hcnt-1, dataRange.BottomRowIndex);

                    // This only builds the table shape (columns from the first row); rows are
                    // filled later by the exporter.
                    tb = worksheet.CreateDataTable(dataRange, true);


                    //컬럼명 트림처리
                    foreach (DataColumn column in tb.Columns)
                    {
                        // Names are trimmed so that they can be found by the trimmed display names
                        // in the next loop.
                        column.ColumnName = column.ColumnName.Trim();
                    }

                    //컬럼 데이터유형 처리
                    foreach (var hItem in headers)
                    {
                        // A header whose display name is null or blank is skipped, and a name not
                        // found among the columns leaves that column's type unchanged.
                        var colNm = hItem.GetDisplayAttributeInfo(DisplayAttrType.NAME)?.ToString();
                        if (!string.IsNullOrWhiteSpace(colNm))
                        {
                            colNm=colNm.Trim();

                            if (tb.Columns.Contains(colNm))
                            {
                                // Forcing string type keeps values such as serial numbers or IMEIs
                                // as text instead of letting them be read as numbers.
                                tb.Columns[colNm].DataType = typeof(string);
                            }
                        }                        
                    }

                    //convert empty cell to empty string
                    dataRange.NumberFormat = "#####";
                    // The exporter fills tb from the same range, with the first row treated as
                    // headers, so the data rows start at sheet row 1.
                    DataTableExporter exporter = worksheet.CreateDataTableExporter(dataRange, tb, true);
                    exporter.CellValueConversionError += (s, e) =>
                    {
                        // On a conversion failure the value is discarded and the whole row is
                        // dropped, so a file with bad cells yields fewer rows instead of an
                        // exception.
                        e.DataTableValue = null;
                        e.Action = DataTableExporterAction.SkipRow;
                    };
                    // Empty cells are converted rather than left out, so every exported row has a
                    // value slot in each column.
                    exporter.Options.ConvertEmptyCells = true;
                    // With SkipErrorValues false, cells holding error values go through conversion
                    // instead of being skipped silently.
                    exporter.Options.DefaultCellValueToColumnTypeConverter.SkipErrorValues = false;
                    exporter.Export();

                    //공백제거
                    foreach (DataRow row in tb.Rows)
                    {
                        for (int i = 0; i < tb.Columns.Count; i++)
                        {
                            if (tb.Columns[i].DataType == typeof(string))
                            {
                                // DBNull cells are left as they are; only real strings are
                                // trimmed.
                                if (row[i] != DBNull.Value)
                                {
                                    row[i] = ((string)row[i]).Trim();
                                }
                            }
                        }
                    }


                    List<RmUnitUploadData> unList = new List<RmUnitUploadData>();
                    // Fields are taken by column index, so each communication type expects its own
                    // column order: LoRa needs 4 columns, the NB_IoT/LTE_CAT_M1 layouts need 9. A
                    // commType outside these branches returns the empty list created above.
                    if (commType == CommType.LoRa)
                    {
                        // Columns 0 to 3 map to SerialNo, AppID, UUID and Ukey in that order.
                        unList = tb.Rows.Cast<DataRow>()
                                        .Select(r => new RmUnitUploadData()
                                        {
                                            SerialNo = r[0]?.ToString(),
                                            AppID = r[1]?.ToString(),
                                            UUID = r[2]?.ToString() ,
                                            Ukey = r[3].ToString()
                                        })
                                        .ToList();
                    }
                    else if (commType == CommType.NB_IoT || commType == CommType.LTE_CAT_M1)
                    {
                        // For NB_IoT and LTE_CAT_M1 the ISP type picks between two 9-column
                        // layouts; only KT uses the IoTMaker fields, and every other ISP falls to
                        // the else branch.
                        if(ispType== IspType.KT)
                        {
                            unList = tb.Rows.Cast<DataRow>()
                                       .Select(r => new RmUnitUploadData()
                                       {
                                           SerialNo = r[0]?.ToString(),
                                           IoTMakerID = r[1]?.ToString(),
                                           IoTMakerPW = r[2]?.ToString(),
                                           TargetSequence = r[3]?.ToString(),
                                           Basic = r[4].ToString(),
                                           DeviceSequence = r[5].ToString(),
                                           DeviceIoTMakerID = r[6].ToString(),
                                           IMEI = r[7].ToString(),
                                           CTN = r[8].ToString(),
                                       })
                                       .ToList();
                        }
                        else
                        {
                            // Non-KT layout: column 1 is IMEI and columns 2 to 7 hold the entity,
                            // service, key and token fields, with CTN last at column 8.
                            unList = tb.Rows.Cast<DataRow>()
                                        .Select(r => new RmUnitUploadData()
                                        {
                                            SerialNo = r[0]?.ToString(),
                                            IMEI = r[1]?.ToString(),
                                            EntityID = r[2]?.ToString(),
                                            ServiceCode =r[3]?.ToString(),
                                            ServerEntityID = r[4]?.ToString(),
                                            EnrmtKey = r[5]?.ToString(),
                                            Token = r[6]?.ToString(),
                                            EkId= r[7]?.ToString(),
                                            CTN = r[8].ToString(),
                                        })
                                        .ToList();
                        }
                        
                    }



                    return unList;
                }

                
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
                DialogManager.Alert($"{Res.common_Error}\r\n업로드 파일 정보 파싱오류\r\n{e.Message}");
                // On failure the error is logged and shown, and an empty list is returned, so
                // callers see no rows rather than null.
                return new List<RmUnitUploadData>();
            }
        }

        #endregion







        //https://www.devexpress.com/Support/Center/Question/Details/Q459924/how-to-get-cellrange-from-worksheet-getdatarange-in-r1c1-notation




        #region [결과 Excel 생성]

        /// <summary>
        /// 결과엑셀 생성 (지정한 컬럼에 LIST만큼 삽입)
        /// </summary>
        /// <param name="basepath">원본 엑셀 파일 경로</param>
        /// <param name="savepath">생성 할 결과 경로</param>
        /// <param name="headerCnt">원본 엑셀 파일의 컬럼 수</param>
        /// <param name="data">컬럼을 제외한 추가 할 결과 List</param>
        public static void ResultExcelDown(string basepath, string savepath, int headerCnt, IEnumerable<string> data)
        {
            // Appends a result column to an existing file: headerCnt is both the original column
            // count and the zero-based index of the first free column. With 5 original columns the
            // results go into index 5, column F.
            try
            {
                using (var wb = new Workbook())
                {
                    wb.LoadDocument(basepath);
                    var worksheet = wb.Worksheets[0];

                    //추가 할 컬럼 row 값 초기화 
                    int row = 0;


                    //헤더
                    UtilExcelStyle.Stroke_HeaderCellStyle(worksheet, row++, headerCnt, true).Value = "검증결과".ToString();
                    
                    //내용
                    foreach (var item in data)
                    {
                        // Results fill rows 1, 2, 3 and so on of that column in enumeration order,
                        // one per item, directly below the heading written at row 0.
                        worksheet[row++, headerCnt].Value = item.ToString();
                    }                    

                    //저장 Excel 열기
                    WorkbookSave(wb, savepath);

                    //파일 열기
                    DialogReturnType? dialog = null;
                    // The user is asked after saving whether to open the file; only a YES answer
                    // passes the path to Util.ExecuteProcess.
                    dialog = DialogManager.Confirm(Localization.Res.doc_ExcelSaveComplete + "\r\n" + Localization.Res.doc_FileOpenAsk);
                    if (dialog == DialogReturnType.YES)
                    {
                        Util.ExecuteProcess(savepath);
                    }
                }

            }
            catch (Exception e)
            {
                // Errors here are only logged: no dialog is shown and the caller gets no signal,
                // since the method returns void.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }


        }









        /// <summary>
        /// 결과엑셀 생성 (DataTable을 이용한 파일 생성)
        /// </summary>
        /// <param name="table">데이터 바인딩 할 Datatable</param>
        /// <param name="savepath">저장 경로</param>
        public static void ResultExcelDown(DataTable table, string savepath)
        {
            string msg = null;
            try
            {
                // The table is placed at the top-left corner, row 0 and column 0, and the counts
                // size the styled ranges below.
                int row = 0;
                int col = 0;
                int rowCnt = table.Rows.Count;
                int colCnt = table.Columns.Count;

                using (var wb = new Workbook())
                {
                    // R1C1 reference style is set on the document settings before the data is
                    // written.
                    wb.DocumentSettings.R1C1ReferenceStyle = true;

                    //Worksheet 
                    Worksheet worksheet = wb.Worksheets[0];
                    worksheet.Name = "검증결과";


                    //Datatable import
                    worksheet.Import(table, true, row, col);



                    //우측 열 공백 있을 경우 데이터 빈 채로 Export됨 
                    try
                    {
                        // AutoFitColumns is wrapped separately so that an OverflowException while
                        // sizing columns is only logged and the file is still styled and saved.
                        worksheet.Cells.AutoFitColumns();
                    }
                    catch (OverflowException e)
                    {
                        LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
                    }




                    //헤더 BackgroundColor
                    CellRange rgHeader = worksheet.Range.FromLTRB(col, row, col + colCnt - 1, row);    // EndRow는 rowIndex 0 부터 시작
                    // The header range is the single row 0 across all columns; with 3 columns it
                    // spans column indexes 0 to 2.
                    rgHeader.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                    rgHeader.FillColor = Color.LightGray;

                    //Data Range Border 그리기
                    UtilExcelStyle.DataRangeCellStyle(worksheet.Range.FromLTRB(col, row, col + colCnt-1, row + rowCnt));


                    //저장 Excel 열기
                    WorkbookSave(wb, savepath);

                    //파일 열기
                    DialogReturnType? dialog = null;
                    msg = Localization.Res.doc_ExcelSaveComplete + "\r\n" + Localization.Res.doc_FileOpenAsk;
                    dialog = DialogManager.Confirm(msg);
                    if (dialog == DialogReturnType.YES)
                    {
                        Util.ExecuteProcess(savepath);
                    }
                }


            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
                if(e is IOException)
                {
                    // These two HResult values get the message saying the file is open in another
                    // program and must be closed before saving again; any other IOException shows
                    // its own message.
                    if (((IOException)e).HResult == -2147024864 || ((IOException)e).HResult == -2147024863)
                    {
                        msg = Res.common_Error + "\r\n" + Localization.Res.doc_ExcelFileGenerationError + "\r\n" + "같은 이름의 파일이 다른 프로그램에서 열려 있습니다.\r\n파일을 닫은 후 다시 저장해 주세요.";
                    }
                    else
                    {
                        msg = $"{Res.common_Error}\r\n{Localization.Res.doc_ExcelFileGenerationError}\r\n{e.Message}";
                    }
                }
                else
                {
                    msg = $"{Res.common_Error}\r\n{Localization.Res.doc_ExcelFileGenerationError}\r\n{e.Message}";
                }
                
                // Every failure path ends in one alert built from the message chosen above.
                DialogManager.Alert(msg);
            }
            
        }








        /// <summary>
        /// 결과엑셀 생성 (지정한 컬럼에 데이터만큼 삽입)
        /// </summary>
        /// <param name="baseFilePath">원본 엑셀 파일 경로</param>
        /// <param name="saveFilePath">생성 할 결과 경로</param>        
        /// <param name="dataByColumnIndexList">생성 할 Range별 타이틀컬럼명 및 결과 IEnumerable<string>, ColumnIndex 컬렉션</param>
        public static bool ResultExcelDown(string baseFilePath, string saveFilePath, IEnumerable<(int ColumnIndex, IEnumerable<string> data)> dataByColumnIndexList)
        {
            try
            {
                // Three preconditions are checked before loading: the base file must exist, a save
                // path must be given, and the column list must pass IsNullOrEmpty. Each failure
                // returns false without a dialog.
                if(!File.Exists(baseFilePath))
                {
                    return false;
                }

                if (string.IsNullOrWhiteSpace(saveFilePath))
                {
                    return false;
                }

                if(dataByColumnIndexList.IsNullOrEmpty())
                {
                    return false;
                }


                using (var wb = new Workbook())
                {
                    wb.LoadDocument(baseFilePath);

                    //sheet는 첫번째 시트만 가져온다.
                    var worksheet = wb.Worksheets[0];


                    //row 초기화
                    foreach ((int ColumnIndex, IEnumerable<string> data) r in dataByColumnIndexList)
                    {
                        // Row is reset for each tuple, so every column is written from the top of
                        // the sheet on its own, and columns never shift one another's rows.
                        var row = 0;
                        UtilExcelStyle.Stroke_HeaderCellStyle(worksheet, row, r.ColumnIndex, true).Value = "검증결과".ToString();
                        
                        foreach (var item in r.data)
                        {
                            worksheet[row++, r.ColumnIndex].Value = item.ToString();
                        }

                        // Each target column gets a fixed width of 20 characters, regardless of
                        // its content.
                        worksheet.Cells[r.ColumnIndex].ColumnWidthInCharacters = 20;
                    }


                    //저장 Excel 열기
                    WorkbookSave(wb, saveFilePath);


                    //파일 열기
                    DialogReturnType? dialog = null;
                    dialog = DialogManager.Confirm(Localization.Res.doc_ExcelSaveComplete + "\r\n" + Localization.Res.doc_FileOpenAsk);
                    if (dialog == DialogReturnType.YES)
                    {
                        Util.ExecuteProcess(saveFilePath);
                    }
                    // True means the file was saved, whether or not the user chose to open it.
                    return true;
                }

            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
                // Exceptions are only logged; the caller learns of the failure through the false
                // return value.
                return false;
            }


        }



        #endregion



        /// <summary>
        /// 계량기 재고현황표 엑셀 생성
        /// </summary>
        /// <param name="path"></param>
        /// <param name="title"></param>
        /// <param name="subTitle"></param>
        /// <param name="models"></param>
        /// <param name="unittypes"></param>
        /// <param name="metcds"></param>
        /// <param name="halfyears"></param>
        /// <param name="IsAutoOpen"></param>
        /// <returns></returns>
        public static bool MeterUnitTotalCountExcelExport(string path, string title, Dictionary<string,string> subTitle, List<Tuple<string, int>> models, Dictionary<string, int> unittypes, Dictionary<string, int> metcds, Dictionary<string, int> halfyears, bool IsAutoOpen=false)
        {
            try
            {
                // Only the first sheet of the new workbook is used and renamed.
                int sheetnum = 0;
                using (var wb = new Workbook())
                {
                    wb.DocumentSettings.R1C1ReferenceStyle = true;

                    // Zero-based row 3 is the first row under the title; each search condition
                    // moves it down by one, and the four count tables start one row below where it
                    // ends.
                    int start_row = 3;

                    //Worksheet 
                    Worksheet worksheet = wb.Worksheets[sheetnum];
                    worksheet.Name = "재고현황";

                    // A null title is replaced by an empty string before it is passed on.
                    UtilExcelStyle.TitleCellStyle(worksheet, title ?? "");

                    // 조회조건 
                    if (!subTitle.IsNullOrEmpty())
                    {
                        foreach (var item in subTitle)
                        {
                            // Each condition puts its key in column B with header styling and its
                            // value in column C.
                            UtilExcelStyle.HeaderCellStyle(worksheet, start_row, 1, true).Value = item.Key;
                            worksheet[start_row, 2].Value = item.Value;

                            start_row++;
                            // Merge addresses are one-based, so after the increment start_row
                            // names the row just written. A condition written at zero-based row 3
                            // becomes Excel row 4, and C4:F4 is merged to widen the value cell.
                            worksheet.MergeCells(worksheet.Range[$"C{start_row} : F{start_row}"]);
                        }
                    }

                    // 데이터 
                    worksheet.Cells[1].ColumnWidthInCharacters = 30;
                    worksheet.Cells[2].ColumnWidthInCharacters = 15;
                    // Label columns (1, 4, 7, 10) are 30 characters wide and count columns (2, 5,
                    // 8, 11) are 15, while columns 3, 6 and 9 keep their default width as spacers
                    // between the four tables.
                    worksheet.Cells[4].ColumnWidthInCharacters = 30;
                    worksheet.Cells[5].ColumnWidthInCharacters = 15;
                    worksheet.Cells[7].ColumnWidthInCharacters = 30;
                    worksheet.Cells[8].ColumnWidthInCharacters = 15;
                    worksheet.Cells[10].ColumnWidthInCharacters = 30;
                    worksheet.Cells[11].ColumnWidthInCharacters = 15;


                    // [1] 제조사별
                    int rowIdx = start_row + 1, colIdx = 1;
                    // Each table takes a label column and a count column; this heading row covers
                    // both, and the merge below joins them into one cell.
                    UtilExcelStyle.HeaderCellStyle(worksheet, colIdx, rowIdx, colIdx + 1, rowIdx);
                    worksheet[rowIdx, colIdx].Value = "제조사별";
                    // rowIdx + 1 turns the zero-based row into the one-based Excel row, so with no
                    // search conditions rowIdx is 4 and B5:C5 is merged.
                    worksheet.MergeCells(worksheet.Range[$"B{rowIdx + 1} : C{rowIdx + 1}"]);
                    rowIdx += 1;

                    foreach (var item in models)
                    {
                        worksheet[rowIdx, colIdx].Value = item.Item1.ToString();

                        colIdx += 1;
                        var newCell = worksheet[rowIdx, colIdx];
                        newCell.Value = item.Item2;
                        newCell.NumberFormat = "#,##0";

                        // Each item writes its label, moves one column right for the count, then
                        // resets the column and moves down a row, so the table grows downward
                        // only.
                        colIdx = 1;
                        rowIdx += 1;
                    }

                    // colIdx is back at 1 after the loop, so the bordered range covers the heading
                    // row plus one row per model. With 2 models and start_row 3 that is rows 4 to
                    // 6 in columns 1 and 2.
                    UtilExcelStyle.DataRangeCellStyle(worksheet.Range.FromLTRB(colIdx, start_row + 1, colIdx+1, start_row + models.Count+1));



                    // [2] 계량기 형식
                    rowIdx = start_row + 1;
                    // The meter type table repeats the same pattern in columns E and F, starting
                    // on the same row as the manufacturer table so the tables sit side by side.
                    colIdx = 4;
                    UtilExcelStyle.HeaderCellStyle(worksheet, colIdx, rowIdx, colIdx + 1, rowIdx);
                    worksheet[rowIdx, colIdx].Value = "계량기 형식";
                    worksheet.MergeCells(worksheet.Range[$"E{rowIdx + 1} : F{rowIdx + 1}"]);
                    rowIdx += 1;

                    foreach (var item in unittypes)
                    {
                        worksheet[rowIdx, colIdx].Value = item.Key.ToString();

                        colIdx += 1;
                        var newCell = worksheet[rowIdx, colIdx];
                        newCell.Value = item.Value;
                        newCell.NumberFormat = "#,##0";

                        colIdx = 4;
                        rowIdx += 1;
                    }

                    // As with the first table, colIdx was reset to 4, so the border spans columns
                    // 4 and 5 from the heading row down through the last unit type.
                    UtilExcelStyle.DataRangeCellStyle(worksheet.Range.FromLTRB(colIdx, start_row + 1, colIdx + 1, start_row + unittypes.Count + 1));



                    // [3] 구경
                    rowIdx = start_row + 1;
                    colIdx = 7;
                    UtilExcelStyle.HeaderCellStyle(worksheet, colIdx, rowIdx, colIdx + 1, rowIdx);
                    worksheet[rowIdx, colIdx].Value = "구경";
                    worksheet.MergeCells(worksheet.Range[$"H{rowIdx + 1} : I{rowIdx + 1}"]);
                    rowIdx += 1;

                    foreach (var item in metcds)
                    {
                        worksheet[rowIdx, colIdx].Value = item.Key.ToString();

                        colIdx += 1;
                        var newCell = worksheet[rowIdx, colIdx];
                        newCell.Value = item.Value;
                        newCell.NumberFormat = "#,##0";

                        colIdx = 7;
                        rowIdx += 1;
                    }

                    UtilExcelStyle.DataRangeCellStyle(worksheet.Range.FromLTRB(colIdx, start_row + 1, colIdx + 1, start_row + metcds.Count + 1));



                    // [4] 반입시기
                    rowIdx = start_row + 1;
                    colIdx = 10;
                    UtilExcelStyle.HeaderCellStyle(worksheet, colIdx, rowIdx, colIdx + 1, rowIdx);
                    worksheet[rowIdx, colIdx].Value = "반입시기";
                    worksheet.MergeCells(worksheet.Range[$"K{rowIdx + 1} : L{rowIdx + 1}"]);
                    rowIdx += 1;

                    foreach (var item in halfyears)
                    {
                        worksheet[rowIdx, colIdx].Value = item.Key.ToString();

                        colIdx += 1;
                        var newCell = worksheet[rowIdx, colIdx];
                        newCell.Value = item.Value;
                        newCell.NumberFormat = "#,##0";

                        colIdx = 10;
                        rowIdx += 1;
                    }

                    // The intake period table in columns K and L closes the sheet; tables of
                    // different lengths simply end on different rows.
                    UtilExcelStyle.DataRangeCellStyle(worksheet.Range.FromLTRB(colIdx, start_row + 1, colIdx + 1, start_row + halfyears.Count + 1));





                    //저장 Excel 열기
                    WorkbookSave(wb, path);


                    //파일 열기
                    if (IsAutoOpen)
                    {
                        // The prompt appears only when IsAutoOpen is true. A null dialog result
                        // becomes the enum default through GetValueOrDefault and is then compared
                        // with YES.
                        if (DialogManager.Confirm(Localization.Res.doc_ExcelSaveComplete + "\r\n" + Localization.Res.doc_FileOpenAsk).GetValueOrDefault() == DialogReturnType.YES)
                        {
                            Util.ExecuteProcess(path);
                        }
                    }                    
                }

                // This returns true after a successful save.
                return true;
            }
            catch (Exception e)
            {
                // Errors are logged and shown, and the method returns false.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
                // Unlike the upload-result overloads, this method shows the error to the user as
                // well as logging it.
                DialogManager.Alert($"{Res.common_Error}\r\n{Localization.Res.doc_ExcelFileGenerationError}\r\n{e.Message}");
                return false;
            }
        }
    }
}
