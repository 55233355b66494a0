/*
 * Command handlers for a dialog view model that lists customer rows with their AS company
 * settings: they open the memo view, export the list to Excel, open the per-customer overview,
 * open memo registration and prepare the set-all AS company popup. Each handler is async void,
 * runs its Can check first, and catches and logs any exception so nothing escapes to the command
 * caller. Most handlers read the selection from SuyonggaTotalInfoListVM's checked rows, not from
 * the command argument. The Excel export fills the shared dics field row by row and turns it into
 * a DataTable, while set-all runs one query with QueryParameterVM.IsAllSearch switched on and
 * stores its rows for the popup.
 */
using LanvoRix;
using FensaTia.Localization;
using FensaTia;
using EldaVio;
using DorleZo;
using FenteTro;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Threading;
using PellaRen;
using MelvaNex;
using ObvoTo;

namespace NorveVio
{
    public partial class ASCompanyStatusViewModel : DialogViewModel
    {
        #region COMMAND

        /// <summary> 수용가 메모 보기 </summary>
        private async void OnShowMemo(object obj)
        {
            try
            {
                // The command argument can be a collection of rows or a single row; the two
                // branches below handle those shapes, and any other argument falls through to the
                // no-selection toast.
                if (!CanShowMemo(obj)) { return; }

                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}", LogType.INFO, LogSrcType.PC);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
                {
                    #region 체크하지 않았을 경우

                    // For the collection shape, the argument's contents are not used; the row
                    // comes from the list's checked rows, and exactly one must be checked, so zero
                    // checked and two or more checked each stop with a different toast.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        MainVM.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    #endregion 체크하지 않았을 경우

                    var checkedRow = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    // The detail menu opens only when the customer has a valid memo; otherwise the
                    // user gets a toast instead of an empty board.
                    if (checkedRow.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, default, checkedRow);
                    }
                    else
                    {
                        Overlay.ToastAsync("등록된 메모가 없습니다!");
                    }

                    return;
                }

                // A single row passed directly skips the checked-row rule, since the row itself is
                // the selection.
                if (obj is SuyonggaTotalInfoDtoViewModel row)
                {
                    if (row.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, default, row);
                    }
                    else
                    {
                        Overlay.ToastAsync("등록된 메모가 없습니다!");
                    }

                    return;
                }

                MainVM.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        /// <summary> 엑셀 파일로 내보내기 가능 여부 확인 </summary>
        private Boolean CanExcelExport(object obj)
        {
            // Always true, so the export command stays enabled and the row-count check below does
            // the real gating.
            return true;
        }

        /// <summary> 엑셀 파일로 내보내기 </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) { return; }

