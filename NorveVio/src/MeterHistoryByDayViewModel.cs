/*
 * Backs a dialog that lists customer rows with their per-day metering results, shows a usage chart
 * for the selected row, and runs actions on checked rows. The constructor builds the query
 * parameters and a paged grid whose page query goes through MainVM.DataQueryMeterHistoryByDay, and
 * it subscribes weak handlers that Dispose(bool) removes again. LoadAsync and the query command
 * both call QueryAsync. ItemsLoaded sizes the dynamic day columns, row selection rebuilds the
 * chart, and double-clicking a day cell fills hourly columns for that date. Bookmark changes set
 * IsDirty and the lists that the apply command acts on, and Excel export collects rows in the
 * shared dics list.
 */
using CommunityToolkit.Mvvm.Input;
using SciChart.Charting;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using static LanvoRix.UtilExtensions;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using BelraRia;
using EldaVio;
using ObvoTo;
using AlraVio;
using DorleZo;
using FenteTro;
using static BelraRia.SeriesChartViewModel;


#nullable enable
#pragma warning disable CS8600, CS8602, CS8603

namespace NorveVio
{
    #region MeterHistoryByDayViewModel

    /// <summary> Quarelix 금액검침 / 일단위이력조회 ViewModel Class </summary>
    public class MeterHistoryByDayViewModel : DialogViewModel
    {

        #region :::::::::::::::: Fields & Properties Region(Start) ::::::::::::::::

        #region [Field Section Region(Start)]

        /// <summary>
        /// Query parameters edited in the dialog. The constructor gives it this view model's query
        /// and export commands. QueryAsync only proceeds when it receives an instance of this type.
        /// </summary>
        private MeterHistoryByDayHourQueryParameterDtoViewModel _queryParameterVM;


        /// <summary>
        /// Starts true, but the constructor sets IsExcelExportEnabled to false. CanExcelExport does
        /// not read this flag, so the export command itself stays executable.
        /// </summary>
        private bool _isExcelExportEnabled = true;


        /// <summary>
        /// Column picker. The constructor gives it the same column filter list instance as
        /// DataGridColumnFilterListVM, so the checks made in the picker are the ones the Excel
        /// export reads. OnSelectColumn toggles the visibility flag below.
        /// </summary>
        private ColumnSelectorViewModel _columnSelectorVM;
        private bool _columnSelectorVisible = false;


        /// <summary>
        /// True while the add list is non-empty. In this class it is set only through the
        /// SuyonggaInfoListToBookmarkAdd setter.
        /// </summary>
        private bool _showBookMarkGroupPopup = false;
        /// <summary>
        /// True when rows are waiting to be removed and the group popup is not shown. In that case,
        /// applying deletes the bookmarks directly instead of opening the group menu.
        /// </summary>
        private bool _hasOnlyRemoveItems = false;
        /// <summary> 관심수용가 그룹에 <b>추가</b>할 수용가 목록 ViewModel </summary>
        /// <remarks> 관심수용가 그룹에 추가할 수용가 목록 History </remarks>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        /// <summary> 관심수용가 그룹에서 <b>제거</b>할 수용가 목록 ViewModel </summary>
        /// <remarks> 관심수용가 그룹에서 <b>제거</b>할 수용가 목록 History </remarks>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;

        /// <summary>
        /// Bindable enable flags for row actions. The constructor turns on the memo, day-history
        /// and AS flags. The install and remote-unit flags are not set in this class, so they stay
        /// false unless set from outside. None of the CanExecute methods read these flags.
        /// </summary>
        private bool _isShowMemoEnabled;
        private bool _isRegisterMemoEnabled;//릴레이 커맨드 메모 등록
        private bool _isMeterHistoryByDayEnabled;
        private bool _isRegisterASEnabled;
        private bool _isInstallDoneManagementEnabled;
        private bool _isInstallChangeManagementEnabled;
        private bool _isRemoteUnitDumpAsNotAvailableEnabled;
        private bool _isRemoteUnitDumpAsLostEnabled;
        private bool _isRemoteUnitInstallCancelRetrieveEnabled;


        /// <summary>
        /// The paged customer grid. Items wraps each row in a selectable item whose Payload is the
        /// row, RawItems yields the rows themselves, and CheckedRawItems yields the checked rows.
        /// Its events drive most of the handlers at the end of this class.
        /// </summary>
        private ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        /// <summary>
        /// Backing field for SelectedSuyongga. The getter overwrites it with the only row whenever
        /// the grid holds exactly one item.
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        /// <summary>
        /// Cache only; HasSingleSuyongga recomputes it on every read.
        /// </summary>
        private bool _hasSingleSuyongga;

        /// <summary>
        /// Page request of the last query. QueryAsync sets it to page 1 with 100 rows, and
        /// ItemsLoaded replaces it with the grid's own PageQueryDelegateParameter when that is set.
        /// </summary>
        private PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> _lastPageQueryParam;

        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        /// <summary>
        /// Column types checked in the column filter list. It is rebuilt on each check change and
        /// used to update the column selection stored in AppConfig.
        /// </summary>
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;

        private string _selectedSuyonggaDisplayName = "";
        /// <summary>
        /// Date of the day column whose hourly breakdown is shown, or null when none is shown.
        /// ItemsLoaded and CellDoubleClick set it, and a failed page run clears it.
        /// </summary>
        private DateTime? _selectedDateColumnDisplayName;


        /// <summary>
        /// Largest number of metering result items found in any loaded row. It becomes the grid's
        /// dynamic column count.
        /// </summary>
        private int _meteringResultCountByDay = 0;



        private SeriesChartViewModel _usageTrendByDayChartVM;


        private bool _isChartAreaVisible = true;

        /// <summary>
        /// Rows for the Excel export, one dictionary per exported row, built from the checked and
        /// fixed columns. Each export starts with a new list. The all-pages export appends every
        /// fetched page here before converting the whole list into one DataTable.
        /// </summary>
        private List<Dictionary<string?, string?>> _dics = new List<Dictionary<string?, string?>>();

        #endregion [Field Section Region(End)]

        #region [Property Section Region(Start)]

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        public SettingByMenu MenuSetting { get; set; }

        public MeterHistoryByDayHourQueryParameterDtoViewModel QueryParameterVM
        {
            get { return _queryParameterVM; }
            set { SetProperty(ref _queryParameterVM, value); }
        }


        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get { return _columnSelectorVM; }
            set { SetProperty(ref _columnSelectorVM, value); }
        }

        public bool ColumnSelectorVisible
        {
            get { return _columnSelectorVisible; }
            set { SetProperty(ref _columnSelectorVisible, value); }
        }



        public bool ShowBookMarkGroupPopup
        {
            get { return _showBookMarkGroupPopup; }
            set { SetProperty(ref _showBookMarkGroupPopup, value); }
        }

