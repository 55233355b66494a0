/*
 * Builds Excel workbooks from in-memory data with DevExpress Spreadsheet and writes them to disk
 * through WorkbookSave. Most exports lay out a title, optional key/value sub-title rows, a styled
 * header and the data rows on each worksheet. The sources are ExcelSheetInfo lists, single
 * DataTables, dictionaries of named DataTables, or an existing template file. AllRowExcelExport
 * cuts a large DataTable into fixed-size slices and awaits PagingExcelasyncExport once per slice,
 * so only the last file's prompt appears, and it offers the first file. On failure each export
 * logs through LogUtil and shows a localized alert through DialogManager; the bool-returning
 * exports return false.
 */
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Documents;

using LanvoRix;

using FensaTia.Localization;

using ObvoTo.Localization;

using DorleZo;

using DevExpress.Spreadsheet;

namespace ObvoTo;

public static partial class UtilExcel
{
	/// <summary>
	/// Sheet 하나씩 저장
	/// </summary>
	/// <param name="filepath"></param>
	/// <param name="sheetlist"></param>
	/// <param name="IsAutoOpen"></param>
	/// <returns></returns>
	public static bool CommonExcelExport(string filepath, List<ExcelSheetInfo> sheetlist, bool IsAutoOpen = true)
	{
		// Errors from building, saving or prompting all reach the catch at the end, which logs,
		// alerts and returns false, so true is returned only after WorkbookSave and the optional
		// prompt have both finished.
		try
		{
			using var workbook = new Workbook();
			workbook.DocumentSettings.R1C1ReferenceStyle = true;

			foreach (var sheet in sheetlist)
			{
				// A sheet's position in the list picks its worksheet. Index 0 exists in a new
				// workbook, and each later index exists only because Worksheets.Add runs at the
				// end of the previous pass.
				Worksheet worksheet = workbook.Worksheets[sheetlist.IndexOf(sheet)];

				if (!string.IsNullOrEmpty(sheet.SheetName))
				{
					worksheet.Name = sheet.SheetName;
				}

				// Title 표시
				UtilExcelStyle.TitleCellStyle(worksheet, sheet.Title);

				// Sub Title 표시
				int row = 2;
				int col = 1;
				int datastartrow = 0;
				// The DevExpress cell indexer is zero-based, so row 2, column 1 is the third row,
				// second column. Each SubTitle pair fills one row, key then value, and col returns
				// to 1, so with two pairs the header lands on row 4.
				if (sheet.SubTitle != null)
				{
					foreach (var item in sheet.SubTitle)
					{
						worksheet[row, col++].Value = item.Key;
						worksheet[row, col++].Value = item.Value;
						row++;
						col = 1;
					}
				}
				// datastartrow holds the header row, so the border range applied after the data
				// covers the header together with every data row.
				datastartrow = row;

				// Header 표시
				UtilExcelStyle.HeaderCellStyle(worksheet, col, row, col + sheet.ColumnList.Count() - 1, row);
				// The header style spans ColumnList.Count columns from col, so five columns
				// starting at col 1 style columns 1 to 5.
				ColumsCellInit(worksheet, row, col, sheet.ColumnList.ToList());

				// Data 표시
				row++;
				col = 1;
				// Each rowdata yields cell values in column order; col goes back to 1 after each
				// row, so when the loop ends row is one past the last data row, which is why the
				// border range stops at row - 1.
				foreach (var rowdata in sheet.RowDataList)
				{
					foreach (var itemdata in rowdata)
					{
						worksheet[row, col].Value = itemdata;
						col++;
					}
					row++;
					col = 1;
				}

				try
				{
					// AutoFitColumns can throw OverflowException. That case is logged and the
					// export continues with unfitted widths, while any other exception goes to the
					// outer catch.
					worksheet.Cells.AutoFitColumns();
				}
				catch (System.OverflowException ex)
				{
					LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
				}

				// Data 스타일 적용
				UtilExcelStyle.DataRangeBorderStyle(worksheet, col, datastartrow, col + sheet.ColumnList.Count() - 1, row - 1);

				// Worksheet 추가
				workbook.Worksheets.Add();
			}

			// Saving happens once, after every sheet is filled; the open prompt below appears only
			// when IsAutoOpen is true, which is the default here.
			UtilExcel.WorkbookSave(workbook, filepath);

			if (IsAutoOpen)
			{
				if (DialogManager.Confirm(ObvoTo.Localization.Res.doc_ExcelSaveComplete + "\r\n" + ObvoTo.Localization.Res.doc_FileOpenAsk) == DialogReturnType.YES)
				{
					Util.ExecuteProcess(filepath);
				}
			}

			return true;
		}
		catch (Exception ex)
		{
			// Unlike the paging exports, this alert shows only the error caption and the
			// export-specific text; ex.Message goes to the log alone.
			var displaymessage = FensaTia.Localization.Res.common_Error + "\r\n" + ObvoTo.Localization.Res.doc_ExcelFileGenerationError;
			LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
			DialogManager.Alert(displaymessage);

			return false;
		}
	}