                // Items holds only the rows currently loaded in the grid, so an empty grid stops
                // both export choices before any dialog appears.
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    Overlay.ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.INFO, LogSrcType.PC);

                // dics is a field shared with the export lambdas below; it is replaced here so
                // rows from an earlier export are not written again.
                dics = new List<Dictionary<string, string>>();
                // IsBusy is cleared in the finally block, so it also resets when the user cancels
                // the choice or the save dialog.
                IsBusy = true;
                var select = DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion,
                                                             null, false, false, false, new List<string>() { "현재", "전체", "취소" });

                // Button order maps to the return value: "현재" is OK and "전체" is Apply; "취소"
                // matches neither branch and ends the export with nothing written.
                if (select.Value == DialogReturnType.OK) // 현재 
                {

                    string filepath = "";

                    // An empty path means the save dialog was closed without a file, and the
                    // export ends before any progress work starts.
                    if (string.IsNullOrEmpty(filepath = UtilExcel.OpenExcelSaveDialog("설치현황상세내역_현재", false)))
                    { return; }

                    await Overlay.RunActionInProgressAsync((async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);
                        progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                        await Task.Run(() =>
                        {
                            // The current choice exports only the rows already loaded in the grid,
                            // taking each row's Payload, with no server query.
                            var rows = SuyonggaTotalInfoListVM.Items.Select(c => c.Payload);

                            foreach (var row in rows)
                            {
                                Dictionary<string, string> dic = new();
                                // When a column selector exists, each checked column's payload is
                                // matched against the row and the first resulting pair goes into
                                // the row's dictionary; without a selector only the fixed columns
                                // added next are written.
                                if (ColumnSelectorVM != null)
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));

                                // FixColumnAdd adds the columns that every AS company status
                                // export carries, after the user-chosen ones.
                                ExcelConvertManager.FixColumnAdd(MenuType.AS업체설정현황, dic, row);

                                dics.Add(dic);
                            }
                        });

                        // The table is built only after the Task.Run loop has finished, so every
                        // row of dics is present before conversion.
                        DataTable dataTable = UtilExcel.ConvertToDataTable(dics);
                        UtilExcel.PagingExcelExport(filepath, "설치현황상세내역", null, dataTable);

                        progress?.Report(Res.common_Excel + ": " + Res.common_End);
                    }));
                }
                else if (select.Value == DialogReturnType.APPLY) //전체
                {
                    string filepath = "";

                    if (string.IsNullOrEmpty(filepath = UtilExcel.OpenExcelSaveDialog("설치현황상세내역_전체", false)))
                    { return; }

                    await Overlay.RunActionInProgressAsync((async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);
                        progress?.Report(Res.common_Begin);

                        // Pages are fetched 500 rows at a time, with the count rounded up; for
                        // example 1,201 total rows gives 1201 / 500.0 = 2.402, rounded to 3 pages,
                        // numbered 1 to 3. A total of 0 gives no pages and no query.
                        int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500.0);
                        var rang = Enumerable.Range(1, totalpage);

                        foreach (var i in rang)
                        {
                            // Each query asks for page i with size 500, the same size used to
                            // compute totalpage, so the pages cover the whole result without gaps.
                            var param = new PaginationQueryItemViewModel<ASCompanyStatusQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, i, 500, QueryParameterVM);
                            param.AsAsync = true;

                            progress?.Report($"엑셀 출력자료 조회중 {i}/{totalpage}");
                            // Pages are awaited one after another, so rows land in dics in page
                            // order.
                            var result = await MainVM.DataQueryMaintenanceManagementASCompanyStatus(param);

                            // A failed page stops the export with an alert, so no partial file is
                            // written.
                            if (result.QueryResult.IsSuccess)
                            {
                                var querys = result.ResultData.Items;

                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR, LogSrcType.PC);

                                // An empty page adds nothing but does not stop the loop; later
                                // pages are still fetched.
                                if (!querys.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in querys)
                                        {
                                            Dictionary<string, string> dic = new();
                                            // Same column mapping as the current-page export,
                                            // applied to rows returned by the server query.
                                            if (ColumnSelectorVM != null)
                                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));

                                            ExcelConvertManager.FixColumnAdd(MenuType.AS업체설정현황, dic, row);

                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                string errorLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                                LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);
                                // The alert is queued through BeginInvoke instead of being shown
                                // inline here in the progress lambda.
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {i}/{totalpage}\r\n{errorLog}"));
                                // This leaves only the progress lambda; the outer finally still
                                // clears IsBusy.
                                return;
                            }

                            // A 100 ms pause follows every successful page before the next query.
                            await Task.Delay(100);
                        }

                        progress?.Report($"엑셀파일로 저장중...");
                        await Task.Delay(10);

                        // Unlike the current-page path, which uses PagingExcelExport, the full
                        // export converts dics asynchronously and writes all rows through
                        // AllRowExcelExport.
                        await UtilExcel.AllRowExcelExport(await dics.ConvertToDataTableAsync(), filepath, "설치현황상세내역");
                    }));
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary> 수용가별 종합정보 링크 가능 여부 확인 </summary>
        private Boolean CanOverallBySuyonggaWithRemoteUnit(object obj)
        {
            // True only for a non-empty collection of rows; a single row or null keeps the
            // overview command disabled.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        /// <summary> 수용가별 종합정보 보기 </summary>
        private async void OnOverallBySuyonggaWithRemoteUnit(object obj)
        {
            try
            {
                if (!CanOverallBySuyonggaWithRemoteUnit(obj)) { return; }

                LogUtil.AddLog("단말기정보 - 수용가별  종합정보 링크", LogType.INFO, LogSrcType.PC);

                // As with the memo view, the selection comes from the checked rows, and exactly
                // one must be checked.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                var selectedSuyongga = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                // The overview receives the full RawItems list together with the chosen row, so it
                // has the other customers as well as the selected one.
                OverallBySuyonggaQueryParameterDtoViewModel param = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = selectedSuyongga
                };

                await Overlay.RequestMenu(MenuType.수용가별종합정보, null, false, null, default, param);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        /// <summary> 메모등록 가능 여부 확인 </summary>
        private Boolean CanRegisterMemo(object obj)
        {
            // Enabled only for a non-empty collection of rows.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        /// <summary> 메모등록 </summary>
        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (!CanRegisterMemo(obj)) { return; }

                LogUtil.AddLog($"메모등록: obj={obj}", LogType.INFO, LogSrcType.PC);

                // The whole collection from the command argument is handed to the registration
                // menu, so several customers can be passed at once.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> rows)
                {
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, null, false, null, default, rows);
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        /// <summary> AS업체 설정 가능 여부 확인 </summary>
        private Boolean CanASCompanySet(object obj)
        {
            // Enabled only when the command argument is a non-empty collection of rows.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        /// <summary> AS업체 전체 설정 가능 여부 확인 </summary>
        private Boolean CanASCompanySetAll(object obj)
        {
            // Always true; whether the popup opens depends on the query result below.
            return true;
        }

        /// <summary> AS업체 전체 설정 </summary>
        private async void OnASCompanySetAll(object obj)
        {
            try
            {
                if (!CanASCompanySetAll(obj)) { return; }

                LogUtil.AddLog($"AS업체 설정(전체): obj={obj}", LogType.INFO, LogSrcType.PC);

                // Set inside the progress lambda and read after it completes; it stays false if
                // the query fails or returns no rows.
                bool isSearchAllResultValid = false;

                // 팝업시 체크 해제
                SuyonggaTotalInfoListVM?.AllCheckToggleCommand?.Execute(false);

                // Unchecking all rows before the popup opens keeps the earlier selection from
                // mixing with the set-all target list.
                await base.RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);
                    progress?.Report($"{Res.common_Begin}");

                    // 전체 조회 임시 코드 입니다!!!
                    QueryParameterVM.IsAllSearch = true;

                    #region DataQueryASCompanySetting

                    // The query uses page 1 with size 100 and AsAsync false, unlike the export,
                    // which pages at 500 with AsAsync true.
                    var param = new PaginationQueryItemViewModel<ASCompanyStatusQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM);
                    param.AsAsync = false;

                    // The start time is kept so that debug mode can show the query duration.
                    var timeCount = DateTime.Now;

                    var errorLog = "";

                    // QueryParameterVM.IsAllSearch is already true here, so this query runs in
                    // all-search mode; the finally block turns it off again.
                    var results = await MainVM.DataQueryMaintenanceManagementASCompanyStatus(param);
                    var result = results.QueryResult;
                    if (result.IsSuccess)
                    {
                        var curTime = DateTime.Now;

                        if (IsDebugMode)
                        {
                            // Elapsed time is shown to one decimal place, so a 2.345-second query
                            // appears as 2.3sec.
                            Overlay.ToastAsync($"조회 완료: {(curTime - timeCount).TotalSeconds:N1}sec");
                        }

                        var resultData = results.ResultData;

                        // The returned rows become the set-all target list only when the result is
                        // non-null and has at least one item.
                        if (resultData is not null && !resultData.Items.IsNullOrEmpty())
                        {
                            AsCompanyTargetSuyonggaList = null;
                            AsCompanyTargetSuyonggaList = resultData.Items;
                            isSearchAllResultValid = true;
                        }
                        else
                        {
                            isSearchAllResultValid = false; // 조건에 맞는 데이터 없음!!
                        }
                    }
                    else
                    {
                        // A failed query logs the error and shows it in an alert, and
                        // isSearchAllResultValid stays false, so the failure toast below also
                        // appears.
                        errorLog = $"{results.ErrorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);
                        BeginInvoke(() =>
                        {
                            DialogManager.Alert(Overlay, errorLog);
                        });
                    }
                    progress?.Report($"{Res.common_End}");

                    #endregion DataQueryASCompanySetting
                }, "전체 설정 대상 수용가 정보 조회");

                if (isSearchAllResultValid)
                {
                    // The popup opens only when the first target row carries SuyonggaInfo; a valid
                    // result without it does nothing further.
                    SuyonggaTotalInfoDtoViewModel? tmp = AsCompanyTargetSuyonggaList?.FirstOrDefault();

                    if (tmp?.SuyonggaInfo is not null)
                    {
                        // AS업체를 전체 대상으로 변경 시 팝업 상자
                        IsASCompanySelectAllPopUp = true;
                        // The popup visibility is inverted rather than set to true, so its new
                        // state depends on its current value, while IsASCompanySelectAllPopUp
                        // marks it as the set-all popup.
                        ShowASCompanySelectPopUp = !ShowASCompanySelectPopUp;
                    }
                }
                else
                {
                    // On any unsuccessful outcome the popup is forced closed and a failure toast
                    // is shown.
                    ShowASCompanySelectPopUp = false;
                    Overlay?.ToastAsync("전체 설정 대상 수용가 정보 조회 실패!");
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
            finally
            {
                // 전체 조회 임시 코드 입니다!!!
                QueryParameterVM.IsAllSearch = false;
            }
        }

        /// <summary> AS업체 설정 저장 가능 여부 확인 </summary>
        private Boolean CanASCompanySave(object obj)
        {
            // Always true, so the save command is never disabled by this check.
            return true;
        }

        #endregion COMMAND
    }
}
