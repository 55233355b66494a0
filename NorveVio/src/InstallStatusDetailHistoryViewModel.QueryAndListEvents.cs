/*
 * Runs the paged query for the detail-history list, sends priority-work requests, builds the
 * column-filter list and reacts to the list's events. QueryAsync always asks
 * SuyonggaTotalInfoListVM for a designated page built from QueryParameterVM. It runs the list's
 * page command on a thread-pool task inside RunActionInProgressAsync. QueryPriorityWorkAsync sends
 * the request through MainVM and, only on success, calls QueryAsync again so the list shows fresh
 * data. The event handlers share LastPageQueryParam, QueryParameterVM, SelectedSuyongga,
 * PaginationInfo and the popup flags with the query methods. Dispose detaches the weak event
 * handlers from the list view model.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    public partial class InstallStatusDetailHistoryViewModel : DialogViewModel
    {
        #region Override Methods

        /// <summary>
        /// Detaches the seven weak-event handlers only on the explicit disposing path and only
        /// while disposedValue is false. base.Dispose runs on every call either way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {


                    // WeakEventManager looks handlers up by event name string and delegate, so
                    // each removal must use the same name and method as its registration. A
                    // removal that finds no matching handler does nothing.
                    WeakEventManager<ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    // ItemCheckedChanged uses the same ItemSelectionChangedEventArgs type as
                    // ItemSelectionChanged, so both managers share one generic argument shape.
                    WeakEventManager<ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// 쿼리
        /// </summary>
        new public async Task QueryAsync(object? loadParam)
        {
            // Only an InstallStatusDetailHistoryQueryParameterDtoViewModel starts the query. The
            // request itself is built from QueryParameterVM, so loadParam serves only as this type
            // gate.
            try
            {
                if (loadParam is InstallStatusDetailHistoryQueryParameterDtoViewModel queryParam)
                {
                    // The callback receives a progress reporter, which may be null, and runs under
                    // the Res.common_OnQuery title.
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        // Begin and End reports bracket the command so the progress display covers
                        // the whole page request.
                        progress?.Report(Res.common_Begin ?? "");

                        if (SuyonggaTotalInfoListVM is not null)
                        {
                            _ = SuyonggaTotalInfoListVM.CurrentPageIndex;
                            _ = SuyonggaTotalInfoListVM.TotalPagesCount;
                            if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter is not null)
                            {
                                var q = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                            }
                        }

                        // Every call requests a DesignatedPage with the fixed values 0, 1 and 100
                        // and the current QueryParameterVM. The request does not depend on the
                        // list's current page index or total pages.
                        var pageInfo = new PaginationQueryItemViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false
                        };
                        
                        

                        // Stored before the command runs, so it holds this request until
                        // ItemsLoaded replaces it with the list's own PageQueryDelegateParameter.
                        LastPageQueryParam = pageInfo;


                        // The page command executes on a thread-pool thread. The End report waits
                        // until Task.Run returns.
                        await Task.Run(() =>
                        {

                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);
                    
                }
                else
                {
                    var log = $"loadParam type mismatch: {loadParam}";
                    // Mismatch messages accumulate in LogStr. A second message is appended below a
                    // dashed separator instead of replacing the first.
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = log ?? "";
                    }
                    else
                    {
                        LogStr += $"{Environment.NewLine}---------------{Environment.NewLine}{log}";
                    }
                }

                // Any non-blank LogStr is logged as ERROR and shown as a non-modal alert on
                // Overlay. This includes text placed there before this call.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;

                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay,
                            LogStr, null, false, false);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with type, message and stack trace and are not rethrown,
                // so callers awaiting this method never see them.
                LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // Clearing LogStr here means each accumulated message is shown at most once.
                // IsBusy ends false on every path.
                LogStr = "";
                IsBusy = false;
            }
        }



        /// <summary>
        /// Sends the priority-work request for suyonggaList with the isImpose flag and reloads the
        /// list only when the request succeeds. Failures surface as an alert instead.
        /// </summary>
        public async Task QueryPriorityWorkAsync(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList, bool isImpose)
        {
            try
            {
                // 에러 로그
                string? errorLog = default;

                // IsBusy is raised before the progress wrapper starts and lowered only in finally.
                // The nested QueryAsync also lowers it when it finishes.
                IsBusy = true;
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report("요청 " + FensaTia.Localization.Res.common_Begin);

                    // In debug mode a 500 ms pause keeps the progress message visible.
                    if (IsDebugMode)
                    {
                        await Task.Delay(500);
                    }


                    // 비동기 쿼리
                    var queryProjectInfo = await MainVM.FundamentalDataQueryInstallStatusDetailByPriorityWork(suyonggaList, isImpose, false);
                    var queryResult = queryProjectInfo.QueryResult;

                    // 쿼리 결과
                    if (queryResult.IsSuccess)
                    {
                        // On success only the success and fail counts are logged. A non-zero
                        // failCount does not trigger an alert or block the reload.
                        var successCount = queryProjectInfo.ResultData.SuccessCount;
                        var failCount = queryProjectInfo.ResultData.FailCount;

                        LogUtil.AddLog($"SUCCESS: successCount={successCount} / failCount={failCount}");
                    }
                    else
                    {
                        // The failure text starts from the request's ErrorLog. ResultCode, the
                        // error-code display and Reason are then added on separate lines.
                        errorLog = queryProjectInfo.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}{Environment.NewLine}- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay}){Environment.NewLine}- {queryResult.Reason}";
                        }
                        else
                        {
                            errorLog += $"{Environment.NewLine}---------------{Environment.NewLine}{errorLog}{Environment.NewLine}- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay}){Environment.NewLine}- {queryResult.Reason}";
                        }
                    }

                    // 에러 발생(에러 로그 있음)
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        // Only a failure with non-blank text reaches this alert. Otherwise the
                        // method reloads the list.
                        DialogManager.Alert(Overlay,
                                errorLog, null, false, false);
                    }
                    else
                    {
                        progress?.Report($"재조회");

                        if (IsDebugMode)
                        {
                            await Task.Delay(500);
                        }

                        // The reload reuses QueryParameterVM and runs its own
                        // RunActionInProgressAsync nested inside this one.
                        await QueryAsync(QueryParameterVM);
                    }

                    progress?.Report(Res.common_End ?? "");

                }, "작업진행");


            }
            catch (Exception ex)
            {
                // Exceptions, including any from the nested reload, are logged and swallowed here.
                LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                IsBusy = false;
            }
        }





        /// <summary>
        /// Builds a checkable list of DataColumnItem from the AppConfig entries for filterTarget.
        /// It keeps check states in step in both directions. Items display ColumnName, group by
        /// ColumnGroup, and the filter accepts every item.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                ItemsControlViewModel<object, DataColumnItem> listVM = new(null);
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) => item.ColumnName,
                    GetItemCategoryDelegate = (item) => item.ColumnGroup,
                    Filter = x => { return true; },
                };
                // The VM is initialized with this method's name as its identifier before handlers
                // and data are attached.
                listVM.InitiaizeVM(nameof(CreateDataGridColumnFilterListViewModel));

                // A check change is written back to the column entries kept in AppConfig
                // (matched by ColumnType), as on the other screens.
                listVM.ItemCheckedChanged += (s, args) =>
                {
                    // Each checked or unchecked item copies its IsSelected onto every AppConfig
                    // entry with the same ColumnType. Duplicate column types all receive the same
                    // state.
                    var checkedItems = args.Items;
                    foreach (var checkedItem in checkedItems)
                    {
                        foreach (var item in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                        {
                            if (item.ColumnType == checkedItem.Payload.ColumnType)
                                item.IsSelected = checkedItem.IsSelected;
                        }
                    }
                };

                // data
                var dataGridColumnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];

                // A null or empty entry list leaves the VM without items and only logs an error.
                // The VM is still returned.
                if (!dataGridColumnFilterList.IsNullOrEmpty())
                {
                    // items load
                    listVM.LoadData(dataGridColumnFilterList);

                    // sync item states
                    foreach (var vmItem in listVM.Items)
                    {
                        foreach (var dataItem in dataGridColumnFilterList)
                        {
                            if (dataItem.ColumnType != vmItem.Payload.ColumnType)
                                continue;

                            // Copies the stored state onto both the row VM and its payload, so the
                            // initial checks match AppConfig.
                            vmItem.Payload.IsSelected = vmItem.IsSelected = dataItem.IsSelected;
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
                }

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);

                // On any exception the caller gets a fresh VM with no owner, delegates, items or
                // check handler.
                return new(null);
            }
        }
        #endregion


        #region Methods

        /// <summary>
        /// ItemsLoaded
        /// </summary>
        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM is not null)
            {
                // Counts the loaded items for the PaginationInfo text set below.
                var cnt = SuyonggaTotalInfoListVM.Items.Count();
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter is not null)
                {
                    // Keeps LastPageQueryParam in step with the page request the list actually
                    // ran. That request may differ from the one QueryAsync stored.
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                   
                }

                // A toggle filter attached to the loaded page is copied into QueryParameterVM, so
                // the next QueryAsync carries it.
                if (SuyonggaTotalInfoListVM.AttachedData is InstallStatusDetailHistoryToggleFilterDtoViewModel toggleFilterVM)
                {
                    QueryParameterVM.ToggleFilterVM = toggleFilterVM;
                }
                // With 25 items and no AttachedData, the null interpolates as empty, giving "신규
                // 데이터 로드: 25항목 /  ".
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {cnt}항목 / {(SuyonggaTotalInfoListVM.AttachedData is not null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// ItemCollectionChanged
        /// </summary>
        private void ItemCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Logs the change with the view's total count. OldItems and NewItems print empty when
            // they are null.
            var itemCollectionView = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (itemCollectionView is not null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {itemCollectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                {
                    var isLoaded = SuyonggaTotalInfoListVM.IsLoaded;
                }
            }
        }

        /// <summary>
        /// ItemSelectionChanged
        /// </summary>
        private void ItemSelectionChanged(object? sender, ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Only the first selected item is used. An empty selection leaves PaginationInfo and
            // SelectedSuyongga as they were.
            var targetAddrInfoVM = e.Items.FirstOrDefault();
            if (targetAddrInfoVM is not null)
            {
                // PaginationInfo shows the selected item's title and MeterManId joined by a slash.
                SuyonggaTotalInfoListVM.PaginationInfo = $"{targetAddrInfoVM.Payload.SuyonggaInfo.SuyonggaTitle}/{targetAddrInfoVM.Payload.SuyonggaInfo.MeterManId}";
                SelectedSuyongga = targetAddrInfoVM.Payload;
            }
        }


        /// <summary>
        /// ItemCheckedChanged
        /// </summary>
        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs args)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {args.Items.Count()} / ManagedThreadId={Environment.CurrentManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            // When the event carries no items, all four popups close.
            if (args.Items.FirstOrDefault() is null)
            {
                ShowInstallInfoManagementPopUp = false;
                ShowPriorityWorkPopUp = false;
                ShowMemoManagementPopUp = false;
                ShowAsManagementPopUp = false;
            }

            // The summary is built from every currently checked item in the list, not only the
            // items in this event.
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint(false, ",", 1, "항목");
        }

        /// <summary>
        /// SelectedCellCollectionChanged
        /// </summary>
        private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");


            // 선택된 셀 정보
            int columnDisplayIndex = -1;
            bool isFrozen = false;
            string? displayName = null;
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>? itemVM = null;

            // Reads the list's CurrentCell instead of e.Cells. An invalid cell leaves itemVM null
            // and the defaults unchanged.
            var cell = SuyonggaTotalInfoListVM.CurrentCell;
            if (cell.IsValid)
            {
                var column = cell.Column;
                itemVM = cell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                isFrozen = column.IsFrozen;
                columnDisplayIndex = column.DisplayIndex;
                // A column without a header is logged as "TemplateCol".
                displayName = column.Header?.ToString() ?? "TemplateCol";
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={columnDisplayIndex} / displanName={displayName} / isFrozen={isFrozen}");
            }





            // Only in cell selection mode does this handler set SelectedSuyongga. An invalid cell
            // or a non-matching item type sets it to null.
            if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedSuyongga = itemVM?.Payload; // AS조회조건 파라미터 세팅
            }

        }

        /// <summary>
        /// CellDoubleClick => 유선_계량기_월_사용량_검침 상세내역 페이지로 이동
        /// </summary>
        private void CellDoubleClick(object? sender, ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            // 선택된 셀 정보
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // The row item, not the cell, becomes the selected entry passed to the next screen.
            var rowItem = e.RowItem;
            var cell = e.Cells.FirstOrDefault();
            // The cell block only logs the column's display index, header and frozen state.
            if (cell.IsValid)
            {
                var column = cell.Column;
                var itemVM = cell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                var isFrozen = column.IsFrozen;
                var columnDisplayIndex = column.DisplayIndex;
                var displayName = column.Header ?? "TemplateCol";
                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={columnDisplayIndex} / displanName={displayName} / isFrozen={isFrozen}");
            }





            // 유선_계량기_월_사용량_검침 상세내역 페이지로 이동
            var loadParam = new OverallBySuyonggaQueryParameterDtoViewModel(null)
            {
                   SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                   SelectedSuyonggaInfo = rowItem,
            };

            _ = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;

            // The target screen's extra-info filter covers seven days back through the end of
            // today. A double-click on the 10th gives the 3rd at midnight through the 10th's end
            // of day.
            loadParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true, null)
            {
                StartDate = DateTime.Today.AddDays(-7),
                EndDate = DateTime.Today.EndOfDay()
            };

            // Navigation to the 수용가별종합정보 menu happens even when rowItem is null. The parameter
            // carries every raw list item plus the double-clicked row.
            IOverlayExtension.RequestMenu(Overlay, LanvoRix.MenuType.수용가별종합정보, loadParam: loadParam, caller: nameof(CellDoubleClick));

            if (rowItem is not null)
            {
                // Logged after the menu request, so the log entry follows the navigation call.
                LogUtil.AddLog("Selected RowItem By DoubleClick:  SuyName=" + rowItem?.SuyonggaInfo.SuyName);
            }
        }

        #endregion

    }
}
