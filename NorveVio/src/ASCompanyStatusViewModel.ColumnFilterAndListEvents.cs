/*
 * Connects a column-chooser checklist to the per-target column settings in MainVM.AppConfig, and
 * handles the events of the customer grid list SuyonggaTotalInfoListVM. Ticking a column in the
 * checklist writes the checked state back into the config entries for that target. Grid load,
 * selection, check and cell events log the current thread and update PaginationInfo,
 * SelectedSuyongga or AsCompanyTargetSuyonggaList. Double-clicking a cell opens the per-customer
 * overview menu with the whole list and the clicked row. Bookmark toggles recount the pending add
 * and remove rows, rebuild the dirty message and refresh the apply command's CanExecute.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    public partial class ASCompanyStatusViewModel : DialogViewModel
    {
        // QueryAsync(): the copy built is in ASCompanyStatusViewModel.ASCompanySetAndQuery.cs (pages through MainVM.DataQueryMaintenanceManagementASCompanyStatus); this copy called another program's gRPC client (BasicApp.Client.GetASCompanyStatusListAsync)
        // ShowRemoteUnitDumpAsLostTargetConfirm(): never called; the lost-unit confirmation is OnRemoteUnitDumpAsLost in ASCompanyStatusViewModel.ASRegisterAndRemoteUnitDump.cs (this copy opened another program's view through Overlay.ShowWindow)

        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                var listVM = new ItemsControlViewModel<object, DataColumnItem>(null);

                // The list is owned by this view model and shows each column by ColumnName,
                // grouped by ColumnGroup; Filter always returns true, so every configured column
                // stays visible.
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) => item.ColumnName,
                    GetItemCategoryDelegate = (item) => item.ColumnGroup,
                    Filter = (item) => true
                };
                listVM.InitiaizeVM("CreateDataGridColumnFilterListViewModel");

                // Each check change rebuilds the set of checked ColumnTypes and sets every config
                // entry's IsSelected to whether its type is in that set. For example, with A and C
                // checked and config entries A, B, C, the result is A true, B false, C true. The
                // dictionary lookup here runs when the event fires, outside this method's try
                // block.
                listVM.ItemCheckedChanged += (_, e) =>
                {
                    var checkedColumnTypes = listVM.Items.Where(p => p.IsSelected).Select(p => p.Payload.ColumnType).ToList();
                    foreach (var item in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        item.IsSelected = checkedColumnTypes.Contains(item.ColumnType);
                    }
                };

                // The indexer throws KeyNotFoundException when filterTarget has no entry; the
                // catch below then returns an empty list view model.
                var curColumnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];

                if (curColumnFilterList.IsNullOrEmpty() == false)
                {
                    // LoadData takes the config list. The nested loop then matches rows to
                    // settings by ColumnType and copies IsSelected onto both the row wrapper and
                    // its payload; if a type appears twice, the last matching setting wins.
                    listVM.LoadData(curColumnFilterList);

                    foreach (var item in listVM.Items)
                    {
                        foreach (var setting in curColumnFilterList)
                        {
                            if (setting.ColumnType == item.Payload.ColumnType)
                            {
                                item.Payload.IsSelected = item.IsSelected = setting.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    // On an empty or null setting list the list view model is still returned, with
                    // no items and the check handler attached.
                    LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY", LogType.FATAL);
                }

                return listVM;
            }
            catch (Exception ex)
            {
                // Any failure is logged as FATAL, and the caller gets a bare view model with no
                // owner, no delegates and no check handler.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.FATAL);
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }

        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            if (SuyonggaTotalInfoListVM != null)
            {
                var count = SuyonggaTotalInfoListVM.Items.Count();

                // Only a non-null page parameter replaces LastPageQueryParam, so a load without
                // one keeps the previous parameter.
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }

                // Only attached data of the toggle-filter type is pushed into the query
                // parameters; any other type is ignored.
                if (SuyonggaTotalInfoListVM.AttachedData is ASCompanyStatusToggleFilterDtoViewModel multiPurposeInfo)
                {
                    QueryParameterVM.ToggleFilterVM = multiPurposeInfo;
                }

                // The footer shows the loaded row count, plus the literal "AttachedData" whenever
                // any attached data is present.
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {count}항목 / {(SuyonggaTotalInfoListVM.AttachedData is not null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// Diagnostic only: it logs the view's total count and the change details, and does nothing
        /// when no collection view exists yet.
        /// </summary>
        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            var view = SuyonggaTotalInfoListVM.ItemCollectionView;

            if (view != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {view.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);
            }
        }

        private void ItemSelectionChanged(object? sender,
                ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            //  포커스된 item만 가능
            var item = e.Items.FirstOrDefault();

            if (item != null)
            {
                // With an item, the footer shows its title and MeterManId and it becomes
                // SelectedSuyongga; an empty event leaves SelectedSuyongga unchanged.
                SuyonggaTotalInfoListVM.PaginationInfo = $"{item.Payload.SuyonggaInfo.SuyonggaTitle}/{item.Payload.SuyonggaInfo.MeterManId}";

                SelectedSuyongga = item.Payload;
            }
        }

        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {

            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.Items.FirstOrDefault();

            // A non-empty check event closes the company popup and takes a new snapshot of every
            // checked row, not only the rows in the event.
            if (item != null)
            {
                ShowASCompanySelectPopUp = false;
                AsCompanyTargetSuyonggaList = [.. SuyonggaTotalInfoListVM.CheckedRawItems];
            }
            else
            {
                AsCompanyTargetSuyonggaList = [];

                // When nothing is checked the target list is cleared, but the popup is closed only
                // when it was not opened as the select-all popup.
                if (IsASCompanySelectAllPopUp is false)
                {
                    ShowASCompanySelectPopUp = false;
                }
            }


            // The footer is rebuilt from the titles of all checked rows after every check change,
            // whichever branch ran.
            SuyonggaTotalInfoListVM.PaginationInfo =
                SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle)
                .AggregatedPrint(false, ",", 1, "항목");
        }

        private void SelectedCellCollectionChanged(object? sender,
                    ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string displayHeaderName = null;
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> item = null;

            // The grid's CurrentCell is read here instead of the event's cell list; if it is
            // invalid, item stays null.
            var cell = SuyonggaTotalInfoListVM.CurrentCell;

            if (cell.IsValid)
            {
                var column = cell.Column;

                item = cell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                isFrozen = column.IsFrozen;
                displayIndex = column.DisplayIndex;
                displayHeaderName = column.Header?.ToString() ?? @"TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayHeaderName} / isFrozen={isFrozen}");

            }

            // Only in cell selection mode does the current cell drive SelectedSuyongga, and it
            // becomes null when the cell is invalid or its item is not a row wrapper.
            if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedSuyongga = item?.Payload;
            }
        }

        private void CellDoubleClick(object? sender,
                ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string displayHeaderName = null;

            SuyonggaTotalInfoDtoViewModel rowItem = e.RowItem;

            var cell = e.Cells.FirstOrDefault();


            var cellItem = cell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;

            if (cell.IsValid)
            {
                var column = cell.Column;


                isFrozen = column.IsFrozen;
                displayIndex = column.DisplayIndex;
                displayHeaderName = column.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayHeaderName} / isFrozen={isFrozen}");
            }

            // The overview receives the entire raw list along with the double-clicked row, taken
            // from e.RowItem rather than from the cell.
            var mapqueryparam = new OverallBySuyonggaQueryParameterDtoViewModel(null)
            {
                SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                SelectedSuyonggaInfo = rowItem
            };

            // The delivery filter's date range covers the last seven days through the end of
            // today; for example, on the 10th it runs from the 3rd at midnight to the end of the
            // 10th.
            mapqueryparam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem =
            new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true)
            {
                StartDate = DateTime.Today.AddDays(-7),
                EndDate = DateTime.Today.EndOfDay()
            };
            // The request passes mapqueryparam as the menu's parameter, with no return target
            // (MenuType.NONE).
            var getVMA = Overlay.RequestMenu(MenuType.수용가별종합정보, null, false, null, MenuType.NONE, mapqueryparam);





            if (rowItem != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName=" + rowItem?.SuyonggaInfo.SuyName);
            }
        }


        private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
        {
            // The handler reads the grid's selected item for the log line only; it may be null
            // when the toggled row was not selected first.
            var item = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            var assignBookmarkGroup = e.AssignBookmarkGroup;

            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={item?.SuyonggaInfo.IsBookmarked} / BookMarkStat={item?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // A row counts as pending only when its flags equal exactly NO|INTERIM_ADD (pending
            // add) or YES|INTERIM_REMOVE (pending remove); any other combination is ignored.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i =>
                i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) ||
                i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            if (IsDirty)
            {
                var dirtyCount = SuyonggaTotalInfoListVM.RawItems.Count(i =>
                    i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) ||
                    i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                // Both pending sets are deferred LINQ queries over RawItems, so every enumeration
                // re-reads the current flags.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i =>
                i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));

                int itemToAdd = SuyonggaInfoListToBookmarkAdd.Count();

                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i =>
                i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                int itemToRemove = SuyonggaInfoListToBookmarkRemove.Count();

                List<string> list = [];

                var info = $"- {Res.common_InterestGroup}";

                string all;
                string add = null;
                string remove = null;

                // The message parts are built so that zero counts drop out; for example, 3 pending
                // with 2 adds and 0 removes gives "- group(All: 3 / Add: 2)", because a null part
                // interpolates as empty text.
                all = $"{Res.common_All}: {dirtyCount}";

                if (itemToAdd > 0)
                {
                    add = $" / {Res.common_Add}: {itemToAdd}";
                }
                if (itemToRemove > 0)
                {
                    remove = $" / {Res.common_Delete}: {itemToRemove}";
                }

                info += $"({all}{add}{remove})";
                list.Add(info);

                IsDirtyMessageList = list;
            }
            else
            {
                // When nothing is pending, the message list is replaced with an empty one so that
                // old text disappears.
                IsDirtyMessageList = [];
            }

            // The apply command re-checks CanExecute after IsDirty changes; the null-conditional
            // skips this when the command has not been created.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }
    }
}
