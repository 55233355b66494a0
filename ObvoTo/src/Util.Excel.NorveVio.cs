using System.Data;
using System.IO;

using LanvoRix;

using DorleZo;

using DevExpress.Spreadsheet;

namespace ObvoTo;

/// <summary>
/// UtilExcel members that NorveVio's screens call (Excel export/upload of the grids, the site templates).
/// </summary>
public static partial class UtilExcel
{
	/// <summary>
	/// 행 Dictionary 목록을 DataTable로 변환 (컬럼: 키가 처음 나온 순서, 값: 키로 찾음, 없는 값은 DBNull)
	/// </summary>
	/// <param name="dics">한 행씩 (컬럼명, 값)</param>
	public static DataTable ConvertToDataTable<T>(this IEnumerable<Dictionary<string, T>> dics)
	{
		var table = new DataTable();

		foreach (var dic in dics)
		{
			foreach (var key in dic.Keys)
			{
				if (!table.Columns.Contains(key))
				{
					table.Columns.Add(key, typeof(T));
				}
			}
		}

		foreach (var dic in dics)
		{
			var row = table.NewRow();
			foreach (var item in dic)
			{
				row[item.Key] = (object)item.Value ?? DBNull.Value;
			}
			table.Rows.Add(row);
		}

		return table;
	}

	/// <summary>
	/// ConvertToDataTable을 백그라운드에서 실행
	/// </summary>
	public static Task<DataTable> ConvertToDataTableAsync<T>(this IEnumerable<Dictionary<string, T>> dics)
	{
		return Task.Run(() => ConvertToDataTable(dics));
	}

	/// <summary>
	/// 지정한 컬럼(이름, 형식)만으로 DataTable 생성: 각 행의 값은 컬럼 형식으로 변환 (없거나 빈 값은 DBNull)
	/// </summary>
	/// <param name="valueTypeList">컬럼명, 컬럼 형식</param>
	/// <param name="dics">한 행씩 (컬럼명, 값)</param>
	public static Task<DataTable> CreateDataTable(Dictionary<string, Type> valueTypeList, IEnumerable<Dictionary<string, object>> dics)
	{
		return Task.Run(() =>
		{
			var table = new DataTable();
			foreach (var column in valueTypeList)
			{
				table.Columns.Add(column.Key, column.Value);
			}

			foreach (var dic in dics)
			{
				var row = table.NewRow();
				foreach (var column in valueTypeList)
				{
					if (!dic.TryGetValue(column.Key, out object value) || value == null || (value is string text && string.IsNullOrWhiteSpace(text)))
					{
						row[column.Key] = DBNull.Value;
					}
					else
					{
						row[column.Key] = Convert.ChangeType(value, column.Value);
					}
				}
				table.Rows.Add(row);
			}

			return table;
		});
	}

	/// <summary>
	/// 서식 파일(stream)에 데이터 테이블 값을 지정한 행부터 채워 결과 엑셀 저장 (컬럼은 0번째부터, 헤더 없이)
	/// </summary>
	/// <param name="filePath">저장 경로</param>
	/// <param name="formStream">서식 파일</param>
	/// <param name="rowIndex">데이터를 채울 첫 행 (0부터)</param>
	/// <param name="table">첫번째 시트에 채울 데이터</param>
	/// <param name="overwrite">true: 사용자가 고른 파일 하나로 저장하고 열기를 묻는다 / false: 분할 저장 중 한 파일 (호출측이 결과를 모아 알림)</param>
	/// <param name="detailTable">두번째 시트(상세)에 채울 데이터, 없으면 null</param>
	/// <returns>저장 성공 여부</returns>
	public static bool MeterDeviceExportResultDown(string filePath, Stream formStream, int rowIndex, DataTable table, bool overwrite = true, DataTable detailTable = null)
	{
		try
		{
			using (var workbook = new Workbook())
			{
				workbook.LoadDocument(formStream, DocumentFormat.Xlsx);

				workbook.Worksheets[0].Import(table, false, rowIndex, 0);

				if (detailTable != null)
				{
					Worksheet detailSheet = workbook.Worksheets.Count > 1 ? workbook.Worksheets[1] : workbook.Worksheets.Add();
					detailSheet.Import(detailTable, false, rowIndex, 0);
				}

				WorkbookSave(workbook, filePath);
			}

			if (overwrite)
			{
				if (DialogManager.Confirm(ObvoTo.Localization.Res.doc_ExcelSaveComplete + "\r\n" + ObvoTo.Localization.Res.doc_FileOpenAsk) == DialogReturnType.YES)
				{
					Util.ExecuteProcess(filePath);
				}
			}

			return true;
		}
		catch (Exception ex)
		{
			LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
			DialogManager.Alert($"{FensaTia.Localization.Res.common_Error}\r\n{ObvoTo.Localization.Res.doc_ExcelFileGenerationError}\r\n{ex.Message}");

			return false;
		}
	}

