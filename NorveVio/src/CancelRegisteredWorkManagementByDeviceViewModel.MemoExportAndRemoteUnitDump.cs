/*
 * Handles the dialog's memo viewing, Excel export and meter disposal commands for rows of
 * SuyonggaTotalInfoDtoViewModel, plus the checks that enable the register, install and retrieve
 * commands. Each On handler first calls its matching Can check and returns when it fails, then
 * logs the request and works through Overlay or ParentViewModel (as IOverlay) for toasts, menus
 * and progress. Excel export builds one dictionary per row into the shared dics field, turns the
 * list into a DataTable and writes it with a filter header. The export reads either the rows
 * already loaded or every page fetched from MainVM. The disposal handlers open a confirmation menu
 * and log the user's choice.
 */
using LanvoRix;
using BelraRia;
using FensaTia.Localization;
using ObvoTo;
using AlraVio;
using DorleZo;
using NorveVio.Localization;
using NorveVio.Views;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    public partial class CancelRegisteredWorkManagementByDeviceViewModel : DialogViewModel
    {

        #region 메모관리
        /// <summary>
        /// An async void command handler, so the catch block below is its only error handling:
        /// failures are logged, not shown. Passing a collection uses the list's checked rows, not
        /// obj's own contents, and it needs exactly one checked row. Passing a single row uses that
        /// row directly. Any other argument shows the no-selection toast.
        /// </summary>
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj))
                {
                    return;
                }
                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

                // The IsNullOrEmpty test only picks this branch. The selection itself is taken
                // from SuyonggaTotalInfoListVM.CheckedRawItems, so a non-empty obj with nothing
                // checked still ends at the toast below.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfos && !suyonggaInfos.IsNullOrEmpty())
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        if (ParentViewModel is IOverlay tempOverlay)
                            tempOverlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);

                        return;
                    }
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        if (ParentViewModel is IOverlay tempOverlay)
                            tempOverlay.ToastAsync(Res.common_SelectSingleItemOnly , NotiLevel.IMPORTANT);

                        return;
                    }

                    // FirstOrDefault cannot return null here, because the two checks above have
                    // already ensured exactly one checked item.
                    var suyonggaInfo = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    // The detail menu opens only when the row's memo reports IsValidSuyonggaMemo.
                    // Otherwise the user gets a toast saying no memo is registered.
                    if (suyonggaInfo.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, suyonggaInfo);
                    }
                    else
                    {
                        if (ParentViewModel is IOverlay tempOverlay)
                            tempOverlay.ToastAsync($"등록된 메모가 없습니다!", NotiLevel.IMPORTANT);
                    }
                }
                else if (obj is SuyonggaTotalInfoDtoViewModel suyonggaInfo)
                {
                    if (suyonggaInfo.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, suyonggaInfo);
                    }
                    else
                    {
                        if (ParentViewModel is IOverlay tempOverlay)
                            tempOverlay.ToastAsync($"등록된 메모가 없습니다!", NotiLevel.IMPORTANT);
                    }
                }
                else 
                {
                    if (ParentViewModel is IOverlay tempOverlay)
                        tempOverlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }

        }
        #endregion

        #region Excel-Export
        /// <summary>
        /// Always true, so the export's only real precondition is the empty-list check in
        /// OnExcelExport.
        /// </summary>
        private bool CanExcelExport(object obj)
        {
            return true;
        }
        /// <summary>
        /// Exports either the rows on screen (Ok) or every server page (Apply) to a file the user
        /// picks. Both paths reuse the dics field, which is replaced with a new list before each
        /// run so earlier exports do not carry over.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }
                // This tests the loaded Items, not TotalItemsCount. An empty current view
                // therefore blocks even the "전체" export.
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    (ParentViewModel as IOverlay).ToastAsync($"조회된 이력정보가 없습니다.",NotiLevel.IMPORTANT);
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");
                dics = new List<Dictionary<string, string>>();
                // IsBusy is set here and cleared in finally, including on the early returns when
                // the save dialog is cancelled.
                IsBusy = true;

                // The buttons map by order to the results: "현재" gives Ok, "전체" gives Apply, and
                // "취소" gives anything else, which ends the method without exporting.
                var result = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" });
                if (result == DialogReturnType.OK) //현재
                {
                    // An empty or null path means the save dialog was cancelled, and the return
                    // leaves through finally, which clears IsBusy.
                    var filepath = UtilExcel.OpenExcelSaveDialog("계량기작업등록관리_작업취소_현재" , false);
                    if (string.IsNullOrEmpty(filepath))
                        return;

                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                        // Rows are built off the UI thread. Each row gets the fixed columns for
                        // this menu first, then one entry per column checked in the column
                        // selector, in checked order. When ColumnSelectorVM is null, only the
                        // fixed columns are written.
                        await Task.Run(() =>
                        {
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                var col = new Dictionary<string, string>();
                                ExcelConvertManager.FixColumnAdd(MenuType.계량기작업등록관리_작업취소관리, col, row);//고정항목
                                if (ColumnSelectorVM != null)
                                    col.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                                                        .Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row)
                                                                        .FirstOrDefault()));

                                dics.Add(col);
                            }
                        });

                        // The DataTable is built only after the Task.Run has finished, so every
                        // row is already in dics.
                        DataTable dt = UtilExcel.ConvertToDataTable(dics);

                        //--각 엑셀 양식에 따른 조회조건 수정 --//
                        var filter = new Dictionary<string, string>();
                        filter.Add("사업명", SelectedTargetProject.Payload.ProjectName);
                        // The null-conditional means a missing company selection writes a null
                        // value under this key instead of throwing. The project name on the line
                        // above has no such guard.
                        filter.Add("업체명", MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies?.HisProjectCompanyMap.ConsCompanyName);

                        // The current export goes through PagingExcelExport, while the full export
                        // below goes through AllRowExcelExport.
                        UtilExcel.PagingExcelExport(filepath, "계량기작업등록관리_작업취소", filter, dt);
                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    });
                }
                else if (result == DialogReturnType.APPLY) // 전체
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("계량기작업등록관리_작업취소_전체", false);//topmost=> false
                    if (string.IsNullOrEmpty(filepath))
                        return;

                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report(Res.common_Begin);
                        
                        // The page count is rounded up using the same page size of 500 as the
                        // queries below. For example, 1234 total items gives 1234 / 500.0 = 2.468,
                        // rounded up to 3 pages, numbered 1 to 3. A total of 0 gives no pages and
                        // an empty table.
                        int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500.0);
                        IEnumerable<int> range = Enumerable.Range(1, totalpage);

                        foreach (int page in range)
                        {
                            // Each query reuses the dialog's current QueryParameterVM, so the
                            // export reflects the same conditions as the on-screen search, fetched
                            // one page of 500 at a time.
                            var queryitem = new PaginationQueryItemViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, page, 500, QueryParameterVM)
                            {
                                AsAsync = true
                            };

                            progress?.Report($"엑셀 출력자료 조회중 {(page)}/{totalpage}");
                            // Pages are fetched one after another, each awaited, so rows land in
                            // dics in page order.
                            var queryResult = await MainVM.DataQueryMeterUnitWorkRegisterManagementAsCancel(queryitem);
                            // A failed page stops the export with an alert, and no file is
                            // written.
                            if (queryResult.QueryResult.IsSuccess)
                            {
                                // Inside the lambda this name holds the page's items, not the
                                // dialog result tested earlier.
                                var result = queryResult.ResultData.Items;

                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);
                            
                                // An empty page adds nothing but does not stop the loop. The
                                // remaining pages are still fetched.
                                if (result.IsNullOrEmpty() == false)
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in result)
                                        {
                                            var col = new Dictionary<string, string>();
                                            ExcelConvertManager.FixColumnAdd(MenuType.계량기작업등록관리_작업취소관리, col, row);//고정항목
                                            if (ColumnSelectorVM != null)
                                                col.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                                                        .Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row)
                                                                        .FirstOrDefault()));
                                            dics.Add(col);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                string errorLog = $"{queryResult.ErrorLog}\r\n- {queryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                // The alert is posted through BeginInvoke because this code runs
                                // inside the progress action, not directly on the UI thread.
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {page}/{totalpage}\r\n{errorLog}"));
                                return;
                            }

                            // Pauses 100 ms before the next page request.
                            await Task.Delay(100);
                        }

                        progress?.Report("엑셀파일로 저장중...");
                        
                        // Yields for 10 ms after the progress report and before the table
                        // conversion starts.
                        await Task.Delay(10);
                        DataTable dt = await UtilExcel.ConvertToDataTableAsync(dics);

                        var filter = new Dictionary<string, string>();
                        filter.Add("사업명", SelectedTargetProject.Payload.ProjectName);
                        filter.Add("업체명", MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies?.HisProjectCompanyMap.ConsCompanyName);

                        // The file is written only after all pages succeeded. Any failed page
                        // returned earlier without writing anything.
                        await UtilExcel.AllRowExcelExport(dt, filepath, "계량기작업등록관리_작업취소", filter);
                    });
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // Runs on every exit: success, the cancelled-dialog returns, the early return in
                // the failed-page branch, and caught exceptions.
                IsBusy = false;
            }

        }
        #endregion

        #region Register-Memo
        /// <summary>
        /// True only for a non-empty collection of SuyonggaTotalInfoDtoViewModel. A single row
        /// object, null or any other type gives false.
        /// </summary>
        private bool CanRegisterMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfos && !suyonggaInfos.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Register-AS
        /// <summary>
        /// Same rule as CanRegisterMemo: only a non-empty collection of
        /// SuyonggaTotalInfoDtoViewModel enables the command.
        /// </summary>
        private bool CanRegisterAS(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> mwrms && !mwrms.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }
        #endregion

        #region InstallDone-Management
        /// <summary>
        /// Always true, whatever the argument, including null.
        /// </summary>
        private bool CanInstallDoneManagement(object obj)
        {
            return true;
        }
        #endregion

        #region Install-Change-Management
        /// <summary>
        /// Always true, whatever the argument, including null.
        /// </summary>
        private bool CanInstallChangeManagement(object obj)
        {
            return true;
        }
        #endregion

        #region 계량기 폐기(불용) 처리
        /// <summary>
        /// Needs a non-empty collection of SuyonggaTotalInfoDtoViewModel.
        /// OnRemoteUnitDumpAsNotAvailable calls this first and returns without action when it is
        /// false.
        /// </summary>
        private bool CanRemoteUnitDumpAsNotAvailable(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> mwrms && !mwrms.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Opens the unusable-disposal confirmation menu for the given rows and, once the menu
        /// returns, logs either the count of ExportTargetSuyonggaList (when confirmed) or
        /// SelectedRestult (when not).
        /// </summary>
        private async void OnRemoteUnitDumpAsNotAvailable(object obj)
        {
            try
            {
                if (!CanRemoteUnitDumpAsNotAvailable(obj))
                {
                    return;
                }
                LogUtil.AddLog($"폐기처리(불용): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfos)
                {
                    // The OK button label is built from two resource strings: the
                    // cancel-registered text, followed by the delete text in parentheses.
                    var diaLogviewmodel = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this) { OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")" };

                    // The confirmation view model is passed in and also kept here, so its IsOk and
                    // list can be read after the awaited menu call finishes.
                    await Overlay.RequestMenu(MenuType.폐기처리_불용_대상재확인, diaLogviewmodel,true, null,MenuType.NONE, suyonggaInfos);
                    if (diaLogviewmodel != null)
                    {
                        if (diaLogviewmodel.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={diaLogviewmodel.ExportTargetSuyonggaList.Count()}");
                            return;
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={diaLogviewmodel.SelectedRestult}");
                            return;
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region 계량기 폐기(분실) 처리
        /// <summary>
        /// Same rule as the other disposal check: only a non-empty collection of
        /// SuyonggaTotalInfoDtoViewModel enables the lost-disposal command.
        /// </summary>
        private bool CanRemoteUnitDumpAsLost(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> mwrms && !mwrms.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Follows the same flow as OnRemoteUnitDumpAsNotAvailable, but uses the lost-disposal
        /// confirmation view model and its own menu type.
        /// </summary>
        private async void OnRemoteUnitDumpAsLost(object obj)
        {
            try
            {
                if (!CanRemoteUnitDumpAsLost(obj))
                {
                    return;
                }
                LogUtil.AddLog($"폐기처리(분실): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfos)
                {
                    var diaLogviewmodel = new RemoteUnitDumpAsLostTargetConfirmViewModel(this) { OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")" };

                    // The rows are handed to the menu as its last argument, and the result is read
                    // afterwards from the view model created on the line above.
                    await Overlay.RequestMenu(MenuType.폐기처리_분실_대상재확인, diaLogviewmodel, true, null, MenuType.NONE, suyonggaInfos);
                    if (diaLogviewmodel != null)
                    {
                        if (diaLogviewmodel.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={diaLogviewmodel.ExportTargetSuyonggaList.Count()}");
                            return;
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={diaLogviewmodel.SelectedRestult}");
                            return;
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region 계량기 설치취소(회수)  
        /// <summary>
        /// Enables the retrieve command only for a non-empty collection of
        /// SuyonggaTotalInfoDtoViewModel. A single row or null gives false.
        /// </summary>
        private bool CanRemoteUnitInstallCancelRetrieve(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> mwrms && !mwrms.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