	/// <summary>
	/// SubTitle Option Add(ex) 검색조건, 조회기간 등)
	/// </summary>
	/// <param name="path"></param>
	/// <param name="title"></param>
	/// <param name="subTitle"></param>
	/// <param name="table"></param>
	public async static Task PagingExcelExport(string path, string title, Dictionary<string, string> subTitle, DataTable table, bool IsAutoOpen = false, bool IsPrintFit = false, bool IsLast = false, string firstFile = "")
	{
		try
		{
			// The workbook is built and saved inside a thread-pool task. An exception thrown there
			// is rethrown by the await and handled by the catch below, so the prompts run only
			// after the file is saved.
			await Task.Run(() =>
			{
				using (var workbook = new Workbook())
				{
					workbook.DocumentSettings.R1C1ReferenceStyle = true;
					// startrow 3 is the first sub-title row, and each pair moves it down one, so
					// it ends up as the header row; two pairs use rows 3 and 4 and put the header
					// on row 5.
					int startrow = 3;
					int startcol = 1;

					var rowcount = table.Rows.Count;
					var clmcount = table.Columns.Count;

					Worksheet worksheet = workbook.Worksheets[0];
					worksheet.Name = title ?? "";
					// Title 표시
					UtilExcelStyle.TitleCellStyle(worksheet, title);

					// Sub Title 표시
					if (!subTitle.IsNullOrEmpty())
					{
						foreach (var item in subTitle)
						{
							UtilExcelStyle.HeaderCellStyle(worksheet, startrow, 1, true).Value = item.Key;
							worksheet[startrow, 2].Value = item.Value;
							startrow++;
						}
					}

					// Header 표시
					UtilExcelStyle.HeaderCellStyle(worksheet, startcol, startrow, startcol + clmcount - 1, startrow);

					// Data 표시
					int datacol = 1;
					int datarow = startrow;
					// With the header flag set, Import writes the column names on datarow and the
					// table rows beneath it, so data fills datarow+1 through datarow+rowcount, the
					// same bottom edge the style range uses; a header at row 5 with 100 rows fills
					// rows 6 to 105.
					worksheet.Import(table, true, datarow, datacol);

					try
					{
						worksheet.Cells.AutoFitColumns();
					}
					catch (System.OverflowException ex)
					{
						LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
					}
					// 인쇄 페이지 옵션 설정
					PrintFitSet(worksheet, IsPrintFit);

					// Data 스타일 적용
					UtilExcelStyle.DataRangeCellStyle(worksheet.Range.FromLTRB(startcol, startrow, startcol + clmcount - 1, startrow + rowcount));

					// Worksheet 저장
					UtilExcel.WorkbookSave(workbook, path);
				}
			});

			// The two prompts are independent, so with IsAutoOpen and IsLast both true the user is
			// asked twice, once for path and once for firstFile.
			if (IsAutoOpen)
			{
				var displaymessage = ObvoTo.Localization.Res.doc_ExcelSaveComplete + "\r\n" + ObvoTo.Localization.Res.doc_FileOpenAsk;

				if (DialogManager.Confirm(displaymessage) == DialogReturnType.YES)
				{
					Util.ExecuteProcess(path);
				}
			}

			if (IsLast)
			{
				var displaymessage = ObvoTo.Localization.Res.doc_ExcelSaveComplete + "\r\n" + " 첫번째 파일을 열어보시겠습니까??";

				if (DialogManager.Confirm(displaymessage) == DialogReturnType.YES)
				{
					Util.ExecuteProcess(firstFile);
				}
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);

			string displaymessage;
			// These two IOException HResult values get a fixed message saying a file with the same
			// name is open in another program and should be closed before saving again; every
			// other failure shows ex.Message after the generic text.
			if (ex is IOException ioex && (ioex.HResult == -2147024864 || ioex.HResult == -2147024863))
			{
				displaymessage = $"{FensaTia.Localization.Res.common_Error}\r\n" +
								$"{ObvoTo.Localization.Res.doc_ExcelFileGenerationError}\r\n" +
								$"같은 이름의 파일이 다른 프로그램에서 열려 있습니다.\r\n" +
								$"파일을 닫은 후 다시 저장해 주세요.";
			}
			else
			{
				displaymessage = $"{FensaTia.Localization.Res.common_Error}\r\n" +
								$"{ObvoTo.Localization.Res.doc_ExcelFileGenerationError}\r\n" +
								$"{ex.Message}";
			}

			DialogManager.Alert(displaymessage);
		}
	}





