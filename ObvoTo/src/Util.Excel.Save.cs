using LanvoRix;

using DevExpress.Spreadsheet;

namespace ObvoTo;

public static partial class UtilExcel
{
	/// <summary>
	/// Workbook 저장 (xlsx)
	/// </summary>
	/// <param name="workbook"></param>
	/// <param name="path">저장 경로</param>
	/// <param name="IsAutoOpen">저장 이후 파일 자동 열기 여부</param>
	public static void WorkbookSave(Workbook workbook, string path, bool IsAutoOpen = false)
	{
		workbook.SaveDocument(path, DocumentFormat.Xlsx);

		if (IsAutoOpen)
		{
			Util.ExecuteProcess(path);
		}
	}

	/// <summary>
	/// 인쇄 페이지 옵션 설정: 모든 열을 한 페이지 너비에 맞춤 (높이는 자동)
	/// </summary>
	/// <param name="worksheet"></param>
	/// <param name="IsPrintFit">페이지 맞춤 인쇄 여부</param>
	public static void PrintFitSet(Worksheet worksheet, bool IsPrintFit)
	{
		if (!IsPrintFit)
		{
			return;
		}

		worksheet.PrintOptions.FitToPage = true;
		worksheet.PrintOptions.FitToWidth = 1;
		worksheet.PrintOptions.FitToHeight = 0;
	}
}
