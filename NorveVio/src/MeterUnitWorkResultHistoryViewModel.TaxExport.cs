/*
 * Exports meter work results to Excel from a template chosen by site group, then records the
 * export on the server. A confirm dialog picks one of two paths. One exports the checked rows into
 * a single file, building them on a worker thread. The other fetches every row of the current
 * query 500 per page and writes files of 20000 rows each. Both paths drop rows whose MeterStatus
 * is 작업불가, sort by a fixed key chain for the "부천" group, and turn each row into a tax dictionary,
 * plus a detail dictionary for "부천" or "개발서버". After a file is saved,
 * DataQueryMeterUnitWorkResultExportData is called with MeterModNotiType.요금, and a successful
 * update re-runs QueryAsync.
 */
using LanvoRix;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Path = System.IO.Path;
using Action = System.Action;

namespace NorveVio
{
  public partial class MeterUnitWorkResultHistoryViewModel : DialogViewModel
  {
    /// <summary>
    /// Runs as async void, so no exception can reach the caller; the outer catch handles them all.
    /// Returns at once when CanWorkResultReflectRequstDataByTaxExport(obj) is false.
    /// </summary>
    private async void OnWorkResultReflectRequstDataByTaxExport(object obj)
    {
      try
      {
        if (!CanWorkResultReflectRequstDataByTaxExport(obj))
          return;
        int rowindex = 0;
        bool isExported = false;
        // isSpecialSite only feeds the save dialogs; every later site check repeats the group-name
        // lookup on MainVM.CustomerSite.
        bool isSpecialSite = UtilExtensions.GetDisplayAttributeInfo<ServerCode>(MainVM.CustomerSite, DisplayAttrType.GROUPNAME).ToString() == "부천";
        // dics collects tax rows and valueList collects detail rows; the checked-row branch fills
        // them once, while the full branch replaces both for each chunk.
        List<Dictionary<string, string>> dics = new List<Dictionary<string, string>>();
        List<Dictionary<string, object>> valueList = new List<Dictionary<string, object>>();
        // The "인천" group gets row index 2 and every other group 1; the value is passed unchanged
        // to each MeterDeviceExportResultDown call.
        if (UtilExtensions.GetDisplayAttributeInfo<ServerCode>(MainVM.CustomerSite, DisplayAttrType.GROUPNAME).ToString() == "인천")
          rowindex = 2;
        else
          rowindex = 1;
        string filename = "작업결과반영요청자료(요금).xlsx";
        // The template path is Data\서식\반영결과출력\<group name>\작업결과반영요청자료(요금).xlsx, so a group without
        // its own template file gets the alert below and nothing is exported.
        string dataFormPath = Path.Combine("Data\\서식\\반영결과출력\\", UtilExtensions.GetDisplayAttributeInfo<ServerCode>(MainVM.CustomerSite, DisplayAttrType.GROUPNAME).ToString(), filename);
        if (string.IsNullOrWhiteSpace(dataFormPath) || !File.Exists(dataFormPath))
        {
          DialogManager.Alert(Overlay, "서식정보가 없거나 준비중입니다.", null, false, false);
          return;
        }
        // The dialog offers three buttons; an OK result leads to the checked-row export, APPLY to
        // the full export, and any other result ends the method with no action.
        DialogReturnType? result = DialogManager.ConfirmAlt(Overlay, "<StackPanel xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' \r\n                                                 xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' Orientation='Vertical' Margin='8' \r\n                                                 HorizontalAlignment='Center' VerticalAlignment='Center'>\r\n                                        <TextBlock Margin = '0,0,0,10'\r\n                                            Style = '{StaticResource Header1LeftAlignTextBlockStyle}'\r\n                                            TextTrimming = 'None'\r\n                                            TextWrapping = 'Wrap' >\r\n                                            <Run Text = '요금정보/수용가시스템 반영요청 자료 출력' />\r\n                                        </TextBlock>\r\n                                        <TextBlock FontWeight=\"Bold\" Style=\"{StaticResource Header2LeftAlignTextBlockStyle}\">\r\n                                            <Run Text=' “요금정보/수용가시스템” 반영요청 자료를' /><LineBreak/>\r\n                                            <Run Text='   출력하시겠습니까? (작업불가항목 제외)' />\r\n                                        </TextBlock>\r\n                                        <TextBlock FontWeight=\"Bold\" Style=\"{StaticResource Header3LeftAlignTextBlockStyle}\">\r\n                                            <Run Text='  - “선택”: 선택 다건 수용가 출력' /><LineBreak/>\r\n                                            <Run Text='  - “전체”: 조회결과 전체 수용가 출력' />\r\n                                        </TextBlock>\r\n                                </StackPanel>", null, true, false, false, new List<string>()
        {
          "선택",
          "전체",
          "취소"
        }, null, MessageBoxIconType.INFO);
        if (result == DialogReturnType.OK)
        {
          // The empty check runs before the save dialog, so the user is never asked for a path
          // when nothing is checked.
          if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty<SuyonggaTotalInfoDtoViewModel>())
          {
            Overlay.ToastAsync(Res.common_NoSelectedItems);
            return;
          }
          string filepath = UtilExcel.OpenExcelSaveDialog("작업결과반영요청자료(요금)_선택", isSpecialSite);
          if (string.IsNullOrEmpty(filepath))
            return;
          // 작업불가 rows are dropped only after a path is chosen; if none remain, the toast below
          // ends the method and no file is written.
          IEnumerable<SuyonggaTotalInfoDtoViewModel> exportSuyonggaList = SuyonggaTotalInfoListVM.CheckedRawItems.Where<SuyonggaTotalInfoDtoViewModel>(c => c.HistoryByMeterUnitMaintenance.MeterStatus != MeterStatus.작업불가);
          if (!exportSuyonggaList.Any<SuyonggaTotalInfoDtoViewModel>())
          {
            Overlay.ToastAsync("선택한 이력중 '작업불가'항목을 제외한 출력가능한 이력이 없습니다.");
            return;
          }
          // Sorts by newest MeterTransferDate first, then ascending work reason display name,
          // verification result, first abnormal reason and suyongga number. ToList fixes this
          // order for both the file and the server update.
          if (UtilExtensions.GetDisplayAttributeInfo<ServerCode>(MainVM.CustomerSite, DisplayAttrType.GROUPNAME).ToString() == "부천")
            exportSuyonggaList = exportSuyonggaList.OrderByDescending<SuyonggaTotalInfoDtoViewModel, DateTime?>(c => c.MeterUnitInfo?.MeterTransferDate).ThenBy<SuyonggaTotalInfoDtoViewModel, string>(c => c.HistoryByMeterUnitMaintenance?.WorkReasonCodeInfo?.MstDisplayName).ThenBy<SuyonggaTotalInfoDtoViewModel, VerificationResult?>(c => c.MeterModelInstallRstInfo?.VerificationRst).ThenBy<SuyonggaTotalInfoDtoViewModel, AbnormalReason>(c => c.MeterModelInstallRstInfo.AbnormalReasons.FirstOrDefault<AbnormalReason>()).ThenBy<SuyonggaTotalInfoDtoViewModel, string>(c => c.SuyonggaInfo?.SuyonggaNumber).ToList<SuyonggaTotalInfoDtoViewModel>();
          // Rows are built on a thread-pool thread; awaiting the task ensures dics and valueList
          // are complete before they are converted below.
          await Task.Run(() =>
          {
            foreach (SuyonggaTotalInfoDtoViewModel item in exportSuyonggaList)
            {
              // For these two groups a tax row is added only when verification is 정상, but a detail
              // row is added for every item, so the tables can differ in length. For example,
              // three items with one not 정상 give two tax rows and three detail rows. Other groups
              // add tax rows only and leave valueList empty.
              if (UtilExtensions.GetDisplayAttributeInfo<ServerCode>(MainVM.CustomerSite, DisplayAttrType.GROUPNAME).ToString() == "부천" || UtilExtensions.GetDisplayAttributeInfo<ServerCode>(MainVM.CustomerSite, DisplayAttrType.GROUPNAME).ToString() == "개발서버")
              {
                if (item.MeterModelInstallRstInfo.VerificationRst == VerificationResult.정상)
                {
                  Dictionary<string, string> value = new Dictionary<string, string>();
                  ExcelConvertManager.MeterDeviceExportResultTempByTax(MainVM.CustomerSite, value, item);
                  dics.Add(value);
                }
                Dictionary<string, object> detail = new Dictionary<string, object>();
                ExcelConvertManager.MeterDeviceExportResultTempByDetail(MainVM.CustomerSite, detail, item);
                valueList.Add(detail);
              }
              else
              {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                ExcelConvertManager.MeterDeviceExportResultTempByTax(MainVM.CustomerSite, dic, item);
                dics.Add(dic);
              }
            }
          });
          DataTable valueDataTable = UtilExcel.ConvertToDataTable(dics);
          // An empty detail list is passed as null rather than as an empty table.
          DataTable valueDataTable1 = valueList.Count == 0 ? null : UtilExcel.ConvertToDataTable(valueList);
          // The template is opened read-only with shared read access and is closed in finally
          // whether or not the write succeeds.
          FileStream fileStream = new FileStream(dataFormPath, FileMode.Open, FileAccess.Read, FileShare.Read);
          try
          {
            isExported = UtilExcel.MeterDeviceExportResultDown(filepath, fileStream, rowindex, valueDataTable, true, valueDataTable1);
          }
          finally
          {
            fileStream?.Dispose();
          }
          // The server update runs only after the file was saved. A failed update is reported with
          // its error code, and the list is queried again only on success.
          if (isExported && exportSuyonggaList.Any<SuyonggaTotalInfoDtoViewModel>())
          {
            RunResult queryResult = (await MainVM.DataQueryMeterUnitWorkResultExportData(exportSuyonggaList, MeterModNotiType.요금, UserInfo.UserSeqId, false)).QueryResult;
            if (queryResult.IsSuccess)
            {
              Overlay.ToastAsync("반영일자 업데이트 성공");
              QueryAsync(QueryParameterVM);
            }
            else
              Overlay.ToastAsync("반영일자 업데이트 실패 -- " + queryResult.ResultErrorCode.ToString());
          }
        }
        else if (result == DialogReturnType.APPLY)
        {
          // filename is reused as the suggested save name; the chosen path then becomes the base
          // name for the numbered chunk files.
          filename = "작업결과반영요청자료(요금)_전체";
          string filepath = UtilExcel.OpenExcelSaveDialog(filename, isSpecialSite);
          if (string.IsNullOrEmpty(filepath))
            return;
          await RunActionInProgressAsync(async progress =>
          {
            List<SuyonggaTotalInfoDtoViewModel> exportSuyonggaList = new List<SuyonggaTotalInfoDtoViewModel>();
            // Pages of 500 cover TotalItemsCount: 1201 rows give Math.Ceiling(2.402) = 3, so pages
            // 1 to 3 are queried. A count of 0 gives an empty range, so there are no queries, no
            // files, a "전체 0개 파일중 0개" toast and no server update.
            int totalPage = (int) Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500.0);
            foreach (int pageNumber in Enumerable.Range(1, totalPage))
            {
              // Every page is built from QueryParameterVM, so the pages follow the current query
              // criteria with a page size of 500.
              PaginationQueryItemViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel> queryTemp = new PaginationQueryItemViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, pageNumber, 500, QueryParameterVM)
              {
                AsAsync = true
              };
              progress?.Report($"엑셀 출력자료 조회중 {pageNumber}/{totalPage}");
              DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>> dataQueryResult = await MainVM.DataQueryMeterUnitWorkResultHistory(queryTemp, false);
              // A failed page stops the export with a toast, so no file is written and no row is
              // marked as reflected.
              if (dataQueryResult.QueryResult.IsSuccess)
              {
                IEnumerable<SuyonggaTotalInfoDtoViewModel> items = dataQueryResult.ResultData.Items;
                // The filter is deferred and only runs when AddRange enumerates it, which happens
                // only if the page returned items.
                IEnumerable<SuyonggaTotalInfoDtoViewModel> collection = items.Where<SuyonggaTotalInfoDtoViewModel>(c => c.HistoryByMeterUnitMaintenance.MeterStatus != MeterStatus.작업불가);
                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.DEBUG);
                if (!items.IsNullOrEmpty<SuyonggaTotalInfoDtoViewModel>())
                  exportSuyonggaList.AddRange(collection);
              }
              else
              {
                string errLog = $"{dataQueryResult.ErrorLog}\r\n- {dataQueryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {dataQueryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {dataQueryResult.QueryResult.Reason}";
                LogUtil.AddLog(errLog, LogType.ERROR);
                Overlay.ToastAsync($"엑셀 출력자료 조회 실패 {pageNumber}/{totalPage} -- {dataQueryResult.QueryResult.ResultErrorCode}");
                return;
              }
              // Waits 100 ms before requesting the next page.
              await Task.Delay(100);
            }
            progress?.Report("엑셀파일로 저장중...");
            await Task.Delay(10);
            // Sorts with the same key chain as the checked-row branch, applied after all pages are
            // collected so the order spans page boundaries.
            if (UtilExtensions.GetDisplayAttributeInfo<ServerCode>(MainVM.CustomerSite, DisplayAttrType.GROUPNAME).ToString() == "부천")
              exportSuyonggaList = exportSuyonggaList.OrderByDescending<SuyonggaTotalInfoDtoViewModel, DateTime?>(c => c.MeterUnitInfo?.MeterTransferDate).ThenBy<SuyonggaTotalInfoDtoViewModel, string>(c => c.HistoryByMeterUnitMaintenance?.WorkReasonCodeInfo?.MstDisplayName).ThenBy<SuyonggaTotalInfoDtoViewModel, VerificationResult?>(c => c.MeterModelInstallRstInfo?.VerificationRst).ThenBy<SuyonggaTotalInfoDtoViewModel, AbnormalReason>(c => c.MeterModelInstallRstInfo.AbnormalReasons.FirstOrDefault<AbnormalReason>()).ThenBy<SuyonggaTotalInfoDtoViewModel, string>(c => c.SuyonggaInfo?.SuyonggaNumber).ToList<SuyonggaTotalInfoDtoViewModel>();
            // 45000 rows become chunks of 20000, 20000 and 5000, written to files suffixed _0, _1
            // and _2.
            int chunkSize = 20000;
            int fileIndex = 0;
            Dictionary<string, bool> isSuccessed = new Dictionary<string, bool>();
            int fileCount;
            foreach (SuyonggaTotalInfoDtoViewModel[] chunk in exportSuyonggaList.Chunk<SuyonggaTotalInfoDtoViewModel>(chunkSize))
            {
              // Fresh lists for each chunk keep every file limited to its own rows.
              dics = new List<Dictionary<string, string>>();
              valueList = new List<Dictionary<string, object>>();
              foreach (SuyonggaTotalInfoDtoViewModel suyongga in chunk)
              {
                if (UtilExtensions.GetDisplayAttributeInfo<ServerCode>(MainVM.CustomerSite, DisplayAttrType.GROUPNAME).ToString() == "부천" || UtilExtensions.GetDisplayAttributeInfo<ServerCode>(MainVM.CustomerSite, DisplayAttrType.GROUPNAME).ToString() == "개발서버")
                {
                  if (suyongga.MeterModelInstallRstInfo.VerificationRst == VerificationResult.정상)
                  {
                    Dictionary<string, string> value = new Dictionary<string, string>();
                    ExcelConvertManager.MeterDeviceExportResultTempByTax(MainVM.CustomerSite, value, suyongga);
                    dics.Add(value);
                  }
                  Dictionary<string, object> dictionary = new Dictionary<string, object>();
                  ExcelConvertManager.MeterDeviceExportResultTempByDetail(MainVM.CustomerSite, dictionary, suyongga);
                  valueList.Add(dictionary);
                }
                else
                {
                  Dictionary<string, string> dic = new Dictionary<string, string>();
                  ExcelConvertManager.MeterDeviceExportResultTempByTax(MainVM.CustomerSite, dic, suyongga);
                  dics.Add(dic);
                }
              }
              DataTable dataTable = UtilExcel.ConvertToDataTable(dics);
              DataTable valueDataTable2 = valueList.Count == 0 ? null : UtilExcel.ConvertToDataTable(valueList);
              // Each chunk gets its own file: the chosen file name gets _index. For example,
              // "…_전체.xlsx" becomes "…_전체_0.xlsx" for rows 0–19999 and "…_전체_1.xlsx" for rows
              // 20000–39999.
              string path = Path.Combine(Path.GetDirectoryName(filepath), $"{Path.GetFileNameWithoutExtension(filepath)}_{fileIndex}{Path.GetExtension(filepath)}");
              // The template is reopened for each chunk because each stream is disposed once its
              // file has been written.
              FileStream fileStream = new FileStream(dataFormPath, FileMode.Open, FileAccess.Read, FileShare.Read);
              try
              {
                bool isSaved = UtilExcel.MeterDeviceExportResultDown(path, fileStream, rowindex, dataTable, false, valueDataTable2);
                // fileIndex makes every path distinct, so Add never meets a duplicate key.
                isSuccessed.Add(path, isSaved);
              }
              finally
              {
                fileStream?.Dispose();
              }
              ++fileIndex;
            }
            fileCount = isSuccessed.Count;
            // successCt counts the files whose write returned true; the toast reports it against
            // the total file count.
            int successCt = isSuccessed.Where<KeyValuePair<string, bool>>(c => c.Value).Count<KeyValuePair<string, bool>>();
            string message = $"전체 {fileCount}개 파일중 {successCt}개 저장성공";
            Overlay.ToastAsync(message);
            await Task.Delay(100);
            // The update needs at least one saved file and then sends the whole
            // exportSuyonggaList, not only the rows of the files that saved.
            if (successCt > 0 && exportSuyonggaList.Any<SuyonggaTotalInfoDtoViewModel>())
            {
              RunResult queryResult = (await MainVM.DataQueryMeterUnitWorkResultExportData(exportSuyonggaList, MeterModNotiType.요금, UserInfo.UserSeqId, false)).QueryResult;
              if (queryResult.IsSuccess)
              {
                Overlay.ToastAsync("반영일자 업데이트 성공");
                QueryAsync(QueryParameterVM);
              }
              else
                Overlay.ToastAsync("반영일자 업데이트 실패 -- " + queryResult.ResultErrorCode.ToString());
            }
          }, "", new bool?(true), false, false, true);
        }
      }
      catch (Exception ex)
      {
        // Logs the type, message and stack trace at DEBUG level; the user is shown nothing.
        LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.DEBUG);
      }
    }

    /// <summary>
    /// Returns true for any obj, so this check never blocks its command.
    /// </summary>
    private bool CanWorkResultReflectRequstDataBySpaceInfoExport(object obj) => true;
  }
}
