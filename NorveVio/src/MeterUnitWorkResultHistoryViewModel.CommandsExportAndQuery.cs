/*
 * Backs the meter work result history screen's buttons: each command property lazily creates a
 * relay command bound to an On/Can handler pair, and the handlers query, toggle the column
 * selector, export to Excel and apply or remove interest and group bookmarks. The export offers
 * two paths after a three-way prompt: the loaded page's rows are written as they are, or every
 * page is fetched again from the server in 500-row pages. Both paths fill the shared dics list row
 * by row, turn it into a data table and write the file. IsBusy is raised for the export and
 * lowered in its finally block.
 */
using LanvoRix;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio
{   
    public partial class MeterUnitWorkResultHistoryViewModel : DialogViewModel
    {
        #region Command        

        #region 각 Button별 IsEnabled, Visibility Command

        public ICommand QueryCommand
        {
            get
            {
                // The ??= builds the command on the first get and stores it in the field, so later
                // gets return that same instance; CanQuery is the command's can-execute predicate.
                return _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
            }
        }

        public ICommand ExcelExportCommand
        {
            get
            {
                return _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
            }
        }

        public ICommand SelectColumnCommand
        {
            get
            {
                return _selectColumnCommand ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn);
            }
        }

        public ICommand ApplyInterestSuyonggaCommand
        {
            get
            {
                // The can-execute predicate here depends on IsDirty, so this command is the one
                // whose enabled state varies rather than always being true.
                return _applyInterestSuyonggaCommand ??= new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga);
            }
        }

        public ICommand FrozenHistoryCommand
        {
            get
            {
                return _frozenHistoryCommand ??= new RelayCommand<object>(OnFrozenHistory, CanFrozenHistory);
            }
        }

        public ICommand MeterUnitWorkRegisterCommand
        {
            get
            {
                return _meterUnitWorkRegisterCommand ??= new RelayCommand<object>(OnMeterUnitWorkRegister, CanMeterUnitWorkRegister);
            }
        }

        public ICommand MeterUnitWorkManagementCommand
        {
            get
            {
                return _meterUnitWorkManagementCommand ??= new RelayCommand<object>(OnMeterUnitWorkManagement, CanMeterUnitWorkManagement);
            }
        }

        public ICommand MeterUnitWorkManagementByDetailCommand
        {
            get
            {
                return _meterUnitWorkManagementByDetailCommand ??= new RelayCommand<object>(OnMeterUnitWorkManagementByDetail, CanMeterUnitWorkManagementByDetail);
            }
        }

        public ICommand MeterUnitWorkManagementByWorkResultChangeCommand
        {
            get
            {
                return _meterUnitWorkManagementByWorkResultChangeCommand ??= new RelayCommand<object>(OnMeterUnitWorkManagementByWorkResultChange, CanMeterUnitWorkManagementByWorkResultChange);
            }
        }

        public ICommand MeterUnitWorkManagementByInfoChangeCommand
        {
            get
            {
                return _meterUnitWorkManagementByInfoChangeCommand ??= new RelayCommand<object>(OnMeterUnitWorkManagementByInfoChange, CanMeterUnitWorkManagementByInfoChange);
            }
        }

        public ICommand MaintenanceManagementDetailViewCommand
        {
            get
            {
                return _maintenanceManagementDetailViewCommand ??= new RelayCommand<object>(OnMaintenanceManagementDetailView, CanMaintenanceManagementDetailView);
            }
        }

        public ICommand OverallBySuyonggaCommand
        {
            get
            {
                return _overallBySuyonggaCommand ??= new RelayCommand<object>(OnOverallBySuyongga, CanOverallBySuyongga);
            }
        }

        public ICommand WorkResultReflectRequstDataByTaxExportCommand
        {
            get
            {
                return _workResultReflectRequstDataByTaxExportCommand ??= new RelayCommand<object>(OnWorkResultReflectRequstDataByTaxExport, CanWorkResultReflectRequstDataByTaxExport);
            }
        }

        public ICommand WorkResultReflectRequstDataBySpaceInfoExportCommand
        {
            get
            {
                return _workResultReflectRequstDataBySpaceInfoExportCommand ??= new RelayCommand<object>(OnWorkResultReflectRequstDataBySpaceInfoExport, CanWorkResultReflectRequstDataBySpaceInfoExport);
            }
        }

        #endregion  

        #endregion

        #region Excel 입력/조회/출력

        /// <summary>
        /// Always returns true, so the guard at the top of OnExcelExport never stops an export.
        /// </summary>
        private bool CanExcelExport(object obj)
        {
            return true;
        }

        /// <summary>
        /// Being async void, nothing awaits this handler; any exception, including one from the
        /// awaited progress actions, ends in the catch below and is only logged.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }

                // The check looks only at the rows loaded on screen, so with an empty grid the
                // "all pages" path is not offered either.
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    this.ToastAsync("조회된 이력정보가 없습니다.", NotiLevel.NORMAL);
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.DEBUG, LogSrcType.PC);

                // A new list on each run keeps rows from an earlier export out of this file; both
                // branches below append to it.
                this.dics = new List<Dictionary<string, string>>();

                //excel 출력을 선택, status 있는지 조회후 선택
                this.IsBusy = true;
                // The buttons map in order to OK = current page, Apply = all pages, and anything
                // else = cancel. Cancel matches neither branch and exports nothing.
                var okCancel = DialogManager.ConfirmAlt(this.Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, altButtonTextList: new List<string>() { "현재", "전체", "취소" });
                if (okCancel == DialogReturnType.OK) //  현재 페이지
                {
                    // An empty path from the save dialog means no file was chosen; returning still
                    // runs the finally block, which clears IsBusy.
                    string filepath = UtilExcel.OpenExcelSaveDialog("계량기작업결과이력_현재");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await this.RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                        progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                        // The rows are turned into dictionaries inside Task.Run, away from the
                        // calling context, and the data table is built only after this task
                        // finishes.
                        await Task.Run(() =>
                        {
                            foreach (SuyonggaTotalInfoDtoViewModel row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                if (this.ColumnSelectorVM is not null)
                                {
                                    // Each checked column contributes the first key/value pair
                                    // that CheckColumnByDic returns for this row; these come
                                    // before the fixed columns that FixColumnAdd adds next.
                                    dic.AddRange(this.ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row, MenuType.계량기작업결과이력).FirstOrDefault()));
                                }

                                ExcelConvertManager.FixColumnAdd(MenuType.계량기작업결과이력, dic, row, null, IsUseWorkTypeBySpaceInfo);
                                dics.Add(dic);
                            }
                        });

                        // The header dictionary holds one "조회기간" entry: the display name of the
                        // selected request date type, then the start and end dates as yyyy-MM-dd,
                        // joined by a hyphen.
                        var allData = UtilExcel.ConvertToDataTable(dics);
                        var dictData = new Dictionary<string, string> { { "조회기간", $" {((QueryFilterByMeterUnitWorkResultHistoryDtoViewModel)QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem).SelectedReqDateType.GetDisplayAttributeInfo(DisplayAttrType.NAME)}  {QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd")}-{QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd")}" } };
                        // excelData 저장
                        UtilExcel.PagingExcelExport(filepath, "계량기작업결과이력", dictData, allData, true);
                        progress?.Report(Res.common_Excel + ": " + Res.common_End);
                    }, "", true);
                }
                else if (okCancel == DialogReturnType.APPLY) //  전체 조회
                {
                    string filepath = UtilExcel.OpenExcelSaveDialog("계량기작업결과이력_전체");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    // excel 내보내기
                    await this.RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                        progress?.Report(Res.common_Begin ?? "");

                        // The divisor must match the 500-row page size used in the query below, or
                        // pages are skipped or fetched twice. For example, 1,234 total items gives
                        // 1234 / 500 = 2.468, which rounds up to 3 pages; a total of 0 gives an
                        // empty range, so no page is queried.
                        int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500.0);

                        IEnumerable<int> numList = Enumerable.Range(1, totalpage);

                        foreach (int num in numList)
                        {
                            PaginationQueryItemViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel> queryInfo;

                            // Each request uses the page number num and the current
                            // QueryParameterVM, so the export follows the filter now on screen
                            // rather than the one used for the last on-screen query.
                            queryInfo = new PaginationQueryItemViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, num, 500, this.QueryParameterVM)
                            {
                                AsAsync = true
                            };

                            //  조회
                            progress?.Report($"엑셀 출력자료 조회중 {num}/{totalpage}");
                            // Pages are awaited one after another, so rows reach dics in page
                            // order.
                            DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>> results = await MainVM.DataQueryMeterUnitWorkResultHistory(queryInfo);

                            // 조회성공시
                            if (results.QueryResult.IsSuccess)
                            {
                                // A page whose query fails stops the export with an alert below, and
                                // no file is written.
                                var items = results.ResultData.Items;
                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR, LogSrcType.PC);

                                // A page that comes back empty adds no rows, and the loop moves on
                                // to the next page.
                                if (!items.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (SuyonggaTotalInfoDtoViewModel row in items)
                                        {
                                            Dictionary<string, string> dic = new Dictionary<string, string>();
                                            if (this.ColumnSelectorVM is not null)
                                            {
                                                // Unlike the current-page branch, CheckColumnByDic
                                                // is called here without a menu type; the first pair
                                                // per checked column is taken as before.
                                                dic.AddRange(this.ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                            }

                                            ExcelConvertManager.FixColumnAdd(MenuType.계량기작업결과이력, dic, row, IsUseWorkTypeBySpaceInfo: IsUseWorkTypeBySpaceInfo);
                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                // The message joins the query's error log, result code, displayed
                                // error code and reason, one per line.
                                string errLog = $"{results.ErrorLog}\r\n- {results.QueryResult.ResultCode}({Res.common_ErrorCode}: {results.QueryResult.ResultErrorCodeDisplay})\r\n- {results.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                // The alert goes through BeginInvoke, and return leaves only the
                                // progress action; rows gathered from earlier pages stay in dics
                                // but are never written.
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {num}/{totalpage}\r\n{errLog}"));
                                return;
                            }
                            // Waits 100 ms before the next page request.
                            await Task.Delay(100);
                        }

                        progress?.Report($"엑셀파일로 저장중...");
                        await Task.Delay(10);

                        // Unlike the current-page path, this branch builds the table
                        // asynchronously and writes it with AllRowExcelExport instead of
                        // PagingExcelExport, and it passes no header dictionary.
                        var allData = await UtilExcel.ConvertToDataTableAsync(dics);
                        // excelData 저장
                        await UtilExcel.AllRowExcelExport(allData, filepath, "계량기작업결과이력");
                    }, "", true);
                }

            }
            catch (Exception ex) { LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); }
            finally
            {
                // Runs on every exit, including a cancelled dialog, an empty path or a caught
                // exception, so the busy flag never stays set.
                this.IsBusy = false;
            }
        }
        #endregion

        #region 수용가측정기 작업결과 수정 

        private bool CanQuery(object obj)
        {
            return true;
        }

        /// <summary>
        /// Exceptions from the query are only logged; the user sees nothing unless QueryAsync
        /// reports them itself.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                {
                    return;
                }
                LogUtil.AddLog($"조회: obj={obj}", LogType.DEBUG, LogSrcType.PC);

                // The side panel's selected target filter is copied into the parameters before the
                // query, so QueryAsync uses the current selection and not an older one.
                QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;

                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex) { LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); }
            finally
            {
            }
        }

        #endregion

        #region 컬럼 선택기

        private bool CanSelectColumn(object obj)
        {
            return true;
        }

        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!CanSelectColumn(obj))
                {
                    return;
                }
                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}", LogType.DEBUG, LogSrcType.PC);

                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}", LogType.DEBUG, LogSrcType.PC);
                // Each call flips the selector's visibility, so pressing the button again hides
                // it.
                ColumnSelectorVisible = !ColumnSelectorVisible;
                // The discard only calls the DataGridColumnFilterListVM getter; its value is not
                // kept, so any effect comes from that getter.
                _ = this.ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex) { LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); }
            finally
            {
            }
        }
        #endregion       

        #region 관심/그룹수용가 적용/해지 

        /// <summary>
        /// Enabled only while IsDirty is true; OnApplyInterestSuyongga checks this again before
        /// doing anything.
        /// </summary>
        private bool CanApplyInterestSuyongga(object obj)
        {
            if (this.IsDirty)
            {
                return true;
            }
            return false;
        }

        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (!CanApplyInterestSuyongga(obj))
                {
                    return;
                }
                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}", LogType.DEBUG, LogSrcType.PC);
                // Declared outside the lambda so the failure text can be built inside the progress
                // action and handed to the alert.
                string? errorLog = null;

                // When there is nothing to add, the removals are saved directly and the method
                // returns without opening the interest group menu.
                if (HasOnlyRemoveItems) //추가할 수용가가 없는 경우
                {
                    #region 관심수용가/그룹 수용가에서 가져오기
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG, LogSrcType.PC);

                    await this.RunActionInProgressAsync(async (progress) =>
                    {
                        // The removals are saved through the interest-group API (SetType.DELETE).
                        var result = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE);
                        // Success shows no message; only a failed result is logged and shown as an
                        // alert.
                        if (result.QueryResult.IsSuccess == false)
                        {
                            errorLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
                        }
                    }, Res.common_BookmarkSuyongga, true);
                    #endregion
                    return;
                }
                // Runs only when HasOnlyRemoveItems is false; if ShowBookMarkGroupPopup is also
                // false, the handler does nothing.
                if (ShowBookMarkGroupPopup) //관심수용가 / 그룹 수용가 등록
                {
                    // Union drops duplicate entries using default equality and is deferred, so
                    // each Count() below, and any use of the sequence by the requested menu,
                    // enumerates both lists again.
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);

                    if (bookmarkTargetItems.Count() <= 0)
                    {
                        // The exception goes straight to the catch below, so an empty target set
                        // is only logged and no menu opens.
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    }

                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.DEBUG, LogSrcType.PC);
                    // The combined add and remove items go to the interest group menu as its load
                    // parameter, with this history screen as the source menu.
                    MainVM.RequestMenu(MenuType.관심그룹, fromMenu: MenuType.계량기작업결과이력, loadParam: bookmarkTargetItems);
                }
            }
            catch (Exception ex) { LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); }
            finally
            {
            }
        }

        /// <summary>
        /// Always returns true, so the frozen history command is never disabled by this predicate.
        /// </summary>
        private bool CanFrozenHistory(object obj)
        {
            return true;
        }
        #endregion
    }
}
