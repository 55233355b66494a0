/*
 * Offers one static entry point per sample or export workbook, and the class holds no state of its
 * own. Each method builds a header title and a relative path to a styled .xlsx file under
 * Data\ExcelStyle, then passes both to UtilExcel.SaveExcelFileSample.
 */
using ObvoTo;

namespace NorveVio
{
	public static class DocManager
	{
		public static void DeviceImportSampleDown_LoRa()
		{
			string ExcelFileSampleHeader = $"단말기 등록양식(LoRa)";
			// The path is relative and contains a space. Moving or renaming the workbook means
			// changing this literal, because nothing else in this class locates the file.
			string ResourceFilePath = @"Data\ExcelStyle\DeviceUpload_SKT LoRa.xlsx";
			UtilExcel.SaveExcelFileSample(ExcelFileSampleHeader, ResourceFilePath);
		}

		public static void DeviceImportSampleDown_NB_IoT()
		{
			string ExcelFileSampleHeader = $"단말기 등록양식(NB_IoT)";
			string ResourceFilePath = @"Data\ExcelStyle\DeviceUpload_LG NB_IoT.xlsx";
			UtilExcel.SaveExcelFileSample(ExcelFileSampleHeader, ResourceFilePath);
		}

		public static void DeviceImportSampleDown_LTE_CAT_M1()
		{
			string ExcelFileSampleHeader = $"단말기 등록양식(LTE_CAT_M1)";
			string ResourceFilePath = @"Data\ExcelStyle\DeviceUpload_LTE CAT-M1.xlsx";
			UtilExcel.SaveExcelFileSample(ExcelFileSampleHeader, ResourceFilePath);
		}

		public static void DeviceImportSampleDown_NB_IoT_KT()
		{
			string ExcelFileSampleHeader = $"단말기 등록양식(KT_NB_IoT)";
			string ResourceFilePath = @"Data\ExcelStyle\DeviceUpload_KT NB_IoT.xlsx";
			UtilExcel.SaveExcelFileSample(ExcelFileSampleHeader, ResourceFilePath);
		}

		/// <summary>
		/// The export methods make the same call as the import samples and differ only in their
		/// title and workbook path.
		/// </summary>
		public static void DeviceExportResultExcel()
		{
			string ExcelFileSampleHeader = $"반영결과엑셀출력";
			string ResourceFilePath = @"Data\ExcelStyle\BaseExport.xlsx";
			UtilExcel.SaveExcelFileSample(ExcelFileSampleHeader, ResourceFilePath);
		}

		public static void DeviceExportResultExcel_WIMS()
		{
			string ExcelFileSampleHeader = $"반영결과엑셀출력(WIMS)";
			string ResourceFilePath = @"Data\ExcelStyle\BaseExport_WIMS.xlsx";
			UtilExcel.SaveExcelFileSample(ExcelFileSampleHeader, ResourceFilePath);
		}
	}
}
