/*
 * Builds and drives the view model behind a paged grid of SuyonggaTotalInfoDtoViewModel rows
 * queried through MainVM.DataQueryAreaSuyonggaHistoryByTax, with hourly readings shown as dynamic
 * date columns and a line chart for the selected row. The constructor wires the
 * ItemsControlViewModel list: ItemsLoaded sizes the dynamic columns, the selection handlers set
 * SelectedSuyongga and rebuild the chart, and a double-click either expands one date into hour
 * columns or opens another menu. QueryAsync hands a first-page parameter to the list's
 * PageQueryCommand, and LastPageQueryParam then follows whichever page the list last loaded.
 * Bookmark changes flow from BookMarkStatusChanged into IsDirty and two pending lists that
 * ApplyInterestSuyonggaCommand acts on. Excel export turns rows into dictionaries built from the
 * columns checked in the shared column filter list.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace NorveVio;

public class RemoteUsagedbyTaxViewModel : DialogViewModel
{
    public RemoteUsagedbyTaxViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "구역사용량(과금) VM";

        // MainVM must be assigned before the list view model is built, because the list's
        // PageQueryDelegate is read from MainVM.DataQueryAreaSuyonggaHistoryByTax at that point.
        MainVM = ViewModelMain.Instance;

        // Reading QueryCommand and ExcelExportCommand here creates the lazily built RelayCommands,
        // so the query panel and this view model hold the same command instances.
        QueryParameterVM = new MeterHistoryByDayHourQueryParameterDtoViewModel(this)
        {
            QueryCommand = QueryCommand,
            ExcelExportCommand = ExcelExportCommand,
        };
        QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.DATETIME, false);
        IsMeterHistoryByDayEnabled = true;
        IsRegisterMemoEnabled = true;
        IsShowMemoEnabled = true;
        IsRegisterASEnabled = true;
        IsExcelExportEnabled = false;


        // In a new instance the backing field has not been assigned yet, so this block builds the
        // list view model and subscribes each of its handlers once.
        if (SuyonggaTotalInfoListVM is null)
        {
            SuyonggaTotalInfoListVM = new ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = (SuyonggaTotalInfoDtoViewModel item) =>
                {
                    return item.SuyonggaInfo.SuyonggaTitle;
                },
                GetItemCategoryDelegate = (SuyonggaTotalInfoDtoViewModel item) =>
                {
                    // Rows are grouped by SuyonggaNumber; a null number is put in the empty-string
                    // category instead of passing null to the list.
                    var category = item.SuyonggaInfo.SuyonggaNumber;
                    return category ?? "";
                },
                BindingPath = "Payload.MeteringResultInfo.MeteringResultItemList",
                PageQueryDelegate = MainVM.DataQueryAreaSuyonggaHistoryByTax,
            };

            // The filter lower-cases both the keyword and SuyonggaTitle and does a substring test,
            // so the keyword "ab" matches the title "xABy"; a blank keyword or a null item lets
            // the row through.
            SuyonggaTotalInfoListVM.Filter = new Predicate<SuyonggaTotalInfoDtoViewModel>((obj) =>
            {

                if (obj is not null)
                {
                    var item = obj;

                    string searchKeyworkd = SuyonggaTotalInfoListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(searchKeyworkd)) return true;

                    searchKeyworkd = searchKeyworkd.ToLower();

                    return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(searchKeyworkd);
                }
                else return true;
            });

            SuyonggaTotalInfoListVM.InitiaizeVM();
            SuyonggaTotalInfoListVM.LoadAsync();

            // Handing ShowMemoCommand to the list lets the list invoke the same
            // CanShowMemo/OnShowMemo pair that this view model exposes.
            SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

            // A failed run shows its Reason in an alert raised through BeginInvoke and clears
            // SelectedDateColumnDisplayName; a successful run does nothing here, and the row work
            // is left to ItemsLoaded.
            SuyonggaTotalInfoListVM.RunCompleted += (object? sender, RunResultEventArgs e) =>
            {
                LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                var runResult = e.RunResult;
                if (!runResult.IsSuccess)
                {
                    string? errLog = null;
                    errLog = runResult.Reason;
                    BeginInvoke(() =>
                    {
                        DialogManager.Alert(Overlay, errLog, null, false, false);
                    });

                    SelectedDateColumnDisplayName = null;
                    return;
                }
            };
            // Runs after each page load. It remembers the parameter the list just used, then scans
            // every row for the largest reading count and the first hour-level date that has
            // readings. The count becomes MeteringResultCountByDay, and through that setter the
            // list's DynamicColumnCount. The headers come from the row that holds the maximum.
            SuyonggaTotalInfoListVM.ItemsLoaded += (object? sender, EventArgs e) =>
            {
                LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");


                if (SuyonggaTotalInfoListVM != null)
                {
                    var count = SuyonggaTotalInfoListVM.Items.Count();


                    if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                    {
                        var queryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                        // Taking the list's own parameter means a page change made inside the
                        // list, and not only a QueryAsync call, updates LastPageQueryParam.
                        LastPageQueryParam = queryParam;
                    }

                    if (!SuyonggaTotalInfoListVM.Items.IsNullOrEmpty())
                    {

                        var dynamicHeaders = Enumerable.Empty<object>();

                        bool isFirstChecked = false;
                        // The count is reset to 0 so that each load starts a new maximum. For rows
                        // with 24, 0 and 48 readings it moves 0 → 24 → 48: headers are built first
                        // from row one and then from row three, and row two is skipped by the
                        // continue.
                        MeteringResultCountByDay = 0;

                        int meterCnt = SuyonggaTotalInfoListVM.Items.Count;

                        foreach (var listItem in SuyonggaTotalInfoListVM.Items)
                        {
                            var infoItem = listItem.Payload.SuyonggaInfo;
                            var meter = listItem.Payload.MeterUnitInfo;
                            MeteringResultDtoViewModel? meteringResultInfo = listItem.Payload.MeteringResultInfo;


                            if (meteringResultInfo != null)
                            {
                                var meterResult = meteringResultInfo.MeteringResultItemList;
                                // A row with no readings clears the highlighted date column,
                                // unless an earlier row has already set it.
                                if (meteringResultInfo.MeteringResultItemListCount <= 0)
                                {
                                    if (isFirstChecked == false)
                                    {
                                        SelectedDateColumnDisplayName = null;
                                    }
                                    continue;
                                }
                                else
                                {
                                    var first = meterResult.First();

                                    // Only hour-level data is accepted. If a row's first reading
                                    // has another DataType, the ArgumentException leaves this
                                    // handler before the headers and PaginationInfo below are set.
                                    if (first.DataType == MeteringResultDataType.HOUR)
                                    {
                                        if (isFirstChecked == false && first.MeteringResultCountByHour > 0)
                                        {
                                            SelectedDateColumnDisplayName = first.MeteringDateTime;
                                            isFirstChecked = true;
                                        }
                                    }
                                    else
                                    {
                                        throw new ArgumentException("DataType is Not HOUR");
                                    }

                                    if (MeteringResultCountByDay < meteringResultInfo.MeteringResultItemListCount)
                                    {
                                        MeteringResultCountByDay = meteringResultInfo.MeteringResultItemListCount;
                                        dynamicHeaders = MeteringResultItemDtoViewModel.MakeDataItemDateTimeHeader(meterResult);
                                    }
                                }
                            }
                        }

                        SuyonggaTotalInfoListVM.DynamicColumnHeaderSequence = dynamicHeaders;
                        // Toggling DynamicColumnNoti always changes its value, so a change
                        // notification is raised even when the header sequence and count match the
                        // previous load.
                        SuyonggaTotalInfoListVM.DynamicColumnNoti = !SuyonggaTotalInfoListVM.DynamicColumnNoti;

                    }

                    SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {count}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : "")} ";
                }
            };

            SuyonggaTotalInfoListVM.ItemCollectionChanged += (object? sender, NotifyCollectionChangedEventArgs e) =>
            {
                var col = SuyonggaTotalInfoListVM.ItemCollectionView;
                if (col != null)
                {
                    LogUtil.AddLog($"ItemCollectionChanged / Total Count: {col.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
                }
            };

            // Only the first item of the change is used. It fills PaginationInfo with its title
            // and MeterManId, becomes SelectedSuyongga and gets a newly built chart. An empty
            // change leaves all of these as they were.
            SuyonggaTotalInfoListVM.ItemSelectionChanged += (object? sender, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e) =>
            {
                LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                var ltem = e.Items.FirstOrDefault();
                if (ltem is not null)
                {
                    SuyonggaTotalInfoListVM.PaginationInfo = $"{ltem.Payload.SuyonggaInfo.SuyonggaTitle}/{ltem.Payload.SuyonggaInfo.MeterManId}";

                    SelectedSuyongga = ltem.Payload;

                    UsageTrendByDayChartVM = SeriesDayChartInit(ltem);
                    UsageTrendByDayChartVM.YaxisVisibleRangeInitialize();
                }
            };

            // Checking rows does not touch SelectedSuyongga. It only rewrites PaginationInfo from
            // the titles of every currently checked item, not just the items in this event.
            SuyonggaTotalInfoListVM.ItemCheckedChanged += (object? sender, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e) =>
            {
                LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

                var forst = e.Items.FirstOrDefault();

                SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();
            };
            // Follows the current cell. In Cell selection mode the cell's row payload becomes
            // SelectedSuyongga, and an invalid current cell, or an item that is not a
            // SelectableItemViewModel row, clears it to null. In other modes only the log is
            // written.
            SuyonggaTotalInfoListVM.SelectedCellCollectionChanged += (object? sender, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e) =>
            {
                LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                var displayIndex = -1;
                var isFrozen = false;
                string? displayName = null;

                SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>? rowItem = null;

                var currentCell = SuyonggaTotalInfoListVM.CurrentCell;
                if (currentCell.IsValid)
                {
                    var column = currentCell.Column;
                    rowItem = currentCell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                    isFrozen = column.IsFrozen;
                    displayIndex = column.DisplayIndex;
                    displayName = column.Header?.ToString() ?? "TemplateCol";

                    LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
                }

                if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
                {
                    SelectedSuyongga = rowItem?.Payload;
                }
            };
            // There are two outcomes. A double-click on a dynamically generated date column
            // expands that date into hour-level sub-columns for every row. A double-click on any
            // other non-template column of a row opens the 수용가별종합정보 menu for that row with the
            // current date range.
            SuyonggaTotalInfoListVM.CellDoubleClick += async (object? sender, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e) =>
            {
                LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                var rowItem = e.RowItem;

                var currentCell = e.Cells.FirstOrDefault();
                var isValid = currentCell.IsValid;
                var column = currentCell.Column;
                var item = currentCell.Item;

                var isFrozen = column.IsFrozen;
                var displayIndex = column.DisplayIndex;
                var displayName = column.Header ?? "TemplateCol";
                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");

                MeteringResultItemDtoViewModel? selectedResult = null;

                // A BindingTemplateColumn that is not flagged as dynamically generated matches
                // neither branch, so a double-click on it only writes the log.
                if (column is DataGridBindingTemplateColumn btc)
                {
                    if (AttachedProperties.GetIsDynamicallyGenerated(btc))
                    {
                        LogUtil.AddLog($"동적생성컬럼: {displayName}");

                        var bindingPath = btc.BindingPath;
                        var bindingExp = btc.BindingExp;

                        if (bindingExp is BindingExpression be)
                        {
                            var target = be.Target;
                            var item1 = be.DataItem;
                            var resolvedSource = be.ResolvedSource;
                            var resolvedSourcePropertyName = be.ResolvedSourcePropertyName;

                            if (target is FrameworkElement fe)
                            {
                                // The bound element's DataContext is the
                                // MeteringResultItemDtoViewModel behind the cell, and its
                                // MeteringDateTime identifies which date column was clicked.
                                selectedResult = fe.DataContext as MeteringResultItemDtoViewModel;

                                if (selectedResult != null)
                                {
                                    var meterDateTime = selectedResult.MeteringDateTime;

                                    IEnumerable<object>? dynamicHeaders = null;
                                    MeteringResultItemDtoViewModel? hourResult = null;
                                    int dynamicColumnCount = 0;

                                    // For each row, the HOUR reading at the same date supplies
                                    // DataByHour, which replaces the list in that row's
                                    // MeteringResultSubInfo; a row with no match keeps its earlier
                                    // sub-info. Headers come from the first matching row, while
                                    // dynamicColumnCount is overwritten on each match and ends as
                                    // the last match's count.
                                    foreach (var listItem in SuyonggaTotalInfoListVM.Items)
                                    {
                                        var meteringResultInfo = listItem.Payload.MeteringResultInfo;
                                        var meteringResultSubInfo = listItem.Payload.MeteringResultSubInfo;


                                        if (meteringResultInfo is not null)
                                        {
                                            var meterResult = meteringResultInfo.MeteringResultItemList;
                                            var meterResultCount = meteringResultInfo.MeteringResultItemListCount;
                                            if (!meterResult.IsNullOrEmpty())
                                            {
                                                hourResult = meterResult.Where(i => i.DataType == MeteringResultDataType.HOUR && i.MeteringDateTime == meterDateTime).FirstOrDefault();

                                                if (hourResult != null && hourResult.DataType == MeteringResultDataType.HOUR && !hourResult.DataByHour.IsNullOrEmpty())
                                                {
                                                    var dynHourResult = hourResult.DataByHour;

                                                    meteringResultSubInfo.DataType = MeteringResultDataType.HOUR;
                                                    meteringResultSubInfo.PatternValidRange = rowItem.MeteringResultInfo.PatternValidRange;
                                                    meteringResultSubInfo.MeteringResultItemList = dynHourResult.ToList();

                                                    dynamicColumnCount = dynHourResult.Count();

                                                    if (dynamicHeaders == null)
                                                    {
                                                        dynamicHeaders = MeteringResultItemDtoViewModel.MakeDataItemDateTimeHeader(dynHourResult);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    SuyonggaTotalInfoListVM.DynamicColumnCount2 = dynamicColumnCount;
                                    SuyonggaTotalInfoListVM.DynamicColumnHeaderSequence2 = dynamicHeaders;
                                    // These are the second set of dynamic column properties,
                                    // separate from the set that ItemsLoaded fills. Flipping Noti2
                                    // forces a change notification even when the values repeat.
                                    SuyonggaTotalInfoListVM.DynamicColumnNoti2 = !SuyonggaTotalInfoListVM.DynamicColumnNoti2;

                                    // After the loop, hourResult holds the lookup from the last
                                    // row that had readings. The clicked date therefore stays
                                    // highlighted only when that row had a match; otherwise the
                                    // highlight is cleared.
                                    if (hourResult != null)
                                    {
                                        SelectedDateColumnDisplayName = meterDateTime;
                                    }
                                    else
                                    {
                                        SelectedDateColumnDisplayName = null;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (rowItem != null)
                {
                    // The parameter has the same shape as in OnMeterHistoryByDayPerSuyongga: every
                    // raw row plus the clicked row, and a date filter whose StartDate and EndDate
                    // are taken from the current query filter.
                    var parameter = new OverallBySuyonggaQueryParameterDtoViewModel()
                    {
                        SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                        SelectedSuyonggaInfo = rowItem,
                    };


                    var queryDateFilter = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;

                    parameter.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true, null)
                    {
                        StartDate = queryDateFilter.StartDate,
                        EndDate = queryDateFilter.EndDate,
                    };

                    await Overlay.RequestMenu(MenuType.수용가별종합정보, null, false, null, default, parameter);
                }
            };

            // Recomputes the pending bookmark state from every raw row, not only from the row that
            // changed. A row counts as pending only when its BookMarkStat equals exactly
            // NO|INTERIM_ADD, to be added, or YES|INTERIM_REMOVE, to be removed; any other flag
            // combination counts as settled.
            SuyonggaTotalInfoListVM.BookMarkStatusChanged += (object? sender, BookMarkStatusChangedEventArgs e) =>
            {
                var item = SuyonggaTotalInfoListVM.SelectedItem?.Payload;

                var assign = e.AssignBookmarkGroup;
                LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={item?.SuyonggaInfo.IsBookmarked} / BookMarkStat={item?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assign} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                if (IsDirty)
                {
                    var count = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                    // The add list must be assigned before the remove list, because the add setter
                    // sets ShowBookMarkGroupPopup and the remove setter reads it. With 0 adds and
                    // 2 removes the popup flag becomes false and HasOnlyRemoveItems true; with 1
                    // add and 2 removes it is the other way round.
                    SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                    var addCount = SuyonggaInfoListToBookmarkAdd.Count();
                    // Both lists are deferred Where queries over RawItems, so each later
                    // enumeration, such as the delete call or the Union in
                    // OnApplyInterestSuyongga, re-reads the BookMarkStat values current at that
                    // moment.
                    SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                    var removeCount = SuyonggaInfoListToBookmarkRemove.Count();

                    // The message reads "- <group>(<All>: 3 / <Add>: 1 / <Delete>: 2)". The add or
                    // delete part is left out when its count is 0, so 0 adds and 2 removes give
                    // "(<All>: 2 / <Delete>: 2)".
                    List<string> dirtyMessageList = new();
                    var msg = $"- {Res.common_InterestGroup}";
                    var allcount = $"{Res.common_All}: {count}";
                    string? addCount2 = null;
                    string? removeCount2 = null;
                    if (addCount > 0)
                    {
                        addCount2 = $" / {Res.common_Add}: {addCount}";
                    }
                    if (removeCount > 0)
                    {
                        removeCount2 = $" / {Res.common_Delete}: {removeCount}";
                    }
                    msg += $"({allcount}{addCount2}{removeCount2})";
                    dirtyMessageList.Add(msg);
                    IsDirtyMessageList = dirtyMessageList;
                }
                else
                {
                    // With nothing pending only the message list is emptied. The two pending lists
                    // and the popup flags keep their last assignment, although the deferred lists
                    // now enumerate as empty.
                    IsDirtyMessageList = [];
                }

                // CanApplyInterestSuyongga reads IsDirty, so the command is told to re-query
                // CanExecute. The ?. skips the call while the command has not been created yet.
                _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
            };

            SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        }

        // One column filter list instance is shared. The column selector displays it, and Excel
        // export reads its CheckedItems to decide which columns each exported row gets.
        DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.구역사용량조회_과금);
        ColumnSelectorVM = new ColumnSelectorViewModel(this)
        {
            DataGridColumnFilterListVM = DataGridColumnFilterListVM
        };
        // Creates an empty per-menu settings dictionary on the shared main view model only when
        // none exists, so any existing entries are kept.
        if (MainVM.SettingByMenuDict == null)
        {
            MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
        }
    }


    public ViewModelMain MainVM { get; init; }
    public UserItemInfo? UserInfo { get; set; }
    public SettingByMenu? MenuSetting { get; set; }


    private MeterHistoryByDayHourQueryParameterDtoViewModel _queryParameterVM;
    public MeterHistoryByDayHourQueryParameterDtoViewModel QueryParameterVM
    {
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value);
    }


    private ColumnSelectorViewModel _columnSelectorVM;
    public ColumnSelectorViewModel ColumnSelectorVM
    {
        get => _columnSelectorVM;
        set => SetProperty(ref _columnSelectorVM, value);
    }

    private bool _columnSelectorVisible = false;
    public bool ColumnSelectorVisible
    {
        get => _columnSelectorVisible;
        set => SetProperty(ref _columnSelectorVisible, value);
    }

    private bool _showBookMarkGroupPopup = false;
    public bool ShowBookMarkGroupPopup
    {
        get => _showBookMarkGroupPopup;
        set => SetProperty(ref _showBookMarkGroupPopup, value);
    }

    private bool _hasOnlyRemoveItems = false;
    public bool HasOnlyRemoveItems
    {
        get => _hasOnlyRemoveItems;
        set => SetProperty(ref _hasOnlyRemoveItems, value);
    }

    private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkAdd;
    /// <summary>
    /// The popup flag follows this list only when SetProperty reports a change: a non-empty list
    /// shows the bookmark group popup, and an empty or null list hides it.
    /// </summary>
    public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkAdd
    {
        get => _suyonggaInfoListToBookmarkAdd;
        set
        {
            var response = SetProperty(ref _suyonggaInfoListToBookmarkAdd, value);
            if (response)
            {
                if (_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
                {
                    ShowBookMarkGroupPopup = false;
                }
                else
                {
                    ShowBookMarkGroupPopup = true;
                }
            }
        }
    }
    private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkRemove;
    /// <summary>
    /// HasOnlyRemoveItems becomes true only when removals exist and ShowBookMarkGroupPopup is
    /// false, that is, when the last add-list assignment held no additions. OnApplyInterestSuyongga
    /// then deletes directly instead of opening the 관심그룹 menu.
    /// </summary>
    public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkRemove
    {
        get => _suyonggaInfoListToBookmarkRemove;
        set
        {
            var response = SetProperty(ref _suyonggaInfoListToBookmarkRemove, value);
            if (response)
            {
                if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                {
                    HasOnlyRemoveItems = false;
                }
                else
                {
                    HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                }
            }
        }
    }

    private bool _isExcelExportEnabled = true;
    public bool IsExcelExportEnabled
    {
        get => _isExcelExportEnabled;
        set => SetProperty(ref _isExcelExportEnabled, value);
    }

    private bool _isShowMemoEnabled;
    public bool IsShowMemoEnabled
    {
        get => _isShowMemoEnabled;
        set => SetProperty(ref _isShowMemoEnabled, value);
    }

    private bool _isRegisterMemoEnabled;
    public bool IsRegisterMemoEnabled
    {
        get => _isRegisterMemoEnabled;
        set => SetProperty(ref _isRegisterMemoEnabled, value);
    }

    private bool _isMeterHistoryByDayEnabled;
    public bool IsMeterHistoryByDayEnabled
    {
        get => _isMeterHistoryByDayEnabled;
        set => SetProperty(ref _isMeterHistoryByDayEnabled, value);
    }

    private bool _isRegisterASEnabled;
    public bool IsRegisterASEnabled
    {
        get => _isRegisterASEnabled;
        set => SetProperty(ref _isRegisterASEnabled, value);
    }

    private bool _isInstallDoneManagementEnabled;
    public bool IsInstallDoneManagementEnabled
    {
        get => _isInstallDoneManagementEnabled;
        set => SetProperty(ref _isInstallDoneManagementEnabled, value);
    }

    private bool _isInstallChangeManagementEnabled;
    public bool IsInstallChangeManagementEnabled
    {
        get => _isInstallChangeManagementEnabled;
        set => SetProperty(ref _isInstallChangeManagementEnabled, value);
    }

    private bool _isRemoteUnitDumpAsNotAvailableEnabled;
    public bool IsRemoteUnitDumpAsNotAvailableEnabled
    {
        get => _isRemoteUnitDumpAsNotAvailableEnabled;
        set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
    }

    private bool _isRemoteUnitDumpAsLostEnabled;
    public bool IsRemoteUnitDumpAsLostEnabled
    {
        get => _isRemoteUnitDumpAsLostEnabled;
        set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
    }

    private bool _isRemoteUnitInstallCancelRetrieveEnabled;
    public bool IsRemoteUnitInstallCancelRetrieveEnabled
    {
        get => _isRemoteUnitInstallCancelRetrieveEnabled;
        set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
    }



    private bool _hasSingleSuyongga;
    private ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>? _suyonggaTotalInfoListVM;

    public ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>? SuyonggaTotalInfoListVM
    {
        get => _suyonggaTotalInfoListVM;
        set => SetProperty(ref _suyonggaTotalInfoListVM, value);
    }
    private string _selectedSuyonggaDisplayName = "";
    private SuyonggaTotalInfoDtoViewModel? _selectedSuyongga;
    /// <summary>
    /// When Items holds exactly one row, the getter replaces the field with the first of RawItems
    /// and returns it without raising a change notification. On a real change, the setter updates
    /// SelectedSuyonggaDisplayName and pushes the row to MainWindowSubPanelVM.
    /// </summary>
    public SuyonggaTotalInfoDtoViewModel? SelectedSuyongga
    {
        get
        {
            if (HasSingleSuyongga == true)
            {
                _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
            }

            return _selectedSuyongga;
        }
        set
        {
            var response = SetProperty(ref _selectedSuyongga, value);
            if (response)
            {
                var count = SuyonggaTotalInfoListVM.SelectedItemIndex;
                var displayName = _selectedSuyongga?.SuyonggaInfo.SuyonggaTitle;

                SelectedSuyonggaDisplayName = displayName;
                MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
            }
        }
    }

    /// <summary>
    /// HasSingleSuyongga and HasNoSuyongga are computed from Items on every read and raise no
    /// change notification of their own.
    /// </summary>
    public bool HasSingleSuyongga
    {
        get
        {
            _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;

            return _hasSingleSuyongga;
        }
    }
    public bool HasNoSuyongga => SuyonggaTotalInfoListVM.Items.Count <= 0;

    private PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>? _lastPageQueryParam;
    public PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>? LastPageQueryParam
    {
        get => _lastPageQueryParam;
        set => SetProperty(ref _lastPageQueryParam, value);
    }
    private ItemsControlViewModel<object, DataColumnItem>? _dataGridColumnFilterListVM;
    public ItemsControlViewModel<object, DataColumnItem>? DataGridColumnFilterListVM
    {
        get => _dataGridColumnFilterListVM;
        set => SetProperty(ref _dataGridColumnFilterListVM, value);
    }
    private IEnumerable<DataColumnType>? _checkedDataGridColumnTypeList;
    public IEnumerable<DataColumnType>? CheckedDataGridColumnTypeList
    {
        get => _checkedDataGridColumnTypeList;
        set => SetProperty(ref _checkedDataGridColumnTypeList, value);
    }

    public string SelectedSuyonggaDisplayName
    {
        get => _selectedSuyonggaDisplayName;
        set => SetProperty(ref _selectedSuyonggaDisplayName, value);
    }
    private DateTime? _selectedDateColumnDisplayName;
    /// <summary>
    /// Holds the highlighted date column as a DateTime. ItemsLoaded or a date double-click sets it,
    /// and it becomes null after a failed run or when no matching hourly reading is found.
    /// </summary>
    public DateTime? SelectedDateColumnDisplayName
    {
        get => _selectedDateColumnDisplayName;
        set => SetProperty(ref _selectedDateColumnDisplayName, value);
    }

    private int _meteringResultCountByDay;
    /// <summary>
    /// Each changed value is copied into the list's DynamicColumnCount, so when ItemsLoaded sizes
    /// this property it also sizes the grid's dynamic columns. Nothing is copied while the list
    /// view model is null.
    /// </summary>
    public int MeteringResultCountByDay
    {
        get => _meteringResultCountByDay;
        set
        {
            var changed = SetProperty(ref _meteringResultCountByDay, value);

            if (changed && SuyonggaTotalInfoListVM != null)
            {
                SuyonggaTotalInfoListVM.DynamicColumnCount = _meteringResultCountByDay;
            }
        }
    }

    private SeriesChartViewModel _usageTrendByDayChartVM;
    public SeriesChartViewModel UsageTrendByDayChartVM
    {
        get => _usageTrendByDayChartVM;
        set => SetProperty(ref _usageTrendByDayChartVM, value);
    }

    /// <summary>
    /// Holds the Excel export rows, one dictionary per exported row. It is replaced at the start of
    /// each export and filled from parallel loops under a lock on the list itself.
    /// </summary>
    private List<Dictionary<string, string>> _dics = new();
    public List<Dictionary<string, string>> dics
    {
        get => _dics;
        set => SetProperty(ref _dics, value);
    }

    private RelayCommand<object>? _selectColumnCommand;
    private RelayCommand<object>? _applyInterestSuyonggaCommand;
    private RelayCommand<object>? _showMemoCommand;
    private RelayCommand<object>? _excelExportCommand;
    private RelayCommand<object>? _queryCommand;
    private RelayCommand<object>? _meterHistoryByDayPerSuyonggaCommand;
    private RelayCommand<object>? _originalCommunicationAnalysisCommand;
    private RelayCommand<object>? _registerMemoCommand;
    private RelayCommand<object>? _registerASCommand;
    private RelayCommand<object>? _registerASHistoryCommand;
    /// <summary>
    /// Each command is created on first read and cached in its field, so every later read,
    /// including the constructor's, returns the same instance.
    /// </summary>
    public ICommand SelectColumnCommand => _selectColumnCommand ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn);
    public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ??= new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga);
    public ICommand ShowMemoCommand => _showMemoCommand ??= new RelayCommand<object>(OnShowMemo, CanShowMemo);
    public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
    public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
    public ICommand MeterHistoryByDayPerSuyonggaCommand => _meterHistoryByDayPerSuyonggaCommand ??= new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga);
    public ICommand OriginalCommunicationAnalysisCommand => _originalCommunicationAnalysisCommand ??= new RelayCommand<object>(OnOriginalCommunicationAnalysis, CanOriginalCommunicationAnalysis);
    public ICommand RegisterMemoCommand => _registerMemoCommand ??= new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo);
    public ICommand RegisterASCommand => _registerASCommand ??= new RelayCommand<object>(OnRegisterAS, CanRegisterAS);
    public ICommand RegisterASHistoryCommand => _registerASHistoryCommand ??= new RelayCommand<object>(OnRegisterASHistory, CanRegisterASHistory);

    #region RelayCommand

    private bool CanSelectColumn(object? obj)
    {
        return true;
    }
    private void OnSelectColumn(object? obj)
    {
        try
        {
            var canExecute = CanSelectColumn(obj);
            if (canExecute == false)
            {
                return;
            }

            LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");

            LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
            // Each execution flips the selector's visibility, so the same command both opens and
            // closes it.
            ColumnSelectorVisible = !ColumnSelectorVisible;

            var okClk = ColumnSelectorVM.DataGridColumnFilterListVM;

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }

    // 구역사용량조회_Chrt
    private bool CanApplyInterestSuyongga(object? obj)
    {
        // The command is enabled only while BookMarkStatusChanged has found at least one pending
        // add or remove.
        if (IsDirty == true)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// The path is chosen from the flags set by the pending-list setters. When only removals are
    /// pending they are deleted on the server at once; when additions are pending, the combined add
    /// and remove rows are passed to the 관심그룹 menu.
    /// </summary>
    private async void OnApplyInterestSuyongga(object? obj)
    {
        try
        {
            var canExecute = CanApplyInterestSuyongga(obj);
            if (canExecute == false)
            {
                return;
            }


            LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

            string? errorLog = null;

            if (HasOnlyRemoveItems)
            {
                LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", logType: LogType.DEBUG);
                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");
                    // The DELETE request covers every pending removal. A successful result can
                    // still list failures; these raise an alert with both counts but do not stop
                    // the reload message.
                    var result = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true, true);

                    if (result.QueryResult.IsSuccess == true)
                    {
                        var response = result.ResultData;
                        var successList = response.SuccessList;
                        var failList = response.FailList;
                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                        if (failList.Any())
                        {
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                        }

                        var dirtyTypeList = new List<MenuType>
                        {
                            MenuType.구역사용량조회_과금,
                            MenuType.관심그룹,
                        };
                        // The message names both this menu and 관심그룹 as needing a reload, with this
                        // menu as its target. Distinct has no effect on the two different entries.
                        var messageObject = new DataReloadRequestMessageWithTarget<MenuType>(dirtyTypeList.Distinct().ToList(), MenuType.구역사용량조회_과금);

                        MessagingService.SendMessage(messageObject);
                    }
                    else
                    {
                        var runResult = result.QueryResult;
                        // The error text joins the call's ErrorLog, result code, error code
                        // display and reason. It is logged and then shown in an alert through
                        // BeginInvoke.
                        errorLog = result.ErrorLog + $"\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";

                        LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                        BeginInvoke(() =>
                        {
                            DialogManager.Alert(Overlay, errorLog, null, false, false);
                        });
                    }

                    progress?.Report($"{Res.common_Delete}: {Res.common_End}");

                }, Res.common_BookmarkSuyongga);
            }
            else if (ShowBookMarkGroupPopup)
            {
                // Union drops duplicates, so a row found in both lists is sent once. An empty
                // union throws TargetParameterCountException, which the catch below only logs.
                var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                if (bookmarkTargetItems.Count() <= 0)
                {
                    throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                }

                LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", logType: LogType.DEBUG);
                MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.구역사용량조회_과금, bookmarkTargetItems);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }


    private bool CanShowMemo(object? obj)
    {
        // Accepts either a non-empty collection of rows or a single row. Anything else, including
        // null, disables the command.
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
        {
            if (!items.IsNullOrEmpty())
            {
                return true;
            }
        }

        else if (obj is SuyonggaTotalInfoDtoViewModel item)
        {
            return true;
        }

        return false;
    }
    private async void OnShowMemo(object? obj)
    {
        try
        {

            var canExecute = CanShowMemo(obj);
            if (canExecute == false)
            {
                return;
            }

            LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

            // For a collection argument its contents are not used: the checked rows decide, and
            // exactly one must be checked. A single-row argument is used directly. In both cases
            // the memo view opens only when the row's memo is valid; otherwise a toast says no
            // memo is registered.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
            {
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

                var cItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                if (cItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                {
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: cItem);
                }
                else
                {
                    MainVM.ToastAsync("등록된 메모가 없습니다!");
                }
            }
            else if (obj is SuyonggaTotalInfoDtoViewModel item)
            {
                if (item.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                {
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: item);
                }
                else
                {
                    MainVM.ToastAsync("등록된 메모가 없습니다!");
                }
            }
            else MainVM.ToastAsync(Res.common_NoSelectedItems);

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }

    // 구역사용량조회
    private bool CanExcelExport(object? obj)
    {
        return true;
    }
    /// <summary>
    /// This exports to Excel. OK exports the rows currently loaded. Apply queries every page from
    /// the server and exports all of them.
    /// </summary>
    private async void OnExcelExport(object? obj)
    {
        try
        {
            var canExecute = CanExcelExport(obj);
            if (canExecute == false)
            {
                return;
            }

            // With no loaded rows a toast is shown and the method returns before IsBusy is set.
            if (SuyonggaTotalInfoListVM.Items.Count() == 0)
            {
                Overlay.ToastAsync("조회된 이력정보가 없습니다.");
                return;
            }
            LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

            IsBusy = true;
            // Replacing dics at the start of each export keeps rows from an earlier export out of
            // this one.
            dics = new List<Dictionary<string, string>>();

            // In this code OK leads to the current-rows branch and APPLY to the all-pages branch.
            // Any other result, such as 취소, skips both and only resets IsBusy.
            DialogReturnType? isOK = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, isDefault: false, altButtonTextList: ["현재", "전체", "취소"]);
            if (isOK.Value == DialogReturnType.OK)
            {

                await RunActionInProgressAsync(async progress =>
                {
                    // An empty path from the save dialog ends the export before any rows are
                    // built.
                    string exportFileFullPath = ObvoTo.UtilExcel.OpenExcelSaveDialog("구역사용량조회_과금_현재");

                    if (string.IsNullOrEmpty(exportFileFullPath)) return;

                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
                    progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_Begin}");

                    // Each loaded row's payload becomes one dictionary: the columns checked in the
                    // column selector are added first, then the fixed columns that FixColumnAdd
                    // adds for this menu.
                    Parallel.ForEach(SuyonggaTotalInfoListVM.Items.Select(c => c.Payload).OrderBy(c => c.SuyonggaInfo.SuyonggaNumber), row =>
                    {
                        Dictionary<string, string> dic = new Dictionary<string, string>();

                        if (ColumnSelectorVM != null) { dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault())); }

                        ExcelConvertManager.FixColumnAdd(MenuType.구역사용량조회_과금, dic, row);

                        // dicsLock에 잠금 순서 항상 유의
                        lock (dics)
                        {
                            // Parallel.ForEach runs the body on several threads and List<T> does
                            // not support concurrent Add calls, so the add happens only inside the
                            // lock.
                            dics.Add(dic);
                        }
                    });

                    DataTable dataTable = ObvoTo.UtilExcel.ConvertToDataTable(dics);

                    Dictionary<string, string> additionalHeaders = new Dictionary<string, string>();
                    // The extra header records the query period as the start and end dates, each
                    // formatted yyyy-MM-dd, joined by a hyphen.
                    additionalHeaders.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));

                    ObvoTo.UtilExcel.PagingExcelExport(exportFileFullPath, "구역사용량조회_과금", additionalHeaders, dataTable);
                    progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_End}");
                });
            }
            else if (isOK.Value == DialogReturnType.APPLY)
            {
                // The all-pages branch runs under MainVM's progress runner and queries through
                // MainVM.DataQueryMeterHistoryByDay with a page size of 500, independent of the
                // pages the list has loaded.
                await MainVM.RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
                    progress?.Report($"{FensaTia.Localization.Res.common_Begin}");
                    string exportFileFullPath = ObvoTo.UtilExcel.OpenExcelSaveDialog($"구역사용량조회_과금_전체");

                    if (string.IsNullOrEmpty(exportFileFullPath)) return;

                    // totalpage rounds up: 1,234 items / 500 = 2.468 → 3, so Range(1, 3) requests
                    // pages 1, 2 and 3. A total of 0 gives an empty range and no requests.
                    var totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500.0);
                    var pages = Enumerable.Range(1, totalpage);
                    foreach (var page in pages)
                    {

                        // Uses DesignatedPage with the loop's page number and 500, the same
                        // divisor used for totalpage, and sets AsAsync to true.
                        var param = new PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, page, 500, QueryParameterVM)
                        {
                            AsAsync = true,
                        };



                        progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");
                        // Each page is fetched with a copy of the current query parameters. A page
                        // that fails stops the export with an alert, and no file is written.
                        var qResult = await MainVM.DataQueryMeterHistoryByDay(param);

                        if (!qResult.QueryResult.IsSuccess)
                        {
                            string errLog = $"{qResult.ErrorLog}\r\n- {qResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {qResult.QueryResult.ResultErrorCodeDisplay})\r\n- {qResult.QueryResult.Reason}";
                            LogUtil.AddLog(errLog, logType: LogType.ERROR);
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {page}/{totalpage}\r\n{errLog}", null, false, false));
                            return;
                        }
                        if (qResult.QueryResult.IsSuccess)
                        {
                            IEnumerable<SuyonggaTotalInfoDtoViewModel> result = qResult.ResultData.Items;

                            LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", logType: LogType.ERROR);
                            // A page that returns no rows adds nothing to dics but does not stop
                            // the loop.
                            if (!result.IsNullOrEmpty())
                            {
                                Parallel.ForEach(result, row =>
                                {
                                    Dictionary<string, string> dic = new Dictionary<string, string>();

                                    if (ColumnSelectorVM != null) { dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault())); }

                                    ExcelConvertManager.FixColumnAdd(MenuType.구역사용량조회_과금, dic, row);

                                    // dicsLock에 잠금 순서 항상 유의
                                    lock (dics)
                                    {
                                        dics.Add(dic);
                                    }
                                });
                            }
                        }

                        // Every page is followed by a 100 ms pause, so a three-page export waits
                        // about 300 ms in total before the file is written.
                        await Task.Delay(100);
                    }

                    progress?.Report($"엑셀파일로 저장중...");
                    await Task.Delay(10);
                    // The rows from all pages are converted and written once, after the loop has
                    // fetched every page.
                    DataTable dataTable = await ObvoTo.UtilExcel.ConvertToDataTableAsync(dics);
                    await ObvoTo.UtilExcel.AllRowExcelExport(dataTable, exportFileFullPath, $"구역사용량조회_일");
                });
            }
            // IsBusy is turned back off when either branch, or a declined choice, completes
            // normally.
            IsBusy = false;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }


    private bool CanQuery(object? obj)
    {
        return true;
    }
    /// <summary>
    /// Calls QueryAsync with no argument. Any exception from the query passes through QueryAsync's
    /// finally and ends up in this catch, where it is only logged.
    /// </summary>
    private async void OnQuery(object? obj)
    {
        try
        {
            var canExecute = CanQuery(obj);
            if (canExecute == false)
            {
                return;
            }

            LogUtil.AddLog($"조회: obj={obj}");

            #region MeterHistoryByDay
            // (An extra year-month filter group (1, 3) was set here on QueryFilterVM.ExtraFilterGroupItem;
            // that member and its QueryFilterGroupDtoViewModel exist nowhere and nothing reads them.)
            #endregion

            await QueryAsync(null);

            var currParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter; // query parameter 참조

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }


    // 구역사용량조회_Chrt
    private bool CanMeterHistoryByDayPerSuyongga(object? obj)
    {
        // Requires a non-empty collection argument; the handler then works from the checked rows
        // instead of the argument.
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
        {
            if (!items.IsNullOrEmpty())
            {
                return true;
            }
        }

        return false;
    }
    private async void OnMeterHistoryByDayPerSuyongga(object? obj)
    {
        try
        {

            var canExecute = CanMeterHistoryByDayPerSuyongga(obj);
            if (canExecute == false)
            {
                return;
            }

            LogUtil.AddLog($" 일단위 수용가 검침이력: obj={obj}");

            // Exactly one checked row is required. Zero rows or several rows end with a toast.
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

            var itm = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

            // The target menu receives every raw row plus the checked one, together with a date
            // filter taken from the current query's StartDate and EndDate.
            var parameter = new OverallBySuyonggaQueryParameterDtoViewModel()
            {
                SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                SelectedSuyonggaInfo = itm,
            };

            var queryDateFilter = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;

            parameter.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true, null)
            {
                StartDate = queryDateFilter.StartDate,
                EndDate = queryDateFilter.EndDate,
            };

            await Overlay.RequestMenu(MenuType.수용가별종합정보, null, false, null, default, parameter);

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }

    // 구역사용량조회_Chrt
    private bool CanOriginalCommunicationAnalysis(object? obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
        {
            if (!items.IsNullOrEmpty())
            {
                return true;
            }
        }

        return false;
    }
    private async void OnOriginalCommunicationAnalysis(object? obj)
    {
        try
        {
            var canExecute = CanOriginalCommunicationAnalysis(obj);
            if (canExecute == false)
            {
                return;
            }


            // Uses the same single-checked-row rule as OnMeterHistoryByDayPerSuyongga before
            // opening 통신원본분석.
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

            var itm = SuyonggaTotalInfoListVM.CheckedRawItems.First();

            LogUtil.AddLog($"통신원본 분석: obj={obj}");


            // Passes this view model and the single checked row, as loadParam, to the 통신원본분석 menu.
            await Overlay.RequestMenu(MenuType.통신원본분석, this, loadParam: itm);


        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }

    private bool CanRegisterMemo(object? obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
        {
            if (!items.IsNullOrEmpty())
            {
                return true;
            }
        }

        return false;
    }

    private async void OnRegisterMemo(object? obj)
    {
        try
        {
            var canExecute = CanRegisterMemo(obj);
            if (canExecute == false)
            {
                return;
            }

            LogUtil.AddLog($"메모등록: obj={obj}");

            // Every row in the argument is passed together to the memo registration menu.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> _selectedItems)
            {
                await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: _selectedItems);
            }
            else Overlay.ToastAsync(Res.common_NoSelectedItems);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }


    private bool CanRegisterAS(object? obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
        {
            if (!items.IsNullOrEmpty())
            {
                return true;
            }
        }

        return false;
    }

    private async void OnRegisterAS(object? obj)
    {
        try
        {

            var canExecute = CanRegisterAS(obj);
            if (canExecute == false)
            {
                return;
            }

            LogUtil.AddLog($"AS접수: obj={obj}");

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> _selectedItems)
            {
                // The rows are paired with EditModeType.NEW in a tuple that serves as the load
                // parameter. More than one row is allowed for 접수.
                var tupelData = (_selectedItems, EditModeType.NEW);
                if (_selectedItems.IsNullOrEmpty()) { Overlay.ToastAsync(Res.common_NoSelectedItems); return; }

                await Overlay.RequestMenu(MenuType.AS요청게시판_접수, loadParam: tupelData);
            }
            else Overlay.ToastAsync(Res.common_NoSelectedItems);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }


    private bool CanRegisterASHistory(object? obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
        {
            if (!items.IsNullOrEmpty())
            {
                return true;
            }
        }

        return false;
    }

    private async void OnRegisterASHistory(object? obj)
    {
        try
        {
            var canExecute = CanRegisterASHistory(obj);
            if (canExecute == false)
            {
                return;
            }

            LogUtil.AddLog($"AS이력등록: obj={obj}");

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> _selectedItems)
            {
                var tupelData = (_selectedItems, EditModeType.NEW);
                if (_selectedItems.IsNullOrEmpty()) { Overlay.ToastAsync(Res.common_NoSelectedItems); return; }
                // Unlike 접수, history registration takes exactly one row from the argument.
                if (_selectedItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                await Overlay.RequestMenu(MenuType.AS요청게시판_이력등록, loadParam: tupelData);
            }
            else Overlay.ToastAsync(Res.common_NoSelectedItems);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }

    #endregion

    #region Implement Override and Interface Method


    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);
    }

    public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.ReLoadAsync(LoadParam, caller);
    }

    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);
        // MessagingService is assigned after the base call. OnApplyInterestSuyongga sends its
        // reload request through it.
        MessagingService = MessagingManager.Instance;
    }


    public override void Destroyed()
    {
        base.Destroyed();
    }

    /// <summary>
    /// Starts a new query from page 1. The parameter is stored as LastPageQueryParam before the
    /// list's PageQueryCommand runs it on a thread-pool thread through Task.Run. The finally clears
    /// LogStr and IsBusy even when the query throws; the exception itself is not caught here.
    /// </summary>
    public async Task QueryAsync(object? loadParam)
    {
        try
        {
            await RunActionInProgressAsync(async progress =>
            {
                progress?.Report($"{Res.common_Begin ?? ""}");

                // Uses InitPage with page 1 and 100 as the size argument, built from the current
                // QueryParameterVM.
                PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> queryParam =
                 new PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100
                 , QueryParameterVM)
                {
                    AsAsync = false
                };

                LastPageQueryParam = queryParam;

                await Task.Run(() =>
                {
                    SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                });
                progress?.Report($"{Res.common_End ?? ""}");
            });
        }
        finally
        {
            LogStr = string.Empty;
            IsBusy = false;
        }
    }
    #endregion

    #region Method

    /// <summary>
    /// Builds a new chart for one row: a date-time X axis, a numeric Y axis on the right, two line
    /// series over the row's readings (usage and usage pattern) that share the same tooltips, and
    /// markers for flagged readings. An exception while adding the data is logged, and the partly
    /// built chart is returned instead of the exception.
    /// </summary>
    public SeriesChartViewModel SeriesDayChartInit(SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> rowItem)
    {
        var lineAreaSeriesChartVM = new SeriesChartViewModel(this, SeriseChartDataType.USAGE_TREND_MONTH, SeriseChartToolTipType.USAGE_TREND_DAY)
        {
            ChartTitle = "",
            ShowLegend = false,
            ShowCustomLegend = true,
        };

        // The default axes are cleared before one X axis formatted MM-dd and one Y axis formatted
        // ###0 are added, named XDataDateTime and YDataRxMeterRate.
        lineAreaSeriesChartVM.ClearAxesX("");
        lineAreaSeriesChartVM.ClearAxesY("");

        lineAreaSeriesChartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, System.Windows.Visibility.Visible, "XDataDateTime", "", "MM-dd", "HH시mm분");
        lineAreaSeriesChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Right, "YDataRxMeterRate", "", "###0", "HH시mm분ss초");

        try
        {
            var XDataDateTime = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c => c.MeteringDateTime);
            // A missing usage or pattern value becomes NaN rather than 0, which keeps a missing
            // value distinct from a real zero reading.
            var YDataRxMeterRate = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c => c.MeteringUsage.HasValue ? c.MeteringUsage.GetValueOrDefault() : (double?)double.NaN); // 정상자료값
            var YDataRxMeterRate2 = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c => c.MeteringPattern.HasValue ? c.MeteringPattern.GetValueOrDefault() : (double?)double.NaN); // 패턴자료값

            // There is one tooltip entry per reading, and it is null when the reading has no
            // abnormal-usage text.
            var toolTipDatas = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c => new ToolTipMetadata(string.IsNullOrEmpty(c.AbnormalUsageListString) ? null : c.AbnormalUsageListString));

            #region 시간대별 통신원본상태 마커

            // A marker goes on each reading whose device alarms include 원격단말기_검침시간이상 or whose
            // abnormal-usage list contains NONE. It is placed at the pattern value, or at 0 when
            // the pattern is missing.
            var marker = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Where(c => (c.DeviceAlarmList != null && c.DeviceAlarmList.Contains(DeviceAlarmStatus.원격단말기_검침시간이상)) || (c.AbnormalUsageList != null && c.AbnormalUsageList.Contains(AbnormalUsedType.NONE)))
                .Select(i => new MarkerAnnotation()
                {
                    X1 = i.MeteringDateTime,
                    Y1 = i.MeteringPattern ?? 0,
                    Note = i.AbnormalUsageListString
                });

            #endregion

            // The brushes come from application resources. FindResource throws when a key is not
            // found, and that exception lands in the catch below.
            var rxRateValue = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
            var meterRateValue = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");

            lineAreaSeriesChartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "지침값", rxRateValue));
            lineAreaSeriesChartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "월사용량", (SolidColorBrush)App.Current.FindResource("SaturdayNormalBackgroundBrush")));

            lineAreaSeriesChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, XDataDateTime, YDataRxMeterRate, toolTipDatas, ChartGraphType.Line, rxRateValue, rxRateValue.Color, "사용량");

            lineAreaSeriesChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, XDataDateTime, YDataRxMeterRate2, toolTipDatas, ChartGraphType.Line, meterRateValue, meterRateValue.Color, "사용량 패턴");

            lineAreaSeriesChartVM.InsertAnnotaionData(marker);

            return lineAreaSeriesChartVM;

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            return lineAreaSeriesChartVM;
        }
    }
    #endregion

    #region 동적 컬럼
    /// <summary>
    /// Builds the checkable column list for a target from
    /// MainVM.AppConfig.DataGridColumnFilteListDict. Checking a column sets IsSelected on the
    /// DataColumnItem objects held in that config dictionary. A missing key or any other exception
    /// is logged, and an empty list view model with no parent is returned.
    /// </summary>
    public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
    {
        try
        {
            var listVM = new ItemsControlViewModel<object, DataColumnItem>(null);
            listVM = new ItemsControlViewModel<object, DataColumnItem>(this);

            listVM.GetItemDisplayNameDelegate = (item) =>
            {
                return item.ColumnName;
            };


            listVM.GetItemCategoryDelegate = (item) =>
            {
                return item.ColumnGroup;
            };

            // Uses the same keyword rule as the row list, applied to ColumnName.
            listVM.Filter = new Predicate<DataColumnItem>((obj) =>
            {

                if (obj is not null)
                {
                    var item = obj;

                    string searchKeyworkd = listVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(searchKeyworkd)) return true;

                    searchKeyworkd = searchKeyworkd.ToLower();

                    return item.ColumnName.ToLower().Contains(searchKeyworkd);
                }
                else return true;
            });

            listVM.InitiaizeVM(nameof(CreateDataGridColumnFilterListViewModel));

            listVM.ItemCheckedChanged += (object? sender, ItemsControlViewModel<object, DataColumnItem>.ItemSelectionChangedEventArgs e) =>
            {
                // Rebuilds the checked column types, then syncs every config item. A fixed column
                // stays selected whatever is checked: checking A and B with C fixed leaves A, B
                // and C selected and clears all the others.
                CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

                // 고정컬럼 항상 체크 되도록
                foreach (var dataColumnItem in this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                {
                    if (dataColumnItem.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(dataColumnItem.ColumnType))
                    {
                        dataColumnItem.IsSelected = true;
                    }
                    else
                    {
                        dataColumnItem.IsSelected = false;
                    }
                }

                var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();
                LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");


                listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
            };

            // On load, each list entry copies IsSelected, onto both itself and its payload, from
            // the config item with the same ColumnType. A null or empty config list loads nothing
            // and logs an error.
            var spc = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
            if (!spc.IsNullOrEmpty())
            {
                listVM.LoadData(spc);
                foreach (var item in listVM.Items)
                {
                    foreach (var selectedPTView in spc)
                    {
                        if (selectedPTView.ColumnType == item.Payload.ColumnType)
                        {
                            item.Payload.IsSelected = item.IsSelected = selectedPTView.IsSelected;
                        }
                    }
                }
            }
            else
            {
                LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", logType: LogType.ERROR);
            }

            return listVM;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            return new ItemsControlViewModel<object, DataColumnItem>(null);
        }
    }

    #endregion
}