	/// <summary>
	/// 대용량 데이터 Paging (ex) 100000건 -> 20000건씩 : 0~4 파일생성)
	/// </summary>
	/// <param name="dt">원본 데이터</param>
	/// <param name="filepath">저장 경로 (ex: "C:/temp/result.xlsx") + prefix로 _0, _1 등을 자동 붙임</param>
	/// <param name="sheetName"></param>
	/// <param name="subTitle"></param>
	/// <param name="sheetRow">한장에 출력할 데이터 건수</param>
	public static async Task AllRowExcelExport(DataTable dt, string filepath, string sheetName, Dictionary<string, string>? subTitle = null, int sheetRow = 10000)
	{
		try
		{
			int rowsPerSheet = sheetRow;
			int totalRows = dt.Rows.Count;
			// This is a ceiling division: 25,000 rows at 10,000 per file gives (25000 + 9999) /
			// 10000 = 3. Math.Max keeps one file for an empty table, which then gets a header-only
			// workbook. A sheetRow of 0 throws DivideByZeroException, which the catch below
			// reports.
			int fileCount = Math.Max(1, (totalRows + rowsPerSheet - 1) / rowsPerSheet);

			// 저장 파일명 prefix 추출 (확장자 제외)
			string pathPrefix = filepath.Substring(0, filepath.Length - 5); // remove ".xlsx"
			// The first loop pass writes this same name, so the prompt after the final file points
			// at the first slice.
			string firstFilePath = pathPrefix + "_0.xlsx";

			for (int sheetIndex = 0; sheetIndex < fileCount; sheetIndex++)
			{
				int start = sheetIndex * rowsPerSheet;
				// count equals rowsPerSheet except on the last slice; with 25,000 rows the third
				// pass has start 20,000 and count 5,000.
				int count = Math.Min(rowsPerSheet, totalRows - start);

				// Clone copies the columns but no rows; ImportRow then copies each row in range
				// into the subset, so dt keeps all its rows.
				var subset = dt.Clone(); // 구조만 복사

				for (int i = start; i < start + count; i++)
				{
					subset.ImportRow(dt.Rows[i]);
				}

				bool isLast = (sheetIndex == fileCount - 1);

				string outputPath = $"{pathPrefix}_{sheetIndex}.xlsx";
				// Each call is awaited, so files are written one after another. isLast is passed
				// as IsAutoOpen, so only the final file brings up the prompt.
				// PagingExcelasyncExport catches its own errors, so a failed slice is reported
				// there and the loop carries on.
				await UtilExcel.PagingExcelasyncExport(outputPath, sheetName, subTitle, subset, isLast, firstFilePath);
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
			DialogManager.Alert($"{FensaTia.Localization.Res.common_Error}\r\n{ObvoTo.Localization.Res.doc_ExcelFileGenerationError}\r\n{ex.Message}");
		}
	}


	public async static Task PagingExcelasyncExport(string path, string title, Dictionary<string, string> subTitle, DataTable table, bool IsAutoOpen = false, string firstpath = "")
	{
		// isauto starts true and nothing here changes it, so the prompt condition below comes down
		// to IsAutoOpen.
		bool isauto = true;
		var displaymessage = "";
		try
		{
			await Task.Run(() =>
			{
				using (var workbook = new Workbook())
				{
					workbook.DocumentSettings.R1C1ReferenceStyle = true;
					int startrow = 3;
					int startcol = 1;

					var rowcount = table.Rows.Count;
					var clmcount = table.Columns.Count;

					Worksheet worksheet = workbook.Worksheets[0];
					worksheet.Name = title ?? "";
					// Title 표시
					UtilExcelStyle.TitleCellStyle(worksheet, title);

					// Sub Title 표시
					if (!subTitle.IsNullOrEmpty())
					{
						foreach (var item in subTitle)
						{
							UtilExcelStyle.HeaderCellStyle(worksheet, startrow, 1, true).Value = item.Key;
							worksheet[startrow, 2].Value = item.Value;
							startrow++;
						}
					}

					// Header 표시
					UtilExcelStyle.HeaderCellStyle(worksheet, startcol, startrow, startcol + clmcount - 1, startrow);

					// Data 표시
					int datacol = 1;
					int datarow = startrow;
					// The layout is the same as in the single-table PagingExcelExport, with the
					// header at the final startrow and the rows beneath it, but this variant
					// applies no print-fit settings.
					worksheet.Import(table, true, datarow, datacol);

					try
					{
						worksheet.Cells.AutoFitColumns();
					}
					catch (System.OverflowException ex)
					{
						LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
					}

					// Data 스타일 적용
					UtilExcelStyle.DataRangeCellStyle(worksheet.Range.FromLTRB(startcol, startrow, startcol + clmcount - 1, startrow + rowcount));

					// Worksheet 저장
					UtilExcel.WorkbookSave(workbook, path);
				}
			});

			if (isauto & IsAutoOpen)
			{
				displaymessage = ObvoTo.Localization.Res.doc_ExcelSaveComplete + "\r\n" + ObvoTo.Localization.Res.doc_FileOpenAsk;

				if (DialogManager.Confirm(displaymessage) == DialogReturnType.YES)
				{
					// Opens firstpath rather than path, so when called from AllRowExcelExport the
					// prompt after the last slice offers the first file of the series.
					Util.ExecuteProcess(firstpath);
				}
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);

			// Maps errors the same way as PagingExcelExport; displaymessage, last used for the
			// prompt text, is overwritten here.
			if (ex is IOException ioex && (ioex.HResult == -2147024864 || ioex.HResult == -2147024863))
			{
				displaymessage = $"{FensaTia.Localization.Res.common_Error}\r\n" +
								$"{ObvoTo.Localization.Res.doc_ExcelFileGenerationError}\r\n" +
								$"같은 이름의 파일이 다른 프로그램에서 열려 있습니다.\r\n" +
								$"파일을 닫은 후 다시 저장해 주세요.";
			}
			else
			{
				displaymessage = $"{FensaTia.Localization.Res.common_Error}\r\n" +
								$"{ObvoTo.Localization.Res.doc_ExcelFileGenerationError}\r\n" +
								$"{ex.Message}";
			}

			DialogManager.Alert(displaymessage);
		}
	}

	/// <summary>
	/// SubTitle Option Add(ex) 검색조건, 조회기간 등), Sheet Index = 0 First 
	/// </summary>
	/// <param name="path"></param>
	/// <param name="title"></param>
	/// <param name="subTitle"></param>
	/// <param name="sheetdic"></param>
	public static bool PagingExcelExport(string path, string title, Dictionary<string, string> subTitle, Dictionary<string, DataTable> sheetdic, bool IsAutoOpen = false, bool IsPrintFit = false)
	{
		try
		{
			// sheetindex follows the dictionary's enumeration order. The worksheet at that index
			// exists because Worksheets.Add runs at the end of each pass.
			int sheetindex = 0;
			using (var workbook = new Workbook())
			{
				workbook.DocumentSettings.R1C1ReferenceStyle = true;
				foreach (var item in sheetdic)
				{
					int startrow = 3;
					int startcol = 1;

					var rowcount = item.Value.Rows.Count;
					var clmcount = item.Value.Columns.Count;

					Worksheet worksheet = workbook.Worksheets[sheetindex];
					// The dictionary key names the sheet and is also added to the title in
					// brackets; title "Sales" with key "A" gives "Sales [A]".
					worksheet.Name = item.Key ?? "";
					// Title 표시
					UtilExcelStyle.TitleCellStyle(worksheet, title + " [" + item.Key + "]");

					// Sub Title 표시
					if (!subTitle.IsNullOrEmpty())
					{
						foreach (var sub in subTitle)
						{
							UtilExcelStyle.HeaderCellStyle(worksheet, startrow, 1, true).Value = sub.Key;
							worksheet[startrow, 2].Value = sub.Value;
							startrow++;
							// The merge address is built from startrow after it has been
							// incremented, so for a pair written at row 3 the range string is "C4
							// : F4".
							worksheet.MergeCells(worksheet.Range[$"C{startrow} : F{startrow}"]);
						}
					}

					// Header 표시
					UtilExcelStyle.HeaderCellStyle(worksheet, startcol, startrow, startcol + clmcount - 1, startrow);

					// Data 표시
					int datacol = 1;
					int datarow = startrow;
					worksheet.Import(item.Value, true, datarow, datacol);

					try
					{
						worksheet.Cells.AutoFitColumns();
					}
					catch (System.OverflowException ex)
					{
						LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
					}
					// 인쇄 페이지 옵션 설정
					PrintFitSet(worksheet, IsPrintFit);

					// Data 스타일 적용
					UtilExcelStyle.DataRangeCellStyle(worksheet.Range.FromLTRB(startcol, startrow, startcol + clmcount - 1, startrow + rowcount));

					// Worksheet 추가
					workbook.Worksheets.Add();
					sheetindex++;
				}

				// 선택된 Sheet 설정
				workbook.Worksheets.ActiveWorksheet = workbook.Worksheets[0];

				WorkbookSave(workbook, path);

				if (IsAutoOpen)
				{
					if (DialogManager.Confirm(ObvoTo.Localization.Res.doc_ExcelSaveComplete + "\r\n" + ObvoTo.Localization.Res.doc_FileOpenAsk) == DialogReturnType.YES)
					{
						Util.ExecuteProcess(path);
					}
				}

				// Returns true after a successful save.
				return true;
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);

			DialogManager.Alert($"{FensaTia.Localization.Res.common_Error}\r\n" + $"{ObvoTo.Localization.Res.doc_ExcelFileGenerationError}\r\n" + $"{ex.Message}");
			return false;
		}
	}

	/// <summary>
	/// 사업별 단말기업체 보내진수량 Excel Export
	/// </summary>
	/// <param name="path"></param>
	/// <param name="title"></param>
	/// <param name="subTitle"></param>
	/// <param name="dic"></param>
	/// <param name="IsAutoOpen"></param>
	/// <param name="IsPrintFit"></param>
	/// <returns></returns>
	public static bool ProjectByCompanyExcelExport(string path, string title, Dictionary<string, string> subTitle, Dictionary<string, DataTable> dic, bool IsAutoOpen = false, bool IsPrintFit = false)
	{
		try
		{
			// Every dictionary entry goes onto this one worksheet; startrow is a running cursor
			// that moves down through the sub-titles and then through each block.
			int startrow = 3;
			using var workbook = new Workbook();
			workbook.DocumentSettings.R1C1ReferenceStyle = true;
			Worksheet worksheet = workbook.Worksheets[0];
			worksheet.Name = title ?? "";
			// Title 표시
			UtilExcelStyle.TitleCellStyle(worksheet, title);

			// Sub Title 표시
			if (!subTitle.IsNullOrEmpty())
			{
				foreach (var item in subTitle)
				{
					UtilExcelStyle.HeaderCellStyle(worksheet, startrow, 1, true).Value = item.Key;
					worksheet[startrow, 2].Value = item.Value;
					startrow++;
				}
			}

			// 사업리스트
			startrow += 2;
			// The sub-titles end at startrow, and two rows are skipped before the first block.
			// Each block has a label row with the key in column 2, then a header row, then the
			// imported rows.
			foreach (var item in dic)
			{
				UtilExcelStyle.HeaderCellStyle(worksheet, startrow, 1, true).Value = "사업/단말기업체 정보";
				worksheet[startrow, 2].Value = item.Key;

				worksheet.MergeCells(worksheet.Range[$"C{startrow + 1} : F{startrow + 1}"]);
				startrow++;

				// Header 표시
				UtilExcelStyle.HeaderCellStyle(worksheet, 1, startrow, 4, startrow);

				// Data 표시
				worksheet.Import(item.Value, true, startrow, 1);

				// Data 스타일 적용
				UtilExcelStyle.DataRangeCellStyle(worksheet.Range.FromLTRB(1, startrow, 4, startrow + item.Value.Rows.Count));

				// The next block starts two rows below the header plus the data count, which
				// leaves one blank row. With the label at row 5 and 3 data rows, the header is row
				// 6, data rows 7 to 9, row 10 is blank and the next label is row 11.
				startrow = startrow + 2 + item.Value.Rows.Count;
			}

			// This export sets fixed character widths instead of calling AutoFitColumns. The
			// header and data styles above also span columns 1 to 4 whatever the table's column
			// count.
			worksheet.Cells[1].ColumnWidthInCharacters = 20;
			worksheet.Cells[2].ColumnWidthInCharacters = 23;
			worksheet.Cells[3].ColumnWidthInCharacters = 23;
			worksheet.Cells[4].ColumnWidthInCharacters = 23;

			// 인쇄 페이지 옵션 설정
			PrintFitSet(worksheet, IsPrintFit);

			WorkbookSave(workbook, path);

			if (IsAutoOpen)
			{
				if (DialogManager.Confirm(ObvoTo.Localization.Res.doc_ExcelSaveComplete + "\r\n" + ObvoTo.Localization.Res.doc_FileOpenAsk) == DialogReturnType.YES)
				{
					Util.ExecuteProcess(path);
				}
			}

			return true;
		}
		catch (Exception ex)
		{
			LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
			DialogManager.Alert($"{FensaTia.Localization.Res.common_Error}\r\n" + $"{ObvoTo.Localization.Res.doc_ExcelFileGenerationError}\r\n" + $"{ex.Message}");

			return false;
		}
	}

	/// <summary>
	/// 업로드 샘플 템플릿 엑셀파일 저장
	/// </summary>
	/// <param name="title"></param>
	/// <param name="sampleFilePath"></param>
	public static void SaveExcelFileSample(string title, string sampleFilePath)
	{
		// Each validation failure is logged as an error and shown in an alert, then the method
		// returns without saving. A blank result from the save dialog counts as a cancel and
		// returns silently.
		try
		{
			#region Validation
			// validate parameter
			if (string.IsNullOrWhiteSpace(title))
			{
				LogUtil.AddLog("title is NULL or EMPTY", LogType.ERROR, LogSrcType.SERVER);
				DialogManager.Alert("title is NULL or EMPTY");
				return;
			}

			if (string.IsNullOrWhiteSpace(sampleFilePath))
			{
				LogUtil.AddLog("sampleFilePath is NULL or EMPTY", LogType.ERROR, LogSrcType.SERVER);
				DialogManager.Alert("sampleFilePath is NULL or EMPTY");
				return;
			}

			if (!File.Exists(sampleFilePath))
			{
				var displaymessage = "sampleFilePath is Not Exists!: sampleFilePath=" + sampleFilePath;
				LogUtil.AddLog(displaymessage, LogType.ERROR, LogSrcType.SERVER);
				DialogManager.Alert(displaymessage);
				return;
			}

			var saveFilePath = UtilExcel.OpenExcelSaveDialog(title);
			if (String.IsNullOrWhiteSpace(saveFilePath))
			{
				return;
			}
			#endregion

			// excel sample file 
			using (Workbook workbook = new Workbook())
			{
				workbook.DocumentSettings.R1C1ReferenceStyle = true;
				// The template is opened read-only with FileShare.Read. The using block closes the
				// stream right after loading, so the template is not held open while the copy is
				// saved.
				using (var fs = new System.IO.FileStream(sampleFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					workbook.LoadDocument(fs, DocumentFormat.Xlsx);
				}

				WorkbookSave(workbook, saveFilePath);

				#region Open Excel
				var displaymessage = ObvoTo.Localization.Res.doc_ExcelSaveComplete + "\r\n" + ObvoTo.Localization.Res.doc_FileOpenAsk;
				// There is no IsAutoOpen flag here; the open prompt always follows a successful
				// save.
				var ret = DialogManager.Confirm(displaymessage);
				if (ret == DialogReturnType.YES)
				{
					Util.ExecuteProcess(saveFilePath);
				}
				#endregion
			}
		}
		catch (Exception ex)
		{
			// Load, save and prompt failures land here and are reported with ex.Message; nothing
			// is returned to the caller, so success can't be seen from outside.
			LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
			DialogManager.Alert($"{FensaTia.Localization.Res.common_Error}\r\n" + $"{ObvoTo.Localization.Res.doc_ExcelFileGenerationError}\r\n" + $"{ex.Message}");
		}
	}
}
