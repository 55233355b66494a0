/*
 * Factory and event handlers for a dialog view model that shows Suyongga records in a paged,
 * checkable grid. The factory builds a column-filter list from the saved column settings in
 * MainVM.AppConfig and restores each column's selected flag. The grid handlers react to load,
 * collection, selection, check, cell and double-click events of SuyonggaTotalInfoListVM. They
 * attach map data to each loaded row, keep SelectedSuyongga and SelectedTargetSuyonggaList in step
 * with the grid, and write status text into PaginationInfo. The bookmark handler recomputes the
 * pending add and remove sets, the dirty message and whether the apply command can run.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using System.Collections.Specialized;
using System.Data;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Shell;

namespace NorveVio;
public partial class RegisterNewSuyonggaManagementByProjectViewModel : DialogViewModel
{
    //##*********************************************************************************************
    // Delegate Methods
    //##*********************************************************************************************
    //##*********************************************************************************************
    // Filter(DataGridColumnFilterList) 
    public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
    {
        // Any exception while building is logged with its type, message and stack trace, and a new
        // empty view model is returned, so the caller gets a non-null list either way.
        try
        {
            ItemsControlViewModel<object, DataColumnItem> listVM = new();
            listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
            {
                GetItemDisplayNameDelegate = item => item.ColumnName,
                GetItemCategoryDelegate = item => item.ColumnGroup
            };
            // Every column is listed: the CSV/portal column flags the filter here read are not
            // part of DataColumnItem in this program.
            listVM.Filter = item => true;

            listVM.InitiaizeVM();

            // Item Checked Event Callback Delegate
            listVM.ItemCheckedChanged += (sender, e) =>
            {
            };

            // Load Copy of Col Settings
            var dgColItems = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
            // Null or empty settings are logged as an error, and the view model is still returned,
            // initialized but with no data loaded.
            if (!dgColItems.IsNullOrEmpty())
            {
                listVM.LoadData(dgColItems);
                // For Checked 
                foreach (var item in listVM.Items)
                {
                    // Every config entry is compared against every loaded item. With duplicate
                    // ColumnType entries the last match decides, and items with no match keep the
                    // state they were loaded with.
                    foreach (var colInfo in dgColItems)
                    {
                        if (colInfo.ColumnType == item.Payload.ColumnType)
                        {
                            // Both the payload flag and the wrapper flag are set, so the stored
                            // column info and the list's checkbox agree.
                            item.Payload.IsSelected = item.IsSelected = colInfo.IsSelected;
                        }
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
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            return new ItemsControlViewModel<object, DataColumnItem>();
        }

    }
    //##*********************************************************************************************

    //##*********************************************************************************************
    void RunCompleted(object? sender, RunResultEventArgs e)
    {
        LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        var runResult = e.RunResult;
        // Only a failed run is shown to the user; a successful run only writes the log line above.
        if (!runResult.IsSuccess)
        {
            string? errLog = null;
            errLog = runResult.Reason;
            // The alert is raised through BeginInvoke rather than directly, and the local errLog
            // carries the failure reason into that delegate.
            BeginInvoke(() =>
            {
                DialogManager.Alert(Overlay, errLog, null, false, false);
            });
        }
    }

    //##*********************************************************************************************

    //##*********************************************************************************************
    void ItemsLoaded(object? sender, System.EventArgs e)
    {
        LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM!.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        if (SuyonggaTotalInfoListVM is not null)
        {
            var FilteredItemsCount = SuyonggaTotalInfoListVM.Items.Count();
            
            // A null parameter leaves the previous LastPageQueryParam in place.
            if(SuyonggaTotalInfoListVM.PageQueryDelegateParameter is not null)
                LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;

            if (!SuyonggaTotalInfoListVM.Items.IsNullOrEmpty())
            {
                foreach (var item in SuyonggaTotalInfoListVM.Items)
                {
                    var suyonngaInfo = item.Payload.SuyonggaInfo;
                    var meterUnitInfo = item.Payload.MeterUnitInfo;

                    if (meterUnitInfo is not null)
                    {
                        // Falls back from the current coordinate to the original one, then to 0.
                        // For example, GisY=0 and OriginGisY=37.5 give 37.5, and both at 0 or
                        // below give 0. The Y value becomes Latitude and the X value becomes
                        // Longitude.
                        double destGisY = meterUnitInfo.GisY > 0 ? meterUnitInfo.GisY : (meterUnitInfo.OriginGisY > 0 ? meterUnitInfo.OriginGisY : 0);
                        double destGisX = meterUnitInfo.GisX > 0 ? meterUnitInfo.GisX : (meterUnitInfo.OriginGisX > 0 ? meterUnitInfo.OriginGisX : 0);

                        // Only rows that have meter unit info get MapInterOpData; rows without it
                        // keep whatever value they had before.
                        item.MapInterOpData = new MapInterOpViewModel()
                        {
                            PkMain = suyonngaInfo.SuyPkMain,
                            PkSub = suyonngaInfo.SuyPkRm,

                            DisplayNumber = suyonngaInfo.SuyonggaNumber,
                            Title = suyonngaInfo.SuyName,
                            Address = suyonngaInfo.SuyAddr1,
                            Address2 = suyonngaInfo.SuyAddr2,
                            Latitude = destGisY,
                            Longitude = destGisX,
                        };
                    }
                    else
                    {
                        // This runs once per row that lacks meter unit info, so N such rows
                        // produce N log entries and N toasts.
                        string log = $"MeterUnitInfo is NULL";
                        LogUtil.AddLog(log, LogType.ERROR);
                        (ParentViewModel as IOverlay)?.ToastAsync(log, NotiLevel.IMPORTANT);

                    }

                }
            }

            // The count is the one taken before the loop. The trailing marker reads "AttachedData"
            // only when AttachedData is set and is empty otherwise.
            SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {FilteredItemsCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData is not null ? "AttachedData" : null)} ";
        }

    }

    //##*********************************************************************************************
    void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        var itemCollectionView = SuyonggaTotalInfoListVM!.ItemCollectionView;

        // Nothing is logged when the collection view is null. Both switch branches leave state
        // unchanged.
        if (itemCollectionView is not null)
        {
            LogUtil.AddLog($"ItemCollectionChanged / Total Count: {itemCollectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Remove:
                    break;

                default:
                    break;
            }
        }

    }

    //##*********************************************************************************************
    void ItemSelectionChanged(object? sender, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM!.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        // Only the first item in the event is used. An empty selection leaves SelectedSuyongga and
        // PaginationInfo unchanged.
        var firstItem = e.Items.FirstOrDefault();

        if (firstItem is not null)
        {
            SuyonggaTotalInfoListVM.PaginationInfo = $"{firstItem.Payload.SuyonggaInfo.SuyonggaTitle}/{firstItem.Payload.SuyonggaInfo.MeterManId}";
            SelectedSuyongga = firstItem.Payload;
        }
    }

    //##*********************************************************************************************
    void ItemCheckedChanged(object? sender, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

        var firstItem = e.Items.FirstOrDefault();
        // The event's own items only decide whether the list is rebuilt or cleared. The rebuilt
        // list comes from all CheckedRawItems, and ToList takes a snapshot of them at this moment.
        if (firstItem is not null)
        {
            SelectedTargetSuyonggaList = SuyonggaTotalInfoListVM!.CheckedRawItems.ToList();
        }
        else
        {
            SelectedTargetSuyonggaList = [];
        }

        // The status text is built from the titles of all checked items, using "," as the
        // separator and displayItemCount 1.
        SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint(separator: ",", displayItemCount: 1);

    }
    //##*********************************************************************************************
    void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM!.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        int displayIndex = -1;
        bool isFrozen = false;
        string? displayName = null;
        SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>? rowVM = null;

        // The current cell is read from the list view model, not from the event's cell collection.
        var currCell = SuyonggaTotalInfoListVM.CurrentCell;

        if (currCell.IsValid)
        {
            var selectedCol = currCell.Column;
            rowVM = currCell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;

            isFrozen = selectedCol.IsFrozen;
            displayIndex = selectedCol.DisplayIndex;
            // A column without a header is logged as "TemplateCol".
            displayName = selectedCol.Header?.ToString() ?? "TemplateCol";
            LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");

        }

        // Only in cell selection mode does the current cell drive SelectedSuyongga. An invalid
        // current cell, or a row of another type, sets it to null.
        if(SuyonggaTotalInfoListVM.SelectionUnit is DataGridSelectionUnit.Cell)
        {
            SelectedSuyongga = rowVM?.Payload;
        }
       

    }

    //##*********************************************************************************************
    async void CellDoubleClick(object? sender, ItemsControlViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {
        LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM!.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        var rowVM = e.RowItem;
        var currCell = e.Cells.FirstOrDefault();

        if(currCell.IsValid)
        {
            var selectedCol = currCell.Column;

            bool isFrozen = selectedCol.IsFrozen;
            int displayIndex = selectedCol.DisplayIndex;
            var displayName = selectedCol.Header ?? "TemplateCol";
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
        }
        
        if(rowVM is not null)
        {
            LogUtil.AddLog("Selected RowItem By DoubleClick:  SuyName="+ rowVM?.SuyonggaInfo.SuyName);
            // The menu receives the full RawItems list together with the double-clicked row.
            OverallBySuyonggaQueryParameterDtoViewModel remoteTableParams = new OverallBySuyonggaQueryParameterDtoViewModel()
            {
                SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                SelectedSuyonggaInfo = rowVM
            };

            // Overlay is dereferenced with "!", so it must be set before a row is double-clicked.
            // Nothing is requested when the event carries no row item.
            await Overlay!.RequestMenu(MenuType.수용가별종합정보, null, false, null, MenuType.NONE, remoteTableParams);
        }

    }


    //##*********************************************************************************************
    // Bookmark
    void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
    {
        // Reads the selected row only for the log line; it may be null when the toggled row was
        // not selected first.
        var suyongga = SuyonggaTotalInfoListVM!.SelectedItem?.Payload;
        // The selected row read above is used only in this log line and may be null when the
        // toggled row was not selected first.
        var assignBookmarkGroup = e.AssignBookmarkGroup;

        LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={suyongga?.SuyonggaInfo.IsBookmarked} / BookMarkStat={suyongga?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        // The pattern compares against two exact combined values: NO with INTERIM_ADD (a pending
        // add) and YES with INTERIM_REMOVE (a pending remove). A status that carries any extra
        // flag does not match and is not counted as dirty.
        IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat is (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) or (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

        if(IsDirty)
        {

            int dirtyCnt = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat is (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) or (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            // The add and remove sets are assigned as Where queries with no ToList, so they are
            // evaluated against RawItems whenever they are enumerated, not copied here.
            SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat is (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
            int listToBookmarkAddCount = SuyonggaInfoListToBookmarkAdd.Count();
            
            SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat is (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            int listToBookmarkRemove = SuyonggaInfoListToBookmarkRemove.Count();

            List<string> dirtyMessageList = new();

            string itemModifyDateMsg = "- " + Res.common_InterestGroup;

            string ModifiedCntStr;
            string? listToBookmarkAddCountStr=null, listToBookmarkRemoveStr=null;
            ModifiedCntStr = $"{Res.common_All}: {dirtyCnt}";
            if (listToBookmarkAddCount > 0)
            {
                listToBookmarkAddCountStr =$" / {Res.common_Add}: {listToBookmarkAddCount}";
            }
            if(listToBookmarkRemove > 0)
            {
                listToBookmarkRemoveStr = $" / {Res.common_Delete}: {listToBookmarkRemove}";
            }
            // For example, 3 dirty rows made of 2 adds and 1 remove give "- " +
            // Res.common_InterestGroup followed by "(All: 3 / Add: 2 / Delete: 1)", using the Res
            // labels. A zero count leaves its segment null, and a null interpolates as an empty
            // string.
            itemModifyDateMsg += $"({ModifiedCntStr}{listToBookmarkAddCountStr}{listToBookmarkRemoveStr})";
            
            dirtyMessageList.Add(itemModifyDateMsg);

            IsDirtyMessageList = dirtyMessageList;
        }
        else
        {
            // With nothing pending, the message list is replaced with an empty one so no stale
            // message remains.
            IsDirtyMessageList = [];
        }

        // Runs in both branches, so the apply command re-checks whether it can execute after every
        // bookmark change.
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        
    }
    //##*********************************************************************************************



}
