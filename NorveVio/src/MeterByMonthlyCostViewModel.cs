/*
 * Drives the monthly billing usage screen. It builds a paged customer list view model whose page
 * query calls MainVM.DataQueryMeterHistoryByMonthlyCostUsageAanlysis, wires that list's events
 * through weak handlers, and keeps SelectedSuyongga, the pending bookmark lists and the dirty
 * message in step with what the grid reports. Queries start in LoadAsync or QueryCommand, and both
 * end in QueryAsync, which asks for page 1 at 100 rows; ItemsLoaded then copies the page
 * parameter, the extra info and the toggle filter back from the list. Most command handlers open
 * another menu through Overlay.RequestMenu, passing a parameter view model built from the checked
 * or selected rows and the current query filter. The Excel exports either reuse the loaded rows or
 * re-query the server in 500-row pages, and bookmark edits are either deleted at once or handed to
 * the 관심그룹 menu, after which a reload message brings this screen back through InitMessaging.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Win32;
using BelraRia;
using Path = System.IO.Path;



namespace NorveVio
{
    /// <summary>
    /// One instance serves one opened menu. Several getters below have side effects on the
    /// selection, so reading a property can change state.
    /// </summary>
    public class MeterByMonthlyCostViewModel : DialogViewModel
    {
        #region Properties - 공통 프로퍼티
        /// <summary>
        /// Taken from the ViewModelMain singleton in the constructor. It supplies the app config,
        /// the data queries, menu requests and toasts used throughout this class.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        // MenuSetting 
        public SettingByMenu MenuSetting { get; set; }
        #endregion Properties

        #region Privates
        /// <summary>
        /// Starts true, but the constructor sets IsExcelExportEnabled to false straight away.
        /// </summary>
        bool _isExcelExportEnabled = true;
        /// <summary>
        /// Backing field for SelectedSuyonggaDisplayName. It starts empty and becomes the selected
        /// row's title, or null when the selection clears.
        /// </summary>
        string _selectedSuyonggaDisplayName = ""; 
        /// <summary>
        /// Rows for the loaded-page and all-page exports, one dictionary per customer mapping
        /// column caption to text. OnExcelExport replaces it with a new list before each export, so
        /// rows never carry over between runs.
        /// </summary>
        List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        /// <summary>
        /// Defaults to true; the constructor turns it off for four server codes.
        /// </summary>
        private bool _showSendDateTimeColumn = true;
        #endregion Privates

        #region Constructor
        /// <summary>
        /// The column filter list view model is built before ColumnSelectorVM, so the selector
        /// receives the same instance that both exports later read through
        /// ColumnSelectorVM.DataGridColumnFilterListVM.
        /// </summary>
        public MeterByMonthlyCostViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "월과금 사용량분석  VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // Reading QueryCommand and ExcelExportCommand here creates them through their ??=
            // getters. The parameter view model and this class therefore share one instance of
            // each command, and its CanExecute checks run against this view model's state.
            QueryParameterVM = new MonthlyCostQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand
            };
            // The filter panel gets a fixed height and is reset with group NONE and false before
            // any query runs, so the first QueryAsync sees a freshly reset filter set.
            QueryParameterVM.QueryFilterVM.MoreFilterHeight = 350;
            QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE, false);

            // Of these five flags only the by-day history action starts enabled, and no other
            // member of this class changes any of them.
            IsMeterHistoryByDayEnabled = true;
            IsRegisterMemoEnabled = false;
            IsShowMemoEnabled = false;
            IsRegisterASEnabled = false;
            IsExcelExportEnabled = false;

            // The list view model and all of its wiring are set up only when no list view model
            // exists yet.
            if (SuyonggaTotalInfoListVM == null)
            {
                // Each row is shown by its customer title. Paging goes through the main monthly
                // billing usage query, and QueryAsync later runs the list's PageQueryCommand with
                // its page parameter.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(MainVM)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item => item.SuyonggaInfo.SuyonggaTitle,
                    PageQueryDelegate = MainVM.DataQueryMeterHistoryByMonthlyCostUsageAanlysis
                };
                // Search filter for the list. A blank keyword keeps every row; otherwise a row
                // stays when its title contains the keyword, compared in lower case, so "AB" keeps
                // a row titled "xabx". Objects of any other type always pass.
                SuyonggaTotalInfoListVM.Filter = obj =>
                {
                    if (obj is SuyonggaTotalInfoDtoViewModel item)
                    {
                        string filterText = SuyonggaTotalInfoListVM.SearchKeyword;

                        if (string.IsNullOrWhiteSpace(filterText))
                        {
                            return true;
                        }

                        filterText = filterText.ToLower();

                        return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(filterText);
                    }

                    return true;
                };

                // The list is initialised synchronously, then its LoadAsync is started without
                // awaiting because a constructor cannot await. Code further down therefore cannot
                // rely on the load having finished.
                SuyonggaTotalInfoListVM.InitiaizeVM();
                _ = SuyonggaTotalInfoListVM.LoadAsync();

                // Gives the list this view model's memo command, so a memo request raised through
                // the list runs OnShowMemo here.
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

                // Weak handlers let the list raise events into this view model without the list's
                // event fields keeping this instance alive. Dispose removes the same seven
                // handlers with matching type arguments and event names, so any handler added here
                // needs its twin there.
                WeakEventManager<ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);

                // Takes whatever row is selected at this moment, which may be none while the list
                // is still loading. The property setter also pushes the row to the main window sub
                // panel.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            // Builds the export column picker for this menu's column set. On failure the helper
            // returns an empty list view model, so ColumnSelectorVM never receives null here.
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.검침관리종합정보_월과금사용량분석);

            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
                ColumnSelectorHeight = 500,
            };

            // Creates the shared per-menu settings dictionary on MainVM if it does not exist yet;
            // an existing dictionary is kept as it is.
            if (MainVM.SettingByMenuDict == null)
            {
                MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
            }

            // The send date-time column is hidden for these four server codes and shown for every
            // other site.
            if (MainVM.CustomerInfoVM.CustomerSite == ServerCode.안성_외부 ||
                MainVM.CustomerInfoVM.CustomerSite == ServerCode.안성 ||
                MainVM.CustomerInfoVM.CustomerSite == ServerCode.포팅서버 ||
                MainVM.CustomerInfoVM.CustomerSite == ServerCode.개발서버)
            {
                ShowSendDateTimeColumn = false;
            }
            else
            {
                ShowSendDateTimeColumn = true;
            }
        }
        #endregion Constructor

        #region Properties - 화면전용 프로퍼티
        /// <summary>
        /// Holds the filters that most queries, exports and menu hand-offs on this screen read
        /// through its QueryFilterVM. The template export builds its own parameter view model but
        /// still takes the year-month filter item from here.
        /// </summary>
        public MonthlyCostQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }
        private MonthlyCostQueryParameterDtoViewModel _queryParameterVM;

        // 시스템에 등록된 전체 DataColumn 정보
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }
        private ColumnSelectorViewModel _columnSelectorVM;

        // ColumnSelector Visible
        public bool ColumnSelectorVisible
        {
            // OnSelectColumn flips this value on each call, so the same command both opens and
            // closes the column picker.
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }
        private bool _columnSelectorVisible;

        /// <summary>
        /// 관심수용가 추가/제거에 대해 담당자가 편집하는 옵션 그룹 팝업
        /// </summary>
        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }
        private bool _showBookMarkGroupPopup;

        /// <summary>
        /// True when removals are pending but no additions are. In that state
        /// OnApplyInterestSuyongga deletes directly on the server instead of using the group popup.
        /// Only the SuyonggaInfoListToBookmarkRemove setter sets it.
        /// </summary>
        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }
        private bool _hasOnlyRemoveItems;

        /// <summary>
        /// Pending additions. Setting a non-empty list shows the group popup, and an empty or null
        /// list hides it. BookMarkStatusChanged assigns a deferred LINQ query, so counts taken
        /// later re-read each row's current bookmark status.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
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
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;

        /// <summary>
        /// Pending removals. HasOnlyRemoveItems is derived from ShowBookMarkGroupPopup at the
        /// moment this is set, so this must be assigned after SuyonggaInfoListToBookmarkAdd.
        /// Example: 0 additions and 3 removals leave the popup off and HasOnlyRemoveItems true; 2
        /// additions and 3 removals turn the popup on and HasOnlyRemoveItems false.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;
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
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                    }
                }
            }
        }
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;

        public bool IsExcelExportEnabled
        {
            get => _isExcelExportEnabled;
            set => SetProperty(ref _isExcelExportEnabled, value);
        }

        // 외부수용가 메모 조회 가능여부 (메모 있는 경우만 조회가능) 
        public bool IsShowMemoEnabled { get => _isShowMemoEnabled; set => SetProperty(ref _isShowMemoEnabled, value); }
        private bool _isShowMemoEnabled;

        // 외부수용가 메모 등록 가능 여부 
        // - 등록된 메모 확인가능, 메모 등록/수정 가능 (개요 > 담당자 하단)
        // - 단일선택만 가능
        public bool IsRegisterMemoEnabled { get => _isRegisterMemoEnabled; set => SetProperty(ref _isRegisterMemoEnabled, value); }
        private bool _isRegisterMemoEnabled;

        // 일단위 수용가 검침이력 
        // - 단일선택만 가능
        public bool IsMeterHistoryByDayEnabled { get => _isMeterHistoryByDayEnabled; set => SetProperty(ref _isMeterHistoryByDayEnabled, value); }
        private bool _isMeterHistoryByDayEnabled;

        // AS 접수 등록  
        // - 등록된 수용가 이상으로 AS내역 여러건 생성 (복수선택가능)
        public bool IsRegisterASEnabled { get => _isRegisterASEnabled; set => SetProperty(ref _isRegisterASEnabled, value); }
        private bool _isRegisterASEnabled;

        // 현장설치 핸디관리 (소통용제품 설치/철거관리 - 보안장금장치(시건장치) 포함)
        // - 단일 선택만 가능
        public bool IsInstallDoneManagementEnabled { get => _isInstallDoneManagementEnabled; set => SetProperty(ref _isInstallDoneManagementEnabled, value); }
        private bool _isInstallDoneManagementEnabled;

        // 설치변경관리  
        // - 단일선택만 가능
        public bool IsInstallChangeManagementEnabled { get => _isInstallChangeManagementEnabled; set => SetProperty(ref _isInstallChangeManagementEnabled, value); }
        private bool _isInstallChangeManagementEnabled;

        // [폐기처리] 불용
        // - 복수선택가능
        public bool IsRemoteUnitDumpAsNotAvailableEnabled { get => _isRemoteUnitDumpAsNotAvailableEnabled; set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value); }
        private bool _isRemoteUnitDumpAsNotAvailableEnabled;

        // [폐기처리] 분실 
        // - 복수선택가능
        public bool IsRemoteUnitDumpAsLostEnabled { get => _isRemoteUnitDumpAsLostEnabled; set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value); }
        private bool _isRemoteUnitDumpAsLostEnabled;

        // [설치 취소/회수]
        // - 복수선택가능
        public bool IsRemoteUnitInstallCancelRetrieveEnabled { get => _isRemoteUnitInstallCancelRetrieveEnabled; set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value); }
        private bool _isRemoteUnitInstallCancelRetrieveEnabled;

        // TotalInfo ListVM 
        public ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM { 
            // Owns the loaded rows. RawItems and CheckedRawItems yield the row view models, while
            // Items holds the selectable wrappers whose Payload is the row. Most handlers read the
            // selection from here rather than from their command argument.
            get => _suyonggaTotalInfoListVM; 
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }
        private ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;

        // 현재 선택된 수용가 
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            // Reading this property has a side effect. When exactly one row is loaded, that row
            // replaces whatever was stored, so handlers that read SelectedSuyongga act on the only
            // row even if nothing was clicked. With zero or several rows the stored selection is
            // returned unchanged, and it may be null.
            get
            {
                if (HasSingleSuyongga)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                
                return _selectedSuyongga;
            }
            set
            {
                // Only a real change updates the display name and the main window sub panel. A
                // null selection sets the display name to null.
                if (SetProperty(ref _selectedSuyongga, value))
                {
                    SelectedSuyonggaDisplayName = _selectedSuyongga?.SuyonggaInfo.SuyonggaTitle;
                    MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
                }
            }
        }
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;


        // 현재 로드된 수용가가 1건인가? 
        public bool HasSingleSuyongga
        {
            // This getter has a side effect: a count of exactly one in Items also makes the first
            // raw row the selection through the SelectedSuyongga setter.
            get
            {
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;

                if(_hasSingleSuyongga)
                {
                    SelectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }

                return _hasSingleSuyongga;
            }
        }
        private bool _hasSingleSuyongga;

        // 로드된 수용가가 없나? 
        public bool HasNoSuyongga
        {
            // Counts the wrapped rows; a count of zero or less means nothing is loaded.
            get => SuyonggaTotalInfoListVM.Items.Count <= 0;
        }

        // 현재 페이지 정보 
        public PaginationQueryItemViewModel<MonthlyCostQueryParameterDtoViewModel> LastPageQueryParam { 
            // Page parameter of the last query. QueryAsync sets it before running the page query,
            // and ItemsLoaded replaces it with the list's own PageQueryDelegateParameter when that
            // is not null.
            get => _lastPageQueryParam; 
            set => SetProperty(ref _lastPageQueryParam, value);
        }
        private PaginationQueryItemViewModel<MonthlyCostQueryParameterDtoViewModel> _lastPageQueryParam;

        /// <summary>
        /// 내보내기 컬럼 선택 
        /// - ColumnSelectorPopup
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;

        /// <summary>
        /// Column types checked in the export picker. It is rebuilt as a list on each check change
        /// in CreateDataGridColumnFilterListViewModel and stays null until the first change.
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;

        // 중앙 목록의 현재 선택된 수용가 이름 표시용 
        public string SelectedSuyonggaDisplayName
        {
            get => _selectedSuyonggaDisplayName;
            set => SetProperty(ref _selectedSuyonggaDisplayName, value);
        }

        /// <summary>
        /// RunCompleted clears this to null when a page query fails; no other member of this class
        /// sets it.
        /// </summary>
        public DateTime? SelectedDateColumnDisplayName
        {
            get => _selectedDateColumnDisplayName;
            set => SetProperty(ref _selectedDateColumnDisplayName, value);
        }
        private DateTime? _selectedDateColumnDisplayName;

        // 세대수, 주택/비주택 등 보조반영정보 
        public UsageByPeriodExtraItemDtoViewModel UsageByPeriodExtraInfo
        {
            // ItemsLoaded sets this from the first loaded row, so it reflects that row only. It is
            // left unchanged when a load returns no rows.
            get => _usageByPeriodExtraInfo;
            set => SetProperty(ref _usageByPeriodExtraInfo, value);
        }
        private UsageByPeriodExtraItemDtoViewModel _usageByPeriodExtraInfo;

        // 전송마다의 검침결과(계량기 지침값) 변화 추이에 대한 차트정보 
        public SeriesChartViewModel ProgressTrendByPeriodChartVM 
        { 
            get => _progressTrendByPeriodChartVM;
            set => SetProperty(ref _progressTrendByPeriodChartVM, value);
        }
        private SeriesChartViewModel _progressTrendByPeriodChartVM;

        /// <summary>
        /// OnExcelExport assigns a new list through this property before each export, and both
        /// export paths add rows to it.
        /// </summary>
        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }

        public bool ShowSendDateTimeColumn
        { 
            get => _showSendDateTimeColumn;
            set => SetProperty(ref _showSendDateTimeColumn, value);
        }
        #endregion Properties

        #region Commands - 화면 커맨드
        public ICommand SelectColumnCommand
        {
            // Each command is created on first read and cached in its field, so every binding and
            // the parameter view model get the same instance. Its CanExecute is the matching Can
            // method.
            get => _selectColumnCommand ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn);
        }
        private RelayCommand<object> _selectColumnCommand;

        public ICommand ApplyInterestSuyonggaCommand
        {
            // CanExecute here depends on IsDirty, so LoadAsync and BookMarkStatusChanged call
            // NotifyCanExecuteChanged on the field after changing it. The field is null if the
            // command was never read, and then those calls do nothing.
            get => _applyInterestSuyonggaCommand ??= new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga);
        }
        private RelayCommand<object> _applyInterestSuyonggaCommand;

        public ICommand ShowMemoCommand
        {
            get => _showMemoCommand ??= new RelayCommand<object>(OnShowMemo, CanShowMemo);
        }
        private RelayCommand<object> _showMemoCommand;

        // 공용 엑셀 출력 
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
        }
        private RelayCommand<object> _excelExportCommand;

        public ICommand QueryCommand
        {
            get => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
        }
        private RelayCommand<object> _queryCommand;

        public ICommand RegisterMemoCommand
        {
            get => _registerMemoCommand ??= new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo);
        }
        private RelayCommand<object> _registerMemoCommand;

        public ICommand RegisterASCommand
        {
            get => _registerASCommand ??= new RelayCommand<object>(OnRegisterAS, CanRegisterAS);
        }
        private RelayCommand<object> _registerASCommand;

        public ICommand InstallDoneManagementCommand
        {
            get => _installDoneManagementCommand ??= new RelayCommand<object>(OnInstallDoneManagement, CanInstallDoneManagement);
        }
        private RelayCommand<object> _installDoneManagementCommand;

        public ICommand InstallChangeManagementCommand
        {
            get => _installChangeManagementCommand ??= new RelayCommand<object>(OnInstallChangeManagement, CanInstallChangeManagement);
        }
        private RelayCommand<object> _installChangeManagementCommand;

        public ICommand RemoteUnitDumpAsNotAvailableCommand
        {
            get => _remoteUnitDumpAsNotAvailableCommand ??= new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable);
        }
        private RelayCommand<object> _remoteUnitDumpAsNotAvailableCommand;

        public ICommand RemoteUnitDumpAsLostCommand
        {
            get => _remoteUnitDumpAsLostCommand ??= new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost);
        }
        private RelayCommand<object> _remoteUnitDumpAsLostCommand;

        public ICommand RemoteUnitInstallCancelRetrieveCommand
        {
            get => _remoteUnitInstallCancelRetrieveCommand ??= new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve);
        }
        private RelayCommand<object> _remoteUnitInstallCancelRetrieveCommand;

        public ICommand MeterHistoryByDayPerSuyonggaCommand
        {
            get => _meterHistoryByDayPerSuyonggaCommand ??= new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga);
        }
        private RelayCommand<object> _meterHistoryByDayPerSuyonggaCommand;

        public ICommand HistoryManagementByManualCommand
        {
            get => _historyManagementByManualCommand ??= new RelayCommand<object>(OnHistoryManagementByManual, CanHistoryManagementByManual);
        }
        private RelayCommand<object> _historyManagementByManualCommand;

        public ICommand TaxMonthUsageHistoryByVelsanixCommand
        {
            get => _taxMonthUsageHistoryByVelsanixCommand ??= new RelayCommand<object>(OnTaxMonthUsageHistoryByVelsanix, CanTaxMonthUsageHistoryByVelsanix);
        }
        private RelayCommand<object> _taxMonthUsageHistoryByVelsanixCommand;

        public ICommand ExcelExportByZenreVelCommand
        {
            get => _excelExportByZenreVelCommand ??= new RelayCommand<object>(OnExcelExportByZenreVel, CanExcelExportByZenreVel);
        }
        private RelayCommand<object> _excelExportByZenreVelCommand;

        #endregion Commands


        #region Commands - Handler
        #region 1. 조회항목 / 그리드 프로퍼티 관련 
        // 1. 조회항목 / 그리드 프로퍼티 관련 ----------------------------------------------------

        private bool CanSelectColumn(object obj)
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return false;
            }
        }
        /// <summary>
        /// Flips ColumnSelectorVisible, so repeated calls alternate between showing and hiding the
        /// picker. The logged visibility is the value before the flip.
        /// </summary>
        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!CanSelectColumn(obj)) return;
                LogUtil.AddLog(log: $"{Res.common_SelectColumn}: obj={obj}");
                LogUtil.AddLog($"ColumnSelectorVisible={this.ColumnSelectorVisible}");
                ColumnSelectorVisible = !ColumnSelectorVisible;

                var _ = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Enabled only while IsDirty is set. BookMarkStatusChanged sets it when any loaded row
        /// holds a pending add or remove bookmark status.
        /// </summary>
        private bool CanApplyInterestSuyongga(object obj)
        {
            if (IsDirty)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// The method has two paths. When only removals are pending, they are deleted on the server
        /// here. When the group popup is showing, additions and removals together are handed to the
        /// 관심그룹 menu. With neither flag set, nothing happens after the log line.
        /// </summary>
        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (!CanApplyInterestSuyongga(obj)) return;
                LogUtil.AddLog(log: $"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                string errorLog = null;

                // Removals need no group choice, so this path skips the popup menu and calls the
                // save with SetType.DELETE directly.
                if (HasOnlyRemoveItems)
                {
                    LogUtil.AddLog(log: $"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", logType: LogType.DEBUG);
                    // The work runs inside the progress overlay. Alerts raised inside the lambda
                    // are queued through BeginInvoke rather than shown directly.
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog(log: $"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

                        progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

                        // 제거건들 
                        var resultRemove = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE);
                        var resultRemoveValue = resultRemove.QueryResult;
                        if (resultRemoveValue.IsSuccess)
                        {
                            var successList = resultRemove.ResultData.SuccessList;
                            var failList = resultRemove.ResultData.FailList;

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            // A call can succeed overall and still fail for some rows. In that
                            // case the user sees both counts, for example 5 successes and 2
                            // failures, and the reload message is still sent.
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            // The reload targets the current menu, the last visited menu, this
                            // menu and the 관심그룹 menu. A missing current or last menu becomes
                            // MenuType.NONE, and Distinct keeps each menu only once. Because this
                            // menu is in the list, the handler registered in InitMessaging reloads
                            // this screen.
                            var msg = new DataReloadRequestMessageWithTarget<MenuType>(
                                Enumerable.Distinct(new List<MenuType> { MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE, MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE, MenuType.검침관리종합정보_월과금사용량분석, MenuType.관심그룹}).ToList(),
                                MenuType.검침관리종합정보_월과금사용량분석);
                            MessagingService.SendMessage(msg);
                        }
                        else
                        {
                            errorLog = $"{resultRemove.ErrorLog}\r\n- {resultRemoveValue.ResultCode}({Res.common_ErrorCode}: {resultRemoveValue.ResultErrorCodeDisplay})\r\n- {resultRemoveValue.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, errorLog);
                            });
                        }

                        progress?.Report($"{Res.common_Delete}: {Res.common_End}");

                    }, Res.common_BookmarkSuyongga, true);
                    
                    return;

                }

                if (ShowBookMarkGroupPopup)
                {
                    // Union merges both pending lists and drops repeats of the same object. The
                    // two lists come from different bookmark states, so 2 additions and 3 removals
                    // give 5 targets. An empty result throws, which lands in the catch below and
                    // is only logged.
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    if (bookmarkTargetItems.Count() <= 0)
                    {
                        throw new TargetParameterCountException($"bookmarkTargetItems count is 0");
                    }

                    LogUtil.AddLog(log: $"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", logType: LogType.DEBUG);

                    // The 관심그룹 menu receives every target with this menu as the caller, and the
                    // group choice is made there.
                    MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.검침관리종합정보_월과금사용량분석, bookmarkTargetItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Accepts either a non-empty collection of rows or a single row. Any other argument,
        /// including null or an empty collection, disables the command.
        /// </summary>
        private bool CanShowMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> multiItems)
            {
                if (!multiItems.IsNullOrEmpty())
                {
                    return true;
                }
            }

            if (obj is SuyonggaTotalInfoDtoViewModel singleItem)
            {
                return true;
            }

            return false;
        }
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj)) return;
                LogUtil.AddLog(log: $"{Res.common_MemoShow}: obj={obj}");
                // The collection case ignores the passed collection and uses the list's checked
                // rows instead, and it needs exactly one of them. The single-row case uses the
                // passed row directly.
                switch (obj)
                {
                    case IEnumerable<SuyonggaTotalInfoDtoViewModel> items:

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

                        var suyInfo = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                        // The memo detail menu opens only when the row's memo is valid; otherwise
                        // a toast says that no memo is registered.
                        if (suyInfo.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                        {
                            await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: suyInfo);
                        }
                        else
                        {
                            MainVM.ToastAsync("등록된 메모가 없습니다!");
                        }

                        break;

                    case SuyonggaTotalInfoDtoViewModel item:

                        if (item.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                        {
                            await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: item);
                        }
                        else
                        {
                            MainVM.ToastAsync("등록된 메모가 없습니다!");
                        }

                        break;

                    default:
                        MainVM.ToastAsync(Res.common_NoSelectedItems);

                        break;
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Disabled while no rows are loaded, so an empty grid cannot start either export.
        /// </summary>
        private bool CanExcelExport(object obj)
        {
            if (this.SuyonggaTotalInfoListVM.Items.Count() == 0)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Asks which rows to export, then either writes the loaded rows or re-queries every page.
        /// Both paths build one string dictionary per row from the checked picker columns plus the
        /// menu's fixed columns.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) return;

                if (this.SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    (base.ParentViewModel as IOverlay).ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog(log: $"{Res.common_Excel} 내보내기: obj={obj}");

                List<string> buttonItems = new()
                {
                    "현재",
                    "전체",
                    "취소"
                };

                var result = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, isDefault: false, altButtonTextList: buttonItems);

                // 엑셀 파일 출력 준비
                dics = new List<Dictionary<string, string>>();

                // The result decides the export: OK exports the current page and Apply exports
                // every page. Any other result falls through both branches and exports nothing, so
                // changing the button order in buttonItems changes which export runs.
                if (result == DialogReturnType.OK)
                {
                    // A cancelled save dialog returns an empty path, which ends the export before
                    // any work starts.
                    string filepath = UtilExcel.OpenExcelSaveDialog("검침관리종합정보_월과금사용량분석_현재");
                    if (string.IsNullOrEmpty(filepath)) { return; }
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog(log: $"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                        // Rows become dictionaries on a worker thread while the overlay shows
                        // progress. Only the rows now in Items are written. For each row, each
                        // checked picker column adds the first entry CheckColumnByDic yields for
                        // it, then FixColumnAdd appends the fixed columns, so 100 loaded rows give
                        // 100 dictionaries.
                        await Task.Run(() =>
                        {
                            foreach (SuyonggaTotalInfoDtoViewModel row in this.SuyonggaTotalInfoListVM.Items
                            .Select(c => c.Payload))
                            {
                                Dictionary<string, string> addDic = new();

                                if (ColumnSelectorVM != null)
                                {
                                    addDic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                   .Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row)
                                   .FirstOrDefault()));
                                }
                                
                                ExcelConvertManager.FixColumnAdd(MenuType.검침관리종합정보_월과금사용량분석, addDic, row, null, false);
                                dics.Add(addDic);
                            }
                        });

                        var dt = UtilExcel.ConvertToDataTable(dics);

                        Dictionary<string, string> info = new Dictionary<string, string> { };
                        // The header sheet gets the billing year-month from the YEAR_MONTH
                        // filter's start date, moved to the first day of its month. First throws
                        // when the filter set has no YEAR_MONTH item.
                        DateTime startYearMonth = UtilExtensions.ToFirstDayOfMonth(this.QueryParameterVM.QueryFilterVM.QueryFilterItems
                        .Where(i => i.QueryFilterGroup == QueryFilterGroupType.YEAR_MONTH).First().StartDate);
                        info.Add("납기년월", startYearMonth.ToString("yyyy-MM") ?? "");

                        UtilExcel.PagingExcelExport(filepath, "검침관리종합정보_월과금사용량분석", info, dt);


                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");

                    }, "", true);

                    return;
                }

                // Apply here means the all-pages export, not an abort. It re-queries the server
                // page by page instead of using the rows already loaded in the grid.
                if (result == DialogReturnType.APPLY)
                {

                    // Uses its own default file name; a cancelled dialog ends the export before
                    // any query is sent.
                    string filepath = UtilExcel.OpenExcelSaveDialog("검침관리종합정보_월과금사용량분석_전체");
                    if (string.IsNullOrEmpty(filepath)) { return; }

                    // This branch runs inside MainVM's progress overlay, while the loaded-page
                    // branch uses this view model's overlay.
                    await MainVM.RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog(log: $"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

                        progress?.Report($"{Res.common_Begin}");

                        // 1) 서버 데이터 긁기 (N회 * 500건)
                        // 페이지 전체 항목 순회: 엑셀출력 전송 Start ~ END
                        var totalpage = (int)Math.Ceiling((SuyonggaTotalInfoListVM.TotalItemsCount / (double)500));
                        // The page count comes from the list's total item count at 500 rows a
                        // page. For example, 1234 rows give ceil(2.468) = 3 pages, requested as 1,
                        // 2 and 3. A total of 0 gives an empty range, so no page is queried.
                        var pagelist = Enumerable.Range(1, totalpage);
                        foreach (int p in pagelist)
                        {
                            // Each request uses the screen's current QueryParameterVM and page p
                            // at 500 rows with AsAsync set. It is awaited through the main query
                            // directly, not through the list's page command.
                            var queryParamTotal = new PaginationQueryItemViewModel<MonthlyCostQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, p, 500, this.QueryParameterVM)
                            {
                                AsAsync = true,
                            };

                            progress?.Report($"엑셀 출력자료 조회중 {p}/{totalpage}");

                            var resultForExcel = await MainVM.DataQueryMeterHistoryByMonthlyCostUsageAanlysis(queryParamTotal, false);
                            // A failed page stops the export with an alert, and no file is written.
                            if (resultForExcel.QueryResult.IsSuccess)
                            {
                                // A page with no rows adds nothing, and paging goes on to the
                                // computed last page.
                                var result = resultForExcel.ResultData.Items;
                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                                if (!result.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (SuyonggaTotalInfoDtoViewModel row in result)
                                        {
                                            Dictionary<string, string> addDic = new();

                                            if (ColumnSelectorVM != null)
                                            {
                                                addDic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                               .Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row)
                                               .FirstOrDefault()));
                                            }

                                            ExcelConvertManager.FixColumnAdd(MenuType.검침관리종합정보_월과금사용량분석, addDic, row, null, false);
                                            dics.Add(addDic);

                                        }

                                    });
                                }
                            }
                            else
                            {
                                var errLog = $"{resultForExcel.ErrorLog}\r\n- {resultForExcel.QueryResult.ResultCode}({Res.common_ErrorCode}: {resultForExcel.QueryResult.ResultErrorCodeDisplay})\r\n- {resultForExcel.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {p}/{totalpage}\r\n{errLog}"));
                                return;
                            }

                            // A short pause after each page request spaces out the calls to the
                            // server.
                            await Task.Delay(100);
                        }

                        // All collected dictionaries become one table that is saved in one pass
                        // after every page has been fetched, so the whole result stays in memory
                        // until the file is written.
                        progress?.Report($"엑셀파일로 저장중...");
                        await Task.Delay(10);

                        // 2-1) export data format (restructuring)              
                        var dtForExport = await UtilExcel.ConvertToDataTableAsync(dics);

                        // 2-2) export data save async            
                        await UtilExcel.AllRowExcelExport(dtForExport, filepath, "검침관리종합정보_월과금사용량분석");
                    }
                    , "", true);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
            }
        }


        private bool CanQuery(object obj)
        {
            return true;
        }
        /// <summary>
        /// Always queries with the screen's QueryParameterVM, whatever argument the command
        /// received.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj)) return;
                LogUtil.AddLog(log: $"조회: obj={obj}");

                await QueryAsync(this.QueryParameterVM);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
            }
        }


        /// <summary>
        /// Needs a non-empty collection of rows; a single row or null disables memo registration.
        /// </summary>
        private bool CanRegisterMemo(object obj)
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
        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (!CanRegisterMemo(obj)) return;
                LogUtil.AddLog(log: $"메모등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: items);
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
            finally
            {
            }
        }
        private bool CanRegisterAS(object obj)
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
        private async void OnRegisterAS(object obj)
        {
            try
            {
                if (!CanRegisterAS(obj)) return;
                LogUtil.AddLog(log: $"AS접수등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    if (items.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // Several rows can be registered at once. The AS menu gets all of them plus
                    // EditModeType.NEW as a named tuple.
                    await Overlay.RequestMenu(MenuType.AS요청게시판_접수, loadParam: (suyonggaInfoList: items, editMode: EditModeType.NEW));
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
            finally
            {
            }
        }

        private bool CanInstallDoneManagement(object obj)
        {
            return true;
        }
        private async void OnInstallDoneManagement(object obj)
        {
            try
            {
                if (!CanInstallDoneManagement(obj)) return;
                LogUtil.AddLog(log: $"설치완료관리: obj={obj}");

                // This handler ignores its argument and reads SelectedSuyongga. That getter picks
                // the only row when exactly one is loaded, so no click is needed in that case;
                // with several rows, one must have been selected in the grid.
                if (SelectedSuyongga == null)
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
                await Overlay.RequestMenu(MenuType.단말기설치정보, null, true, null, MenuType.검침관리종합정보_월과금사용량분석, vm);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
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
                if (!CanInstallChangeManagement(obj)) return;
                LogUtil.AddLog(log: $"설치변경관리: obj={obj}");
                if (SelectedSuyongga == null)
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }                
                // Missing project or project-company info is sent as id 0 rather than stopping the
                // request.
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
            finally
            {
            }
        }

        private bool CanRemoteUnitDumpAsNotAvailable(object obj)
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
        /// <summary>
        /// Opens the 폐기처리_불용_대상재확인 confirmation menu for every row in the argument, unlike the
        /// single-row actions that read the checked or selected row.
        /// </summary>
        private async void OnRemoteUnitDumpAsNotAvailable(object obj)
        {
            try
            {
                if (!CanRemoteUnitDumpAsNotAvailable(obj)) return;
                LogUtil.AddLog(log: $"폐기처리(불용): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    // The confirmation view model is created here and passed to RequestMenu, so
                    // its outcome can be read once the awaited menu call returns.
                    var vm = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")"
                    };

                    await Overlay.RequestMenu(MenuType.폐기처리_불용_대상재확인, vm, true, loadParam: items);

                    // The outcome is only logged: with IsOk the number of export target rows,
                    // otherwise the selected result. No further action follows in this class.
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
            finally
            {
            }
        }

        private bool CanRemoteUnitDumpAsLost(object obj)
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
        /// <summary>
        /// Same flow as the not-available disposal, but it opens the 폐기처리_분실_대상재확인 menu and only
        /// logs the outcome.
        /// </summary>
        private async void OnRemoteUnitDumpAsLost(object obj)
        {
            try
            {
                if (!CanRemoteUnitDumpAsLost(obj)) return;
                LogUtil.AddLog(log: $"폐기처리(분실): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    var vm = new RemoteUnitDumpAsLostTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")"
                    };

                    await Overlay.RequestMenu(MenuType.폐기처리_분실_대상재확인, vm, true, loadParam: items);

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
            finally
            {
            }
        }

        private bool CanRemoteUnitInstallCancelRetrieve(object obj)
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
        /// <summary>
        /// Same flow as the disposal handlers, with the 설치취소_회수_대상재확인 menu and a button text built
        /// from the install-cancel and retrieve resources.
        /// </summary>
        private async void OnRemoteUnitInstallCancelRetrieve(object obj)
        {
            try
            {
                if (!CanRemoteUnitInstallCancelRetrieve(obj)) return;
                LogUtil.AddLog(log: $"설치취소(회수): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    var vm = new RemoteUnitInstallCancelTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_CancelInstall + "(" + Res.common_Retrieve + ")"
                    };

                    await Overlay.RequestMenu(MenuType.설치취소_회수_대상재확인, vm, true, loadParam: items);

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
            finally
            {
            }
        }

        private bool CanMeterHistoryByDayPerSuyongga(object obj)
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
        private async void OnMeterHistoryByDayPerSuyongga(object obj)
        {
            try
            {
                if (!CanMeterHistoryByDayPerSuyongga(obj)) return;
                LogUtil.AddLog(log: $" 일단위 수용가 검침이력: obj={obj}");

                // Works on the checked rows, not the command argument. No checked row shows one
                // toast and more than one shows another, so exactly one checked row is needed.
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

                var suyongga = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                // The opened menu gets every loaded row plus the chosen one.
                var vm = new OverallBySuyonggaQueryParameterDtoViewModel
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = suyongga
                };

                // The current filter's start and end dates, start year and start month are copied
                // into a new filter item, built with the same constructor arguments as the other
                // handlers, which hands the period to the opened menu.
                var queryFilterItem = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;

                // 조회 공용필터 적용
                vm.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12)
                {
                    StartDate = queryFilterItem.StartDate,
                    EndDate = queryFilterItem.EndDate,
                    StartYear = queryFilterItem.StartYear,
                    StartMonth = queryFilterItem.StartMonth
                };

                await Overlay.RequestMenu(MenuType.수용가별종합정보,loadParam: vm);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
            }
        }

        private bool CanHistoryManagementByManual(object obj)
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
        private async void OnHistoryManagementByManual(object obj)
        {
            try
            {
                if (!CanHistoryManagementByManual(obj)) return;
                LogUtil.AddLog(log: $"수기검침 내역관리: obj={obj}");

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

                var suyongga = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                var vm = new ManualMeterHistoryManagementQueryParameterDtoViewModel()
                {
                    SelectedSuyongga = suyongga
                };

                // The period starts on the first day of the filter's start month and ends at the
                // end of today, whatever the filter's end date is. A filter starting on the 17th
                // of a month is widened back to the 1st.
                var queryFilterItem = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;

                // 조회 공용필터 적용
                vm.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12)
                {
                    StartDate = queryFilterItem.StartDate.ToFirstDayOfMonth(),
                    EndDate = DateTime.Today.EndOfDay()
                };

                await Overlay.RequestMenu(MenuType.수기검침내역관리, loadParam: vm);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
            }
        }

        private bool CanTaxMonthUsageHistoryByVelsanix(object obj)
        {
            return true;
        }

        /// <summary>
        /// Opens the 월과금_정례일_지침출력 menu with a new parameter view model that carries this screen's
        /// target filter, target id list and current start year and month.
        /// </summary>
        private async void OnTaxMonthUsageHistoryByVelsanix(object obj)
        {
            try
            {
                if (!CanTaxMonthUsageHistoryByVelsanix(obj)) return;
                LogUtil.AddLog(log: $"월과금사용량조회 by담양: obj={obj}");

                var vm = new TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel();

                // AS-IS 항목을 유지하려면 TargetFilter, TargetIdList 셋 필요 
                vm.TargetFilter = this.QueryParameterVM.TargetFilter;
                vm.TargetIdList = this.QueryParameterVM.TargetIdList;

                // Only the start year and month are handed on; the start and end dates are not
                // copied.
                var queryFilterItem = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;

                // 조회 공용필터 적용
                vm.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12)
                {
                    StartYear = queryFilterItem.StartYear,
                    StartMonth = queryFilterItem.StartMonth,
                };

                await Overlay.RequestMenu(MenuType.월과금_정례일_지침출력, loadParam: vm);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
            }

        }


        private bool CanExcelExportByZenreVel(object obj)
        {
            return true;
        }

        /// <summary>
        /// Fills a fixed template workbook with one row per customer for the current month. It
        /// checks the start date, the save path, the row total and the template file, then
        /// re-queries the server page by page with a month-only parameter, converts rows with
        /// AnsungFixColumnAdd into typed columns, and writes them with the template to the chosen
        /// path.
        /// </summary>
        private async void OnExcelExportByZenreVel(object obj)
        {
            try
            {
                if (!CanExcelExportByZenreVel(obj)) return;
                LogUtil.AddLog(log: $"dalsatra 서식 엑셀 출력(ixveza 커스텀): obj={obj}");

                // This local list hides the dics property and holds object values, so numbers keep
                // their type until CreateDataTable applies the column types below.
                var dics = new List<Dictionary<string, object>>();

                // Without a start date there is no month to name the file after, so the export
                // stops with an important-level toast.
                if (QueryParameterVM.QueryFilterVM?.CurrentQueryFilterItem?.StartDate == null)
                {
                    MainVM.ToastAsync("dalsatra 서식 엑셀 출력(ixveza 커스텀): QueryParameterVM.QueryFilterVM?.CurrentQueryFilterItem?.StartDate is NULL", NotiLevel.IMPORTANT);
                    return;
                }

                // The default file name is the start month as yyyy_MM followed by a fixed suffix;
                // a cancelled dialog ends the export here.
                string filepath = UtilExcel.OpenExcelSaveDialog(QueryParameterVM.QueryFilterVM?.CurrentQueryFilterItem?.StartDate.ToString("yyyy_MM") + "_검침자료");
                if (string.IsNullOrEmpty(filepath)) { return; }


                // The row total comes from the toggle filter's total label, truncated to a whole
                // number. It sets how many 500-row pages are requested.
                var total = (double?)(int)QueryParameterVM.ToggleFilterVM.TaxSendStatusTotalLabel.ValueNumeric.Value;
                if (total == null)
                {
                    MainVM.ToastAsync("조회된 이력이 없습니다.");
                    return;
                }

                // The template path joins a fixed folder, the group name from the customer site's
                // display attribute and a fixed file name. A missing file stops the export with an
                // alert before any query runs.
                string dataFormPath = Path.Combine("Data\\서식\\반영결과출력\\", MainVM.CustomerSite.GetDisplayAttributeInfo<ServerCode>(DisplayAttrType.GROUPNAME), "푸른물반영서식.xlsx");
                if (string.IsNullOrWhiteSpace(dataFormPath) || !File.Exists(dataFormPath))
                {
                    DialogManager.Alert(Overlay, "서식정보가 없거나 준비중입니다.");
                    return;
                }

                // For example, 1001 rows give ceil(2.002) = 3 pages, numbered from 1.
                var totalpage = (int)Math.Ceiling(((double)total.Value / 500));
                var pagelist = Enumerable.Range(1, totalpage);

                await MainVM.RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog(log: $"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

                    progress?.Report($"{Res.common_Begin}");

                    // 현재 조회결과가 아닌, 서버쿼리를 직접 실행 
                    var dto = new MonthlyCostQueryParameterDtoViewModel();
                    // A fresh parameter view model is used, so the screen's other filters are not
                    // applied. Its filter items are cleared and at most one item is put back
                    // below.
                    dto.QueryFilterVM.QueryFilterItems.Clear();

                    var targetDate = (dto.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByYearMonthDtoViewModel);

                    // The screen's current year-month item is added, with IgnoreFilter set, only
                    // when the fresh view model's current item is a year-month filter.
                    if (targetDate != null)
                    {
                        targetDate = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByYearMonthDtoViewModel;
                        targetDate.IgnoreFilter = true;
                        dto.QueryFilterVM.QueryFilterItems.Add(targetDate);
                    }

                    foreach (int p in pagelist)
                    {
                        // Each page is fetched with the fresh parameter view model, page p at 500
                        // rows.
                        var queryParamTotal = new PaginationQueryItemViewModel<MonthlyCostQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, p, 500, dto)
                        {
                            AsAsync = true,
                        };

                        progress?.Report($"엑셀 출력자료 조회중 {p}/{totalpage}");

                        var resultForExcel = await MainVM.DataQueryMeterHistoryByMonthlyCostUsageAanlysis(queryParamTotal, false);
                        if (resultForExcel.QueryResult.IsSuccess)
                        {
                            var result = resultForExcel.ResultData.Items;
                            LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                            if (!result.IsNullOrEmpty())
                            {
                                await Task.Run(() =>
                                {
                                    foreach (SuyonggaTotalInfoDtoViewModel row in result)
                                    {
                                        Dictionary<string, object> addDic = new();
                                        // The template export uses its own fixed column set and
                                        // ignores the column selector. The converter writes these
                                        // columns only for the menu key 월과금사용량연계이력.
                                        ExcelConvertManager.AnsungFixColumnAdd(MenuType.월과금사용량연계이력, addDic, row);

                                        dics.Add(addDic);
                                    }
                                });
                            }
                            else
                            {
                                progress?.Report($"조회건수 0, 조회종료");
                                await Task.Delay(1000);

                                // Paging stops at the first page that comes back empty, even if
                                // the computed page count is larger. A failed query stops the
                                // export with an alert, and no file is written.
                                break;
                            }
                        }
                        else
                        {
                            var errLog = $"{resultForExcel.ErrorLog}\r\n- {resultForExcel.QueryResult.ResultCode}({Res.common_ErrorCode}: {resultForExcel.QueryResult.ResultErrorCodeDisplay})\r\n- {resultForExcel.QueryResult.Reason}";
                            LogUtil.AddLog(errLog, LogType.ERROR);
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {p}/{totalpage}\r\n{errLog}"));
                            return;
                        }

                        await Task.Delay(100);
                    }

                    progress?.Report($"엑셀파일로 저장중...");
                    await Task.Delay(10);

                    // The table gets five typed columns: the two reading columns are doubles and
                    // the rest are strings.
                    var valueTypeList = new Dictionary<string, Type>
                    {
                        { "시군구코드", typeof(string) },
                        { "수용가번호", typeof(string) },
                        { "검침일자", typeof(string) },
                        { "당월지침", typeof(double) },
                        { "전월지침", typeof(double) },
                    };


                    var dtForExport = await UtilExcel.CreateDataTable(valueTypeList, dics);

                    // When no rows remain after all pages, a toast is shown and no file is
                    // written.
                    if (dtForExport.Rows.Count == 0)
                    {
                        MainVM.ToastAsync("조회된 이력이 없습니다.");
                        return;
                    }

                    // The template is opened read-only with shared read access, and the using
                    // block closes it after MeterDeviceExportResultDown writes to the chosen path.
                    using (FileStream fileStream = new FileStream(dataFormPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        UtilExcel.MeterDeviceExportResultDown(filepath, fileStream, 1, dtForExport);
                    }
                }
                , "", true);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
            }
        }

        #endregion
        #endregion

        #region 상속 
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Entry point when the menu opens. It clears the dirty state and refreshes the apply
        /// command, fills the customer filter when opened for one row, and then always runs the
        /// first query.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            LogUtil.AddLog(log: $"메뉴 초기 진입: loadParam={loadParam}");

            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;

            this._applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            // Only a (MenuType, row) tuple as the load parameter triggers the customer filter
            // prefill; any other load parameter skips it.
            if (loadParam is (MenuType menuType, SuyonggaTotalInfoDtoViewModel item))
            {
                if (item != null)
                {
                    // 플로팅메뉴에서 이용가의 개별조회 진입시,  
                    // 앞에 나오는 관리번호 자동입력!!!
                    if (this.QueryParameterVM != null)
                    {
                        // The customer filter item is found by comparing each filter group's
                        // display name with that of QueryFilterGroupType.수용가. Without such an item
                        // nothing is filled.
                        var targetItem = this.QueryParameterVM.QueryFilterVM.QueryFilterItems.Where(i =>
                                    i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) ==
                                    QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME)).FirstOrDefault();
                                    
                        if (targetItem != null)
                        { 
                            // The row's site decides which key gets which identifier. The 인천 codes
                            // and any unlisted site fill both the customer number from SuyPk2 and
                            // the management number from SuyPkFull; the 부천 codes and 시연 fill only
                            // the management number from SuyPkFull; every other listed site fills
                            // only the management number from SuyPk2.
                            switch (item.CustomerSite)
                            {
                                case ServerCode.인천:
                                case ServerCode.인천_외부:
                                    targetItem.SuyonggaCustomerNumber = item.SuyonggaInfo.SuyPk2;
                                    targetItem.SuyonggaManagementNumber = item.SuyonggaInfo.SuyPkFull;
                                    break;
                                case ServerCode.부천:
                                case ServerCode.부천_외부:
                                case ServerCode.부천_운영:
                                    targetItem.SuyonggaManagementNumber = item.SuyonggaInfo.SuyPkFull;
                                    break;
                                case ServerCode.시흥:
                                case ServerCode.시흥_외부:
                                    targetItem.SuyonggaManagementNumber = item.SuyonggaInfo.SuyPk2;
                                    break;
                                case ServerCode.고양:
                                case ServerCode.고양_외부:
                                case ServerCode.고양_DMZ:
                                    targetItem.SuyonggaManagementNumber = item.SuyonggaInfo.SuyPk2;
                                    break;
                                case ServerCode.구리:
                                case ServerCode.구리_외부:
                                case ServerCode.구리_DMZ:
                                    targetItem.SuyonggaManagementNumber = item.SuyonggaInfo.SuyPk2;
                                    break;
                                case ServerCode.충주:
                                case ServerCode.충주_외부:
                                    targetItem.SuyonggaManagementNumber = item.SuyonggaInfo.SuyPk2;
                                    break;
                                case ServerCode.담양:
                                case ServerCode.담양_외부:
                                    targetItem.SuyonggaManagementNumber = item.SuyonggaInfo.SuyPk2;
                                    break;
                                case ServerCode.안성_외부:
                                case ServerCode.안성:
                                    targetItem.SuyonggaManagementNumber = item.SuyonggaInfo.SuyPk2;
                                    break;
                                case ServerCode.시연:
                                    targetItem.SuyonggaManagementNumber = item.SuyonggaInfo.SuyPkFull;
                                    break;
                                case ServerCode.포팅서버:
                                case ServerCode.개발서버:
                                    targetItem.SuyonggaManagementNumber = item.SuyonggaInfo.SuyPk2;
                                    break;
                                default:
                                    targetItem.SuyonggaCustomerNumber = item.SuyonggaInfo.SuyPk2;
                                    targetItem.SuyonggaManagementNumber = item.SuyonggaInfo.SuyPkFull;
                                    break;
                            }
                        }
                    }
                }
            }

            // The query runs whether or not a prefill happened, so opening the menu always loads
            // page 1.
            await QueryAsync(this.QueryParameterVM);

            if (!String.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }
        /// <summary>
        /// Reloads this screen whenever a DataReloadRequestMessageWithTarget names this menu in its
        /// target list, such as the one OnApplyInterestSuyongga sends. Messages for other menus are
        /// only logged.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;

            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog(log: $"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");
                if (message != null && message.TargetList.Contains(MenuType.검침관리종합정보_월과금사용량분석))
                {
                    await ReLoadAsync();
                }
            });
        }

        /// <summary>
        /// Dispose runs before the base teardown, so the list handlers and the message registration
        /// are removed first.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        /// <summary>
        /// The disposedValue guard makes repeated calls skip handler removal, while base.Dispose is
        /// still called each time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
                    WeakEventManager<ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);

                    // Drops the reload registration made in InitMessaging.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs the first-page query inside the progress overlay. Only a
        /// MonthlyCostQueryParameterDtoViewModel argument starts it, and the page request itself is
        /// built from the QueryParameterVM property. Any other argument adds a line to LogStr,
        /// which is then logged and alerted. LogStr is cleared and IsBusy reset in finally on every
        /// path.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is MonthlyCostQueryParameterDtoViewModel queryParameterVM)
                {
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog(log: $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
                        progress?.Report($"{Res.common_Begin}");

                        // Page 1 at 100 rows with AsAsync off. It is stored in LastPageQueryParam
                        // before the run, so the list's event handlers see the parameter of the
                        // query in flight.
                        var queryParamPage = new PaginationQueryItemViewModel<MonthlyCostQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false,
                        };

                        LastPageQueryParam = queryParamPage;

                        // The list's PageQueryCommand runs on a worker thread; its results reach
                        // this view model through ItemsLoaded and RunCompleted.
                        await Task.Run(() =>
                        {
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        progress?.Report($"{Res.common_End}");
                    }, Res.common_OnQuery, true);
                }
                else
                {
                    // 중간 단계 살펴보기 쉽도록 로그에 중간정보 출력 
                    var message = $"loadParam type mismatch: {loadParam}";
                    // Messages build up in LogStr separated by a dashed line, so "A" followed by
                    // "B" becomes A, a line break, the dashes, a line break, then B.
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = message;
                    }
                    else
                    {
                        LogStr += $"\r\n---------------\r\n{message}";
                    }
                }

                // 하위 파라미터 수정 에러 팝업 문구..
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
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
        /// Only failures lead to action: the reason is alerted through BeginInvoke and
        /// SelectedDateColumnDisplayName is cleared. A successful run changes nothing here.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog(log: $"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var result = e.RunResult;

            if (!result.IsSuccess)
            {
                string errLog = null;
                errLog = result.Reason;
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
                SelectedDateColumnDisplayName = null;
                return;
            }
        }
        /// <summary>
        /// Brings this view model in line with the page the list just loaded: the page parameter,
        /// the extra info from the first row, and the toggle filter the list attached.
        /// PaginationInfo then shows the new row count and whether AttachedData was present.
        /// </summary>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog(log: $"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM != null)
            {
                int rawItemCount = SuyonggaTotalInfoListVM.Items.Count();

                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    this.LastPageQueryParam = this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }

                if (!this.SuyonggaTotalInfoListVM.Items.IsNullOrEmpty())
                {
                    var item = this.SuyonggaTotalInfoListVM.RawItems.FirstOrDefault();

                    if (item != null)
                    {
                        this.UsageByPeriodExtraInfo = item.UsageByPeriodExtraInfo;
                    }
                }

                // When AttachedData is a toggle filter view model, it replaces
                // QueryParameterVM.ToggleFilterVM, which the template export later reads for its
                // row total.
                var checkItemsInSideBarMenu = SuyonggaTotalInfoListVM.AttachedData as MonthlyCostUsageAnalysisToggleFilterDtoViewModel;

                if (checkItemsInSideBarMenu != null)
                {
                    this.QueryParameterVM.ToggleFilterVM = checkItemsInSideBarMenu;
                }

                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {rawItemCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? $"AttachedData" : null)} ";
            }
        }
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var items = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (items != null)
            {
                LogUtil.AddLog(log: $"ItemCollectionChanged / Total Count: {items.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }
        /// <summary>
        /// The first selected row becomes SelectedSuyongga, and its title and MeterManId fill
        /// PaginationInfo. An empty selection leaves SelectedSuyongga as it was.
        /// </summary>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog(log: $"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var firstItem = e.Items.FirstOrDefault();
            if (firstItem != null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo = $"{firstItem.Payload.SuyonggaInfo.SuyonggaTitle}/{firstItem.Payload.SuyonggaInfo.MeterManId}";
                SelectedSuyongga = firstItem.Payload;
            }
        }
        /// <summary>
        /// PaginationInfo lists the titles of all checked rows; checking a row does not change
        /// SelectedSuyongga.
        /// </summary>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog(log: $"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => $"{i.Payload.SuyonggaInfo.SuyonggaTitle}").AggregatedPrint(false);
        }
        /// <summary>
        /// Only in cell selection mode does the current cell's row become SelectedSuyongga, and an
        /// invalid current cell gives null, which clears the selection. The column details are read
        /// only for the log.
        /// </summary>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog(log: $"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string displanName = null;

            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> region1 = null;

            var cell = SuyonggaTotalInfoListVM.CurrentCell;

            if (cell.IsValid)
            {
                var col = cell.Column;
                region1 = cell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                isFrozen = col.IsFrozen;
                displayIndex = col.DisplayIndex;
                displanName = col.Header?.ToString() ?? "TemplateCol";
                LogUtil.AddLog(log: $"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }

            if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedSuyongga = region1?.Payload;
            }
        }
        /// <summary>
        /// Double-clicking a row opens the 수용가별종합정보 menu for that row when the site group name is
        /// "jalreria" or that menu is in MainVM.AllMenuTypeList; otherwise the handler only logs.
        /// </summary>
        private async void CellDoubleClick(object sender, ItemsControlViewModel<MonthlyCostQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog(log: $"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var RowItem = e.RowItem;
            int displayIndex = -1;
            bool isFrozen = false;
            object displanName = null;

            var cell = e.Cells.FirstOrDefault();

            var col = cell.Column;
            isFrozen = col.IsFrozen;
            displayIndex = col.DisplayIndex;
            displanName = col.Header ?? "TemplateCol";
            LogUtil.AddLog(log: $"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");

            if (col is DataGridBindingTemplateColumn bindingColumn && AttachedProperties.GetIsDynamicallyGenerated(bindingColumn))
            {
                LogUtil.AddLog(log: $"동적생성컬럼: {displanName}");
            }

            if (RowItem != null)
            {
                LogUtil.AddLog(log: $"Selected RowItem By DoubleClick:  SuyName={RowItem?.SuyonggaInfo.SuyName}");

                string customerSiteName = MainVM.CustomerSite.GetDisplayAttributeInfo<ServerCode>(DisplayAttrType.GROUPNAME);
                bool hasOverallBySuyonggaMenu = MainVM.AllMenuTypeList?.Contains(MenuType.수용가별종합정보) ?? false;

                if (customerSiteName == "jalreria" || hasOverallBySuyonggaMenu)
                {
                    var queryParameterVM = new OverallBySuyonggaQueryParameterDtoViewModel
                    {
                        SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                        SelectedSuyonggaInfo = RowItem
                    };

                    // Only the start and end dates are copied into the handed-on filter, while the
                    // by-day history command also copies the start year and month.
                    var queryFilterItem = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;

                    // 조회 공용필터 적용
                    queryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12)
                    {
                        StartDate = queryFilterItem.StartDate,
                        EndDate = queryFilterItem.EndDate,
                    };

                    await Overlay.RequestMenu(MenuType.수용가별종합정보,loadParam: queryParameterVM);
                }
            }
        }
        /// <summary>
        /// Recomputes the pending bookmark work from every loaded row, whichever row raised the
        /// event.
        /// </summary>
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            // The selected row is null when no row is selected and is used only for logging.
            var item = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            var assignMG = e.AssignBookmarkGroup;
            LogUtil.AddLog(log: $"BookMarkStatusChanged:  IsBookmarked={item?.SuyonggaInfo.IsBookmarked} / BookMarkStat={item?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignMG} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // A row counts as pending only with the exact combined flags NO|INTERIM_ADD for an
            // addition or YES|INTERIM_REMOVE for a removal; any other combination is ignored.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any( i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            if (IsDirty)
            {
                var totalCnt = SuyonggaTotalInfoListVM.RawItems.Count(
                    i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)
                    );

                // Additions are assigned before removals because the removal setter derives
                // HasOnlyRemoveItems from the popup flag that the addition setter has just set.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(
                    i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)
                    );
                int addCount = SuyonggaInfoListToBookmarkAdd.Count();

                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(
                    i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)
                    );

                int removeCount = SuyonggaInfoListToBookmarkRemove.Count();

                var msgList = new List<string>();

                // Builds one line such as "- group(All: 5 / Add: 2 / Delete: 3)" from resource
                // strings, and leaves out the add or delete part when its count is 0.
                string amsg = "- " + FensaTia.Localization.Res.common_InterestGroup;
                string totalCntMsg = $"{Res.common_All}: {totalCnt}";
                string addCountMsg = null;
                string removeCountMsg = null;
                if (addCount > 0)
                {
                    addCountMsg = $" / {Res.common_Add}: {addCount}";
                }
                if (removeCount > 0)
                {
                    removeCountMsg = $" / {Res.common_Delete}: {removeCount}";
                }

                amsg += $"({totalCntMsg}{addCountMsg}{removeCountMsg})";

                msgList.Add(amsg);
                IsDirtyMessageList = msgList;

            }
            else
            {
                // With nothing pending, the message list is cleared while the two pending-list
                // properties keep their last values.
                IsDirtyMessageList = Enumerable.Empty<string>();
            }

            // Makes the apply command re-run CanApplyInterestSuyongga against the new IsDirty
            // value.
            this._applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }

        /// <summary>
        /// Builds the export column picker for one target: a searchable, grouped list of
        /// DataColumnItem loaded from AppConfig.DataGridColumnFilteListDict, whose check changes
        /// are written back into those shared entries. Any exception, including a target missing
        /// from the dictionary, returns an empty list view model.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                var listVM = new ItemsControlViewModel<object, DataColumnItem>(null);

                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = item => item.ColumnName,
                    GetItemCategoryDelegate = item => item.ColumnGroup,
                };
                // Uses the same lower-case contains match on the column name as the row filter; a
                // blank keyword shows every column.
                listVM.Filter = obj => {
                    if (obj is DataColumnItem item)
                    {
                        string filterText = listVM.SearchKeyword;

                        if (string.IsNullOrWhiteSpace(filterText))
                        {
                            return true;
                        }

                        filterText = filterText.ToLower();

                        string name = item.ColumnName.ToLower();

                        // 필터링 분류검색 제한.
                        return name.Contains(filterText);
                    }

                    return true;
                };

                listVM.InitiaizeVM(caller: $"{nameof(CreateDataGridColumnFilterListViewModel)}");

                // 항목 체크 상태 변경시 리스트 현황 파악해서 조회항목에 반영하여 갱신해야함. 
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    // On each check change, the checked column types are collected, then every
                    // config entry for this target is marked selected when it is fixed or checked
                    // and unselected otherwise, so fixed columns stay selected even when
                    // unchecked. These entries are the app config objects, so the next picker
                    // built for the same target starts from this choice.
                    CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

                    foreach (DataColumnItem columnItem in this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        if (columnItem.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(columnItem.ColumnType))
                        {
                            columnItem.IsSelected = true;
                        }
                        else
                        {
                            columnItem.IsSelected = false;
                        }
                    }

                    int selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                    int notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();
                    LogUtil.AddLog(log: $"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");

                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => $"{i.DisplayName}").AggregatedPrint(false);
                };

                // Loads the config entries, then copies each entry's IsSelected onto the matching
                // row by ColumnType, setting both the wrapper and its payload. An empty list is
                // only logged, and an empty picker is returned.
                if (!this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget].IsNullOrEmpty())
                {
                    listVM.LoadData(this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget]);

                    foreach (SelectableItemViewModel<DataColumnItem> item in listVM.Items)
                    {
                        foreach (DataColumnItem collumnItem in this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                        {
                            if (collumnItem.ColumnType == item.Payload.ColumnType)
                            {
                                item.Payload.IsSelected = item.IsSelected = collumnItem.IsSelected;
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
                // Returns an unbound, empty list view model, so callers always receive a picker
                // object even after a failure.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }

        }

        #endregion
    }
}
