/*
 * Runs the paged result-history query and reacts to the events raised by the
 * SuyonggaTotalInfoListVM list model. QueryAsync builds a first-page request from QueryParameterVM
 * and executes the list's page command on a thread-pool thread. The load, selection, check,
 * double-click and bookmark handlers then update PaginationInfo, SelectedSuyongga, SubPanelVM and
 * the pending bookmark state (IsDirty, IsDirtyMessageList).
 * CreateDataGridColumnFilterListViewModel separately builds a column-picker list backed by
 * MainVM.AppConfig. Dispose detaches the eight handlers through WeakEventManager and releases
 * QueryParameterVM.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using EldaVio;
using MelvaNex;
using PellaRen;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Color = System.Windows.Media.Color;
using FileInfo = System.IO.FileInfo;
using Path = System.IO.Path;

namespace NorveVio;

public partial class MeterUnitWorkResultHistoryViewModel : DialogViewModel {

    /// <summary>
    /// This code added to correctly implement the disposable pattern.
    /// </summary>
    protected override void Dispose(bool disposing) {

        // Managed cleanup runs only while disposedValue is false. base.Dispose is called in every
        // case, outside this guard.
        if (!this.disposedValue) {

            // Handlers and QueryParameterVM are released only on the explicit Dispose path
            // (disposing == true).
            if (disposing) {
                // Each RemoveHandler detaches one handler from SuyonggaTotalInfoListVM. The
                // manager's type arguments and the nameof event name identify the registration, so
                // they have to match the ones used when the handler was added.
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);
                // QueryParameterVM is set to null after disposal, so a later QueryAsync builds its
                // request with a null parameter object.
                QueryParameterVM?.Dispose();
                QueryParameterVM = null;
            }

        }
        // The base dispose runs whether or not this instance was already disposed.
        base.Dispose(disposing);
    }

    /// <summary>
    /// Returns only after the page command has run. Failures are logged and, for a wrong parameter
    /// type, shown in an alert; nothing is rethrown to the caller.
    /// </summary>
    public async Task QueryAsync(object loadParam) {

        try {

            // loadParam is used only for this type check. The query itself is built from the
            // QueryParameterVM field, not from loadParam.
            if (loadParam is MeterUnitWorkResultHistoryQueryParameterDtoViewModel) {


                // The query body runs inside RunActionInProgressAsync with Res.common_OnQuery as
                // its caption, reporting begin and end text through progress.
                await RunActionInProgressAsync(async progress => {

                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                    progress?.Report(Res.common_Begin ?? "");

                    _ = SuyonggaTotalInfoListVM?.CurrentPageIndex;
                    _ = SuyonggaTotalInfoListVM?.TotalPagesCount;
                    _ = SuyonggaTotalInfoListVM?.PageQueryDelegateParameter;

                    // Every query built here asks for PageMoveType.FirstPage with the current
                    // QueryParameterVM, and AsAsync is false.
                    var start = new PaginationQueryItemViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, QueryParameterVM) {
                        AsAsync = false
                    };
                    // The request is stored in LastPageQueryParam first, and that stored value is
                    // what the command executes.
                    LastPageQueryParam = start;

                    // Execute runs on a thread-pool thread. The await finishes when Execute
                    // returns, so handlers raised during the load may run off the UI thread.
                    await Task.Run(() => {
                        SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                    });

                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery);

            } else {
                // Messages accumulate in LogStr. A second message is joined to the first with a
                // dashed separator line between them.
                var log = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                    LogStr = log;
                else
                    LogStr += (Environment.NewLine + "---------------" + Environment.NewLine + log);
            }

            // Any collected message is logged as an error and shown in an alert over Overlay.
            // IsBusy is cleared before the alert opens.
            if (!string.IsNullOrWhiteSpace(LogStr)) {
                IsBusy = false;
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }


        } catch (Exception ex) {
            // Exceptions are only logged here, with type, message and stack trace; the user sees
            // no alert for them.
            LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
        } finally {
            // LogStr is emptied on every exit, so messages never carry into the next QueryAsync
            // call.
            LogStr = "";
            IsBusy = false;
        }
    }


    /// <summary>
    /// Returns a list model of DataColumnItem whose items come from the stored column settings for
    /// filterTarget. If anything throws, an empty model with a null owner is returned instead.
    /// </summary>
    public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget) {

        try {

            var listVM = new ItemsControlViewModel<object, DataColumnItem>(this) {
                GetItemDisplayNameDelegate = item => item.ColumnName,
                GetItemCategoryDelegate = item => item.ColumnGroup,
            };

            // The filter is assigned before InitiaizeVM, so the model is initialised with the
            // filter already in place.
            listVM.Filter = FilterDataGridCoulumn;
            listVM.InitiaizeVM();
            // On a check change, the checked column types replace CheckedDataGridColumnTypeList and
            // the stored column settings follow them (fixed columns stay selected).
            listVM.ItemCheckedChanged += (sender, e) => {
                CheckedDataGridColumnTypeList = listVM.CheckedItems.Select(i => i.Payload.ColumnType).ToList();
                foreach (var filterItem in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget]) {
                    filterItem.IsSelected = filterItem.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(filterItem.ColumnType);
                }
                // PaginationInfo lists the display names of the currently checked columns.
                listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
            };
            var selected = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
            if (selected.IsNullOrEmpty() == false) {
                // Loading does not raise the check handler above, so the stored selection is
                // copied onto the item view models in the loop below.
                listVM.LoadData(selected, false, true);
                // Items are matched to stored settings by ColumnType. If two stored entries share
                // a type, the later entry's IsSelected wins.
                foreach (var cbViewModel in listVM.Items) {
                    foreach (var selectedItem in selected) {
                        if (selectedItem.ColumnType == cbViewModel.Payload.ColumnType) {
                            cbViewModel.Payload.IsSelected = cbViewModel.IsSelected = selectedItem.IsSelected;
                        }
                    }
                }
            } else {
                // With no stored settings the list stays empty, and only an error log entry
                // records it.
                LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
            }

            // The local function reads this list model's own search keyword.
            bool FilterDataGridCoulumn(DataColumnItem item) {
                // A blank keyword shows every column; otherwise the column name must contain it
                // (case-insensitive).
                var query = listVM.SearchKeyword;
                return string.IsNullOrWhiteSpace(query) || item.ColumnName.ToLower().Contains(query.ToLower());
            }

            return listVM;

        } catch (Exception ex) {
            LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
            // The fallback model is created with a null owner and has no items, filter or check
            // handler.
            return new ItemsControlViewModel<object, DataColumnItem>(null);
        }

    }

    /// <summary>
    /// Only a failed RunResult is acted on; success does nothing beyond the log line.
    /// </summary>
    private void RunCompleted(object sender, RunResultEventArgs e) {

        LogUtil.AddLog(
            $"RunCompleted /" +
            $"  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}"
        );
        var runResult = e.RunResult;
        if (runResult.IsSuccess == false) {
            string errLog = null;
            errLog = runResult.Reason;
            // The alert is queued through BeginInvoke rather than shown inline, so it does not
            // depend on which thread raised RunCompleted.
            BeginInvoke(() => {
                DialogManager.Alert(Overlay, errLog);
            });
            return;
        }

    }

    /// <summary>
    /// Runs after a page of items is loaded. It links the list's AttachedData to the query
    /// parameters and prepares the work-type filter.
    /// </summary>
    private void ItemsLoaded(object sender, EventArgs e) {

        LogUtil.AddLog(
            $"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /" +
            $"  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}"
        );

        if (SuyonggaTotalInfoListVM != null) {
            var currentPageCount = SuyonggaTotalInfoListVM.Items.Count();
            var query = SuyonggaTotalInfoListVM.PageQueryDelegateParameter?.Payload;
            // AttachedData becomes QueryParameterVM.ToggleFilterVM through a direct cast.
            QueryParameterVM.ToggleFilterVM = (MeterUnitWorkResultHistoryDtoViewModel)SuyonggaTotalInfoListVM.AttachedData;


            // IsUseMeterWorkTypeList is set on MeterUnitWorkResultHistoryDtoVM, while the
            // automatic check below applies to the DTO in AttachedData.
            var wayItemCategoryList = MainVM.CommonCodeByWorkerTypeList;
            if (wayItemCategoryList.Any()) {
                MeterUnitWorkResultHistoryDtoVM.IsUseMeterWorkTypeList = true;
                var dtoOfQueryType = SuyonggaTotalInfoListVM.AttachedData as MeterUnitWorkResultHistoryDtoViewModel;
                if (dtoOfQueryType != null) {
                    // The first work type is auto-checked only when exactly one code exists. For
                    // example, one code means its single option starts checked, while two codes
                    // leave every option unchecked.
                    if (wayItemCategoryList.Count() == 1) {
                        var wayItemCategory = dtoOfQueryType?.MeterWorkTypeList.FirstOrDefault();
                        if (wayItemCategory != null) {
                            wayItemCategory.Payload.IsChecked = true;
                        }
                    }
                }
            } else {
                MeterUnitWorkResultHistoryDtoVM.IsUseMeterWorkTypeList = false;
            }

            // PaginationInfo reports the number of items now in the list and whether AttachedData
            // is set.
            SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {currentPageCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
        }

    }

    /// <summary>
    /// Only logs the collection change, and only when ItemCollectionView is not null.
    /// </summary>
    private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {

        var ICV = SuyonggaTotalInfoListVM.ItemCollectionView;
        if (ICV != null) {
            LogUtil.AddLog(
                $"ItemCollectionChanged /" +
                $" Total Count: {ICV.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} /" +
                $" ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}"
            );

            if (e.Action == NotifyCollectionChangedAction.Remove) {
                _ = SuyonggaTotalInfoListVM.IsLoaded;
            }
        }

    }

    /// <summary>
    /// The first row in the event becomes SelectedSuyongga and is pushed to SubPanelVM. An event
    /// with no rows leaves the previous selection unchanged.
    /// </summary>
    private void ItemSelectionChanged(object sender, ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e) {

        LogUtil.AddLog(
            $"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} /" +
            $" ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}"
        );

        var currenRow = e.Items.FirstOrDefault();
        if (currenRow != null) {
            if (currenRow.Payload.SuyonggaInfo != null) {
                SuyonggaTotalInfoListVM.PaginationInfo = $"{currenRow.Payload.SuyonggaInfo.SuyonggaTitle}/{currenRow.Payload.SuyonggaInfo.MeterManId}";
                SelectedSuyongga = currenRow.Payload;
                SubPanelVM.SuyonggaTotalInfo = SelectedSuyongga;
            } else {
                SelectedSuyongga = null;
                SubPanelVM.SuyonggaTotalInfo = null;
            }

        }

    }

    /// <summary>
    /// PaginationInfo summarises the titles of all checked rows with the unit suffix, not just the
    /// rows in this event.
    /// </summary>
    private void ItemCheckedChanged(object sender, ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e) {

        LogUtil.AddLog(
            $"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}"
        );


        var currenRow = e.Items.FirstOrDefault();
        if (currenRow != null) {
            var temp = SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
        }

        SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems
            .Select(i => i.Payload.SuyonggaInfo?.SuyonggaTitle)
            .AggregatedPrint(false, unit: "항목");

    }

    /// <summary>
    /// Only logs the cell selection; no state is changed.
    /// </summary>
    private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e) {

        LogUtil.AddLog(
            $"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} /" +
            $" ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}"
        );

    }

    /// <summary>
    /// The double-clicked row is wrapped in a one-element sequence and handed to
    /// MeterUnitWorkManagementByDetailCommand. Nothing happens when RowItem is null or the command
    /// is not set.
    /// </summary>
    private async void CellDoubleClick(object sender, ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e) {

        LogUtil.AddLog(
            $"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} /" +
            $" ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}"
        );
        var currRow = e.RowItem;
        var firstDataGridCell = e.Cells.FirstOrDefault();
        if (currRow != null) {
            IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfo = [currRow];
            MeterUnitWorkManagementByDetailCommand?.Execute(suyonggaTotalInfo);
        }

    }

    /// <summary>
    /// Recomputes the pending bookmark changes across all RawItems on every toggle, not only for
    /// the toggled row.
    /// </summary>
    private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e) {

        // The row is taken from the grid's current selection, not from the event args, and is
        // read only for the log line below. It is null when the toggled row was not selected
        // first.
        var currRow = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        var assignBookmarkGroup = e.AssignBookmarkGroup;

        LogUtil.AddLog(
            $"BookMarkStatusChanged: " +
            $" IsBookmarked={currRow?.SuyonggaInfo.IsBookmarked}" +
            $" / BookMarkStat={currRow?.SuyonggaInfo.BookMarkStat}" +
            $" / e.BookMarkStat={e.BookMarkStat}" +
            $" / e.AssignBookmarkGroup={assignBookmarkGroup}" +
            $" / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}"
        );

        // A row counts as pending only when its flags equal one of two exact combinations:
        // NO|INTERIM_ADD for an add, or YES|INTERIM_REMOVE for a removal. Any other combination is
        // ignored, because the comparison is equality rather than a flag test.
        IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
        if (IsDirty) {
            var total = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            // Where is deferred, so SuyonggaInfoListToBookmarkAdd is re-evaluated against RawItems
            // each time it is enumerated, not frozen at this point.
            SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
            var addCount = SuyonggaInfoListToBookmarkAdd.Count();

            // SuyonggaInfoListToBookmarkRemove is likewise a deferred query over the current
            // RawItems.
            SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            var removeCount = SuyonggaInfoListToBookmarkRemove.Count();

            var dirtyMsgList = new List<string>();
            // Example: 3 adds and 1 removal produce "- {InterestGroup}({All}: 4 / {Add}: 3 /
            // {Delete}: 1)". A zero count drops its segment entirely.
            var option1Msg = $"- {Res.common_InterestGroup}";
            var allMsg = $"{Res.common_All}: {total}";
            string? addMsg = null;
            string? removeMsg = null;

            if (addCount > 0) {
                addMsg = $" / {Res.common_Add}: {addCount}";
            }
            if (removeCount > 0) {
                removeMsg = $" / {Res.common_Delete}: {removeCount}";
            }
            option1Msg += $"({allMsg}{addMsg}{removeMsg})";

            dirtyMsgList.Add(option1Msg);
            IsDirtyMessageList = dirtyMsgList;


        } else {
            // With nothing pending, the message list is replaced by an empty sequence rather than
            // null.
            IsDirtyMessageList = Enumerable.Empty<string>();
        }

        // Makes the apply command re-evaluate CanExecute after IsDirty changes; nothing happens if
        // the command has not been created.
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();


    }


}
