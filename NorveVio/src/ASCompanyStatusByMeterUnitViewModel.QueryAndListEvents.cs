/*
 * Runs a paged query for the meter-unit AS company status list and reacts to the events raised by
 * that list's view model. QueryAsync checks the parameter type and builds a first-page query from
 * QueryParameterVM. It stores that query in LastPageQueryParam and runs the list's
 * PageQueryCommand on the thread pool inside a progress wrapper. Errors collected in LogStr are
 * logged and alerted, then cleared. After a load, ItemsLoaded keeps the page parameter and toggle
 * filter that produced it. The other handlers keep SelectedSuyongga, the AS company target list,
 * the bookmark dirty state and the PaginationInfo text in step with the grid.
 */
#pragma warning disable CS0105
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Data;
using System.Windows.Controls;
using EldaVio;

namespace NorveVio
{
    public partial class ASCompanyStatusByMeterUnitViewModel : DialogViewModel
    {
        /// <summary>
        /// Any loadParam other than the query parameter DTO is not queried; an error line is
        /// appended to LogStr instead. The finally block clears LogStr and IsBusy on every path, so
        /// a message is reported at most once per call.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is ASCompanyStatusByMeterUnitQueryParameterDtoViewModel queryParam)
                {
                    // The query body runs inside RunActionInProgressAsync. The progress reporter
                    // may be null, hence the null-conditional Report calls.
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report(Res.common_Begin);

                        if (SuyonggaTotalInfoListVM != null)
                        {
                            // 저장된 이전 페이지 정보 가져옴
                            int curPageIndex = SuyonggaTotalInfoListVM.CurrentPageIndex;
                            int totalPageCount = SuyonggaTotalInfoListVM.TotalPagesCount;
                            var prevPageQueryItem = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                        }

                        // 페이지 1 데이터로 조회 (현재 저장된 이전 페이지 값은 무시함)
                        PaginationQueryItemViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel> newQueryParam = new(PageMoveType.FirstPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false
                        };
                        // The new first-page query is built from the current QueryParameterVM, not
                        // from the list's stored page parameter, so every call restarts at page
                        // one with AsAsync off. It is saved before the command runs, so
                        // LastPageQueryParam is already set even if the load later fails.
                        LastPageQueryParam = newQueryParam;

                        if (SuyonggaTotalInfoListVM != null)
                        {
                            // Execute is pushed to a pool thread and awaited. The awaited task
                            // ends when Execute returns, and only then is the end of the work
                            // reported to progress.
                            await Task.Run(() =>
                            {
                                SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                            });
                        }

                        progress?.Report(Res.common_End);

                    }, Res.common_OnQuery, true);
                }
                else
                {
                    var errorMessage = $"loadParam type mismatch: {loadParam}";
                    // Messages accumulate: the first fills LogStr, and each later one is appended
                    // after a dashed separator line.
                    if (string.IsNullOrWhiteSpace(this.LogStr))
                    {
                        this.LogStr = errorMessage;
                    }
                    else
                    {
                        this.LogStr += $"\r\n---------------\r\n{errorMessage}";
                    }
                }

                // This check also covers any text that the progress action or other code left in
                // LogStr. Busy is switched off before the alert is raised.
                if (!string.IsNullOrWhiteSpace(this.LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(this.LogStr, LogType.ERROR);
                    DialogManager.Alert(this.Overlay, this.LogStr);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged only and never alerted; the finally block still resets
                // LogStr and IsBusy.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Builds the checkable column list for one filter target from the app config. Items
        /// display their ColumnName, are grouped by ColumnGroup, and the filter accepts every item.
        /// Any exception is logged and an empty view model with a null owner is returned in place
        /// of the list.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            ItemsControlViewModel<object, DataColumnItem> listVM = null;
            try
            {
                listVM = new ItemsControlViewModel<object, DataColumnItem>(null);
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = item => item.ColumnName,
                    GetItemCategoryDelegate = item => item.ColumnGroup,
                };
                listVM.Filter = item => true;
                listVM.InitiaizeVM();

                // Every check change replaces the config entry for this target with the payloads
                // of all current items and saves the whole app config. The saved list therefore
                // mirrors the list's items, not just the changed one.
                listVM.ItemCheckedChanged += (s, e) =>
                {
                    // Write configuration
                    MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget] = listVM.Items.Select(i => i.Payload).ToList();
                    App.Current.AppSaveConfig();
                };

                // An empty or null config list leaves the view model without items and logs an
                // error instead of loading.
                var dataGridColumnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (dataGridColumnFilterList.IsNullOrEmpty() == false)
                {
                    // After loading, each item's IsSelected and its payload's IsSelected are
                    // copied from config entries with the same ColumnType. Every config entry is
                    // compared, so with duplicates the last match wins: if entries A and B share a
                    // type, with A selected and B not, the item ends unselected.
                    listVM.LoadData(dataGridColumnFilterList, false, true);
                    foreach (var uiItem in listVM.Items)
                    {
                        foreach (var configItem in dataGridColumnFilterList)
                        {
                            if (configItem.ColumnType == uiItem.Payload.ColumnType)
                            {
                                uiItem.Payload.IsSelected = uiItem.IsSelected = configItem.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
            return listVM;
        }


        /// <summary>
        /// Runs after the list has loaded a page of items.
        /// </summary>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM is not null)
            {
                var curTotalCount = SuyonggaTotalInfoListVM.Items.Count();

                // 쿼리성공 페이지 정보 백업
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    // The list's page parameter replaces LastPageQueryParam only when it is
                    // non-null; otherwise the value saved by QueryAsync or an earlier load is
                    // kept.
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }

                // 쿼리성공 시 필터 상태 정보 보관
                if (SuyonggaTotalInfoListVM.AttachedData is ASCompanyStatusByMeterUnitToggleFilterDtoViewModel newToggleFilterDto)
                {
                    // A toggle filter carried back as AttachedData is copied into
                    // QueryParameterVM, so the next QueryAsync builds its query with that filter.
                    QueryParameterVM.ToggleFilterVM = newToggleFilterDto;
                }

                // The status text shows the item count and the literal word AttachedData when data
                // is attached; otherwise the null interpolates as empty text.
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {curTotalCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData is not null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// Logs the collection view's count and each change; OldItems and NewItems are
        /// null-conditional because actions such as Reset carry no item lists.
        /// </summary>
        private void ItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            var itemsCollectionView = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (itemsCollectionView is not null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {itemsCollectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                {
                    var isLoaded = SuyonggaTotalInfoListVM.IsLoaded;
                }
            }
        }

        /// <summary>
        /// Only the first item in the event is used. An event with no items leaves SelectedSuyongga
        /// and the status text unchanged.
        /// </summary>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var item0 = e.Items.FirstOrDefault();
            if (item0 is not null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo = $"{item0.Payload.SuyonggaInfo.SuyonggaTitle}/{item0.Payload.SuyonggaInfo.MeterManId}";
                SelectedSuyongga = item0.Payload;
            }
        }

        /// <summary>
        /// The branch depends on whether the event carries an item, not on the total checked count.
        /// With an item, the popup closes and the target list becomes a ToList snapshot of
        /// CheckedRawItems at that moment.
        /// </summary>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            var item0 = e.Items.FirstOrDefault();
            if (item0 is not null)
            {
                this.ShowASCompanySelectPopUp = false;
                this.AsCompanyTargetSuyonggaList = SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
            }
            else
            {
                // With no item, the target list is emptied. The popup is closed only when the
                // select-all popup flag is off, so in select-all mode it stays open.
                this.AsCompanyTargetSuyonggaList = Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();

                if (IsASCompanySelectAllPopUp == false)
                {
                    this.ShowASCompanySelectPopUp = false;
                }
            }

            // The status text is rebuilt from the titles of all checked items, whichever branch
            // ran above.
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint(false, ",", 1, "항목");

        }

        /// <summary>
        /// Reads the list's CurrentCell rather than the cells in the event. An invalid cell, or a
        /// row that is not a SelectableItemViewModel, leaves item null.
        /// </summary>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string? displanName = null;
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> item = null;
            var cell0 = SuyonggaTotalInfoListVM.CurrentCell;
            if (cell0.IsValid)
            {
                var column = cell0.Column;
                item = cell0.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                isFrozen = column.IsFrozen;
                displayIndex = column.DisplayIndex;
                // Columns without a header, such as template columns, are logged as TemplateCol.
                displanName = column.Header?.ToString() ?? "TemplateCol";
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }

            // SelectedSuyongga follows the current cell only in Cell selection units; in row
            // selection ItemSelectionChanged sets it. An invalid cell here sets it to null.
            if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedSuyongga = item?.Payload;
            }
        }

        /// <summary>
        /// Opens the per-customer overall view with all raw items and the double-clicked row item.
        /// Its extra info filter is set to the last week: on day D it runs from midnight of D minus
        /// 7 to EndOfDay of D. The menu is requested even when RowItem is null.
        /// </summary>
        private void CellDoubleClick(object sender, ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.RowItem;
            var cell0 = e.Cells.FirstOrDefault();
            int displayIndex = -1;
            bool isFrozen = false;
            object? displanName = null;
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> item0 = null;
            if (cell0.IsValid)
            {
                var column = cell0.Column;
                item0 = cell0.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                isFrozen = column.IsFrozen;
                displayIndex = column.DisplayIndex;
                // Unlike the cell handler, the header is kept as an object and not converted to a
                // string before logging.
                displanName = column.Header ?? "TemplateCol";

                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }

            var newFilter = new OverallBySuyonggaQueryParameterDtoViewModel()
            {
                SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                SelectedSuyonggaInfo = item,
            };

            var curSelectedFilter = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
            newFilter.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel()
            {
                StartDate = DateTime.Today.AddDays(-7),
                EndDate = DateTime.Today.EndOfDay(),
            };
            this.Overlay.RequestMenu(MenuType.수용가별종합정보, null, loadParam: newFilter);

            if (item is not null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={item?.SuyonggaInfo.SuyName}");

            }
        }

        /// <summary>
        /// Recomputes the pending bookmark changes after any bookmark status change and refreshes
        /// the apply command.
        /// </summary>
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            var dataItem = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            var dataItem2 = e.AssignBookmarkGroup;
            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={dataItem?.SuyonggaInfo.IsBookmarked} / BookMarkStat={dataItem?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={dataItem2} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // An item counts as dirty only when its flags equal exactly NO with INTERIM_ADD or YES
            // with INTERIM_REMOVE; any other flag combination does not match.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            if (IsDirty == true)
            {
                var dirtyCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                // Where yields deferred queries over RawItems, so each enumeration reads the
                // items' current bookmark flags.
                this.SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                int addCount = SuyonggaInfoListToBookmarkAdd.Count();
                this.SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                int removeCount = SuyonggaInfoListToBookmarkRemove.Count();

                var messages = new List<string>();
                var log = $"- {Res.common_InterestGroup}";
                var all = $"{Res.common_All}: {dirtyCount}";
                string? add = null;
                if (addCount > 0)
                {
                    add = $" / {Res.common_Add}: {addCount}";
                }
                string? remove = null;
                if (removeCount > 0)
                {
                    remove = $" / {Res.common_Delete}: {removeCount}";
                }
                // For example, with 3 dirty items, 2 to add and 1 to remove, this gives "-
                // group(All: 3 / Add: 2 / Delete: 1)" in the localized words. A zero add or remove
                // count drops that segment, because its null interpolates as empty.
                log = $"{log}({all}{add}{remove})";

                messages.Add(log);
                this.IsDirtyMessageList = messages;
            }
            else
            {
                this.IsDirtyMessageList = Enumerable.Empty<string>();
            }

            // Tells the apply command to re-query CanExecute after the dirty state changes; the
            // null-conditional skips this if the command has not been created yet.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }
    }
}