        public bool HasOnlyRemoveItems
        {
            get { return _hasOnlyRemoveItems; }
            set { SetProperty(ref _hasOnlyRemoveItems, value); }
        }

        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get { return _suyonggaInfoListToBookmarkAdd; }
            set
            {
                // A non-empty list opens the bookmark group popup, and an empty or null list
                // closes it. BookMarkStatusChanged assigns this list before the remove list, so
                // the remove setter sees the updated popup flag.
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
            get { return _suyonggaInfoListToBookmarkRemove; }
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else
                    {
                        // Example: with nothing to add and two rows to remove, the popup is false
                        // and this becomes true, so applying deletes the two rows directly. With
                        // one row to add and two to remove, this is false and the group menu
                        // receives both lists.
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                    }
                }
            }
        }





        public bool IsExcelExportEnabled
        {
            get { return _isExcelExportEnabled; }
            set { SetProperty(ref _isExcelExportEnabled, value); }
        }

        public bool IsShowMemoEnabled
        {
            get { return _isShowMemoEnabled; }
            set { SetProperty(ref _isShowMemoEnabled, value); }
        }

        public bool IsRegisterMemoEnabled
        {
            get { return _isRegisterMemoEnabled; }
            set { SetProperty(ref _isRegisterMemoEnabled, value); }
        }

        public bool IsMeterHistoryByDayEnabled
        {
            get { return _isMeterHistoryByDayEnabled; }
            set { SetProperty(ref _isMeterHistoryByDayEnabled, value); }
        }

        public bool IsRegisterASEnabled
        {
            get { return _isRegisterASEnabled; }
            set { SetProperty(ref _isRegisterASEnabled, value); }
        }

        public bool IsInstallDoneManagementEnabled
        {
            get { return _isInstallDoneManagementEnabled; }
            set { SetProperty(ref _isInstallDoneManagementEnabled, value); }
        }

        public bool IsInstallChangeManagementEnabled
        {
            get { return _isInstallChangeManagementEnabled; }
            set { SetProperty(ref _isInstallChangeManagementEnabled, value); }
        }

        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get { return _isRemoteUnitDumpAsNotAvailableEnabled; }
            set { SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value); }
        }

        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get { return _isRemoteUnitDumpAsLostEnabled; }
            set { SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value); }
        }

        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get { return _isRemoteUnitInstallCancelRetrieveEnabled; }
            set { SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value); }
        }




        public ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get { return _suyonggaTotalInfoListVM; }
            set { SetProperty(ref _suyonggaTotalInfoListVM, value); }
        }

        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                // With exactly one row in the grid, that row is returned whatever was selected
                // before, and it also replaces the stored selection.
                if (HasSingleSuyongga)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set
            {
                // On a real change, the displayed title follows the new row and the main window's
                // sub panel is pointed at the same row. A null row gives a null title.
                if (SetProperty(ref _selectedSuyongga, value))
                {
                    SelectedSuyonggaDisplayName = _selectedSuyongga?.SuyonggaInfo.SuyonggaTitle;
                    int rowItemIdx = SuyonggaTotalInfoListVM.SelectedItemIndex;
                    MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
                }
            }
        }

        public bool HasSingleSuyongga
        {
            get
            {
                // Counts the grid items on each read, so the result reflects the current page
                // without any change notification.
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count() == 1;
                return _hasSingleSuyongga;
            }
        }

        public bool HasNoSuyongga
        {
            get
            {
                // True only for an empty grid; like HasSingleSuyongga, it is computed on each
                // read.
                return SuyonggaTotalInfoListVM.Items.Count() <= 0;
            }
        }

        public PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> LastPageQueryParam
        {
            get { return _lastPageQueryParam; }
            set { SetProperty(ref _lastPageQueryParam, value); }
        }

        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get { return _dataGridColumnFilterListVM; }
            set { SetProperty(ref _dataGridColumnFilterListVM, value); }
        }

        /// <summary>
        /// Written by the column list's check handler as a materialized list of column types.
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get { return _checkedDataGridColumnTypeList; }
            set { SetProperty(ref _checkedDataGridColumnTypeList, value); }
        }







        public string SelectedSuyonggaDisplayName
        {
            get { return _selectedSuyonggaDisplayName; }
            set { SetProperty(ref _selectedSuyonggaDisplayName, value); }
        }

        public DateTime? SelectedDateColumnDisplayName
        {
            get { return _selectedDateColumnDisplayName; }
            set { SetProperty(ref _selectedDateColumnDisplayName, value); }
        }

        public int MeteringResultCountByDay
        {
            get { return _meteringResultCountByDay; }
            set
            {
                // The grid gets the new column count only when the value changes and the grid
                // already exists. ItemsLoaded first resets this to 0 and then raises it to the
                // count of the longest row.
                if (SetProperty(ref _meteringResultCountByDay, value) && SuyonggaTotalInfoListVM is not null)
                {
                    SuyonggaTotalInfoListVM.DynamicColumnCount = _meteringResultCountByDay;
                }
            }
        }


        public SeriesChartViewModel UsageTrendByDayChartVM
        {
            get { return _usageTrendByDayChartVM; }
            set { SetProperty(ref _usageTrendByDayChartVM, value); }
        }






        public List<Dictionary<string?, string?>> dics
        {
            get { return _dics; }
            set { SetProperty(ref _dics, value); }
        }

        public bool IsChartAreaVisible
        {
            get { return _isChartAreaVisible; }
            set
            {
                // The value is written back to AppConfig, and the constructor reads it from there,
                // so the chart-area choice carries over to the next instance of this dialog.
                if (SetProperty(ref _isChartAreaVisible, value))
                {
                    MainVM.AppConfig.IsChartAreaVisible = _isChartAreaVisible;
                }
            }
        }
        #endregion [Property Section Region(End)]

        #region [Command Section Region(Start)]


        /// <summary>
        /// Each command is created on first read with ??= and then reused. Refreshing CanExecute
        /// through a backing field therefore only has an effect after a binding has read the
        /// property.
        /// </summary>
        private RelayCommand<object> _selectColumnCommand = null;
        /// <summary> Command - 적용할 컬럼 선택</summary>
        public ICommand SelectColumnCommand
        {
            get { return _selectColumnCommand ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn); }
        }

        private RelayCommand<object> _applyInterestSuyonggaCommand = null;
        public ICommand ApplyInterestSuyonggaCommand
        {
            // CanExecute follows IsDirty. BookMarkStatusChanged and LoadAsync call
            // NotifyCanExecuteChanged on the backing field so the button state updates.
            get { return _applyInterestSuyonggaCommand ??= new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga); }
        }

        private RelayCommand<object> _showMemoCommand = null;
        public ICommand ShowMemoCommand
        {
            get { return _showMemoCommand ??= new RelayCommand<object>(OnShowMemo, CanShowMemo); }
        }


        private RelayCommand<object> _excelExportCommand = null;
        public ICommand ExcelExportCommand
        {
            get { return _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport); }
        }

        private RelayCommand<object> _queryCommand = null;
        public ICommand QueryCommand
        {
            get { return _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery); }
        }


        private RelayCommand<object> _registerMemoCommand = null;
        /// <summary> Command - 선택한 수용가의 메모 등록/수정/삭제 </summary>
        public ICommand RegisterMemoCommand
        {
            get { return _registerMemoCommand ??= new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo); }
        }









        private RelayCommand<object> _registerASCommand = null;
        /// <summary> Command - 선택한 수용가의 AS등록/수정/삭제 </summary>
        public ICommand RegisterASCommand
        {
            get { return _registerASCommand ??= new RelayCommand<object>(OnRegisterAS, CanRegisterAS); }
        }



        private RelayCommand<object> _registerASHistoryCommand = null;
        /// <summary> Command - 단일 선택한 수용가의 AS이력 등록/수정/삭제 </summary>
        public ICommand RegisterASHistoryCommand
        {
            get { return _registerASHistoryCommand ??= new RelayCommand<object>(OnRegisterASHistory, CanRegisterASHistory); }
        }




        private RelayCommand<object> _installDoneManagementCommand = null;
        /// <summary> Command - 설치관리 </summary>
        public ICommand InstallDoneManagementCommand
        {
            get { return _installDoneManagementCommand ??= new RelayCommand<object>(OnInstallDoneManagement, CanInstallDoneManagement); }
        }


        private RelayCommand<object> _installChangeManagementCommand = null;
        /// <summary> Command - 설치변경관리 </summary>
        public ICommand InstallChangeManagementCommand
        {
            get { return _installChangeManagementCommand ??= new RelayCommand<object>(OnInstallChangeManagement, CanInstallChangeManagement); }
        }


        private RelayCommand<object> _remoteUnitDumpAsNotAvailableCommand = null;
        /// <summary> Command - 폐기처리(불용) </summary>
        public ICommand RemoteUnitDumpAsNotAvailableCommand
        {
            get { return _remoteUnitDumpAsNotAvailableCommand ??= new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable); }
        }

        private RelayCommand<object> _remoteUnitDumpAsLostCommand = null;
        /// <summary> Command - 폐기처리(분실) </summary>
        public ICommand RemoteUnitDumpAsLostCommand
        {
            get { return _remoteUnitDumpAsLostCommand ??= new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost); }
        }

        private RelayCommand<object> _remoteUnitInstallCancelRetrieveCommand = null;
        /// <summary> Command - 설치취소(회수) </summary>
        public ICommand RemoteUnitInstallCancelRetrieveCommand
        {
            get { return _remoteUnitInstallCancelRetrieveCommand ??= new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve); }
        }



        private RelayCommand<object> _meterHistoryByDayPerSuyonggaCommand = null;
        /// <summary> Command - 선택한 수용가의 Day 단위 이력 조회 </summary>
        public ICommand MeterHistoryByDayPerSuyonggaCommand
        {
            get { return _meterHistoryByDayPerSuyonggaCommand ??= new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga); }
        }





        #endregion [Command Section Region(End)]

        #endregion :::::::::::::::: Fields & Properties Region(End) ::::::::::::::::

        #region :::::::::::::::: Method Region(Start) ::::::::::::::::


        #region [Constructor Section Region(Start)]


        /// <summary>
        /// Runs once per dialog instance. Every grid handler it subscribes is removed again in
        /// Dispose(bool).
        /// </summary>
        public MeterHistoryByDayViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = $" 일단위 이력조회 VM";
            // MainVM comes from the singleton and UserInfo is read from its AppConfig, so both
            // must be ready before this dialog is created.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            // The query parameter view model gets this instance's query and export commands, so
            // buttons bound inside it run OnQuery and OnExcelExport here.
            QueryParameterVM = new MeterHistoryByDayHourQueryParameterDtoViewModel(parentViewModel: this)
            {
                QueryCommand = this.QueryCommand,
                ExcelExportCommand = this.ExcelExportCommand,
            };
            QueryParameterVM.QueryFilterVM.ResetFilter();

            IsMeterHistoryByDayEnabled = true;
            IsRegisterMemoEnabled = true;
            IsShowMemoEnabled = true;
            IsRegisterASEnabled = true;
            IsExcelExportEnabled = false;


            // The field is still null at this point, so this block runs on every construction.
            if (SuyonggaTotalInfoListVM == null)
            {
                // Each row is shown by its title, the dynamic cells bind under
                // Payload.MeteringResultInfo.MeteringResultItemList, and page requests are served
                // by MainVM.DataQueryMeterHistoryByDay.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(MainVM)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.SuyonggaInfo.SuyonggaTitle,
                    BindingPath = "Payload.MeteringResultInfo.MeteringResultItemList",
                    PageQueryDelegate = MainVM.DataQueryMeterHistoryByDay,
                };
                // Search filter. A blank keyword shows every row. Otherwise a row stays when its
                // title contains the keyword, ignoring case, so "ab" keeps a title "xABy". Objects
                // that are not rows always pass.
                SuyonggaTotalInfoListVM.Filter = (obj) =>
                {
                    if (obj is SuyonggaTotalInfoDtoViewModel rowItem)
                    {
                        string searchKeyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        // 검색 조건이 없으면 모든 항목을 표시
                        if (string.IsNullOrWhiteSpace(searchKeyword))
                            return true;

                        // 검색어를 소문자로 변환
                        searchKeyword = searchKeyword.ToLower();

                        return rowItem.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(searchKeyword);
                    }
                    return true;
                };

                // InitiaizeVM has to run before LoadAsync. LoadAsync is started without being
                // awaited, so the constructor can return before loading completes.
                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync();

                // The grid's own memo action runs this view model's ShowMemoCommand.
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;


                // WeakEventManager holds only a weak reference to this listener, so the grid does
                // not keep the dialog alive. Dispose(bool) removes the same eight handlers.
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Starts with whatever row the new grid reports as selected, which may be null.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            // The column list for this menu is loaded from AppConfig. If that lookup throws, an
            // empty list view model comes back instead.
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.검침관리종합정보_일단위이력조회);

            // Shares the same list instance, so the selector and DataGridColumnFilterListVM hold
            // one set of checks.
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = this.DataGridColumnFilterListVM,
                ColumnSelectorHeight = 500,
            };

            IsChartAreaVisible = MainVM.AppConfig.IsChartAreaVisible;

            // Creates the per-menu settings dictionary when the main view model does not have one
            // yet.
            if (MainVM.SettingByMenuDict == null)
            {
                MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
            }
        }
        #endregion [Constructor Section Region(End)]

        #region [Command(Action Methods) Section Region(Start)]


        private bool CanSelectColumn(object obj)
        {
            return true;
        }

        /// <summary>
        /// Toggles the column selector; two calls restore the original visibility.
        /// </summary>
        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!CanSelectColumn(obj))
                {
                    return;
                }
                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
                ColumnSelectorVisible = !ColumnSelectorVisible;

                var checkedTargetList = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Enabled only while bookmark changes are pending, as recorded by BookMarkStatusChanged.
        /// </summary>
        private bool CanApplyInterestSuyongga(object obj)
        {
            if (IsDirty)
            {
                return true;
            }
            else { return false; }
        }

        /// <summary>
        /// Applies pending bookmark changes. When only removals are pending, it deletes them on the
        /// server here and asks menus to reload. When the popup flag is set, it opens the group
        /// menu with every pending row. Exceptions, including the one for an empty target set, are
        /// logged and not rethrown.
        /// </summary>
        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (!CanApplyInterestSuyongga(obj))
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                string errorLog = null;
                if (HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}");
                    // The delete runs inside this dialog's progress wrapper. Alerts raised inside
                    // it are posted with BeginInvoke instead of being shown directly.
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(Res.common_Delete + ": " + Res.common_Begin);

                        // Sends the remove list with SetType.DELETE. The list is a deferred query
                        // over RawItems, so it is evaluated here against the current bookmark
                        // states.
                        DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>> response = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true, true, false);

                        if (response.QueryResult.IsSuccess)
                        {
                            IEnumerable<SuyonggaTotalInfoDtoViewModel>? successList = response.ResultData.SuccessList;
                            IEnumerable<SuyonggaTotalInfoDtoViewModel>? failList = response.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            // A successful call can still fail for some rows. For example, 5 rows
                            // with 4 successes and 1 failure show the partial alert, and the
                            // reload below still runs.
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }
                            // List에 항목을 추가하기
                            List<MenuType> menuList = new List<MenuType>
                                //메인메뉴
                                {
                                    MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE,
                                    MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE,
                                    MenuType.검침관리종합정보,
                                    //세부메뉴
                                    MenuType.검침관리종합정보_일단위이력조회,
                                    MenuType.관심그룹,
                                };

                            // Menus to reload: the current and last menus (NONE when either is
                            // absent), the parent menu, this menu and the group menu. Distinct
                            // drops repeats, for example when the current menu is this menu. This
                            // dialog is itself a target, so its own message handler runs
                            // ReLoadAsync.
                            DataReloadRequestMessageWithTarget<MenuType> reloadParam = new DataReloadRequestMessageWithTarget<MenuType>(menuList.Distinct().ToList(), MenuType.검침관리종합정보_일단위이력조회);
                            MessagingService.SendMessage(reloadParam);
                        }
                        else
                        {
                            // On failure, the error text combines the response log, result code,
                            // error code and reason. It is logged and shown, and no reload is
                            // requested.
                            errorLog = $"{response.ErrorLog}\r\n- {response.QueryResult.ResultCode}({Res.common_Delete} {Res.common_ErrorCode}: {response.QueryResult.ResultErrorCodeDisplay})\r\n- {response.QueryResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);

                            BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
                        }

                        progress?.Report(Res.common_Delete + ": " + Res.common_End);
                    }, Res.common_BookmarkSuyongga);
                    return;
                }
                // Mixed or add-only changes go through the group menu. Union merges both lists
                // without duplicates. Zero targets throws, and the catch below only logs it.
                // RequestMenu is not awaited, so this method returns while the menu is still open.
                if (ShowBookMarkGroupPopup == true)
                {
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    if (bookmarkTargetItems.Count() <= 0)
                    {
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    }
                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}");
                    // 팝업메뉴 호출
                    _ = MainVM.RequestMenu(MenuType.관심그룹, fromMenu: MenuType.검침관리종합정보_일단위이력조회, loadParam: bookmarkTargetItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Accepts a non-empty list of rows or a single row. Anything else, including null,
        /// disables the command.
        /// </summary>
        private bool CanShowMemo(object obj)
        {

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedRowItemList && checkedRowItemList.IsNullOrEmpty() == false)
            {
                return true;
            }

            if (obj is SuyonggaTotalInfoDtoViewModel checkedRowItem)
            {
                return true;
            }

            return false;
        }
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj))
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

                // For a list argument, the decision uses the grid's checked rows, not the
                // argument. No checked rows, or more than one, only shows a toast; exactly one
                // checked row opens its memo.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedRowItemList && checkedRowItemList.IsNullOrEmpty() == false)
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        MainVM.ToastAsync(Res.common_NoSelectedItems);
                        return; // Exit if no rows are selected
                    }

                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                        return; // Ensure only one row is selected
                    }

                    SuyonggaTotalInfoDtoViewModel? rowItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                    // The memo detail menu opens only when the row has a valid memo; otherwise a
                    // toast is shown.
                    if (rowItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: rowItem);
                    }
                    else
                    {
                        MainVM.ToastAsync("등록된 메모가 없습니다!");
                    }
                }
                else if (obj is SuyonggaTotalInfoDtoViewModel rowItem)
                {
                    // A single-row argument gets the same memo check without looking at the grid's
                    // checked rows.
                    if (rowItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: rowItem);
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
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanExcelExport(object obj)
        {

            return true;

        }

        /// <summary>
        /// Exports either the grid's current page (OK) or every page fetched again from the server
        /// (APPLY) to an Excel file the user chooses. IsBusy is set here and cleared in finally on
        /// every path, including a cancelled save dialog and an exception.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }
                // With no rows loaded, the export stops at a toast before any dialog appears.
                if (SuyonggaTotalInfoListVM.Items.Count() == 0)
                {
                    ((ParentViewModel as IOverlay)).ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");
                this.IsBusy = true;
                // Starts a fresh row list so rows from an earlier export are not written again.
                dics = new List<Dictionary<string?, string?>>();
                // The three button labels map, in order, to OK ("current page"), APPLY ("all pages")
                // and the cancel choice. Any result other than OK or APPLY exports nothing.
                DialogReturnType? result = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<String>() { "현재", "전체", "취소" });


                if (result.Value == DialogReturnType.OK)
                {
                    string? filepath = UtilExcel.OpenExcelSaveDialog("검침관리종합정보_일단위이력조회_현재", false);
                    // An empty path from the save dialog means nothing is exported. The method
                    // returns, and finally clears IsBusy.
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return; // Exit if no file is selected
                    }
                    // 파일 저장
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                        // Rows are converted on a thread pool thread. This path exports only the
                        // current page held in Items.
                        await Task.Run(() =>
                        {
                            IEnumerable<SuyonggaTotalInfoDtoViewModel>? rows = SuyonggaTotalInfoListVM.Items.Select(c => c.Payload);
                            foreach (SuyonggaTotalInfoDtoViewModel? row in rows)
                            {
                                Dictionary<string?, string?>? dic = new Dictionary<string?, string?>();

                                if (ColumnSelectorVM is not null)
                                {
                                    // For each checked column, CheckColumnByDic returns entries
                                    // for this row and the first entry is added, so column order
                                    // follows the checked items. FixColumnAdd then adds this
                                    // menu's fixed columns.
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => i.Payload).Select(i => ExcelConvertManager.CheckColumnByDic(i, row).FirstOrDefault()));

                                }

                                ExcelConvertManager.FixColumnAdd(MenuType.검침관리종합정보_일단위이력조회, dic, row);

                                dics.Add(dic);
                            }
                        });
                        DataTable dt = ObvoTo.UtilExcel.ConvertToDataTable(dics);
                        Dictionary<string?, string?>? headerInfo = new Dictionary<string?, string?>();
                        // The sheet header records the query period as the filter's start and end
                        // dates in yyyy-MM-dd, joined by a hyphen.
                        headerInfo.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));
                        UtilExcel.PagingExcelExport(filepath, "검침관리종합정보_일단위이력조회", headerInfo, dt);



                        progress?.Report(Res.common_Excel + ": " + Res.common_End);
                    });
                }
                else if (result.Value == DialogReturnType.APPLY)
                {
                    string? filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("검침관리종합정보_일단위이력조회_전체", false);
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return; // Exit if no file is selected
                    }
                    // This path runs under the main view model's progress wrapper, while the
                    // current-page path uses this dialog's own wrapper.
                    await MainVM.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(Res.common_Begin ?? "");

                        // Page count at 500 rows per request, rounded up: 1,234 rows give 3 pages
                        // of 500, 500 and 234. A total of 0 gives an empty range, so no page is
                        // fetched.
                        int totalpage = (int)Math.Ceiling((double)SuyonggaTotalInfoListVM.TotalItemsCount / 500);

                        foreach (int iNum in Enumerable.Range(1, totalpage))
                        {
                            // Requests page iNum with 500 rows and the same query parameters. The
                            // page size must match the divisor above, or rows would be skipped or
                            // fetched twice.
                            var nParam = new PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, iNum, 500, QueryParameterVM) { AsAsync = true };
                            progress?.Report($"엑셀 출력자료 조회중 {iNum}/{totalpage}");
                            DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>> response = await MainVM.DataQueryMeterHistoryByDay(nParam);
                            if (response.QueryResult.IsSuccess)
                            {

                                IEnumerable<SuyonggaTotalInfoDtoViewModel>? result = response.ResultData.Items;
                                //대량 데이터 가공이슈
                                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                                // An empty page is skipped without stopping the loop; a failed page
                                // stops the export with an alert below, and no file is written.
                                if (!result.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        {
                                            foreach (var row in result)
                                            {
                                                Dictionary<string?, string?>? dic = new Dictionary<string?, string?>();
                                                if (ColumnSelectorVM is not null)
                                                {
                                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => i.Payload).Select(i => ExcelConvertManager.CheckColumnByDic(i, row).FirstOrDefault()));

                                                }
                                                ExcelConvertManager.FixColumnAdd(MenuType.검침관리종합정보_일단위이력조회, dic, row);
                                                dics.Add(dic);
                                            }
                                        }
                                    });

                                }
                            }
                            else
                            {
                                string errLog = $"{response.ErrorLog}\r\n- {response.QueryResult.ResultCode}({Res.common_ErrorCode}: {response.QueryResult.ResultErrorCodeDisplay})\r\n- {response.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {iNum}/{totalpage}\r\n{errLog}"));
                                return;
                            }
                            // Spaces the page requests with a short pause.
                            await Task.Delay(100);


                        }
                        progress?.Report($"엑셀파일로 저장중...");
                        await Task.Delay(10);
                        // All collected rows are converted once and written in a single call,
                        // after the last page.
                        await ObvoTo.UtilExcel.AllRowExcelExport(await ObvoTo.UtilExcel.ConvertToDataTableAsync(dics), filepath, "검침관리종합정보_일단위이력조회");

                    });
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        private bool CanQuery(object obj)
        {
            return true;
        }

        /// <summary>
        /// Queries with the dialog's own QueryParameterVM; the command argument is only logged.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                {
                    return;
                }

                LogUtil.AddLog($"조회: obj={obj}");


                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }



        /// <summary>
        /// Enabled only for a non-empty list of rows; a single-row argument disables it.
        /// </summary>
        private bool CanRegisterMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedRowItemList && checkedRowItemList.IsNullOrEmpty() == false)
            {
                return true;
            }

            return false;
        }

        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (!CanRegisterMemo(obj))
                {
                    return;
                }

                LogUtil.AddLog($"메모등록: obj={obj}");

                // The list argument is handed unchanged to the memo register menu, and the call is
                // awaited.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedRowItemList)
                {
                    // 팝업메뉴 호출 및 대기, 결과값 확인
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: checkedRowItemList);
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }








        private bool CanRegisterAS(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedRowItemList && !checkedRowItemList.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private async void OnRegisterAS(object obj)
        {
            try
            {
                if (!CanRegisterAS(obj))
                {
                    return;
                }

                LogUtil.AddLog($"AS접수: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedRowItemList)
                {
                    if (checkedRowItemList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    // The AS register menu receives the rows together with EditModeType.NEW as a
                    // tuple.
                    await Overlay.RequestMenu(MenuType.AS요청게시판_접수, loadParam: (checkedRowItemList, EditModeType.NEW));
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanRegisterASHistory(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedRowItemList && !checkedRowItemList.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private async void OnRegisterASHistory(object obj)
        {
            try
            {
                if (!CanRegisterASHistory(obj))
                {
                    return;
                }

                LogUtil.AddLog($"AS이력등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedRowItemList)
                {
                    if (checkedRowItemList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // AS history takes exactly one row; a list of two or more only shows a toast.
                    if (checkedRowItemList.Count() > 1)
                    {
                        MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                        return; // Ensure only one row is selected
                    }

                    await Overlay.RequestMenu(MenuType.AS요청게시판_이력등록, loadParam: (checkedRowItemList, EditModeType.NEW));
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        private bool CanInstallDoneManagement(object obj)
        {

            return true;

        }

        /// <summary>
        /// Opens the install information menu for the selected row with MngType.원격단말기_신규설치. With no
        /// row selected, a toast is shown instead.
        /// </summary>
        private async void OnInstallDoneManagement(object obj)
        {
            try
            {
                if (!CanInstallDoneManagement(obj))
                {
                    return;
                }

                LogUtil.AddLog($"설치완료관리: obj={obj}");

                // Works on SelectedSuyongga, not on the command argument. The target is therefore
                // the selected row, or the only row when the grid has one.
                if (SelectedSuyongga is null)
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

                // The install-info screen takes the customer and the kind of install work.
                var vm = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel
                {
                    SuyonggaTotalInfo = SelectedSuyongga,
                    MngType = MngType.원격단말기_신규설치,
                };

                await Overlay.RequestMenu(MenuType.단말기설치정보, null, true, null, MenuType.검침관리종합정보_일단위이력조회, vm);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        private bool CanInstallChangeManagement(object obj)
        {

            return true;

        }

        private async void OnInstallChangeManagement(object obj)
        {
            try
            {
                if (!CanInstallChangeManagement(obj))
                {
                    return;
                }

                LogUtil.AddLog($"설치변경관리: obj={obj}");

                if (SelectedSuyongga is null)
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                // Missing project or project-company info is sent as 0 instead of causing a
                // failure.
                await Overlay.RequestMenu(MenuType.설치관리_설치변경요청관리_설치이전, loadParam: new InstallChangeManagementQueryParameterDtoViewModel()
                {
                    ProjectId = SelectedSuyongga.ProjectInfo?.ProjectId ?? 0,
                    ProjectCompanyMapId = SelectedSuyongga.ProjectCompanyInfo?.ProjectCompanyMapId ?? 0,
                    SelectedBaseSuyongga = SelectedSuyongga
                });
            }

            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }



        /// <summary>
        /// Like the other checked-row actions, this needs a non-empty list argument.
        /// </summary>
        private bool CanRemoteUnitDumpAsNotAvailable(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedRowItemList && !checkedRowItemList.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }
        private async void OnRemoteUnitDumpAsNotAvailable(object obj)
        {
            try
            {
                if (!CanRemoteUnitDumpAsNotAvailable(obj))
                {
                    return;
                }

                LogUtil.AddLog($"폐기처리(불용): obj={obj}");
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedRowItemList)
                {
                    // The confirm view model is created here and passed to the dialog, so its
                    // IsOk, ExportTargetSuyonggaList and SelectedRestult can be read back after
                    // the await. This method writes them to the log.
                    var vm = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this) { OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")" };
                    await Overlay.RequestMenu(MenuType.폐기처리_불용_대상재확인, vm, asDialog: true, loadParam: checkedRowItemList);


                    if (vm != null)
                    {
                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        private bool CanRemoteUnitDumpAsLost(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedRowItemList && !checkedRowItemList.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }
        private async void OnRemoteUnitDumpAsLost(object obj)
        {
            try
            {
                if (!CanRemoteUnitDumpAsLost(obj))
                {
                    return;
                }

                LogUtil.AddLog($"폐기처리(분실): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedRowItemList)
                {
                    // Same pattern as the not-available case, using the lost-unit confirm dialog.
                    var vm = new RemoteUnitDumpAsLostTargetConfirmViewModel(this) { OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")" };
                    await Overlay.RequestMenu(MenuType.폐기처리_분실_대상재확인, vm, asDialog: true, loadParam: checkedRowItemList);


                    if (vm != null)
                    {
                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }




        private bool CanRemoteUnitInstallCancelRetrieve(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedRowItemList && !checkedRowItemList.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }
        private async void OnRemoteUnitInstallCancelRetrieve(object obj)
        {
            try
            {
                if (!CanRemoteUnitInstallCancelRetrieve(obj))
                {
                    return;
                }

                LogUtil.AddLog($"설치취소(회수): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedRowItemList)
                {
                    // Same pattern, using the install-cancel confirm dialog with its own OK
                    // caption.
                    var vm = new RemoteUnitInstallCancelTargetConfirmViewModel(this) { OkContents = Res.common_CancelInstall + "(" + Res.common_Retrieve + ")" };
                    await Overlay.RequestMenu(MenuType.설치취소_회수_대상재확인, vm, asDialog: true, loadParam: checkedRowItemList);

                    if (vm != null)
                    {
                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        private bool CanMeterHistoryByDayPerSuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedRowItemList && !checkedRowItemList.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Opens the overall-by-customer menu for the single checked row, using the current query
        /// period.
        /// </summary>
        private async void OnMeterHistoryByDayPerSuyongga(object obj)
        {
            try
            {
                if (!CanMeterHistoryByDayPerSuyongga(obj))
                {
                    return;
                }

                LogUtil.AddLog($" 일단위 수용가 검침이력: obj={obj}");
                // The row to open comes from the grid's checked rows, not from the argument;
                // exactly one row must be checked.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return; // Exit if no rows are selected
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return; // Ensure only one row is selected
                }

                SuyonggaTotalInfoDtoViewModel? rowItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                // The target menu receives every raw row on the page plus the checked row.
                OverallBySuyonggaQueryParameterDtoViewModel data = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = rowItem,
                };

                var currFilterItem = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;

                // The current filter's start and end dates are copied into a new filter item, so
                // the same period carries over.
                data.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12)
                {
                    StartDate = currFilterItem.StartDate,
                    EndDate = currFilterItem.EndDate,
                };

                await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: data);


            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        #endregion [Command(Action Methods) Section Region(End)]

        #region [Interface Method Section Region(Start)]

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Runs on menu entry. It clears pending bookmark state, pre-fills the customer filter when
        /// the load parameter is a (MenuType, row) tuple, and then queries.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            LogUtil.AddLog($"메뉴 초기 진입: loadParam={loadParam}");

            // Clearing IsDirty and notifying the command makes the apply button start disabled on
            // every load.
            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();//명시적으로 CommnadManager에 갱신요청


            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();//명시적으로 CommnadManager에 갱신요청

            // Only a two-item tuple whose first item is a MenuType and whose second is a row
            // pre-fills the filter. Any other parameter still leads to the query below.
            if (loadParam is ITuple { Length: 2 } queryParamTuple)
            {
                if (queryParamTuple[0] is MenuType menuType)
                {
                    SuyonggaTotalInfoDtoViewModel? selectedRow = queryParamTuple[1] as SuyonggaTotalInfoDtoViewModel;

                    if (selectedRow != null)
                    {
                        // The customer filter item is found by comparing the filter groups'
                        // display names, not their enum values. When none matches, the filter is
                        // left unchanged.
                        QueryFilterBaseDtoViewModel? queryFilterItem = QueryParameterVM.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME)).FirstOrDefault();

                        if (queryFilterItem != null)
                        {
                            // The row's site decides which key fills which field. 인천 sites and
                            // unlisted sites set the customer number from SuyPk2 and the
                            // management number from SuyPkFull. 부천 sites and 시연 set only the
                            // management number, from SuyPkFull. The other listed sites set only
                            // the management number, from SuyPk2.
                            switch (selectedRow.SuyonggaInfo.CustomerSite)
                            {
                                case ServerCode.인천:
                                case ServerCode.인천_외부:
                                    //수용가번호 + 수용가관리번호
                                    queryFilterItem.SuyonggaCustomerNumber = selectedRow.SuyonggaInfo.SuyPk2;
                                    queryFilterItem.SuyonggaManagementNumber = selectedRow.SuyonggaInfo.SuyPkFull;
                                    break;
                                case ServerCode.부천:
                                case ServerCode.부천_외부:
                                case ServerCode.부천_운영:
                                    //수용가관리번호
                                    queryFilterItem.SuyonggaManagementNumber = selectedRow.SuyonggaInfo.SuyPkFull;
                                    break;
                                case ServerCode.시흥:
                                case ServerCode.시흥_외부:
                                    //수용가관리번호
                                    queryFilterItem.SuyonggaManagementNumber = selectedRow.SuyonggaInfo.SuyPk2;
                                    break;
                                case ServerCode.고양:
                                case ServerCode.고양_외부:
                                case ServerCode.고양_DMZ:
                                    //수용가관리번호
                                    queryFilterItem.SuyonggaManagementNumber = selectedRow.SuyonggaInfo.SuyPk2;
                                    break;
                                case ServerCode.구리:
                                case ServerCode.구리_외부:
                                case ServerCode.구리_DMZ:
                                    //수용가관리번호
                                    queryFilterItem.SuyonggaManagementNumber = selectedRow.SuyonggaInfo.SuyPk2;
                                    break;
                                case ServerCode.충주:
                                case ServerCode.충주_외부:
                                    //수용가관리번호
                                    queryFilterItem.SuyonggaManagementNumber = selectedRow.SuyonggaInfo.SuyPk2;
                                    break;
                                case ServerCode.담양:
                                case ServerCode.담양_외부:
                                    //수용가관리번호
                                    queryFilterItem.SuyonggaManagementNumber = selectedRow.SuyonggaInfo.SuyPk2;
                                    break;
                                case ServerCode.안성:
                                case ServerCode.안성_외부:
                                    //수용가관리번호
                                    queryFilterItem.SuyonggaManagementNumber = selectedRow.SuyonggaInfo.SuyPk2;
                                    break;
                                case ServerCode.시연:
                                    //수용가관리번호
                                    queryFilterItem.SuyonggaManagementNumber = selectedRow.SuyonggaInfo.SuyPkFull;
                                    break;
                                case ServerCode.개발서버:
                                case ServerCode.포팅서버:
                                    //수용가관리번호
                                    queryFilterItem.SuyonggaManagementNumber = selectedRow.SuyonggaInfo.SuyPk2;
                                    break;
                                default:
                                    queryFilterItem.SuyonggaCustomerNumber = selectedRow.SuyonggaInfo.SuyPk2;
                                    queryFilterItem.SuyonggaManagementNumber = selectedRow.SuyonggaInfo.SuyPkFull;
                                    break;
                            }
                        }
                    }
                }
            }

            // The query runs with QueryParameterVM whether or not the filter was pre-filled.
            await QueryAsync(QueryParameterVM);

            // 로드시 에러가 있다면...
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }


        /// <summary>
        /// Forwards the instance's LoadParam property, not the loadParam argument, to the base
        /// reload.
        /// </summary>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// Registers with the shared MessagingManager; Dispose(bool) unregisters both message
        /// types.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = FensaTia.MessagingManager.Instance;


            // 메뉴 데이터 다시로드
            MessagingService.RegisterMessage<FensaTia.DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                // Reloads only for messages whose target list names this menu, such as the one
                // OnApplyInterestSuyongga sends after a bookmark delete.
                if (
                    message != null
                    && message.TargetList.Contains(MenuType.검침관리종합정보_일단위이력조회)
                    )
                {
                    await ReLoadAsync();
                }
            });


            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                if (message != null)
                {
                    var targets = message.TargetMenus;
                    var selectedRowItems = message.Items;
                }
            });
        }


        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        /// <summary>
        /// Disposes before the base teardown, so the grid handlers and message registrations are
        /// removed first.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // The removals run only while disposedValue is false; base.Dispose runs in either
            // case.
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);

                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);

                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    MessagingService.UnregisterAllMessages<FensaTia.DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Requests page 1 with 100 rows through the grid's page query command, under the progress
        /// wrapper. A parameter of the wrong type is not queried; its message is appended to LogStr
        /// and shown. On exit, LogStr is emptied and IsBusy is cleared in every case.
        /// </summary>
        public async Task QueryAsync(object? loadParam)
        {
            try
            {
                if (loadParam is MeterHistoryByDayHourQueryParameterDtoViewModel queryParam)
                {
                    await RunActionInProgressAsync
                    (
                        async (progress) =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                            progress?.Report(Res.common_Begin ?? "");

                            // The designated-page request starts at page 1 with 100 rows and is
                            // kept as LastPageQueryParam. AsAsync is false here, unlike the
                            // export's page requests.
                            LastPageQueryParam = new PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>(PageMoveType.DesignatedPage,
                                                                                                                               0,
                                                                                                                               1,
                                                                                                                               100,
                                                                                                                               QueryParameterVM)
                            {
                                AsAsync = false
                            };

                            // The command is executed from a thread pool thread, and the await
                            // lasts only until Execute returns.
                            await Task.Run(() => SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam));
                            progress?.Report(Res.common_End ?? "");
                        },
                        Res.common_OnQuery);
                }
                else
                {
                    // Example: when LogStr already holds text A, the result is A, then a dashed
                    // separator line, then the mismatch message.
                    string logStrTemp = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = $"{logStrTemp}";
                    }
                    else
                    {
                        LogStr = $"{LogStr}{"\r\n---------------\r\n"}{logStrTemp}";
                    }
                }

                // An error in LogStr is logged and shown, and IsBusy is cleared right away.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog($"{LogStr}", LogType.ERROR);
                    DialogManager.Alert(Overlay, $"{LogStr}");
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // LogStr is cleared after every call, so messages from one query do not carry into
                // the next.
                LogStr = "";
                IsBusy = false;
            }
        }

        #endregion [Interface Method Section Region(End)]

        #region 화면초기화 및 유틸메서드



        /// <summary>
        /// Builds an empty day-usage chart with a date X axis labelled MM-dd and bound to
        /// XDataDateTime, and a numeric Y axis formatted ###0 and bound to YDataRxMeterRate. If
        /// construction throws, the error is logged and null or the partly set-up chart is
        /// returned.
        /// </summary>
        public SeriesChartViewModel InitChartVM()
        {
            SeriesChartViewModel chartVM = null;

            try
            {
                chartVM = new SeriesChartViewModel(this, SeriseChartDataType.USAGE_TREND_DAY, SeriseChartToolTipType.USAGE_TREND_DAY)
                {
                    ChartTitle = "",
                };

                chartVM.ShowLegend = false;
                chartVM.ShowCustomLegend = true;
                chartVM.ClearAxesX();
                chartVM.ClearAxesY();
                chartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", "MM-dd", "HH시mm분");
                chartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxMeterRate", "", $"###0", "HH시mm분ss초", Visibility.Visible);
                return chartVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return chartVM;
            }
        }
        /// <summary>
        /// Builds the chart for one row from its metering result items: usage as bars and usage
        /// pattern as a line, sharing the same dates and tooltips, plus markers for flagged days.
        /// Any exception, such as a missing brush resource or a null item list, is logged and the
        /// chart built so far is returned.
        /// </summary>
        public SeriesChartViewModel SeriesDayChartInit(SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> rowItem)
        {
            SeriesChartViewModel chartVM = null;

            try
            {
                chartVM = InitChartVM();
                {
                    IEnumerable<DateTime?> xDateTimeCollection = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(static c => c.MeteringDateTime);
                    // Null usage or pattern values become NaN instead of being dropped, so each y
                    // sequence stays as long as the date sequence. For example, usages 3, null, 5
                    // give 3, NaN, 5.
                    IEnumerable<double?> yRxMeterRateCollection = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(static c => c.MeteringUsage == null ? double.NaN : c.MeteringUsage);
                    IEnumerable<double?> yTxMeterRateCollection = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(static c => c.MeteringPattern == null ? double.NaN : c.MeteringPattern);
                    // An item with no abnormal-usage text gets a null tooltip.
                    IEnumerable<ToolTipMetadata> tooltips = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(static c => new ToolTipMetadata(string.IsNullOrEmpty(c.AbnormalUsageListString) ? null : c.AbnormalUsageListString));
                    // Markers go on days that have DeviceAlarmStatus.계량기_자석경보 or
                    // AbnormalUsedType.ZERO_USE. Each is placed at the pattern value, or at 0 when
                    // the pattern is null, with the abnormal-usage text as its note.
                    IEnumerable<MarkerAnnotation> markers = rowItem.Payload.MeteringResultInfo.MeteringResultItemList
                        .Where(c => (c.DeviceAlarmList?.Contains(DeviceAlarmStatus.계량기_자석경보) ?? false)
                        || (c.AbnormalUsageList?.Contains(AbnormalUsedType.ZERO_USE) ?? false))
                        .Select(i => new MarkerAnnotation
                        {
                            X1 = i.MeteringDateTime,
                            Y1 = i.MeteringPattern is null ? 0 : i.MeteringPattern,
                            Note = i.AbnormalUsageListString,
                        });

                    // WPF FindResource throws when a key is missing, which ends in the catch
                    // below.
                    SolidColorBrush rxBrush = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                    SolidColorBrush txBrush = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
                    // Four custom legend entries are added: three bars using the usage, Saturday
                    // and Sunday brushes, and one line using the pattern brush.
                    chartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Bar, "일단위 사용량", rxBrush));
                    chartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Bar, "일단위 사용량(토요일)", (SolidColorBrush)App.Current.FindResource("SaturdayNormalBackgroundBrush")));
                    chartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Bar, "일단위 사용량(일요일)", (SolidColorBrush)App.Current.FindResource("SundayNormalBackgroundBrush")));
                    chartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "사용량패턴", txBrush));

                    chartVM.InsertXyDataSeries
                        (SeriesChartDataType.DateTimeDouble,
                        xDateTimeCollection,
                        yRxMeterRateCollection,
                        tooltips,
                        ChartGraphType.Bar, rxBrush, rxBrush.Color, "사용량", "", "");

                    chartVM.InsertXyDataSeries
                        (SeriesChartDataType.DateTimeDouble,
                        xDateTimeCollection,
                        yTxMeterRateCollection,
                        tooltips,
                        ChartGraphType.Line, txBrush, txBrush.Color, "사용량 패턴", "", "");

                    chartVM.InsertAnnotaionData(markers);
                }

                return chartVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return chartVM;
            }
        }


        /// <summary>
        /// Builds the column filter list for a target from AppConfig.DataGridColumnFilteListDict
        /// and keeps that dictionary's IsSelected flags in step with the checks. A missing target
        /// key throws inside the try, so an empty list view model is returned.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                var listVM = new ItemsControlViewModel<object, DataColumnItem>();

                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) => item.ColumnName,
                    GetItemCategoryDelegate = (item) => item.ColumnGroup,
                };

                // Search matches the column name only, ignoring case; a blank keyword shows all
                // columns.
                listVM.Filter = (obj) =>
                {
                    if (obj is DataColumnItem dataItem)
                    {
                        string searchKeyword = listVM.SearchKeyword;
                        // 검색 조건이 없으면 모든 항목을 표시
                        if (string.IsNullOrWhiteSpace(searchKeyword))
                            return true;

                        // 검색어를 소문자로 변환
                        searchKeyword = searchKeyword.ToLower();

                        string itemName = dataItem.ColumnName.ToLower();
                        string itemGanji = dataItem.ColumnGroup.ToLower();

                        return itemName.Contains(searchKeyword);
                    }
                    return true;
                };

                listVM.InitiaizeVM(nameof(CreateDataGridColumnFilterListViewModel));

                // On every check change, the checked column types are recomputed and applied to
                // all stored columns, and fixed columns stay selected regardless. Example: with A
                // fixed, B checked and C unchecked, the result is A true, B true, C false.
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    CheckedDataGridColumnTypeList = listVM.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList<DataColumnType>();

                    var allColumns = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                    foreach (var column in allColumns)
                    {
                        if (column.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(column.ColumnType))
                        {
                            column.IsSelected = true;
                        }
                        else
                        {
                            column.IsSelected = false;
                        }
                    }

                    int selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                    int notSelItemsCount = listVM.Items.Where(i => i.IsSelected == false).Count();
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                    // The list's info text shows the checked column names joined with commas.
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(false, ",", 1, "항목");
                };

                // Initial state: each loaded item takes IsSelected from the stored column with the
                // same ColumnType, on both the item and its payload.
                if (!MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget].IsNullOrEmpty())
                {
                    listVM.LoadData(MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget]);
                    foreach (var listItem in listVM.Items)
                    {
                        foreach (var dataItem in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                        {
                            if (dataItem.ColumnType == listItem.Payload.ColumnType)
                            {
                                listItem.Payload.IsSelected = listItem.IsSelected = dataItem.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    // An empty or null stored list leaves the filter list empty and is logged as
                    // an error.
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
        #endregion 화면초기화 및 유틸메서드
        #region Event Handler Region(Start)

        /// <summary>
        /// A failed page run shows its reason on the UI thread and clears the selected date column.
        /// A successful run does nothing here.
        /// </summary>
        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var result = e.RunResult;

            if (!result.IsSuccess)
            {
                string? errLog = null;
                errLog = result.Reason;
                BeginInvoke(() => DialogManager.Alert(Overlay, errLog));
                SelectedDateColumnDisplayName = null;
            }
        }


        /// <summary>
        /// Runs after the grid loads a page. It remembers the page request, sizes and labels the
        /// dynamic day columns from the longest row, and picks the initial date column. With no
        /// rows, it resets the chart and clears the selection.
        /// </summary>
        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");


            if (SuyonggaTotalInfoListVM is not null)
            {
                int itemsCount = SuyonggaTotalInfoListVM.Items.Count();
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter is not null)
                {
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }
                if (!SuyonggaTotalInfoListVM.Items.IsNullOrEmpty())
                {
                    // 시간컬럼  가져오기
                    var combinedHeaders = Enumerable.Empty<object>();//IEnumerable타입 비워주기
                    var allocCheck = false;
                    // Reset to 0 first so the loop below finds the maximum for this page, not the
                    // previous one.
                    MeteringResultCountByDay = 0;
                    var totalCount = SuyonggaTotalInfoListVM.Items.Count();
                    foreach (var rowItem in SuyonggaTotalInfoListVM.Items)
                    {
                        var suyongaInfo = rowItem.Payload.SuyonggaInfo;
                        var meterUnitInfo = rowItem.Payload.MeterUnitInfo;
                        var meteringResultInfo = rowItem.Payload.MeteringResultInfo;

                        if (meteringResultInfo is not null)
                        {
                            var rowItemList = meteringResultInfo.MeteringResultItemList;
                            // A row with no result items is skipped and clears the selected date.
                            // If an earlier row already set that date, allocCheck stays true, so
                            // later rows cannot set it again.
                            if (meteringResultInfo.MeteringResultItemListCount <= 0)
                            {
                                SelectedDateColumnDisplayName = null;
                                continue;
                            }

                            var rowInfo = rowItemList.First();
                            // Only DAY data is expected. The first row whose item has hourly
                            // counts gives the initial selected date, and a first item of any
                            // other type throws ArgumentException out of this handler.
                            if (rowInfo.DataType == MeteringResultDataType.DAY)
                            {
                                if (allocCheck == false && rowInfo.MeteringResultCountByHour > 0)
                                {
                                    SelectedDateColumnDisplayName = rowInfo.MeteringDateTime;
                                    allocCheck = true;
                                }
                            }
                            else
                            {
                                throw new ArgumentException("DataType is Not HOUR");
                            }

                            // Headers come from the row with the most items, and ties keep the
                            // earlier row. Example: rows with 28, 31 and 31 items give 31 columns
                            // with headers from the second row.
                            if (this.MeteringResultCountByDay < meteringResultInfo.MeteringResultItemListCount)
                            {
                                this.MeteringResultCountByDay = meteringResultInfo.MeteringResultItemListCount;
                                combinedHeaders = MeteringResultItemDtoViewModel.MakeDataItemDateTimeHeader(rowItemList);
                            }
                        }
                    }
                    SuyonggaTotalInfoListVM.DynamicColumnHeaderSequence = combinedHeaders;
                    // The flag is flipped after the headers and the count are set, so anything
                    // reacting to it sees the new values.
                    SuyonggaTotalInfoListVM.DynamicColumnNoti = !SuyonggaTotalInfoListVM.DynamicColumnNoti;
                }
                else
                {
                    UsageTrendByDayChartVM = InitChartVM();
                    SelectedSuyongga = null;
                }

                // The info line states how many items were loaded and whether attached data
                // exists.
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData is not null ? "AttachedData" : null)} ";
            }
        }

        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            var colList = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (colList != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {colList.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        /// <summary>
        /// Only the first item of the event is used: it becomes SelectedSuyongga and gets a freshly
        /// built chart with its Y range reset. An event with no items changes nothing.
        /// </summary>
        private void ItemSelectionChanged(object? sender, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var rowItem = e.Items.FirstOrDefault();
            if (rowItem is not null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo = $"{rowItem.Payload.SuyonggaInfo.SuyonggaTitle}/{rowItem.Payload.SuyonggaInfo.MeterManId}";
                SelectedSuyongga = rowItem.Payload;

                UsageTrendByDayChartVM = SeriesDayChartInit(rowItem);
                UsageTrendByDayChartVM.YaxisVisibleRangeInitialize();
            }
        }

        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Environment.CurrentManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");
            var rowItem = e.Items.FirstOrDefault();

            // The info line lists the titles of all checked rows, not just the rows in this event.
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint(false, ",", 1, "항목");
        }
        /// <summary>
        /// In Cell selection mode, the selected row follows the current cell's row, and an invalid
        /// current cell clears the selection. Other selection units leave SelectedSuyongga to
        /// ItemSelectionChanged.
        /// </summary>
        private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");


            int cellClickIndex = -1;
            bool isCellFrozen = false;
            string? cellColumnTitle = null;
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>? selectedRowItem = null;
            var curCell = SuyonggaTotalInfoListVM.CurrentCell;
            if (curCell.IsValid)
            {
                var col = curCell.Column;
                selectedRowItem = curCell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                isCellFrozen = col.IsFrozen;
                cellClickIndex = col.DisplayIndex;
                cellColumnTitle = col.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={cellClickIndex} / displanName={cellColumnTitle} / isFrozen={isCellFrozen}");
            }
            if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedSuyongga = selectedRowItem?.Payload;
            }
        }



        /// <summary>
        /// Double-clicking a generated day column loads that day's hourly data into each row's sub
        /// info and refreshes the second set of dynamic columns. Any column that is not a
        /// DataGridBindingTemplateColumn opens the overall-by-customer menu for the row. A template
        /// column that was not generated dynamically does nothing.
        /// </summary>
        private async void CellDoubleClick(object? sender, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var rowItem = e.RowItem;
            var cellInfo = e.Cells.FirstOrDefault();
            // Only the first cell of the event is examined.
            var isCellValid = cellInfo.IsValid;
            var selCol = cellInfo.Column;
            var selRow = cellInfo.Item;

            var isCellFrozen = selCol.IsFrozen;
            var cellClickIndex = selCol.DisplayIndex;
            var cellColumnTitle = selCol.Header ?? "TemplateCol";

            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={cellClickIndex} / displanName={cellColumnTitle} / isFrozen={isCellFrozen}");



            MeteringResultItemDtoViewModel? targetInfo = null;
            if (selCol is DataGridBindingTemplateColumn col)
            {
                if (AttachedProperties.GetIsDynamicallyGenerated(col))
                {
                    LogUtil.AddLog($"동적생성컬럼: {cellColumnTitle}");
                    var bindingPath = col.BindingPath;

                    if (col.BindingExp is BindingExpression bindingExp)
                    {
                        var bindingTarget = bindingExp.Target;
                        var bindingItemData = bindingExp.DataItem;
                        var resolvedSource = bindingExp.ResolvedSource;
                        var resolvedSourcePropertyName = bindingExp.ResolvedSourcePropertyName;

                        if (bindingTarget is FrameworkElement fe)
                        {
                            // The clicked cell's element has the day item as its DataContext; that
                            // item's MeteringDateTime is the date looked up in every row.
                            targetInfo = fe.DataContext as MeteringResultItemDtoViewModel;

                            if (targetInfo is not null)
                            {
                                DateTime? meterDateTime = targetInfo.MeteringDateTime;

                                IEnumerable<object>? newItemDateTimeHeader = null;
                                MeteringResultItemDtoViewModel? targetByHourInfo = null;

                                var tempTotalTouch = 0;
                                foreach (SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> rowItem02 in SuyonggaTotalInfoListVM.Items)
                                {
                                    var meteringResultInfo = rowItem02.Payload.MeteringResultInfo;
                                    var meteringResultSubInfo = rowItem02.Payload.MeteringResultSubInfo;
                                    if (meteringResultInfo is not null)
                                    {
                                        var meteringResultItemList = meteringResultInfo.MeteringResultItemList;
                                        var meteringResultItemListCount = meteringResultInfo.MeteringResultItemListCount;
                                        if (!meteringResultItemList.IsNullOrEmpty())
                                        {
                                            // Finds each row's DAY item for that date. When the
                                            // item has hourly data, those items become the row's
                                            // sub info as HOUR data, together with the row's
                                            // pattern range.
                                            targetByHourInfo = meteringResultItemList.Where(i => (i.DataType == MeteringResultDataType.DAY)
                                                                                                 && (i.MeteringDateTime == meterDateTime)).FirstOrDefault();
                                            if (targetByHourInfo is not null)
                                            {
                                                if (targetByHourInfo.DataType == MeteringResultDataType.DAY && !targetByHourInfo.DataByHour.IsNullOrEmpty())
                                                {
                                                    var subList = targetByHourInfo.DataByHour;

                                                    meteringResultSubInfo.DataType = MeteringResultDataType.HOUR;
                                                    meteringResultSubInfo.PatternValidRange = meteringResultInfo.PatternValidRange;
                                                    meteringResultSubInfo.MeteringResultItemList = subList.ToList();

                                                    // tempTotalTouch ends as the hourly count of the
                                                    // last row with data for that date, while the
                                                    // headers come from the first such row.
                                                    tempTotalTouch = subList.Count();
                                                    if (newItemDateTimeHeader is null)
                                                    {
                                                        newItemDateTimeHeader = MeteringResultItemDtoViewModel.MakeDataItemDateTimeHeader(subList);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // The second dynamic column set receives its count and headers,
                                // and Noti2 is flipped only after both are set.
                                SuyonggaTotalInfoListVM.DynamicColumnCount2 = tempTotalTouch;
                                SuyonggaTotalInfoListVM.DynamicColumnHeaderSequence2 = newItemDateTimeHeader;
                                SuyonggaTotalInfoListVM.DynamicColumnNoti2 = !SuyonggaTotalInfoListVM.DynamicColumnNoti2;

                                // targetByHourInfo holds the lookup result of the last row with a
                                // non-empty item list, so the selected date is set only when that
                                // row had the date.
                                if (targetByHourInfo is not null)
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
            else
            {
                if (rowItem is not null)
                {
                    // Opens the overall-by-customer menu with every raw row, the double-clicked
                    // row and the current query period, the same way
                    // MeterHistoryByDayPerSuyonggaCommand does.
                    var data = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                    {
                        SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                        SelectedSuyonggaInfo = rowItem,
                    };
                    var currFilterItem = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    data.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12)
                    {
                        StartDate = currFilterItem.StartDate,
                        EndDate = currFilterItem.EndDate,
                    };

                    await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: data);
                }
            }

        }

        /// <summary>
        /// Recomputes pending bookmark changes over all raw rows whenever any row's status changes.
        /// </summary>
        private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
        {
            var curRowItem = SuyonggaTotalInfoListVM.SelectedItem?.Payload;

            bool assignBookmarkGroup = e.AssignBookmarkGroup;

            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={curRowItem?.SuyonggaInfo.IsBookmarked} / BookMarkStat={curRowItem?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // A row counts only when its status is exactly NO|INTERIM_ADD (to add) or
            // YES|INTERIM_REMOVE (to remove); other flag combinations are ignored.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            if (IsDirty)
            {
                var bookmarkCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                // The add list is assigned before the remove list so the remove setter sees the
                // new popup flag. Both are deferred LINQ queries over RawItems, so each later
                // enumeration reflects the statuses at that moment.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                int bookmarkCountOfAdd = SuyonggaInfoListToBookmarkAdd.Count();
                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                int bookmarkCountOfRemove = SuyonggaInfoListToBookmarkRemove.Count();


                List<string> dirtyMsgList = new List<string>();
                var dirtyMsg = "- " + Res.common_InterestGroup;//"관심수용가 그룹";
                string itemCountAll = $"{Res.common_All}: {bookmarkCount}";
                string? itemCountAdd = null;
                string? itemCountRemove = null;
                if (bookmarkCountOfAdd > 0)
                {
                    itemCountAdd = $" / {Res.common_Add}: {bookmarkCountOfAdd}";
                }
                if (bookmarkCountOfRemove > 0)
                {
                    itemCountRemove = $" / {Res.common_Delete}: {bookmarkCountOfRemove}";
                }
                // Example: 2 rows to add and 1 to remove give "- {InterestGroup}({All}: 3 / {Add}:
                // 2 / {Delete}: 1)" with the localized words. A zero add or remove count drops its
                // part.
                dirtyMsg += $"({itemCountAll}{itemCountAdd}{itemCountRemove})";
                dirtyMsgList.Add(dirtyMsg);
                IsDirtyMessageList = dirtyMsgList;
            }
            else
            {
                // With nothing pending, the dirty message list is emptied.
                IsDirtyMessageList = Enumerable.Empty<string>();
            }

            // The apply button re-checks IsDirty only after this notification, and the call has no
            // effect until a binding has created the command.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();//명시적으로 CommnadManager에 갱신요청
        }
        #endregion Event Handler Region(End)

        #endregion :::::::::::::::: Method Region(End) ::::::::::::::::
    }

    #endregion MeterHistoryByDayViewModel
}
