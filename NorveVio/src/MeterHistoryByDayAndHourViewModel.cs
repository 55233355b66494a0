/*
 * Drives a paged grid of Suyongga rows that pairs day-level metering results with the hour-level
 * results of one chosen day. It also provides day and hour usage charts for the selected row,
 * column selection, Excel export and row actions that open other menus. The constructor builds
 * SuyonggaTotalInfoListVM around MainVM.DataQueryMeterHistoryByDayAndHour and hooks its events
 * through WeakEventManager; Dispose unhooks the same events and the message registrations made in
 * InitMessaging. QueryAsync asks the list for page 1 with 100 rows, and ItemsLoaded then sizes the
 * dynamic day and hour columns from the rows that arrive. Double-clicking a dynamic day cell
 * fetches that date's hour data for every loaded row and puts it into each row's
 * MeteringResultSubInfo, while bookmark flags changed in the grid set IsDirty and the pending add
 * and remove sets that ApplyInterestSuyonggaCommand acts on.
 */
using System;
using System.Collections.Generic;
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
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;

using Res = FensaTia.Localization.Res;

namespace NorveVio;

/// <summary>
/// Most state lives in SuyonggaTotalInfoListVM, which owns the rows, checked items, current cell
/// and dynamic column settings. The fields here track the selected row, the date of the hour
/// columns, the two charts and pending bookmark changes. MainVM is the ViewModelMain singleton and
/// supplies configuration, data queries, progress handling and menu navigation.
/// </summary>
public class MeterHistoryByDayAndHourViewModel : DialogViewModel
{
    #region Constructor

