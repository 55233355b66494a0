/*
 * Command handlers for one dialog view model, each bound through cached RelayCommand properties
 * and each guarded by a Can predicate before it logs the call and does its work. Every handler
 * wraps its body in a try/catch that logs the exception type, message and stack trace, so an async
 * void handler never throws back into the UI. The query parameter view model ties several paths
 * together: OnQuery passes it to QueryAsync, the full Excel export pages through the server with
 * it, and the project selection handler writes the chosen project ID into it. The dics field and
 * IsBusy are shared state set up and cleared by the Excel export.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using NorveVio.Localization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 계량기 유닛 설치작업 등록관리 > 계량기 지급관리 화면
    /// </summary>
    public partial class RegisterNewWorkManagementByDeviceViewModel : DialogViewModel
    {
        /// <summary>
        /// Each property builds its RelayCommand on first read and stores it in the backing field,
        /// so every binding gets the same instance; where a Can method is passed, the command
        /// reports itself disabled whenever that method returns false.
        /// </summary>
        public ICommand TargetUploadCommand => _targetUploadCommand ?? (_targetUploadCommand = new RelayCommand<Object>(OnTargetUpload, CanTargetUpload));
        public ICommand TargetUploadResultCommand => _targetUploadResultCommand ?? (_targetUploadResultCommand = new RelayCommand<Object>(OnTargetUploadResult, CanTargetUploadResult));
        public ICommand ProjectDetailInfoCommand => _projectDetailInfoCommand ?? (_projectDetailInfoCommand = new RelayCommand<Object>(OnProjectDetailInfo));
        public ICommand WorkersTargetManagementCommand => _workersTargetManagementCommand ?? (_workersTargetManagementCommand = new RelayCommand<Object>(OnWorkersTargetManagement));
        public ICommand WorkersByHistorytStatusCommand => _workersByHistorytStatusCommand ?? (_workersByHistorytStatusCommand = new RelayCommand<Object>(OnWorkersByHistorytStatus));
        public ICommand OverallBySuyonggaCommand => _overallBySuyonggaCommand ?? (_overallBySuyonggaCommand = new RelayCommand<Object>(OnOverallBySuyongga, CanOverallBySuyongga));
         /// <summary>
         /// This always returns true, so the guard in OnSelectColumn never stops the toggle.
         /// </summary>
         private Boolean CanSelectColumn(Object? obj) 
            { return true; }
        private void OnSelectColumn(Object? obj)
        {
            try
            {
                if (!CanSelectColumn(obj))
                    return;
                LogUtil.AddLog($"{FensaTia.Localization.Res.common_SelectColumn}: obj={obj}");
                LogUtil.AddLog("ColumnSelectorVisible=" + ColumnSelectorVisible);
                // Flipping the flag shows or hides the column selector; it is logged before the
                // flip, so the log shows the state the command started from.
                this.ColumnSelectorVisible = !this.ColumnSelectorVisible;
                var list = ColumnSelectorVM.DataGridColumnFilterListVM;

            }
            catch (Exception ex) { LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); }
        }

        /// <summary>
        /// Determines whether the specified command parameter can be applied as favorite suyongga.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        /// <returns>
        ///   <c>true</c> if this instance can apply interest; otherwise, <c>false</c>.
        /// </returns>
        private Boolean CanApplyInterestSuyongga(Object? commandParameter)
            => IsDirty;

        /// <summary>
        /// 관심수용가에 등록/제외
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        private async void OnApplyInterestSuyongga(Object? commandParameter)
        {
            // The command can only run while IsDirty is true, and the guard below re-checks it for
            // direct calls.
            try
            {
                if (!CanApplyInterestSuyongga(commandParameter)) return;
                LogUtil.AddLog($"{FensaTia.Localization.Res.common_ApplyFavoriteSuyongga}: obj={commandParameter}");
                
                Exception? errorLog = null;

                // When only removals are pending, they are saved straight away and the bookmark
                // popup path below is skipped.
                if (this.HasOnlyRemoveItems) 
                {    
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {this.SuyonggaInfoListToBookmarkRemove.Count()}");
                    
                    await this.RunActionInProgressAsync
                    (
                        async (progress) =>
                        {
                            // The removals are saved through the interest-group API (SetType.DELETE),
                            // as the other screens do; a failure throws and is logged below.
                            var result = await MainVM.FundamentalDataSaveInterestGroupItem(this.SuyonggaInfoListToBookmarkRemove, SetType.DELETE);
                            if (result.QueryResult.IsSuccess == false)
                            {
                                errorLog = new Exception(result.ErrorLog);
                                throw errorLog;
                            }
                        },
                        FensaTia.Localization.Res.common_BookmarkSuyongga);
                    // Returning here keeps a removal-only run from also opening the interest group
                    // menu.
                    return;
                }

                if (this.ShowBookMarkGroupPopup)
                {
                    // Union merges the add and remove lists and drops duplicates under default
                    // equality, so an item in both lists is passed once.
                    var bookmarkTargetItems = this.SuyonggaInfoListToBookmarkAdd.Union(this.SuyonggaInfoListToBookmarkRemove);
                    

                    // An empty target set is treated as an error; the exception is caught below
                    // and only logged, so the user sees no change.
                    if (bookmarkTargetItems.Count() <= 0)
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");

                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}");
                    // The menu request is discarded rather than awaited, so this method returns at
                    // once, and a failure inside that task does not reach the catch block below.
                    _ = MainVM.RequestMenu(MenuType.관심그룹, fromMenu: MenuType.계량기작업등록관리_신규등록, loadParam: bookmarkTargetItems, caller: nameof(OnApplyInterestSuyongga));
                    
                    
                }
                // If neither removal-only mode nor the popup flag is set, the command does
                // nothing.
                return;
            }
            catch (Exception ex) { LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); }
        }

        /// <summary>
        /// The command is enabled for a non-empty collection of items or for a single item; a null
        /// or empty collection disables it.
        /// </summary>
        private Boolean CanShowMemo(Object? commandParameter) => ((commandParameter is IEnumerable<SuyonggaTotalInfoDtoViewModel> mset && !mset.IsNullOrEmpty()) || commandParameter is SuyonggaTotalInfoDtoViewModel);        
       
        /// <summary>
        /// 메모보기
        /// </summary>
        private async void OnShowMemo(Object? commandParameter)
        {
            try
            {
                if (!CanShowMemo(commandParameter)) return;
                LogUtil.AddLog($"{FensaTia.Localization.Res.common_MemoShow}: obj={commandParameter}");
                // For a collection parameter the passed items are not used; the checked rows of
                // the list decide instead, and exactly one must be checked.
                if (commandParameter is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
                {
                    // No checked row gives a toast and no navigation; the toast task is not
                    // awaited.
                    if (this.SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty()) 
                    {
                        (this.ParentViewModel as IOverlay)?.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                        return;
                    }

                    // For example, two checked rows give the single-item-only toast and stop here.
                    if (this.SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        (this.ParentViewModel as IOverlay)?.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly, NotiLevel.IMPORTANT);
                        return;
                    }

                    // After the two checks above exactly one row is checked, so FirstOrDefault
                    // returns that row.
                    var targetItem = this.SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    // The memo detail menu opens only when the row holds a valid memo; otherwise a
                    // toast says no memo is registered.
                    if (targetItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo) 
                    {
                        await this.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, fromMenu: MenuType.NONE, loadParam: targetItem, caller: nameof(RegisterNewWorkManagementByDeviceViewModel.OnShowMemo));
                        return;
                    }
                    (this.ParentViewModel as IOverlay)?.ToastAsync("등록된 메모가 없습니다!", NotiLevel.IMPORTANT);
                }
                else if (commandParameter is SuyonggaTotalInfoDtoViewModel singleItem)
                {
                    // A single item passed directly follows the same rule: a valid memo opens the
                    // detail menu, otherwise a toast is shown.
                    if (singleItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await this.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, fromMenu: MenuType.NONE, loadParam: singleItem, caller: nameof(RegisterNewWorkManagementByDeviceViewModel.OnShowMemo));
                        return;
                    }
                    (this.ParentViewModel as IOverlay)?.ToastAsync("등록된 메모가 없습니다!", NotiLevel.IMPORTANT);
                    return;
                }
                else
                {
                    (this.ParentViewModel as IOverlay)?.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                    return;
                }
            }
            catch (Exception ex) { LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); }
        }

        private Boolean CanExcelExport(Object? commandParameter) => true;

        private async void OnExcelExport(Object? commandParameter)
        {
            try
            {
                if (!CanExcelExport(commandParameter)) return;

                // With no rows listed, a toast is shown and nothing is exported; the finally block
                // still runs and sets IsBusy to false.
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    (this.ParentViewModel as IOverlay).ToastAsync("조회된 이력정보가 없습니다.",NotiLevel.IMPORTANT);
                    return;
                }
               
                LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={commandParameter}");

                // The shared row buffer is replaced on every export, so rows from an earlier run
                // are never written again.
                dics = new List<Dictionary<string, string>>();

                // IsBusy stays true until the finally block below, which runs on every exit,
                // including the early returns and any exception.
                IsBusy = true;


                var exportType = DorleZo.DialogManager.ConfirmAlt(this.Overlay,
                                            NorveVio.Localization.Res.app_ExcelExportTypeQuestion,
                                            altButtonTextList: new List<String> { "현재", "전체", "취소" }
                                       );
                // The dialog buttons map in order to the return values checked below: "현재" gives
                // OK (current page), "전체" gives Apply (all results). "취소" matches neither
                // branch, so nothing is exported.
                if (exportType.Value == DialogReturnType.OK)
                {
                   
                    // An empty path means the save dialog was cancelled, and the export stops
                    // before any work.
                    var filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("계량기작업등록관리_신규등록_현재", false);

                    if (string.IsNullOrEmpty(filepath)) return;
                    await (this.ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog(@$"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_Begin);

                        // Rows are converted on a thread-pool thread; each row becomes one
                        // dictionary, built only from the columns checked in the column selector.
                        await Task.Run(() =>
                        {
                          
                            foreach (var row in this.SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                var dic = new Dictionary<string, string>();
                             
                                // With no column selector, each row still adds an empty
                                // dictionary, so the row count matches the list.
                                if(ColumnSelectorVM != null)
                                {
                                    // For each checked column only the first pair returned by
                                    // CheckColumnByDic is kept.
                                    dic.AddRange(
                                                   ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i =>
                                                   ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault<KeyValuePair<string,string>>())
                                                );
                                }
                                dics.Add(dic);
                            }
                        });

                        // The current-page export builds its table from the rows already loaded in
                        // the list and writes it with the paging exporter.
                        var dt = UtilExcel.ConvertToDataTable(dics);
                        UtilExcel.PagingExcelExport(filepath, "계량기작업등록관리_신규등록", null, dt);

                        progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_End);
                    },
                        String.Empty) ;

                    return;

                }
                else if (exportType.Value == DialogReturnType.APPLY)
                {
                    // The full export does not use the loaded rows; it fetches every page of the
                    // current query from the server again.
                    var filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("계량기작업등록관리_신규등록_전체", false);

                    if (String.IsNullOrEmpty(filepath)) return;
                    await (this.ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog(@$"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{FensaTia.Localization.Res.common_Begin}"); // "엑셀변환 시작

                        // Pages hold 500 rows each, rounded up: 1,234 total rows give 1234 / 500 =
                        // 2.468, so 3 pages; a total of 0 gives 0 pages and an empty range.
                        int totalpage = (int)Math.Ceiling(this.SuyonggaTotalInfoListVM.TotalItemsCount / 500d);
                          
                        var pageindices = Enumerable.Range(1, totalpage);
                        foreach (var pageindex in pageindices)
                        {
                            // Each request jumps straight to page pageindex with 500 rows per
                            // page, using the same query parameters the screen uses.
                            var param = new PaginationQueryItemViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, currentPageIndex: 0, targetPageIndex: pageindex, itemsPerPageCount: 500, payload: this.QueryParameterVM) { AsAsync = true };
                            progress?.Report($"엑셀 출력자료 조회중 {pageindex}/{totalpage}");
                            
                            var res = await this.MainVM.DataQueryMeterUnitWorkRegisterManagementAsNew(param);                        
                             
                            // A failed page stops the export with a toast, and no file is written.
                            if (res.QueryResult.IsSuccess)
                            {
                                var list = res.ResultData.Items;
                                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")");
                            
                            // An empty page adds no rows, and the loop moves on to the next page.
                            if (!list.IsNullOrEmpty())
                            {
                                await Task.Run(() =>
                                {
                                    // Rows from all pages are appended to the same buffer in page
                                    // order, so the file keeps the server's ordering.
                                    foreach (var row in list)
                                    {
                                            var dic = new Dictionary<string, string>();

                                            if (ColumnSelectorVM != null)
                                            {
                                                dic.AddRange(
                                                               ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i =>
                                                               ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault<KeyValuePair<string,string>>())
                                                            );
                                            }
                                            dics.Add(dic);
                                    }
                                });
                            }
                        }
                            else
                            {
                                // The error log combines the result's error text, result code,
                                // display error code and reason.
                                var errLog = $"{res.ErrorLog}\r\n- {res.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {res.QueryResult.ResultErrorCodeDisplay})\r\n- {res.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                (this.ParentViewModel as IOverlay)?.ToastAsync($"엑셀 출력자료 조회에 실패했습니다. {pageindex}/{totalpage}", NotiLevel.IMPORTANT);
                                // This return leaves only the progress action, so rows collected
                                // from earlier pages are dropped with the file.
                                return;
                            }

                            // The short pause between page requests paces the server calls.
                            await Task.Delay(100);
                        }

                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay(10);
                        // The whole buffer is turned into one table and written in a single pass
                        // once all pages are fetched.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "계량기작업등록관리_신규등록");
                    }, String.Empty);
                    
                    return;
                }
            }
            catch (Exception ex) { LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); }
            finally { IsBusy = false; }
        }

        private Boolean CanQuery(Object? commandParameter)
            => true;

        /// <summary>
        /// 조회
        /// </summary>
        private async void OnQuery(Object? commandParameter)
        {
            try
            {
                if (!CanQuery(commandParameter)) return;

                LogUtil.AddLog($"조회: obj={commandParameter}");
                           
                // Querying is delegated to QueryAsync with the screen's current query parameters.
                await this.QueryAsync(QueryParameterVM);
            }
            catch (Exception ex) { LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); }
        }

        private Boolean CanProjectSelectionChanged(object? commandParameter) => true;

        private async void OnProjectSelectionChanged(object? commandParameter)
        {
            try
            {
                if (!CanProjectSelectionChanged(commandParameter)) return;

                LogUtil.AddLog($"사업선택 변경: obj={commandParameter} ");

                // A null selection clears both project IDs to -1 and skips the status load.
                if (commandParameter is null) 
                {
                    this.QueryParameterVM.SelectedProjcetID = -1;
                    this.SelectedProjectId = -1;                    

                    return;
                }

                // The parameter is cast with as, so a value of any other type gives null here, and
                // the NullReferenceException is caught and logged.
                this.SelectedProjectId = (commandParameter as TreeViewItemByProjectInfoViewModel).Payload.ProjectId;
                // Both IDs are set before the status load is awaited, so the query parameters and
                // the view model agree on the project.
                this.QueryParameterVM.SelectedProjcetID = this.SelectedProjectId;

                await this.ProjectWorkRegistMngStatusAsync();
            }
            catch (Exception ex) { LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); }
        }

        private Boolean CanCompanySelectionChanged(object? commandParameter) => true;

        private async void OnCompanySelectionChanged(object? commandParameter)
        {
            try
            {
                if (!CanCompanySelectionChanged(commandParameter)) return;

                LogUtil.AddLog($"업체선택 변경: obj={commandParameter}");

                // A company passed with the command is taken as the new selection, and its status
                // is loaded right away.
                if (commandParameter is MeterJobStatusInfoPerCompany selectedCompanyInfo)
                {
                    SelectedProjectCompanyMapId = selectedCompanyInfo.HisProjectCompanyMap.ProjectCompanyMapId;
                    await this.CompanyWorkManRegistStatusAsync();
                }
                else 
                {
                    // Without a company parameter, the view model's current selection is used, and
                    // status is reloaded only when it differs from the stored ID; for example,
                    // stored 7 and selected 7 do nothing, while selected 9 stores 9 and reloads.
                    if ((MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies != null) &&
                    (SelectedProjectCompanyMapId != MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies.HisProjectCompanyMap.ProjectCompanyMapId)
                    )
                    {
                    SelectedProjectCompanyMapId = MeterUnitWorkerRegistMngStatusDtoVM.SelectedMeterJobStatusInfoPerCompanies.HisProjectCompanyMap.ProjectCompanyMapId;
                    await this.CompanyWorkManRegistStatusAsync();

                    }

                }
            }
            catch (Exception ex) { LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); }
        }

        /// <summary>
        /// This always returns true, so registration is never disabled by this predicate.
        /// </summary>
        private Boolean CanRegister(Object? commandParameter) => true;
    }
}