	/// <summary>
	/// 업로드 엑셀(첫번째 시트)을 DataTable로 읽기: 모든 컬럼은 셀에 보이는 문자열(앞뒤 공백 제거)
	/// </summary>
	/// <param name="filePath">엑셀 파일 경로</param>
	/// <param name="startRowIndex">읽기 시작 행 (0부터): 헤더 행이거나 (checkHeader) 첫 데이터 행</param>
	/// <param name="lastColumnIndex">읽을 마지막 컬럼 (0부터, 포함)</param>
	/// <param name="checkHeader">true: 시작 행을 컬럼명으로 쓰고 다음 행부터 데이터</param>
	/// <returns>읽기 실패 시 null</returns>
	public static DataTable ReadExcelToDataTable(string filePath, int startRowIndex, int lastColumnIndex, bool checkHeader = false)
	{
		try
		{
			using (var workbook = new Workbook())
			{
				workbook.LoadDocument(filePath);

				//sheet는 첫번째 시트만 가져온다.
				var worksheet = workbook.Worksheets[0];

				int bottomRowIndex = Math.Max(worksheet.GetDataRange().BottomRowIndex, startRowIndex);
				var dataRange = worksheet.Range.FromLTRB(0, startRowIndex, lastColumnIndex, bottomRowIndex);

				DataTable table = worksheet.CreateDataTable(dataRange, checkHeader);
				foreach (DataColumn column in table.Columns)
				{
					column.DataType = typeof(string);
				}

				var exporter = worksheet.CreateDataTableExporter(dataRange, table, checkHeader);
				exporter.Options.ConvertEmptyCells = true;
				exporter.Export();

				foreach (DataRow row in table.Rows)
				{
					for (int i = 0; i < table.Columns.Count; i++)
					{
						if (row[i] != DBNull.Value)
						{
							row[i] = ((string)row[i]).Trim();
						}
					}
				}

				return table;
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);

			return null;
		}
	}

	/// <summary>
	/// 파일 내용을 byte 배열로 읽기 (업로드용)
	/// </summary>
	public static byte[] FileToByteArray(this string filePath)
	{
		return File.ReadAllBytes(filePath);
	}

	/// <summary>
	/// 서버에서 받은 엑셀 파일 내용을 저장하고 열기를 묻는다
	/// </summary>
	/// <param name="fileData">엑셀 파일 내용</param>
	/// <param name="filePath">저장 경로</param>
	public static void ByteToExcelSave(byte[] fileData, string filePath)
	{
		File.WriteAllBytes(filePath, fileData);

		if (DialogManager.Confirm(ObvoTo.Localization.Res.doc_ExcelSaveComplete + "\r\n" + ObvoTo.Localization.Res.doc_FileOpenAsk) == DialogReturnType.YES)
		{
			Util.ExecuteProcess(filePath);
		}
	}

	/// <summary>
	/// 사업소 관리현황 출력: 계기사, 검침구역, 리/동(행정), 리/동(법정)을 시트별로 (이름, 사업소)
	/// </summary>
	public static bool DivisionManagementStatusExcelExport(string filePath, string title,
		List<KeyValuePair<string, string>> meterManData, List<KeyValuePair<string, string>> readAreaData,
		List<KeyValuePair<string, string>> districtDataByAdmin, List<KeyValuePair<string, string>> districtDataByLegal)
	{
		ExcelSheetInfo Sheet(string sheetName, string nameColumn, List<KeyValuePair<string, string>> data)
			=> new ExcelSheetInfo($"{title} ({sheetName})", sheetName, null, new List<string> { nameColumn, "사업소" },
				data.Select(c => new List<string> { c.Key, c.Value }).ToList());

		var sheets = new List<ExcelSheetInfo>
		{
			Sheet("계기사", "계기사명", meterManData),
			Sheet("검침구역", "검침구역명", readAreaData),
			Sheet("리동(행정)", "리/동", districtDataByAdmin),
			Sheet("리동(법정)", "리/동", districtDataByLegal),
		};

		return CommonExcelExport(filePath, sheets);
	}

	/// <summary>
	/// 통신사 해지신청 목록 저장 (서식: 업체명 | CTN(폰번호) | UUID)
	/// </summary>
	/// <param name="filePath">저장 경로</param>
	/// <param name="datas">해지 대상</param>
	public static bool CloseRegistExportData_ExcelExport(string filePath, List<RmUnitCloseData> datas)
	{
		try
		{
			using (var workbook = new Workbook())
			{
				var worksheet = workbook.Worksheets[0];

				var columns = new List<string> { "업체명", "CTN", "UUID" };
				UtilExcelStyle.HeaderCellStyle(worksheet, 0, 0, columns.Count - 1, 0);
				ColumsCellInit(worksheet, 0, 0, columns);

				int row = 1;
				foreach (var data in datas)
				{
					worksheet[row, 0].Value = data.CompanyName;
					worksheet[row, 1].Value = data.CTN;
					worksheet[row, 2].Value = data.UUID;
					row++;
				}

				UtilExcelStyle.DataRangeBorderStyle(worksheet, 0, 0, columns.Count - 1, row - 1);
				worksheet.Cells.AutoFitColumns();

				WorkbookSave(workbook, filePath);
			}

			return true;
		}
		catch (Exception ex)
		{
			LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);

			return false;
		}
	}
}