    /// <summary>
    /// The optional parent is only handed to DialogViewModel. The steps depend on each other:
    /// QueryParameterVM copies the query and export commands, which their getters create on that
    /// first read. SuyonggaTotalInfoListVM must exist before ShowMemoCommand, the event handlers
    /// and the initial SelectedSuyongga are attached to it.
    /// </summary>
    public MeterHistoryByDayAndHourViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "일/시단위 통합조회  VM";
        MainVM = ViewModelMain.Instance;
        // Read once from AppConfig; the bookmark delete path in OnApplyInterestSuyongga stamps
        // every row it sends with this UserID and UserSeqId.
        UserInfo = MainVM.AppConfig.UserInfo;
        // Because the command getters use ??=, the parameter view model holds the very
        // RelayCommand objects this class exposes, so a query or export started from the parameter
        // panel runs OnQuery or OnExcelExport here.
        QueryParameterVM =
            new MeterHistoryByDayHourQueryParameterDtoViewModel(this)
                { QueryCommand = QueryCommand, ExcelExportCommand = ExcelExportCommand };
        // Starts the filter in begin/end date mode; the StartDate and EndDate of its
        // CurrentQueryFilterItem later form the daily Excel title and are copied into the filter
        // of the per-Suyongga menu.
        QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.DATETIME_BEGIN_END_WITH_RECENT_DAYS, false);

        // These flags are independent of the CanExecute predicates: CanExcelExport returns true in
        // every case, so setting IsExcelExportEnabled to false here, over its field default of
        // true, only changes what reads the flag itself.
        IsMeterHistoryByDayEnabled = true;
        IsRegisterMemoEnabled = true;
        IsShowMemoEnabled = true;
        IsRegisterASEnabled = true;
        IsExcelExportEnabled = false;

        if (SuyonggaTotalInfoListVM == null)
        {
            // The list shows day columns from MeteringResultInfo items through BindingPath and
            // hour columns from MeteringResultSubInfo items through BindingPath2, and names rows
            // by SuyonggaTitle. It sends every page request to
            // MainVM.DataQueryMeterHistoryByDayAndHour, so QueryAsync and later paging both end up
            // in that one query.
            SuyonggaTotalInfoListVM =
                new ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(
                    MainVM)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item => item.SuyonggaInfo.SuyonggaTitle,
                    BindingPath = "Payload.MeteringResultInfo.MeteringResultItemList",
                    BindingPath2 = "Payload.MeteringResultSubInfo.MeteringResultItemList",
                    PageQueryDelegate = MainVM.DataQueryMeterHistoryByDayAndHour,
                };

            // Search is a case-insensitive substring test on SuyonggaTitle: a keyword of "ab"
            // keeps a title containing "xAbx". A blank keyword keeps every row, and objects that
            // are not SuyonggaTotalInfoDtoViewModel are never filtered out.
            SuyonggaTotalInfoListVM.Filter = (obj) =>
            {
                if (obj is SuyonggaTotalInfoDtoViewModel item)
                {
                    string keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(keyword)) return true;

                    keyword = keyword.ToLower();

                    return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);
                }

                return true;
            };

            // InitiaizeVM runs before LoadAsync is started; LoadAsync is called without await, so
            // the constructor does not wait for it and goes straight on to attach the command and
            // handlers.
            SuyonggaTotalInfoListVM.InitiaizeVM();
            SuyonggaTotalInfoListVM.LoadAsync();

            // Lets the list invoke OnShowMemo itself; CanShowMemo accepts either a single row
            // object or a non-empty collection of rows, so both kinds of call reach the same
            // handler.
            SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

            // WeakEventManager holds these handlers weakly, so the list does not keep this view
            // model alive through them. The event is looked up by its string name, so each name
            // here must match the list's event exactly, and the same names must be passed to
            // RemoveHandler in Dispose.
            WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
            WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
            WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
            WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
            WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
            WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
            WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
            WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

            // Picks up whatever the list has selected at this point. With nothing selected this
            // assigns null over the null field, SetProperty reports no change, and
            // MainWindowSubPanelVM is left untouched.
            SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        }

        // Built from MainVM.AppConfig.DataGridColumnFilteListDict for this screen's target; any
        // exception while building it, such as a missing entry for the target, is logged and
        // yields an empty list view model with no columns.
        DataGridColumnFilterListVM =
            CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.검침관리종합정보_일_시단위통합조회);
        // The selector receives the same DataGridColumnFilterListVM instance, so columns checked
        // in the selector are exactly the columns OnExcelExport reads through
        // ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.
        ColumnSelectorVM =
            new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
                ColumnSelectorHeight = 500,
            };

        // Restores the chart area state from AppConfig. The setter writes back only on a change,
        // so here it at most saves the value it just read: a stored false replaces the field
        // default of true and is saved again unchanged.
        IsChartAreaVisible = MainVM.AppConfig.IsChartAreaVisible;

        // Creates MainVM's per-menu settings dictionary when it is still null; an existing
        // dictionary is kept with its entries.
        if (MainVM.SettingByMenuDict == null)
        {
            MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
        }
    }

    #endregion

    #region Member fields

    private MeterHistoryByDayHourQueryParameterDtoViewModel _queryParameterVM;
    private ColumnSelectorViewModel _columnSelectorVM;
    private bool _columnSelectorVisible;

    private bool _showBookMarkGroupPopup;
    private bool _hasOnlyRemoveItems;
    /// <summary>
    /// Rows with a pending bookmark addition. BookMarkStatusChanged assigns a deferred Where query
    /// over RawItems, so each enumeration re-reads BookMarkStat at that moment instead of using a
    /// snapshot taken when the flag changed.
    /// </summary>
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
    /// <summary>
    /// Rows with a pending bookmark removal, held the same way as the addition set.
    /// OnApplyInterestSuyongga enumerates it to log a count and to stamp rows, and then passes it
    /// to the save call.
    /// </summary>
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;

    private bool _isExcelExportEnabled = true;
    private bool _isShowMemoEnabled;
    private bool _isRegisterMemoEnabled;
    private bool _isMeterHistoryByDayEnabled;
    private bool _isRegisterASEnabled;
    private bool _isInstallDoneManagementEnabled;
    private bool _isInstallChangeManagementEnabled;

    private bool _isRemoteUnitDumpAsNotAvailableEnabled;
    private bool _isRemoteUnitDumpAsLostEnabled;
    private bool _isRemoteUnitInstallCancelRetrieveEnabled;
    private ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
    private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
    /// <summary>
    /// Starts as an empty string; the SelectedSuyongga setter may later set it to null, because it
    /// reads the title through ?. on a null selection.
    /// </summary>
    private string _selectedSuyonggaDisplayName = "";
    private bool _hasSingleSuyongga;

    /// <summary>
    /// Last paging request: QueryAsync stores the page-1 request it builds, and ItemsLoaded
    /// replaces it with the list's PageQueryDelegateParameter whenever that is not null.
    /// </summary>
    private PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> _lastPageQueryParam;
    private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
    private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
    private double _abnormalUsagePatternValidRange;
    /// <summary>
    /// Date whose hour-level columns are on show, or null when none are. ItemsLoaded,
    /// CellDoubleClick and RunCompleted set it, and the hourly Excel export uses it for its title
    /// and requires it for the all-pages path.
    /// </summary>
    private DateTime? _selectedDateColumnDisplayName;
    /// <summary>
    /// Largest day-item count on any loaded row, recomputed by ItemsLoaded and forwarded to the
    /// list's DynamicColumnCount.
    /// </summary>
    private int _meteringResultCountByDay;
    private string _selectedSuyonggaByHourDisplayName = "";
    private SeriesChartViewModel _usageTrendByDayChartVM;
    private SeriesChartViewModel _usageTrendByHourChartVM;
    private bool _isChartAreaVisible = true;

    private RelayCommand<object>? _selectColumnCommand;
    private RelayCommand<object>? _applyInterestSuyonggaCommand;
    private RelayCommand<object> _showMemoCommand;
    private RelayCommand<object> _excelExportCommand;
    private RelayCommand<object> _queryCommand;
    private RelayCommand<object> _registerMemoCommand;
    private RelayCommand<object> _registerASCommand;
    private RelayCommand<object> _registerASHistoryCommand;
    private RelayCommand<object> _installDoneManagementCommand;
    private RelayCommand<object> _installChangeManagementCommand;

    private RelayCommand<object> _remoteUnitDumpAsNotAvailableCommand;
    private RelayCommand<object> _remoteUnitDumpAsLostCommand;
    private RelayCommand<object> _remoteUnitInstallCancelRetrieveCommand;
    private RelayCommand<object> _meterHistoryByDayPerSuyonggaCommand;
    private RelayCommand<object> _meterHistoryByDayLinkCommand;
    /// <summary>
    /// Rows gathered for the current Excel export, one dictionary per grid row; OnExcelExport
    /// replaces the list at the start of each export and hands it to UtilExcel for conversion to a
    /// table.
    /// </summary>
    private List<Dictionary<string, string>> _dics = new();

    #endregion

    #region Public properties

    public ViewModelMain MainVM { get; init; }
    public UserItemInfo UserInfo { get; set; }
    public SettingByMenu MenuSetting { get; set; }

    public MeterHistoryByDayHourQueryParameterDtoViewModel QueryParameterVM
    {
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value);
    }

    public ColumnSelectorViewModel ColumnSelectorVM
    {
        get => _columnSelectorVM;
        set => SetProperty(ref _columnSelectorVM, value);
    }

    public bool ColumnSelectorVisible
    {
        get => _columnSelectorVisible;
        set => SetProperty(ref _columnSelectorVisible, value);
    }

    public bool ShowBookMarkGroupPopup
    {
        get => _showBookMarkGroupPopup;
        set => SetProperty(ref _showBookMarkGroupPopup, value);
    }

    public bool HasOnlyRemoveItems
    {
        get => _hasOnlyRemoveItems;
        set => SetProperty(ref _hasOnlyRemoveItems, value);
    }

    public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
    {
        get => _suyonggaInfoListToBookmarkAdd;
        set
        {
            // Only a real change opens or closes the popup: a non-empty addition set shows the
            // bookmark group popup, and one that IsNullOrEmpty reports as empty hides it.
            // ShowBookMarkGroupPopup then decides which branch OnApplyInterestSuyongga takes.
            if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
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

    public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
    {
        get => _suyonggaInfoListToBookmarkRemove;
        set
        {
            // HasOnlyRemoveItems becomes true only when removals exist and the popup is closed, so
            // this must be assigned after SuyonggaInfoListToBookmarkAdd. Example: 0 additions
            // close the popup, then 2 removals set HasOnlyRemoveItems to true and
            // OnApplyInterestSuyongga deletes directly; with 1 addition and 2 removals it stays
            // false.
            if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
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

    public bool IsExcelExportEnabled
    {
        get => _isExcelExportEnabled;
        set => SetProperty(ref _isExcelExportEnabled, value);
    }

    public bool IsShowMemoEnabled
    {
        get => _isShowMemoEnabled;
        set => SetProperty(ref _isShowMemoEnabled, value);
    }

    public bool IsRegisterMemoEnabled
    {
        get => _isRegisterMemoEnabled;
        set => SetProperty(ref _isRegisterMemoEnabled, value);
    }

    public bool IsMeterHistoryByDayEnabled
    {
        get => _isMeterHistoryByDayEnabled;
        set => SetProperty(ref _isMeterHistoryByDayEnabled, value);
    }

    public bool IsRegisterASEnabled
    {
        get => _isRegisterASEnabled;
        set => SetProperty(ref _isRegisterASEnabled, value);
    }

    public bool IsInstallDoneManagementEnabled
    {
        get => _isInstallDoneManagementEnabled;
        set => SetProperty(ref _isInstallDoneManagementEnabled, value);
    }

    public bool IsInstallChangeManagementEnabled
    {
        get => _isInstallChangeManagementEnabled;
        set => SetProperty(ref _isInstallChangeManagementEnabled, value);
    }

    public bool IsRemoteUnitDumpAsNotAvailableEnabled
    {
        get => _isRemoteUnitDumpAsNotAvailableEnabled;
        set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
    }

    public bool IsRemoteUnitDumpAsLostEnabled
    {
        get => _isRemoteUnitDumpAsLostEnabled;
        set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
    }

    public bool IsRemoteUnitInstallCancelRetrieveEnabled
    {
        get => _isRemoteUnitInstallCancelRetrieveEnabled;
        set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
    }

    public ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>
        SuyonggaTotalInfoListVM
    {
        get => _suyonggaTotalInfoListVM;
        set => SetProperty(ref _suyonggaTotalInfoListVM, value);
    }

    public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
    {
        get
        {
            // With exactly one row in Items, the getter ignores the stored selection and returns
            // RawItems.First(), writing it into the field directly. That bypasses the setter, so
            // no change notice is raised and MainWindowSubPanelVM is not updated by the
            // substitution.
            if (HasSingleSuyongga)
            {
                _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
            }

            return _selectedSuyongga;
        }
        set
        {
            // Runs only on a real change. Both display names follow the new row's SuyonggaTitle
            // and become null when the selection is cleared, and the row is pushed to
            // MainVM.MainWindowSubPanelVM so the sub panel follows the grid.
            if (SetProperty(ref _selectedSuyongga, value))
            {
                SelectedSuyonggaDisplayName = _selectedSuyongga?.SuyonggaInfo.SuyonggaTitle;
                SelectedSuyonggaByHourDisplayName = _selectedSuyongga?.SuyonggaInfo.SuyonggaTitle;

                var index = SuyonggaTotalInfoListVM.SelectedItemIndex;

                MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
            }
        }
    }

    public bool HasSingleSuyongga
    {
        get
        {
            // Recomputed from Items.Count on every read; the backing field only records the last
            // answer.
            _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;

            return _hasSingleSuyongga;
        }
    }

    public bool HasNoSuyongga
    {
        get => SuyonggaTotalInfoListVM.Items.Count <= 0;
    }

    public PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> LastPageQueryParam
    {
        get => _lastPageQueryParam;
        set => SetProperty(ref _lastPageQueryParam, value);
    }

    public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
    {
        get => _dataGridColumnFilterListVM;
        set => SetProperty(ref _dataGridColumnFilterListVM, value);
    }

    public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
    {
        get => _checkedDataGridColumnTypeList;
        set => SetProperty(ref _checkedDataGridColumnTypeList, value);
    }

    public double AbnormalUsagePatternValidRange
    {
        get => _abnormalUsagePatternValidRange;
        set => SetProperty(ref _abnormalUsagePatternValidRange, value);
    }

    public string SelectedSuyonggaDisplayName
    {
        get => _selectedSuyonggaDisplayName;
        set => SetProperty(ref _selectedSuyonggaDisplayName, value);
    }

    public DateTime? SelectedDateColumnDisplayName
    {
        get => _selectedDateColumnDisplayName;
        set => SetProperty(ref _selectedDateColumnDisplayName, value);
    }

    public int MeteringResultCountByDay
    {
        get => _meteringResultCountByDay;
        set
        {
            // Forwards only real changes to the list's DynamicColumnCount, and only once the list
            // exists. ItemsLoaded first sets 0 and then raises the value row by row, e.g. 0, 7, 10
            // for rows with 7, 10 and 9 day items, so the list sees each step.
            if (SetProperty(ref _meteringResultCountByDay, value))
            {
                if (SuyonggaTotalInfoListVM != null)
                {
                    SuyonggaTotalInfoListVM.DynamicColumnCount = _meteringResultCountByDay;
                }
            }
        }
    }

    public string SelectedSuyonggaByHourDisplayName
    {
        get => _selectedSuyonggaByHourDisplayName;
        set => SetProperty(ref _selectedSuyonggaByHourDisplayName, value);
    }

    public SeriesChartViewModel UsageTrendByDayChartVM
    {
        get => _usageTrendByDayChartVM;
        set => SetProperty(ref _usageTrendByDayChartVM, value);
    }

    public SeriesChartViewModel UsageTrendByHourChartVM
    {
        get => _usageTrendByHourChartVM;
        set => SetProperty(ref _usageTrendByHourChartVM, value);
    }

    public bool IsChartAreaVisible
    {
        get => _isChartAreaVisible;
        set
        {
            // Only a real change is saved to MainVM.AppConfig.IsChartAreaVisible, so showing or
            // hiding the chart area here is kept in the shared configuration.
            if (SetProperty(ref _isChartAreaVisible, value))
            {
                MainVM.AppConfig.IsChartAreaVisible = _isChartAreaVisible;
            }
        }
    }

    public List<Dictionary<string, string>> dics
    {
        get => _dics;
        set => SetProperty(ref _dics, value);
    }

    #endregion

    #region ICommand Impl.

    public ICommand SelectColumnCommand
    {
        // Every command below is created on first read and cached in its field, so bindings and
        // code that read the property share one instance.
        get => _selectColumnCommand ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn);
    }

    public ICommand ApplyInterestSuyonggaCommand
    {
        // LoadAsync and BookMarkStatusChanged refresh this command through
        // _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged(), which does nothing until this
        // getter has run at least once.
        get => _applyInterestSuyonggaCommand ??= new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga);
    }

    public ICommand ShowMemoCommand
    {
        get => _showMemoCommand ??= new RelayCommand<object>(OnShowMemo, CanShowMemo);
    }

    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
    }

    public ICommand QueryCommand
    {
        get => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
    }

    public ICommand RegisterMemoCommand
    {
        get => _registerMemoCommand ??= new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo);
    }

    public ICommand RegisterASCommand
    {
        get => _registerASCommand ??= new RelayCommand<object>(OnRegisterAS, CanRegisterAS);
    }

    public ICommand RegisterASHistoryCommand
    {
        get => _registerASHistoryCommand ??= new RelayCommand<object>(OnRegisterASHistory, CanRegisterASHistory);
    }

    public ICommand InstallDoneManagementCommand
    {
        get => _installDoneManagementCommand ??= new RelayCommand<object>(OnInstallDoneManagement, CanInstallDoneManagement);
    }

    public ICommand InstallChangeManagementCommand
    {
        get => _installChangeManagementCommand ??=
            new RelayCommand<object>(OnInstallChangeManagement, CanInstallChangeManagement);
    }

    public ICommand RemoteUnitDumpAsNotAvailableCommand
    {
        get => _remoteUnitDumpAsNotAvailableCommand ??=
            new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable);
    }

    public ICommand RemoteUnitDumpAsLostCommand
    {
        get => _remoteUnitDumpAsLostCommand ??= new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost);
    }

    public ICommand RemoteUnitInstallCancelRetrieveCommand
    {
        get => _remoteUnitInstallCancelRetrieveCommand ??=
            new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve);
    }

    public ICommand MeterHistoryByDayPerSuyonggaCommand
    {
        get => _meterHistoryByDayPerSuyonggaCommand ??= new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga);
    }

    public ICommand MeterHistoryByDayLinkCommand
    {
        get => _meterHistoryByDayLinkCommand ??= new RelayCommand<object>(OnMeterHistoryByDayLink, CanMeterHistoryByDayLink);
    }


    
    /// <summary>
    /// 선택한 열에 대해 필터링하는 ICommand의 Predicate 함수
    /// </summary>
    /// <param name="obj"></param>
    /// <returns>
    /// T: Can Excute
    /// F: Can NOT Excute
    /// </returns>
    private bool CanSelectColumn(object? obj)
    {
        return true;
    }

    /// <summary>
    /// 선택한 열에 대해 필터링하는 ICommand의 Action 함수
    /// </summary>
    /// <param name="obj"></param>
    private void OnSelectColumn(object? obj)
    {
        try
        {
            // CanSelectColumn returns true in every case, so this check never ends the method
            // early. Every command action in this class calls its own predicate again before doing
            // its work.
            if (!CanSelectColumn(obj))
            {
                return;
            }

            
            LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}", LogType.INFO);
            LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}", LogType.INFO);
            
            // Flips the selector's visibility, so the same command both opens and closes the
            // column selector.
            ColumnSelectorVisible = !ColumnSelectorVisible;

            var listVm = ColumnSelectorVM.DataGridColumnFilterListVM;
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 관심 수용가 적용(지정, 해제) ICommand의 Predicate 함수
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanApplyInterestSuyongga(object? obj)
    {
        // Enabled only while IsDirty is true. BookMarkStatusChanged sets IsDirty from the rows'
        // bookmark flags and LoadAsync clears it; both call NotifyCanExecuteChanged afterwards so
        // bound controls re-query this predicate.
        if (IsDirty)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 관심 수용가 적용(지정, 해제) ICommand의 Action 함수
    /// </summary>
    /// <param name="obj"></param>
    private async void OnApplyInterestSuyongga(object? obj)
    {
        // As an async void RelayCommand action, nothing awaits this method; the surrounding
        // try/catch is the only place its failures surface, and they are only logged.
        try
        {
            if (!CanApplyInterestSuyongga(obj))
            {
                return;
            }

            LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}", LogType.INFO);

            // errorLog is filled only on the delete path. When neither HasOnlyRemoveItems nor
            // ShowBookMarkGroupPopup is true, the method logs the command and returns without
            // doing anything else.
            string? errorLog = null;
            //Case 1) 북마크 해제 && 수용가 View MODE 일땐 북마크 해제만 수행
            if (HasOnlyRemoveItems)
            {
                LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}");
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog(
                        $"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    progress?.Report(Res.common_Delete + @": " + Res.common_Begin);

                    // One timestamp for the whole batch, so every row in this delete carries the
                    // same change time.
                    var nowTime = DateTime.Now;

                    foreach (var i in SuyonggaInfoListToBookmarkRemove)
                    {
                        // Copies the bookmark group and user sequence from SuyonggaInfo onto the
                        // row before stamping; a row whose SuyonggaInfo is null keeps its current
                        // values and is still stamped and sent.
                        if (i.SuyonggaInfo!=null)
                        {
                            i.BookmarkGroupName = i.SuyonggaInfo.BookmarkGroupName;
                            i.BookmarkGroupID = i.SuyonggaInfo.BookmarkGroupID;
                            i.UserSeqenceID = i.SuyonggaInfo.UserSeqenceID;
                        }

                        i.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, nowTime, UserInfo);
                    }

                    // Sends the deferred removal query, so it is evaluated again here against the
                    // current BookMarkStat of each row; SetType.DELETE selects deletion.
                    var result =
                        await
                            MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true, true, false);

                    if (result.QueryResult.IsSuccess)
                    {
                        var successList = result.ResultData.SuccessList;
                        var failList = result.ResultData.FailList;
                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.INFO);
                        // A partial failure still counts as success: with 8 rows saved and 2
                        // failed, the alert shows both counts and the reload message below is sent
                        // anyway.
                        if (failList.Any())
                        {
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                        }

                        // Targets are the current total menu, the last accessed menu, this screen
                        // and MenuType.월과금사용량연계이력. Distinct drops repeats, so two null menu items
                        // both become MenuType.NONE and appear once. Because this screen is in the
                        // list, the handler registered in InitMessaging reloads this same
                        // instance.
                        var reloadMessage = new DataReloadRequestMessageWithTarget<MenuType>(
                            new List<MenuType>
                            {
                                MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE,
                                //검침관리->종합정보->수용가별 보기 또는 수용가별 보기
                                MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE,
                                MenuType.검침관리종합정보_일_시단위통합조회, 

                                MenuType.월과금사용량연계이력,
                            }.Distinct().ToList(),
                            MenuType.검침관리종합정보_일_시단위통합조회); // Reload 나를 향해 (나에게) 보냄

                        MessagingService.SendMessage(reloadMessage);
                    }
                    else
                    {
                        // Builds the alert text from ErrorLog, ResultCode, the display error code
                        // and Reason, one per line.
                        errorLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";

                        LogUtil.AddLog($"{errorLog}", LogType.ERROR);

                        BeginInvoke(() => { DialogManager.Alert(Overlay, errorLog); });
                    }

                    // Reached after either the success or the failure branch, so the progress text
                    // ends with the end message in both cases.
                    progress?.Report(Res.common_Delete + @": " + Res.common_End);
                }, Res.common_BookmarkSuyongga);

                return;
            }
            //Case 2) 실제 북마크 지정/해제
            // ShowBookMarkGroupPopup 일 때만 수행
            else if (ShowBookMarkGroupPopup)
            {
                // Union joins additions and removals and drops duplicates by default equality, so
                // a row found in both sets is counted once.
                var bookmarkTargetItems =
                    SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);

                // An empty union throws, and the outer catch only logs it, so the user sees no
                // message in that case.
                if (bookmarkTargetItems.Count() <= 0)
                {
                    throw new TargetParameterCountException($"bookmarkTargetItems count is 0");
                }

                //서버에 저장/삭제는 ScreenOpen 하기 전에 이미 수행 했다.
                //따라서 이 코드는 실패된 케이스가 있으면 실패 성공 정보를 Report 하는 역할을 함.(이미 처리는 서버내에서 수행완료되었음)
                LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}");
                // The menu request is discarded rather than awaited, so the command returns as
                // soon as the interest group menu has been asked for; this screen is passed as the
                // source menu along with the target rows.
                _ = MainVM.RequestMenu(MenuType.관심그룹, null,
                    false, null, MenuType.검침관리종합정보_일_시단위통합조회, bookmarkTargetItems);

                return;
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 메모 보기 ICommand의 Predicate 함수
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanShowMemo(object? obj)
    {
        // Accepts a non-empty collection of rows or a single row; anything else, null included,
        // leaves the memo command disabled.
        if (obj is (IEnumerable<SuyonggaTotalInfoDtoViewModel> useItems)
            && !useItems.IsNullOrEmpty())
        {
            return true;
        }
        else if (obj is SuyonggaTotalInfoDtoViewModel rowItem)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 메모 보기 ICommand의 Action 함수
    /// </summary>
    /// <param name="obj"></param>
    private async void OnShowMemo(object? obj)
    {
        try
        {
            if (!CanShowMemo(obj))
            {
                return;
            }
            
            LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}", LogType.INFO);

            if (obj is (IEnumerable<SuyonggaTotalInfoDtoViewModel> useItems)
                && !useItems.IsNullOrEmpty())
            {
                // For a collection call the passed items are not read; the list's checked rows
                // decide instead, and exactly one must be checked. None gives the no-selection
                // toast, two or more give the single-item toast.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                }
                else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                }
                else
                {
                    var rowItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    
                    // The memo detail menu opens only when the row's memo is valid, with the row
                    // itself as the load parameter; otherwise a toast reports that no memo exists.
                    if (rowItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(
                            MenuType.수용가메모게시판_상세보기,
                            null, false, null,
                            MenuType.NONE, rowItem);
                    }
                    else
                    {
                        MainVM.ToastAsync("등록된 메모가 없습니다!");
                    }
                }
            }
            else
            {
                // Single-row calls skip the checked-row count and use the passed row directly.
                if (obj is SuyonggaTotalInfoDtoViewModel rowItem)
                {
                    if (rowItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(
                            MenuType.수용가메모게시판_상세보기,
                            null, false, null,
                            MenuType.NONE, rowItem);
                    }
                    else
                    {
                        MainVM.ToastAsync("등록된 메모가 없습니다!");
                    }
                }
                else
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                }
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 엑셀 내보내기 ICommand의 Predicate 함수
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanExcelExport(object? obj)
    {
        return true;
    }

    /// <summary>
    /// 엑셀 내보내기 ICommand의 Action 함수
    /// </summary>
    /// <param name="obj"></param>
    private async void OnExcelExport(object? obj)
    {
        try
        {
            if (!CanExcelExport(obj))
            {
                return;
            }


            // Nothing is exported when no rows are loaded; the toast is shown and no dialog
            // appears.
            if (SuyonggaTotalInfoListVM.Items.Count == 0)
            {
                ToastAsync("조회된 이력정보가 없습니다.");
                return;
            }

            // First choice picks the data level: an OK result takes the daily path below, APPLY
            // the hourly path, and any other result exports nothing.
            var dialogResult = DialogManager.ConfirmAlt(Overlay, "출력할 엑셀타입을 선택하세요.", null, false, false, false,
                new List<string>() { "일단위", "시단위", "취소" }, null, MessageBoxIconType.INFO);
            //엑셀 출력은 보여주는 형태인 화면 데이터로 출력해야됨. 컬럼 선택 다 됨.

            dics = new List<Dictionary<string, string>>();
            // dics has just been replaced with a new list, so each export starts from no rows,
            // including runs that the user cancels.
            if (dialogResult.Value == DialogReturnType.OK)
            {
                // Second choice picks the scope: OK writes the rows on the current page, and APPLY
                // re-queries every page from the server.
                var dialogResult2 = DialogManager.ConfirmAlt(Overlay, "현재 보고있는 페이지를 출력하시겠습니까??\n전체 페이지를 출력시 시간이 오래걸릴 수 있습니다."
                    , null,
                    false, false, false,
                    new List<string>() { "현재", "전체", "취소" }, null, MessageBoxIconType.INFO);

                if (dialogResult2.Value == DialogReturnType.OK)
                {
                    // An empty path means the save dialog was cancelled, and the export stops
                    // before any work is done.
                    var filepath = UtilExcel.OpenExcelSaveDialog("검침관리종합정보_일단위이력조회_현재", false);
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog(
                            $"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(Res.common_Excel + @": " + Res.common_Begin);
                        // Row dictionaries are built on a thread-pool thread and appended to the
                        // shared dics list; the table is only made after that task has finished.
                        await Task.Run(() =>
                        {
                            // Uses the rows currently in Items, so the file reflects the loaded
                            // page only.
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                var dic = new Dictionary<string, string>();

                                if (ColumnSelectorVM != null)
                                {
                                    // One entry per checked column, in CheckedItems order, each
                                    // taken as the first pair ExcelConvertManager.CheckColumnByDic
                                    // returns for that column and row.
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                        .Select((i) =>
                                        {
                                            return ExcelConvertManager
                                                .CheckColumnByDic(i.Payload, row)
                                                .FirstOrDefault();
                                        }));
                                }

                                // Adds the columns ExcelConvertManager attaches for this menu
                                // type, after the chosen ones.
                                ExcelConvertManager.FixColumnAdd(MenuType.검침관리종합정보_일_시단위통합조회, dic, row);

                                dics.Add(dic);
                            }
                        });
                        var excelResult = UtilExcel.ConvertToDataTable(dics);
                        // The title joins StartDate and EndDate of the current filter item, each
                        // formatted as yyyy-MM-dd, with a hyphen between them.
                        var excelTitle = new Dictionary<string, string>()
                        {
                            {
                                "조회기간",
                                $"{QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd")}-{QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd")}"
                            }
                        };
                        UtilExcel.PagingExcelExport(filepath, "검침관리종합정보_일단위이력조회"
                            ,
                            excelTitle,
                            excelResult,
                            true, false, false
                        );
                        progress?.Report(Res.common_Excel + @": " + Res.common_End);
                    }, "");
                }
                else if (dialogResult2.Value == DialogReturnType.APPLY)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("검침관리종합정보_일단위이력조회_전체", false);
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    // The all-pages export runs its progress through MainVM rather than through
                    // this dialog's own RunActionInProgressAsync.
                    await MainVM.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog(
                            $"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(Res.common_Begin ?? "");
                        // The page count rounds up at 500 rows per page: 1,234 rows give 3 pages
                        // (500, 500, 234) and exactly 1,000 give 2. The double cast keeps the
                        // division from truncating before Math.Ceiling.
                        var totalpage = (int)Math.Ceiling((double)SuyonggaTotalInfoListVM.TotalItemsCount / 500); //500건 단위로 끊어서 런
                        var nums = Enumerable.Range(1, totalpage);

                        foreach (var i in nums)
                        {
                            // Each page request reuses QueryParameterVM, so the export covers the
                            // same filter as the grid, and asks for page i with 500 rows.
                            var queryPage = new PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, i, 500, QueryParameterVM)
                            {
                                AsAsync = true
                            };
                            // Progress counts pages, e.g. 2/3 while the second of three pages is
                            // fetched.
                            progress?.Report($"엑셀 출력자료 조회중 {i}/{totalpage}");
                            // A failed page stops the export with an alert, so no partial file is
                            // written.
                            var result =
                                await MainVM.DataQueryMeterHistoryByDay(queryPage,false);

                            // Day-level rows come from MainVM.DataQueryMeterHistoryByDay, not from
                            // the combined query that fills the grid.
                            if (result.QueryResult.IsSuccess)
                            {
                                var resultData = result.ResultData.Items;
                                
                                
                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now:HH:mm:ss})", LogType.ERROR);

                                // An empty page adds nothing and the loop moves on to the next
                                // page.
                                if (!resultData.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in resultData)
                                        {
                                            var dic = new Dictionary<string, string>();

                                            if (ColumnSelectorVM != null)
                                            {
                                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                                    .Select((i) =>
                                                    {
                                                        return ExcelConvertManager
                                                            .CheckColumnByDic(i.Payload, row)
                                                            .FirstOrDefault();
                                                    }));
                                            }
                                            
                                            ExcelConvertManager.FixColumnAdd(MenuType.검침관리종합정보_일_시단위통합조회, dic, row);

                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                string errorLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                                LogUtil.AddLog($"{errorLog}", LogType.ERROR);
                                BeginInvoke(() => { DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {i}/{totalpage}\r\n{errorLog}"); });
                                return;
                            }

                            // Waits 100 ms between page requests, so three pages add about 300 ms
                            // on top of the queries themselves.
                            await Task.Delay(100);
                        }

                        progress?.Report($"엑셀파일로 저장중...");

                        await Task.Delay(10);
                        await UtilExcel.AllRowExcelExport(
                            await UtilExcel.ConvertToDataTableAsync(dics)
                            , filepath
                            , "검침관리종합정보_일단위이력조회"
                            , null
                            , 10000); // 1만건 단위로 쪼개서 저장시켜 준다. 메모리 초과 방지
                    }, "");
                }
            }
            else if (dialogResult.Value == DialogReturnType.APPLY)
            {
                // The hourly export asks the same current-or-all question as the daily path.
                var dialogResult2 = DialogManager.ConfirmAlt(Overlay, "현재 보고있는 페이지를 출력하시겠습니까??\n전체 페이지를 출력시 시간이 오래걸릴 수 있습니다.",
                    null,
                    false, false, false,
                    new List<string>() { "현재", "전체", "취소" }, null, MessageBoxIconType.INFO);

                if (dialogResult2.Value == DialogReturnType.OK)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("검침관리종합정보_시단위이력조회_현재", false);
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog(
                            $"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(Res.common_Excel + @": " + Res.common_Begin);
                        await Task.Run(() =>
                        {
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                var dic = new Dictionary<string, string>();

                                if (ColumnSelectorVM != null)
                                {
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                        .Select((i) =>
                                        {
                                            return ExcelConvertManager
                                                .CheckColumnByDic(i.Payload, row)
                                                .FirstOrDefault();
                                        }));
                                }

                                // The current-page hourly export passes the date whose hour
                                // columns are on show to FixColumnAdd as an extra argument.
                                ExcelConvertManager.FixColumnAdd(MenuType.검침관리종합정보_시단위이력조회, dic, row, SelectedDateColumnDisplayName);

                                dics.Add(dic);
                            }
                        });
                        var excelResult = UtilExcel.ConvertToDataTable(dics);
                        // The title shows that date as yyyy-MM-dd, or an empty string when no hour
                        // date is selected.
                        var excelTitle = new Dictionary<string, string>()
                        {
                            {
                                "조회일",
                                $"{SelectedDateColumnDisplayName?.ToString("yyyy-MM-dd") ?? ""}"
                            }
                        };
                        UtilExcel.PagingExcelExport(filepath, "검침관리종합정보_시단위이력조회"
                            ,
                            excelTitle,
                            excelResult,
                            true, false, false
                        );
                        progress?.Report(Res.common_Excel + @": " + Res.common_End);
                    }, "");
                }
                else if (dialogResult2.Value == DialogReturnType.APPLY)
                {
                    // The all-pages hourly export needs a selected hour date; without one it
                    // returns silently, before the save dialog opens.
                    if (SelectedDateColumnDisplayName == null)
                    {
                        return;
                    }

                    var filepath = UtilExcel.OpenExcelSaveDialog("검침관리종합정보_시단위이력조회_전체", false);
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await MainVM.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog(
                            $"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(Res.common_Begin ?? "");
                        // Same rounding as the daily path: 501 rows give 2 pages of up to 500.
                        var totalpage = (int)Math.Ceiling((double)SuyonggaTotalInfoListVM.TotalItemsCount / 500); //500건 단위로 끊어서 런
                        var nums = Enumerable.Range(1, totalpage);

                        foreach (var i in nums)
                        {
                            var queryPage = new PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, i, 500, QueryParameterVM)
                            {
                                AsAsync = true
                            };
                            progress?.Report($"엑셀 출력자료 조회중 {i}/{totalpage}");
                            // Hour-level rows come from MainVM.DataQueryMeterHistoryByHour, paged
                            // exactly like the daily export.
                            var result =
                                await MainVM.DataQueryMeterHistoryByHour(queryPage,false);

                            if (result.QueryResult.IsSuccess)
                            {
                                var resultData = result.ResultData.Items;
                                
                                
                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now:HH:mm:ss})", LogType.ERROR);

                                if (!resultData.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in resultData)
                                        {
                                            var dic = new Dictionary<string, string>();

                                            if (ColumnSelectorVM != null)
                                            {
                                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                                    .Select((i) =>
                                                    {
                                                        return ExcelConvertManager
                                                            .CheckColumnByDic(i.Payload, row)
                                                            .FirstOrDefault();
                                                    }));
                                            }

                                            ExcelConvertManager.FixColumnAdd(MenuType.검침관리종합정보_시단위이력조회, dic, row);

                                            
                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                string errorLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                                LogUtil.AddLog($"{errorLog}", LogType.ERROR);
                                BeginInvoke(() => { DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {i}/{totalpage}\r\n{errorLog}"); });
                                return;
                            }

                            await Task.Delay(100);
                        }

                        progress?.Report($"엑셀파일로 저장중...");

                        await Task.Delay(10);
                        await UtilExcel.AllRowExcelExport(
                            await UtilExcel.ConvertToDataTableAsync(dics)
                            , filepath
                            , "검침관리종합정보_시단위이력조회"
                            , null
                            , 10000); // 1만건 단위로 쪼개서 저장시켜 준다. 메모리 초과 방지
                    }, "");
                }
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 조회 ICommand의 Predicate 함수
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanQuery(object? obj)
    {
        return true;
    }

    /// <summary>
    /// 조회 ICommand의 Action 함수
    /// </summary>
    /// <param name="obj"></param>
    private async void OnQuery(object? obj)
    {
        try
        {
            if (!CanQuery(obj))
            {
                return;
            }
            
            LogUtil.AddLog($"조회: obj={obj}", LogType.INFO);

            // OnQuery passes QueryParameterVM in every case, so QueryAsync's type check succeeds
            // here and the query uses the parameter panel's current values.
            await QueryAsync(QueryParameterVM);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 메모 등록 ICommand의 Predicate 함수
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanRegisterMemo(object? obj)
    {
        if (obj is (IEnumerable<SuyonggaTotalInfoDtoViewModel> useItems)
            && !useItems.IsNullOrEmpty())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 메모 등록 ICommand의 Action 함수
    /// </summary>
    /// <param name="obj"></param>
    private async void OnRegisterMemo(object? obj)
    {
        try
        {
            if (!CanRegisterMemo(obj))
            {
                return;
            }

            LogUtil.AddLog($"메모등록: obj={obj}", LogType.INFO);

            // The whole collection goes to the memo registration menu as its load parameter.
            if (obj is (IEnumerable<SuyonggaTotalInfoDtoViewModel> useItems))
            {
                await Overlay.RequestMenu(
                    MenuType.수용가메모게시판_등록,
                    null, false, null,
                    MenuType.NONE, useItems);
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// AS 접수 ICommand의 Predicate 함수
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanRegisterAS(object? obj)
    {
        if (obj is (IEnumerable<SuyonggaTotalInfoDtoViewModel> useItems)
            && !useItems.IsNullOrEmpty())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// AS 접수 ICommand의 Action 함수
    /// </summary>
    /// <param name="obj"></param>
    private async void OnRegisterAS(object? obj)
    {
        try
        {
            if (!CanRegisterAS(obj))
            {
                return;
            }

            LogUtil.AddLog($"AS접수: obj={obj}", LogType.INFO);

            if (obj is (IEnumerable<SuyonggaTotalInfoDtoViewModel> useItems))
            {
                if (useItems.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
                else
                {
                    // The load parameter is a tuple of the rows and EditModeType.NEW, which the AS
                    // menu receives as one object.
                    await Overlay.RequestMenu(
                        MenuType.AS요청게시판_접수,
                        null, false, null,
                        MenuType.NONE, (useItems, EditModeType.NEW));
                }
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// AS 이력 등록 ICommand의 Predicate 함수
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanRegisterASHistory(object? obj)
    {
        if (obj is (IEnumerable<SuyonggaTotalInfoDtoViewModel> useItems)
            && !useItems.IsNullOrEmpty())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// AS 이력 등록 ICommand의 Action 함수
    /// </summary>
    /// <param name="obj"></param>
    private async void OnRegisterASHistory(object? obj)
    {
        try
        {
            if (!CanRegisterASHistory(obj))
            {
                return;
            }

            LogUtil.AddLog($"AS이력등록: obj={obj}", LogType.INFO);

            if (obj is (IEnumerable<SuyonggaTotalInfoDtoViewModel> useItems))
            {
                if (useItems.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
                else
                {
                    // AS history needs exactly one row: two or more give the single-item toast,
                    // and one row opens the history menu with the same rows-and-NEW tuple as AS
                    // registration.
                    if (useItems.Count() > 1)
                    {
                        MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    }
                    else
                    {
                        await Overlay.RequestMenu(
                            MenuType.AS요청게시판_이력등록,
                            null, false, null,
                            MenuType.NONE, (useItems, EditModeType.NEW));
                    }
                }
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 설치완료 관리 ICommand의 Predicate 함수
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanInstallDoneManagement(object? obj)
    {
        return true;
    }

    /// <summary>
    /// 설치완료 관리 ICommand의 Action 함수
    /// </summary>
    /// <param name="obj"></param>
    private async void OnInstallDoneManagement(object? obj)
    {
        try
        {
            if (!CanInstallDoneManagement(obj))
            {
                return;
            }

            LogUtil.AddLog($"설치완료관리: obj={obj}", LogType.INFO);
            // Acts on SelectedSuyongga rather than on obj; when Items holds exactly one row, the
            // getter returns RawItems.First() even if nothing was selected.
            if (SelectedSuyongga == null)
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
            else
            {
                // The device install menu gets a one-row list and this screen as its source menu.
                await Overlay.RequestMenu(MenuType.단말기설치정보,
                    null, false, null, MenuType.검침관리종합정보_일_시단위통합조회,
                    new List<SuyonggaTotalInfoDtoViewModel>() { SelectedSuyongga });
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 설치변경 ICommand의 Predicate 함수
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanInstallChangeManagement(object? obj)
    {
        return true;
    }

    /// <summary>
    /// 설치변경 ICommand의 Action 함수
    /// </summary>
    /// <param name="obj"></param>
    private async void OnInstallChangeManagement(object? obj)
    {
        try
        {
            if (!CanInstallChangeManagement(obj))
            {
                return;
            }

            LogUtil.AddLog($"설치변경관리: obj={obj}", LogType.INFO);
            if ( SelectedSuyongga == null)
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
            else
            {
                // Project and company-map ids fall back to 0 when the selected row has no
                // ProjectInfo or ProjectCompanyInfo; the row itself travels as
                // SelectedBaseSuyongga.
                await Overlay.RequestMenu(MenuType.설치관리_설치변경요청관리_설치이전, loadParam: new InstallChangeManagementQueryParameterDtoViewModel()
                {
                    ProjectId = SelectedSuyongga.ProjectInfo?.ProjectId ?? 0,
                    ProjectCompanyMapId = SelectedSuyongga.ProjectCompanyInfo?.ProjectCompanyMapId ?? 0,
                    SelectedBaseSuyongga = SelectedSuyongga
                });
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    #region 원격검침

    /// <summary>
    /// 폐기처리(불용) ICommand의 Predicate 함수
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanRemoteUnitDumpAsNotAvailable(object? obj)
    {
        if (obj is (IEnumerable<SuyonggaTotalInfoDtoViewModel> useItems)
            && !useItems.IsNullOrEmpty())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 폐기처리(불용) ICommand의 Action 함수
    /// </summary>
    /// <param name="obj"></param>
    private async void OnRemoteUnitDumpAsNotAvailable(object? obj)
    {
        try
        {
            if (!CanRemoteUnitDumpAsNotAvailable(obj))
            {
                return;
            }

            LogUtil.AddLog($"폐기처리(불용): obj={obj}", LogType.INFO);

            if (obj is (IEnumerable<SuyonggaTotalInfoDtoViewModel> useItems))
            {
                // The confirm view model is created here and passed in, so after the awaited menu
                // request the outcome can be read from the same instance.
                var vm = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this)
                {
                    OkContents =
                        Res.common_CancelRegistered + @"(" + Res.common_Delete + ")"
                };

                await Overlay.RequestMenu(
                    MenuType.폐기처리_불용_대상재확인,
                    vm,
                    true, null, MenuType.NONE, useItems);

                if (vm != null)
                {
                    // The outcome is only logged, as the ExportTargetSuyonggaList count on OK and
                    // SelectedRestult otherwise; no further action is taken here.
                    if (vm.IsOk)
                    {
                        LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}", LogType.INFO);
                    }
                    else
                    {
                        LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}", LogType.INFO);
                    }
                }
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 폐기처리(분실) ICommand의 Predicate 함수
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanRemoteUnitDumpAsLost(object? obj)
    {
        if (obj is (IEnumerable<SuyonggaTotalInfoDtoViewModel> useItems)
            && !useItems.IsNullOrEmpty())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 폐기처리(분실) ICommand의 Action 함수
    /// </summary>
    /// <param name="obj"></param>
    private async void OnRemoteUnitDumpAsLost(object? obj)
    {
        try
        {
            if (!CanRemoteUnitDumpAsLost(obj))
            {
                return;
            }

            LogUtil.AddLog($"폐기처리(분실): obj={obj}", LogType.INFO);

            if (obj is (IEnumerable<SuyonggaTotalInfoDtoViewModel> useItems))
            {
                // Same confirm flow as the not-available disposal, with its own confirm view model
                // and menu type.
                var vm = new RemoteUnitDumpAsLostTargetConfirmViewModel(this)
                {
                    OkContents =
                        Res.common_CancelRegistered + @"(" + Res.common_Delete + ")"
                };

                await Overlay.RequestMenu(
                    MenuType.폐기처리_분실_대상재확인,
                    vm,
                    true, null, MenuType.NONE, useItems);

                if (vm != null)
                {
                    if (vm.IsOk)
                    {
                        LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}", LogType.INFO);
                    }
                    else
                    {
                        LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}", LogType.INFO);
                    }
                }
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 설치취소(회수) ICommand의 Predicate 함수
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanRemoteUnitInstallCancelRetrieve(object? obj)
    {
        if (obj is (IEnumerable<SuyonggaTotalInfoDtoViewModel> useItems)
            && !useItems.IsNullOrEmpty())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 설치취소(회수) ICommand의 Action 함수
    /// </summary>
    /// <param name="obj"></param>
    private async void OnRemoteUnitInstallCancelRetrieve(object? obj)
    {
        try
        {
            if (!CanRemoteUnitInstallCancelRetrieve(obj))
            {
                return;
            }

            LogUtil.AddLog($"설치취소(회수): obj={obj}", LogType.INFO);

            if (obj is (IEnumerable<SuyonggaTotalInfoDtoViewModel> useItems))
            {
                // Same confirm flow again, with install-cancel wording for the OK button and its
                // own menu type.
                var vm = new RemoteUnitInstallCancelTargetConfirmViewModel(this)
                {
                    OkContents =
                        Res.common_CancelInstall + @"(" + Res.common_Retrieve + ")"
                };

                await Overlay.RequestMenu(
                    MenuType.설치취소_회수_대상재확인,
                    vm,
                    true, null, MenuType.NONE, useItems);

                if (vm != null)
                {
                    if (vm.IsOk)
                    {
                        LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}", LogType.INFO);
                    }
                    else
                    {
                        LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}", LogType.INFO);
                    }
                }
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    #endregion

    private bool CanMeterHistoryByDayPerSuyongga(object? obj)
    {
        if (obj is (IEnumerable<SuyonggaTotalInfoDtoViewModel> useItems)
            && !useItems.IsNullOrEmpty())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    ///  일단위 검침이력 ICommand의 Action 함수
    /// </summary>
    /// <param name="obj"></param>
    private async void OnMeterHistoryByDayPerSuyongga(object? obj)
    {
        try
        {
            if (!CanMeterHistoryByDayPerSuyongga(obj))
            {
                return;
            }

            LogUtil.AddLog($" 일단위 수용가 검침이력: obj={obj}", LogType.INFO);

            // As with the memo collection path, the passed items only enable the command; the
            // checked rows decide, and exactly one must be checked.
            if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
            {
                MainVM.ToastAsync(Res.common_NoSelectedItems);
            }
            else
            {
                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                }
                else
                {
                    var rowItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    // The target menu gets every raw row along with the chosen one.
                    var vm = new OverallBySuyonggaQueryParameterDtoViewModel()
                    {
                        SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                        SelectedSuyonggaInfo = rowItem
                    };
                    var queryParameter = QueryParameterVM;
                    var currentQueryFitler = queryParameter.QueryFilterVM.CurrentQueryFilterItem;
                    // The current StartDate and EndDate are carried into
                    // ExtraInfoDeliveryQueryFilterItem; the other constructor arguments are
                    // literal values.
                    vm.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem =
                        new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true, null)
                        {
                            StartDate = currentQueryFitler.StartDate,
                            EndDate = currentQueryFitler.EndDate
                        };
                    await Overlay.RequestMenu(
                        MenuType.수용가별종합정보,
                        null,
                        false, null, MenuType.NONE, vm);
                }
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    private bool CanMeterHistoryByDayLink(object? obj)
    {
        return true;
    }

    private async void OnMeterHistoryByDayLink(object? obj)
    {
        try
        {
            if (!CanMeterHistoryByDayLink(obj))
            {
                return;
            }

            LogUtil.AddLog($"{NorveVio.Localization.Res.app_MeterHistoryByDayPerSuyongga} 링크: obj={obj}", LogType.INFO);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    #endregion
    
    #region Method impl.

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);
        // The dirty state is reset after the base load, so ApplyInterestSuyonggaCommand starts
        // disabled after each load until a bookmark flag changes again.
        IsDirtyMessageList = Enumerable.Empty<string>();
        IsDirty = false;

        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

        // MenuSetting is created once and kept across later loads.
        if (MenuSetting == null)
        {
            MenuSetting = new SettingByMenu();
        }

        
        // A MenuType load parameter queries with the parameter panel's values. Any other non-null
        // value goes to QueryAsync as is, which only queries for a
        // MeterHistoryByDayHourQueryParameterDtoViewModel and otherwise alerts a type mismatch;
        // null runs no query.
        if (loadParam is MenuType menuType)
        {
            LogUtil.AddLog("메뉴 초기 진입", LogType.INFO);
            //항상 검색
            await QueryAsync(QueryParameterVM);
        }
        else if (loadParam != null)
        {
            await QueryAsync(loadParam);
        }
        
        // QueryAsync clears LogStr in its finally block, so after a query these checks only see
        // text written later; when no query ran, text already in LogStr is logged and alerted
        // here.
        if (!string.IsNullOrWhiteSpace(LogStr))
        {
            LogUtil.AddLog(LogStr, LogType.ERROR);
            DialogManager.Alert(Overlay, LogStr);
        }

        if (!string.IsNullOrWhiteSpace(LogStr))
        {
            LogUtil.AddLog($"{LogStr}", LogType.ERROR);
            DialogManager.Alert(Overlay, LogStr);
        }
    }

    public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        // base.ReLoadAsync receives the LoadParam property, not this method's argument, so
        // whatever a caller passes in loadParam has no effect on the reload.
        await base.ReLoadAsync(LoadParam, caller);
    }

    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);
        
        // MessagingService is set to the MessagingManager singleton after the base registration
        // and before this class registers its own handlers.
        MessagingService = MessagingManager.Instance;
        MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this,
            async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.INFO);

                // Reloads only when this screen's menu type is among the targets;
                // OnApplyInterestSuyongga sends such a message after a bookmark delete.
                if (message != null
                    && message.TargetList.Contains(MenuType.검침관리종합정보_일_시단위통합조회))
                {
                    await ReLoadAsync();
                }
            }
        );

        MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this,
            async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.INFO);
                if (message != null)
                {
                    var currentTargetList = message.TargetMenus;
                    var values = message.Items;

                    if (currentTargetList.Contains(MenuType.검침관리종합정보_일_시단위통합조회))
                    {
                        
                    }
                }
            }
        );
    }

    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }

    public override void Destroyed()
    {
        // Dispose runs before base.Destroyed, so the weak handlers and message registrations are
        // removed first.
        Dispose();
        base.Destroyed();
    }

    #region IDisposable

    protected override void Dispose(bool disposing)
    {
        // disposedValue guards the cleanup against a second run; base.Dispose is still called on
        // every pass.
        if (!disposedValue)
        {
            if (disposing)
            {
                // Each removal must use the same event name and handler as its AddHandler call in
                // the constructor, or that handler stays attached.
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>
                    .RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>
                    .RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>
                    .RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                    .RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                    .RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>
                    .RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>
                    .RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>
                    .RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                
                // Drops both message registrations made in InitMessaging for this instance.
                MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                MessagingService.UnregisterAllMessages<
                    MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
            }
        }

        base.Dispose(disposing);
    }

    #endregion

    public async Task QueryAsync(object loadParam)
    {
        try
        {
            // Only a MeterHistoryByDayHourQueryParameterDtoViewModel starts a query, and the
            // request itself is built from QueryParameterVM; the matched object serves as the type
            // check.
            if (loadParam is MeterHistoryByDayHourQueryParameterDtoViewModel filter)
            {
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog(
                        $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    progress?.Report(Res.common_Begin ?? "");

                    var currentPageIndex =-1;
                    var totalPagesCount = 0;
                    if (SuyonggaTotalInfoListVM!=null)
                    {
                        currentPageIndex = SuyonggaTotalInfoListVM.CurrentPageIndex;
                        totalPagesCount = SuyonggaTotalInfoListVM.TotalPagesCount;

                        if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter!=null)
                        {
                            var loadInfo = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                        }
                    }
                    
                    //전체 불러오려면 서버의 OUTPUT_SIZE 값을 적절할 정도의 값으로 늘려줘야함. 50,000 -> 10,000
                    var queryPage = new PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM)
                    {
                        AsAsync = false
                    };
                    // Every query restarts at page 1 with 100 rows through PageMoveType.InitPage,
                    // whatever page the list was on. The request is kept in LastPageQueryParam
                    // before it is executed.
                    LastPageQueryParam = queryPage;
                    
                    // PageQueryCommand runs on a thread-pool thread; the progress action ends when
                    // Execute returns, and the loaded rows are handled in ItemsLoaded.
                    await Task.Run(() =>
                    {
                        SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                    });
                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery);
            }
            else
            {
                // A type mismatch is appended to LogStr with a dashed separator: existing text "A"
                // becomes "A", a line of dashes, then the new message.
                var str = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = str ?? "";
                }
                else
                {
                    LogStr = LogStr + "\r\n---------------\r\n" + str;
                }
            }

            // Any collected error is logged and shown, and IsBusy is cleared before the alert.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            IsBusy = false;
        }
        finally
        {
            // Runs on every path, so LogStr is empty and IsBusy false when QueryAsync returns.
            LogStr = "";
            IsBusy = false;
        }
    }

    /// <summary>
    /// 일단위 이력 세로축 차트
    /// </summary>
    public SeriesChartViewModel InitChartByDayVM()
    {
        // If any step throws, the error is logged and whatever was built so far, possibly null, is
        // returned.
        SeriesChartViewModel? rtnChartVM = null;
        try
        {
            rtnChartVM =
                new(this, SeriseChartDataType.USAGE_TREND_DAY,
                    SeriseChartToolTipType.USAGE_TREND_DAY, false);

            rtnChartVM.ChartTitle = "";
            rtnChartVM.ShowLegend = false;
            rtnChartVM.ShowCustomLegend = true;

            // Both axes are cleared before one date category X axis, labelled MM-dd, and one
            // numeric Y axis on the right are added. ShowLegend is off and ShowCustomLegend on,
            // and callers add their own legend entries.
            rtnChartVM.ClearAxesX("");
            rtnChartVM.ClearAxesY("");
            rtnChartVM.AddXAxis(ChartAxisDataType.CategoryDateTime, ChartAxisType.X, ChartAxisAlignment.Left, Visibility.Visible, "XDataDateTime", "", "MM-dd", "HH시mm분");
            rtnChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Right, "YDataRxMeterRate");

            return rtnChartVM;
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }

        return rtnChartVM;
    }

    public SeriesChartViewModel SeriesDayChartInit(SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> rowItem)
    {
        SeriesChartViewModel? chartVM = null;

        try
        {
            // Starts from an empty day chart and fills it from the row's MeteringResultInfo items;
            // the X values, usage values, pattern values and tooltips are parallel sequences in
            // the same item order.
            chartVM = InitChartByDayVM();

            var xDataList = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c => c.MeteringDateTime);
            var yDataList = rowItem.Payload.MeteringResultInfo
                .MeteringResultItemList
                .Select(c =>
                {
                    // A missing usage becomes double.NaN, so that day gets no value rather than a
                    // zero.
                    if (c.MeteringUsage.HasValue)
                    {
                        return c.MeteringUsage;
                    }
                    else
                    {
                        return double.NaN;
                    }
                });

            var pattenList = rowItem.Payload.MeteringResultInfo
                .MeteringResultItemList
                .Select(c =>
                {
                    if (c.MeteringPattern.HasValue)
                    {
                        return c.MeteringPattern;
                    }
                    else
                    {
                        return double.NaN;
                    }
                });


            // Tooltip metadata carries the abnormal-usage text, or null when that text is empty.
            var toolTipDataList =
                rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c => new ToolTipMetadata(
                    string.IsNullOrEmpty(c.AbnormalUsageListString) ? null : c.AbnormalUsageListString));

            // Markers go only on items whose alarms include 계량기_누수이상 or whose abnormal usage
            // includes ZERO_GUMCHIM; each marker sits on the pattern value, or on 0 when the
            // pattern is null.
            var annotationDatas =
                rowItem.Payload.MeteringResultInfo.MeteringResultItemList
                    .Where(c =>
                        c.DeviceAlarmList?.Contains(DeviceAlarmStatus.계량기_누수이상) == true
                        || c.AbnormalUsageList?.Contains(AbnormalUsedType.ZERO_GUMCHIM) == true
                    )
                    .Select(i =>
                    {
                        var newOrDefault = new MarkerAnnotation()
                        {
                            X1 = i.MeteringDateTime,
                            Y1 = i.MeteringPattern == null ? 0 : i.MeteringPattern,
                            Note = i.AbnormalUsageListString,
                        };
                        return newOrDefault;
                    });



            //플러팅 케이스 5 데이터 입력
            var rxLeadRedColor =
                (SolidColorBrush)App.Current.FindResource(
                    "ReceiveRateItemNormalBackgroundBrush");
            var meterRateNormalColor =
                (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");

            // Four legend entries are added to CustomLegends by hand, with colours from
            // application brush resources; FindResource throws when a key is missing, and the
            // catch below logs that.
            chartVM.CustomLegends.Add(new CommonLegendInfo(BelraRia.ChartGraphType.Bar, "일단위 사용량",
                rxLeadRedColor));
            chartVM.CustomLegends.Add(new CommonLegendInfo(BelraRia.ChartGraphType.Bar, "일단위 사용량(토요일)",
                (SolidColorBrush)App.Current.FindResource("SaturdayNormalBackgroundBrush")));
            chartVM.CustomLegends.Add(new CommonLegendInfo(BelraRia.ChartGraphType.Bar, "일단위 사용량(일요일)",
                (SolidColorBrush)App.Current.FindResource("SundayNormalBackgroundBrush")));

            chartVM.CustomLegends.Add(new CommonLegendInfo(BelraRia.ChartGraphType.Line, "사용량패턴",
                meterRateNormalColor));

            // Bars show usage and the line shows the pattern, both over the same X values and
            // tooltip list.
            chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, xDataList, yDataList, toolTipDataList,
                BelraRia.ChartGraphType.Bar, rxLeadRedColor, rxLeadRedColor.Color, "사용량");
            chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, xDataList, pattenList, toolTipDataList,
                BelraRia.ChartGraphType.Line, meterRateNormalColor, meterRateNormalColor.Color, "사용량 패턴");

            chartVM.InsertAnnotaionData(annotationDatas);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }

        // On failure the chart built so far, or null, is returned.
        return chartVM;
    }

    /// <summary>
    /// 일/시단위 이력 세로축 차트
    /// </summary>
    public SeriesChartViewModel InitChartByHourVM()
    {
        SeriesChartViewModel? rtnChartVM = null;
        try
        {
            rtnChartVM =
                new(this, SeriseChartDataType.USAGE_TREND_HOUR,
                    SeriseChartToolTipType.USAGE_TREND_HOUR, false);

            rtnChartVM.ChartTitle = "";
            rtnChartVM.ShowLegend = false;
            rtnChartVM.ShowCustomLegend = true;

            rtnChartVM.ClearAxesX("");
            rtnChartVM.ClearAxesY("");
            // Same layout as the day chart, but the X labels use the dd일/HH시 format.
            rtnChartVM.AddXAxis(ChartAxisDataType.CategoryDateTime, ChartAxisType.X, ChartAxisAlignment.Left, Visibility.Visible, "XDataDateTime", "", "dd일/HH시", "dd일/HH시");
            rtnChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Right, "YDataRxMeterRate");

            return rtnChartVM;
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }

        return rtnChartVM;
    }

    public SeriesChartViewModel SeriesHourChartInit(MeteringResultDtoViewModel rowItem)
    {
        SeriesChartViewModel? chartVM = null;

        try
        {
            // rowItem is a row's MeteringResultSubInfo; when it is null, reading its item list
            // throws, the catch logs it and the empty hour chart is returned.
            chartVM = InitChartByHourVM();

            var xDataList = rowItem.MeteringResultItemList.Select(c => c.MeteringDateTime);
            var yDataList = rowItem.MeteringResultItemList
                .Select(c =>
                {
                    if (c.MeteringUsage.HasValue)
                    {
                        return c.MeteringUsage;
                    }
                    else
                    {
                        return double.NaN;
                    }
                });
            var pattenList = rowItem.MeteringResultItemList
                .Select(c =>
                {
                    if (c.MeteringPattern.HasValue)
                    {
                        return c.MeteringPattern;
                    }
                    else
                    {
                        return double.NaN;
                    }
                });

            //플러팅 케이스 5 데이터 입력
            var rxLeadRedColor =
                (SolidColorBrush)App.Current.FindResource(
                    "ReceiveRateItemNormalBackgroundBrush");
            var meterRateNormalColor =
                (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");

            // Hour points get empty tooltip metadata and no markers.
            var toolTipDataList =
                rowItem.MeteringResultItemList.Select(c => new ToolTipMetadata());
            chartVM.CustomLegends.Add(new CommonLegendInfo(BelraRia.ChartGraphType.Bar, "시단위 사용량"
                ,
                rxLeadRedColor));

            chartVM.CustomLegends.Add(new CommonLegendInfo(BelraRia.ChartGraphType.Bar, "시단위 사용량(01~05시)"
                ,
                (SolidColorBrush)App.Current.FindResource("MidnightNormalBackgroundBrush")));

            chartVM.CustomLegends.Add(new CommonLegendInfo(BelraRia.ChartGraphType.Line, "사용량패턴",
                meterRateNormalColor));

            chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, xDataList, yDataList, toolTipDataList,
                BelraRia.ChartGraphType.Bar, rxLeadRedColor, rxLeadRedColor.Color, "사용량");
            chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, xDataList, pattenList, toolTipDataList,
                BelraRia.ChartGraphType.Line, meterRateNormalColor, meterRateNormalColor.Color, "사용량 패턴");
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }

        return chartVM;
    }


    public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(
        DataGridColumnFilterTarget filterTarget)
    {
        try
        {
            ItemsControlViewModel<object, DataColumnItem> listVM = null;
            listVM =
                new ItemsControlViewModel<object, DataColumnItem>(null);
            // Display names come from ColumnName and categories from ColumnGroup.
            listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
            {
                GetItemDisplayNameDelegate = (item) => item.ColumnName,
                GetItemCategoryDelegate = (item) => item.ColumnGroup,
            };

            // Search matches the keyword against ColumnName only, case-insensitively; a blank
            // keyword keeps every column.
            listVM.Filter = (obj) =>
            {
                if (obj is DataColumnItem item)
                {
                    string keyword = listVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(keyword)) return true;

                    keyword = keyword.ToLower();
                    var columnName = item.ColumnName.ToLower();
                    var category = item.ColumnGroup.ToLower();

                    return columnName.Contains(keyword);
                }

                return true;
            };

            listVM.InitiaizeVM();

            // Whenever a check changes, the checked column types are recomputed and written back
            // into AppConfig's saved column list for this target, so the choice persists in
            // configuration; PaginationInfo then lists the checked names.
            listVM.ItemCheckedChanged += (sender, e) =>
            {
                var checkedDataColumns = listVM?.CheckedItems.Select(i => i.Payload);
                var checkedDataColumnType = checkedDataColumns.Select(i => i.ColumnType).ToList();

                CheckedDataGridColumnTypeList = checkedDataColumnType.ToList();

                foreach (var savedColumn in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                {
                    // Fixed columns stay selected regardless of checks; others follow membership
                    // in the checked types. Example: checked types {A, B} leave a non-fixed saved
                    // column C unselected and a fixed column D selected.
                    if (savedColumn.IsFixedSelected)
                    {
                        savedColumn.IsSelected = true;
                    }
                    else
                    {
                        if (CheckedDataGridColumnTypeList.Contains(savedColumn.ColumnType))
                        {
                            savedColumn.IsSelected = true;
                        }
                        else
                        {
                            savedColumn.IsSelected = false;
                        }
                    }
                }

                var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();
                LogUtil.AddLog(
                    $"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}", LogType.INFO);
                listVM.PaginationInfo =
                    listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(false, ",", 1, "항목");
            };

            // Loads the saved columns and copies each one's IsSelected onto both the list item and
            // its payload by matching ColumnType; if two saved entries share a type, the later one
            // wins.
            var addedColumns =
                MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
            if (!addedColumns.IsNullOrEmpty())
            {
                listVM.LoadData(addedColumns);
                foreach (var vmItem in listVM.Items)
                {
                    foreach (var i in addedColumns)
                    {
                        if (i.ColumnType == vmItem.Payload.ColumnType)
                        {
                            vmItem.Payload.IsSelected = vmItem.IsSelected = i.IsSelected;
                        }
                    }
                }
            }
            else
            {
                // With no saved columns the list stays empty and the problem is only logged.
                LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
            }

            return listVM;
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            // On any failure a parentless empty list is returned, so callers always receive a
            // non-null view model.
            return new ItemsControlViewModel<object, DataColumnItem>(null);
        }
    }

    #endregion

    #region EventHandelr

    private void RunCompleted(object? sender, RunResultEventArgs e)
    {
        LogUtil.AddLog(
            $"{nameof(RunCompleted)} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
        // Only failures are handled: the Reason is alerted and the hour date is cleared.
        var result = e.RunResult;
        if (!result.IsSuccess)
        {
            string? errLog = null;
            errLog = result.Reason;

            BeginInvoke(() => { DialogManager.Alert(Overlay, errLog); });

            SelectedDateColumnDisplayName = null;
        }
    }

    private void ItemsLoaded(object? sender, EventArgs e)
    {
        LogUtil.AddLog(
            $"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

        if (SuyonggaTotalInfoListVM != null)
        {
            var loadedCount = SuyonggaTotalInfoListVM.Items.Count();
            // Keeps LastPageQueryParam in step with the request the list actually ran, when the
            // list exposes one.
            if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
            {
                LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
            }

            if (!SuyonggaTotalInfoListVM.Items.IsNullOrEmpty())
            {
                var dateByHeader = Enumerable.Empty<object>();
                var dateByDateList = Enumerable.Empty<object>();
                var isLast = false;
                // Resetting to 0 lets the loop below find the largest day count from scratch.
                MeteringResultCountByDay = 0;

                MeteringResultDtoViewModel? firstSubMeterResult = null;

                foreach (var item in SuyonggaTotalInfoListVM.Items)
                {
                    var suyonggaInfo = item.Payload.SuyonggaInfo;
                    var meterUnitInfo = item.Payload.MeterUnitInfo;
                    var meterResultInfo = item.Payload.MeteringResultInfo;
                    // firstSubMeterResult is overwritten by each row whose sub info has an item
                    // list, so it ends as that of the last such row in Items.
                    if (item.Payload.MeteringResultSubInfo != null
                        && item.Payload.MeteringResultSubInfo.MeteringResultItemList != null)
                    {
                        firstSubMeterResult = item.Payload.MeteringResultSubInfo;
                    }

                    if (meterResultInfo != null)
                    {
                        var resultDataList = meterResultInfo.MeteringResultItemList;

                        // Rows that have day items must start with a DAY item.
                        if (meterResultInfo.MeteringResultItemListCount > 0)
                        {
                            var first = resultDataList.First();
                            if (first.DataType == MeteringResultDataType.DAY)
                            {
                                // The first row whose first day item has hour data fixes the hour
                                // date and the hour headers, built from that row's
                                // MeteringResultItemFirst.DataByHour; isLast stops later rows from
                                // changing them.
                                if (!isLast && first.MeteringResultCountByHour > 0)
                                {
                                    SelectedDateColumnDisplayName = first.MeteringDateTime;
                                    dateByHeader = MeteringResultItemDtoViewModel.MakeDataItemDateTimeHeader(
                                        meterResultInfo.MeteringResultItemFirst.DataByHour);
                                    isLast = true;
                                }
                            }
                            else
                            {
                                // The exception is not caught in this handler, so it leaves
                                // ItemsLoaded at this row and the column updates below do not run.
                                throw new ArgumentException("DataType is Not HOUR");
                            }

                            // Keeps the largest day count and the headers of the row that has it:
                            // rows with 7, 10 and 9 items leave 10 and the second row's headers.
                            if (MeteringResultCountByDay < meterResultInfo.MeteringResultItemListCount)
                            {
                                MeteringResultCountByDay = meterResultInfo.MeteringResultItemListCount;
                                dateByDateList =
                                    MeteringResultItemDtoViewModel.MakeDataItemDateTimeHeader(resultDataList);
                            }
                        }
                        else
                        {
                            // A row with no daily items clears the selected hourly date
                            // unless an earlier row has already set it.
                            if (!isLast)
                            {
                                SelectedDateColumnDisplayName = null;
                            }
                        }
                    }
                }

                // Flipping DynamicColumnNoti gives it a new value on every load, so whatever
                // watches that flag is told even when the header sequence and count look
                // unchanged.
                SuyonggaTotalInfoListVM.DynamicColumnHeaderSequence = dateByDateList;
                SuyonggaTotalInfoListVM.DynamicColumnNoti = !SuyonggaTotalInfoListVM.DynamicColumnNoti;

                // Hour columns are resized only when some row had sub items; otherwise the
                // previous hour column settings stay.
                if (firstSubMeterResult != null
                    && !firstSubMeterResult.MeteringResultItemList.IsNullOrEmpty())
                {
                    SuyonggaTotalInfoListVM.DynamicColumnCount2 =
                        firstSubMeterResult.MeteringResultItemListCount;
                    SuyonggaTotalInfoListVM.DynamicColumnHeaderSequence2 = dateByHeader;
                    SuyonggaTotalInfoListVM.DynamicColumnNoti2 = !SuyonggaTotalInfoListVM.DynamicColumnNoti2;
                }
            }
            else
            {
                // An empty result resets both charts to empty and clears the selection.
                UsageTrendByDayChartVM = InitChartByDayVM();
                UsageTrendByHourChartVM = InitChartByHourVM();
                SelectedSuyongga = null;
            }
            
            // PaginationInfo shows the loaded count, plus the word AttachedData when the list has
            // attached data.
            SuyonggaTotalInfoListVM.PaginationInfo
                = $"신규 데이터 로드: {loadedCount}항목 / {((SuyonggaTotalInfoListVM.AttachedData != null) ? "AttachedData" : null)} ";
        }
    }

    private void ItemCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        var view = SuyonggaTotalInfoListVM.ItemCollectionView;

        if (view != null)
        {
            LogUtil.AddLog(
                $"ItemCollectionChanged / Total Count: {view.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
        }
    }

    private void ItemSelectionChanged(object? sender,
        ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.
            ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog(
            $"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
        // Only the first selected row is used; it becomes SelectedSuyongga and both charts are
        // rebuilt from it, with their Y ranges reset.
        var item = e.Items.FirstOrDefault();
        if (item != null)
        {
            SuyonggaTotalInfoListVM.PaginationInfo =
                $"{item.Payload.SuyonggaInfo.SuyonggaTitle}/{item.Payload.SuyonggaInfo.MeterManId}";
            SelectedSuyongga = item.Payload;

            UsageTrendByDayChartVM = SeriesDayChartInit(item);
            UsageTrendByDayChartVM.YaxisVisibleRangeInitialize();

            // The hour chart reads the row's MeteringResultSubInfo, which CellDoubleClick may have
            // replaced with a chosen day's hours.
            UsageTrendByHourChartVM = SeriesHourChartInit(item.Payload.MeteringResultSubInfo);
            UsageTrendByHourChartVM.YaxisVisibleRangeInitialize();
        }
    }

    private void ItemCheckedChanged(object? sender,
        ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.
            ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog(
            $"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
        var item = e.Items.FirstOrDefault();

        // The status line lists the titles of all checked rows, not only those in this event.
        SuyonggaTotalInfoListVM.PaginationInfo =
            SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle)
                .AggregatedPrint(false, ",",
                    1, "항목");
    }

    private void SelectedCellCollectionChanged(object? sender,
        ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.
            CellSelectionChangedEventArgs e)
    {
        LogUtil.AddLog(
            $"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

        var displayIndex = -1;
        var isFrozen = false;
        string headerText = null;
        SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> rowItem = null;

        // Reads the list's CurrentCell, not the cells in the event; an invalid cell leaves rowItem
        // null.
        var cell = SuyonggaTotalInfoListVM.CurrentCell;
        if (cell.IsValid)
        {
            var column = cell.Column;
            rowItem = cell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;

            isFrozen = column.IsFrozen;
            displayIndex = column.DisplayIndex;
            headerText = column.Header?.ToString() ?? "TemplateCol";
            LogUtil.AddLog(
                $"Selected DataGridCell:  displayIndex={displayIndex} / displanName={headerText} / isFrozen={isFrozen}", LogType.INFO);
        }

        // Only in cell selection mode does the selected row follow the current cell, and an
        // invalid cell then clears SelectedSuyongga.
        if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
        {
            SelectedSuyongga = rowItem?.Payload;
        }
    }

    private async void CellDoubleClick(object? sender,
        ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.
            CellDoubleClickEventArgs e)
    {
        LogUtil.AddLog(
            $"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

        string? errorLog = null;

        var selectedSuyonggaTotalInfoItem = e.RowItem;

        var cell = e.Cells.FirstOrDefault();
        var isValide = cell.IsValid;
        var column = cell.Column;
        var cellItem = cell.Item;
        var isFrozen = column.IsFrozen;
        var displayIndex = column.DisplayIndex;
        var displayName = column.Header ?? "TemplateCol";

        LogUtil.AddLog(
            $"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}", LogType.INFO);

        MeteringResultItemDtoViewModel selectedMeteringResultItemInfo = null;

        // A dynamically generated template column is a day cell: its binding target's DataContext
        // is the MeteringResultItemDtoViewModel for that day, which gives the date to fetch hours
        // for. Columns of other types open the per-Suyongga menu instead, and non-dynamic template
        // columns do neither.
        if (column is DataGridBindingTemplateColumn templateColumn)
        {
            if (AttachedProperties.GetIsDynamicallyGenerated(templateColumn) == true)
            {
                LogUtil.AddLog($"동적생성컬럼: {displayName}", LogType.INFO);
                var getBindingPath = templateColumn.BindingPath;
                var bindingExp = templateColumn.BindingExp;

                if (bindingExp is BindingExpression binding)
                {
                    var exp = binding.Target;
                    var exp2 = binding.DataItem;
                    var exp3 = binding.ResolvedSource;
                    var exp4 = binding.ResolvedSourcePropertyName;


                    if (exp is FrameworkElement element)
                    {
                        var rowModel = element.DataContext;
                        if (rowModel is MeteringResultItemDtoViewModel meteringResultItem)
                        {
                            selectedMeteringResultItemInfo = meteringResultItem;
                            var meterDateTime = selectedMeteringResultItemInfo.MeteringDateTime;

                            IEnumerable<object> dateByDateList = null;
                            var meterResultColCount = 0;

                            List<MeteringResultItemDtoViewModel> resultHourDataOfTheDayList = null;
                            var resultSuyonggaByHourDataList = Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();
                            var targetDateTime = selectedMeteringResultItemInfo.MeteringDateTime;

                            // Every raw row's SuyPkRm and SuyName go into the request, so one
                            // query asks for the chosen date's hours for all loaded rows.
                            var currentSuyonggaPkRm = selectedSuyonggaTotalInfoItem.SuyonggaInfo.SuyPkRm;
                            var suyPkRmList = SuyonggaTotalInfoListVM.RawItems.Select(i => i.SuyonggaInfo.SuyPkRm);

                            var currentSuyonggaName = selectedSuyonggaTotalInfoItem.SuyonggaInfo.SuyName;
                            var suyNameList = SuyonggaTotalInfoListVM.RawItems.Select(i => i.SuyonggaInfo.SuyName);

                            await MainVM.RunActionInProgressAsync(async (progress) =>
                            {
                                LogUtil.AddLog(
                                    $"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                                progress?.Report(Res.common_Begin ?? "");
                                errorLog = null;
                                // The request asks for page 1 with 100 rows for the chosen date.
                                var param = new MeterHistoryByDayHourQueryParameterDtoViewModel()
                                {
                                    TargetDateTime = targetDateTime.Value,
                                    SuyPkRmList = suyPkRmList,
                                    SuyNameList = suyNameList,
                                };
                                var queryPage = new PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, param)
                                {
                                    AsAsync = false
                                };
                                var result = await MainVM.DataQueryMeterHistoryByDayAndHourGetHourData(queryPage,false);
                                if (result.QueryResult.IsSuccess)
                                {
                                    // The clicked row's sub info is marked HOUR as soon as the
                                    // query succeeds, before any result item is checked.
                                    selectedSuyonggaTotalInfoItem.MeteringResultSubInfo.DataType = MeteringResultDataType.HOUR;
                                    var subDataList = result.ResultData;
                                    if (!subDataList.Items.IsNullOrEmpty())
                                    {
                                        // Each result item is a Suyongga row whose
                                        // MeteringResultInfo holds that row's hours for the date.
                                        resultSuyonggaByHourDataList =
                                            subDataList.Items.ToList();

                                        var hourData 
                                            = subDataList.Items.FirstOrDefault();
                                                    
                                        if (hourData == null)
                                        {
                                            errorLog = "유효한 시단위 데이터가 없습니다!";
                                        }
                                    }
                                    else
                                    {
                                        errorLog = "시단위 데이터가 없습니다!";
                                    }
                                }
                                else
                                {
                                    errorLog = result.ErrorLog;
                                }

                                progress?.Report(Res.common_End ?? "");
                            }, Res.common_OnQuery);

                            // Any error is alerted and the method returns, leaving the grid's hour
                            // columns and the hour chart as they were.
                            if (!string.IsNullOrWhiteSpace(errorLog))
                            {
                                DialogManager.Alert(Overlay, errorLog);
                                return;
                            }

                            // Each raw row with day items is matched to a result by SuyPkMain and
                            // an HOUR data type; a match replaces the row's sub list and takes its
                            // PatternValidRange from the row's day data.
                            foreach (var item in SuyonggaTotalInfoListVM.RawItems)
                            {
                                var dayData = item.MeteringResultInfo;
                                var hourData = item.MeteringResultSubInfo;

                                if (dayData != null)
                                {
                                    var resultDataList = dayData.MeteringResultItemList;
                                    {
                                        if (!resultDataList.IsNullOrEmpty()
                                            && !resultSuyonggaByHourDataList.IsNullOrEmpty())
                                        {
                                            resultHourDataOfTheDayList = resultSuyonggaByHourDataList
                                                .Where(i => i.MeteringResultInfo.DataType
                                                            == MeteringResultDataType.HOUR
                                                            && i.SuyonggaInfo.SuyPkMain == item.SuyonggaInfo.SuyPkMain)
                                                .FirstOrDefault()
                                                ?.MeteringResultInfo.MeteringResultItemList;
                                            
                                            if (!resultHourDataOfTheDayList.IsNullOrEmpty())
                                            {
                                                hourData.DataType = MeteringResultDataType.HOUR;
                                                hourData.PatternValidRange = item.MeteringResultInfo.PatternValidRange;
                                                hourData.MeteringResultItemList = resultHourDataOfTheDayList;
                                                // The column count comes from the last matched row
                                                // and the headers from the first: matches of 24 and
                                                // then 23 items give a count of 23.
                                                meterResultColCount = resultHourDataOfTheDayList.Count();

                                                if (dateByDateList == null)
                                                {
                                                    dateByDateList =
                                                        MeteringResultItemDtoViewModel.
                                                            MakeDataItemDateTimeHeader(
                                                                resultHourDataOfTheDayList);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Set even when nothing matched, which gives 0 hour columns and null
                            // headers.
                            SuyonggaTotalInfoListVM.DynamicColumnCount2 = meterResultColCount;
                            {
                                SuyonggaTotalInfoListVM.DynamicColumnHeaderSequence2 = dateByDateList;
                                SuyonggaTotalInfoListVM.DynamicColumnNoti2 = !SuyonggaTotalInfoListVM.DynamicColumnNoti2;
                            }

                            // resultHourDataOfTheDayList holds the value from the last row that
                            // had day items, so that row decides whether the hour date is set or
                            // cleared.
                            if (!resultHourDataOfTheDayList.IsNullOrEmpty())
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
                else
                {
                    LogUtil.AddLog($"bindingExp is Not BindingExpression: {bindingExp}", LogType.INFO);
                }
            }
        }
        else if (selectedSuyonggaTotalInfoItem != null)
        {
            // Opens the per-Suyongga menu for the double-clicked row, with the same filter
            // hand-over as OnMeterHistoryByDayPerSuyongga.
            var vm = new OverallBySuyonggaQueryParameterDtoViewModel()
            {
                SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                SelectedSuyonggaInfo = selectedSuyonggaTotalInfoItem
            };
            var queryParameter = QueryParameterVM;
            var currentQueryFitler = queryParameter.QueryFilterVM.CurrentQueryFilterItem;
            vm.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem =
                new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true, null)
                {
                    StartDate = currentQueryFitler.StartDate,
                    EndDate = currentQueryFitler.EndDate
                };
            await Overlay.RequestMenu(
                MenuType.수용가별종합정보,
                null,
                false, null, MenuType.NONE, vm);
        }

        // After either branch completes, the hour chart is rebuilt from the row's sub info, which
        // now holds the chosen day's hours when the fetch matched that row.
        if (selectedSuyonggaTotalInfoItem != null)
        {
            LogUtil.AddLog(
                $"Selected RowItem By DoubleClick:  SuyName={selectedSuyonggaTotalInfoItem?.SuyonggaInfo.SuyName}", LogType.INFO);
            UsageTrendByHourChartVM = SeriesHourChartInit(selectedSuyonggaTotalInfoItem.MeteringResultSubInfo);
            UsageTrendByHourChartVM.YaxisVisibleRangeInitialize();
        }
    }

    private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
    {
        // No list item needs to be selected when a bookmark status changes.
        var selectedItem = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        var assignBookmarkGroup = e.AssignBookmarkGroup;
        LogUtil.AddLog(
            $"BookMarkStatusChanged:  IsBookmarked={selectedItem?.SuyonggaInfo.IsBookmarked} / BookMarkStat={selectedItem?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

        // Dirty means some row carries exactly NO|INTERIM_ADD or YES|INTERIM_REMOVE; the
        // comparison is on the whole flag value, so a row with any further flag set does not
        // count.
        IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i =>
            i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)
            || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

        if (IsDirty)
        {
            var changdItemCount = SuyonggaTotalInfoListVM.RawItems.Where(i =>
                    i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)
                    || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE))
                .Count();
            // The addition set is assigned before the removal set, because the removal setter
            // reads ShowBookMarkGroupPopup, which the addition setter sets.
            SuyonggaInfoListToBookmarkAdd =
                SuyonggaTotalInfoListVM.RawItems.Where(i =>
                    i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));

            var countAdd = SuyonggaInfoListToBookmarkAdd.Count();
            SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i =>
                i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            var countRemove = SuyonggaInfoListToBookmarkRemove.Count();


            var changeMessageList = new List<string>();

            // One summary line is built, omitting zero parts: 3 changes with 2 additions and 1
            // removal show the all, add and delete counts, while 2 additions alone show only the
            // all and add counts.
            var changeMessage = $"- {Res.common_InterestGroup}";
            var cntAll = $"{Res.common_All}: {changdItemCount}";
            string? cntAdd = null;
            string? cntRemove = null;
            if (countAdd > 0)
            {
                cntAdd = $" / {Res.common_Add}: {countAdd}";
            }

            if (countRemove > 0)
            {
                cntRemove = $" / {Res.common_Delete}: {countRemove}";
            }

            changeMessage += $"({cntAll}{cntAdd}{cntRemove})";
            changeMessageList.Add(changeMessage);

            IsDirtyMessageList = changeMessageList;
        }
        else
        {
            IsDirtyMessageList = Enumerable.Empty<string>();
        }

        // Re-evaluates CanApplyInterestSuyongga now that IsDirty may have changed.
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
    }

    #endregion
}
