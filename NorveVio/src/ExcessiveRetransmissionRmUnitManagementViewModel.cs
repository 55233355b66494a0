/*
 * Drives a WPF list screen of SuyonggaTotalInfoDtoViewModel rows and turns toolbar and grid
 * actions into menu requests, bookmark saves and Excel exports. A query starts in QueryAsync,
 * which builds a first-page request from QueryParameterVM and runs it through
 * SuyonggaTotalInfoListVM. That list's PageQueryDelegate calls MainVM, and the list then raises
 * events that this class handles to update SelectedSuyongga, the pagination text and the dirty
 * state of pending bookmark changes. Most row actions share one rule: a non-empty list as the
 * command parameter enables the command, and exactly one checked row is needed to act. Pending
 * bookmark changes flow from BookMarkStatusChanged into the add and remove lists, whose setters
 * decide whether OnApplyInterestSuyongga deletes directly or opens the interest group menu.
 */
using LanvoRix;
using FensaTia;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 재전송과다단말관리 ViewModel
    /// </summary>
    public class ExcessiveRetransmissionRmUnitManagementViewModel : DialogViewModel
    {
        /// <summary>
        /// Set once in the constructor from ViewModelMain.Instance. The server queries, the
        /// bookmark save, the 관심그룹 menu request and the main window sub panel update all go through
        /// this shared instance.
        /// </summary>
        public ViewModelMain MainVM
        {
            get; init;
        }

        /// <summary>
        /// Copied from MainVM.AppConfig.UserInfo in the constructor.
        /// </summary>
        public UserItemInfo UserInfo
        {
            get; set;
        }

        public SettingByMenu MenuSetting
        {
            get; set;
        }

     

        /// <summary>
        /// Holds the search conditions for the grid. The constructor fills its QueryCommand and
        /// ExcelExportCommand slots with this class's commands, so its buttons run OnQuery and
        /// OnExcelExport. QueryAsync and the all-rows Excel export wrap it in each
        /// PaginationQueryItemViewModel they send, and ItemsLoaded sets its ToggleFilterVM.
        /// </summary>
        private ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel _queryParameterVM;
        public ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        #region SubPanel
        /// <summary>
        /// Created in the constructor as a SubPanelSuyonggaInfoViewModel for MainVM.CustomerSite,
        /// starting closed with its toggle shown.
        /// </summary>
        private SubPanelViewModel _subPanelVM;
        public SubPanelViewModel SubPanelVM
        {
            get => _subPanelVM;
            set => SetProperty(ref _subPanelVM, value);
        }
        #endregion

        #region DataGrid 열선택 표시 처리
        /// <summary>
        /// The checkable list of DataColumnItem built by CreateDataGridColumnFilterListViewModel.
        /// The same instance is handed to ColumnSelectorVM, and both Excel export branches read its
        /// CheckedItems through ColumnSelectorVM to choose the extra exported columns.
        /// </summary>
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }

        /// <summary>
        /// Rebuilt as a materialized list of ColumnType values on every check change in the column
        /// list. The handler then uses it to mark entries in the shared AppConfig column list as
        /// selected or not.
        /// </summary>
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }
        #endregion
        private ServerCode _customerSite;
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set => SetProperty(ref _customerSite, value);
        }

        private string _customerSiteName;
        public string CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }

        private bool _asCompanyRole;
        public bool AsCompanyRole
        {
            get => _asCompanyRole;
            set => SetProperty(ref _asCompanyRole, value);
        }


        private QueryFilterGroupType _queryFilterGroup;
        public QueryFilterGroupType QueryFilterGroup
        {
            get => _queryFilterGroup;
            set => SetProperty(ref _queryFilterGroup, value);
        }

        /*** 관심수용가 ***/
        private ColumnSelectorViewModel _columnSelectorVM;
        /// <summary>
        /// Wraps DataGridColumnFilterListVM for the column picker. OnExcelExport reads the checked
        /// columns through it, and skips them when it is null.
        /// </summary>
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }

        /// <summary>
        /// Flipped by OnSelectColumn on each call; starts hidden.
        /// </summary>
        private bool _columnSelectorVisible = false;
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }      

        /// <summary>
        /// Initialised true here, then set to false in the constructor. CanExcelExport returns true
        /// regardless of this flag.
        /// </summary>
        private bool _isExcelExportEnabled = true;
        public bool IsExcelExportEnabled
        {
            get => _isExcelExportEnabled;
            set => SetProperty(ref _isExcelExportEnabled, value);
        }

        /// <summary>
        /// True while the pending add list is non-empty. OnApplyInterestSuyongga then opens the
        /// 관심그룹 menu with all pending rows instead of deleting directly.
        /// </summary>
        private bool _showBookMarkGroupPopup;
        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }

        /// <summary>
        /// True only when removals are pending and no additions are. OnApplyInterestSuyongga then
        /// sends the removals straight to the server without opening a menu.
        /// </summary>
        private bool _hasOnlyRemoveItems;
        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }

        /// <summary>
        /// Rows whose bookmark state is pending addition, assigned by BookMarkStatusChanged. The
        /// value is a lazy LINQ query over RawItems, so each later enumeration reflects the rows'
        /// bookmark state at that moment.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                // The popup flag is recomputed only when SetProperty reports a change.
                // BookMarkStatusChanged assigns a new Where query object each time, so the flag
                // follows each bookmark change. A null or empty list hides the popup; any row
                // shows it.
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

        /// <summary>
        /// Rows whose bookmark state is pending removal, assigned by BookMarkStatusChanged right
        /// after the add list. Like the add list, it is a lazy query over RawItems.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;
            set
            {
                // Reads ShowBookMarkGroupPopup, so the add list must be assigned before this one,
                // which is the order BookMarkStatusChanged follows. Example: 2 pending adds and 1
                // removal give ShowBookMarkGroupPopup true and HasOnlyRemoveItems false. 0 adds
                // and 1 removal give false and true. No removals give HasOnlyRemoveItems false.
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else
                    {
                        HasOnlyRemoveItems = (!ShowBookMarkGroupPopup);
                    }
                }
            }
        }

        // 메모보기
        private bool _isShowMemoEnabled;
        public bool IsShowMemoEnabled
        {
            get => _isShowMemoEnabled;
            set => SetProperty(ref _isShowMemoEnabled, value);
        }

        // 메모등록
        private bool _isRegisterMemoEnabled;
        public bool IsRegisterMemoEnabled
        {
            get => _isRegisterMemoEnabled;
            set => SetProperty(ref _isRegisterMemoEnabled, value);
        }

        // 단말기 검침이력
        private bool _isMeterHistoryByDayEnabled;
        /// <summary>
        /// Like the other Is...Enabled flags here, this is a bindable switch. The constructor turns
        /// on only this one, IsRegisterMemoEnabled, IsShowMemoEnabled and IsRegisterASEnabled.
        /// </summary>
        public bool IsMeterHistoryByDayEnabled
        {
            get => _isMeterHistoryByDayEnabled;
            set => SetProperty(ref _isMeterHistoryByDayEnabled, value);
        }

        // 접수등록
        private bool _isRegisterASEnabled;
        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled;
            set => SetProperty(ref _isRegisterASEnabled, value);
        }

        // 설치완료
        private bool _isInstallDoneManagementEnabled;
        public bool IsInstallDoneManagementEnabled
        {
            get => _isInstallDoneManagementEnabled;
            set => SetProperty(ref _isInstallDoneManagementEnabled, value);
        }

        // 설치변경
        private bool _isInstallChangeManagementEnabled;
        public bool IsInstallChangeManagementEnabled
        {
            get => _isInstallChangeManagementEnabled;
            set => SetProperty(ref _isInstallChangeManagementEnabled, value);
        }

        // 폐기처리(불용)
        private bool _isRemoteUnitDumpAsNotAvailableEnabled;
        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get => _isRemoteUnitDumpAsNotAvailableEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
        }

        // 폐기처리(분실)
        private bool _isRemoteUnitDumpAsLostEnabled;
        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get => _isRemoteUnitDumpAsLostEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
        }

        // 설치취소(회수)
        private bool _isRemoteUnitInstallCancelRetrieveEnabled;
        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get => _isRemoteUnitInstallCancelRetrieveEnabled;
            set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
        }

        /// <summary>
        /// The grid's list view model, created once in the constructor. Items holds wrapped rows
        /// whose Payload is the row data. RawItems and CheckedRawItems are read as row data
        /// directly, and the single-row actions count CheckedRawItems to accept exactly one.
        /// </summary>
        private ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        public ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }

        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                // With exactly one row in the list, the getter ignores the stored selection and
                // returns that row, overwriting the field without a change notification. With zero
                // or several rows, it returns whatever was last set.
                if (HasSingleSuyongga)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }

                return _selectedSuyongga;
            }
            set
            {
                // Only when SetProperty reports a change is the row pushed into
                // MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo, so the main window's sub panel
                // follows the grid selection. ItemSelectionChanged is the usual caller.
                if (SetProperty(ref _selectedSuyongga, value))
                {
                    var selectedItemIndex = SuyonggaTotalInfoListVM.SelectedItemIndex;

                    MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
                }
            }
        }

        private bool _hasSingleSuyongga;
        public bool HasSingleSuyongga
        {
            get
            {
                // Recomputed from Items.Count on every read. The field only caches the last
                // answer, and no change notification is raised for it.
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;

                return _hasSingleSuyongga;
            }
        }

        public bool HasNoSuyongga
        {
            get
            {
                // True when the grid holds no rows; counts are never negative, so this is a zero
                // test.
                return SuyonggaTotalInfoListVM.Items.Count <= 0;
            }
        }

        /// <summary>
        /// Set by QueryAsync to the page request it runs: page 1, 100 rows, FirstPage move,
        /// wrapping QueryParameterVM.
        /// </summary>
        private PaginationQueryItemViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel> _lastPageQueryParam;
        public PaginationQueryItemViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }


        /// <summary>
        /// Rows for the Excel export, one dictionary per exported row. OnExcelExport replaces it
        /// with a new list before each export, so rows from an earlier export are not carried into
        /// the next file.
        /// </summary>
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }
            set { SetProperty(ref _dics, value); }

        }

        #region commands

        private RelayCommand<object> _commPreiodGuideCommand;
        public ICommand CommPreiodGuideCommand
        {
            // Each command is created on the first read of its property and reused afterwards. The
            // constructor reads QueryCommand, ExcelExportCommand and ShowMemoCommand early, so
            // those three exist before any view binds.
            get => _commPreiodGuideCommand ?? (_commPreiodGuideCommand = new RelayCommand<object>(OnCommPreiodGuide));
        }

        private RelayCommand<object> _selectColumnCommand;
        public ICommand SelectColumnCommand
        {
            get => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));
        }

        private RelayCommand<object> _applyInterestSuyonggaCommand;
        public ICommand ApplyInterestSuyonggaCommand
        {
            // Enabled only while IsDirty. BookMarkStatusChanged and LoadAsync call
            // NotifyCanExecuteChanged through the field with ?., which does nothing until this
            // property has been read once and the command exists.
            get => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));
        }

        // 통신원본 검증유틸
        private RelayCommand<object> _originalCommunicationVerificationUtilCommand;
        public ICommand OriginalCommunicationVerificationUtilCommand
        {
            get => _originalCommunicationVerificationUtilCommand ?? (_originalCommunicationVerificationUtilCommand = new RelayCommand<object>(OnOriginalCommunicationVerificationUtil, CanOriginalCommunicationVerificationUtil));
        }

        // 통신원본 분석
        private RelayCommand<object> _originalCommunicationAnalysisCommand;
        public ICommand OriginalCommunicationAnalysisCommand
        {
            get => _originalCommunicationAnalysisCommand ?? (_originalCommunicationAnalysisCommand = new RelayCommand<object>(OnOriginalCommunicationAnalysis, CanOriginalCommunicationAnalysis));
        }

        // 통신시험
        private RelayCommand<object> _communicationTestCommand;
        public ICommand CommunicationTestCommand
        {
            get => _communicationTestCommand ?? (_communicationTestCommand = new RelayCommand<object>(OnCommunicationTest, CanCommunicationTest));
        }

        // 단말기 변동이력
        private RelayCommand<object> _remoteUnitInfoChangeHistoryCommand;
        public ICommand RemoteUnitInfoChangeHistoryCommand
        {
            get => _remoteUnitInfoChangeHistoryCommand ?? (_remoteUnitInfoChangeHistoryCommand = new RelayCommand<object>(OnRemoteUnitInfoChangeHistory, CanRemoteUnitInfoChangeHistory));
        }

        //메모보기
        private RelayCommand<object> _showMemoCommand;
        public ICommand ShowMemoCommand
        {
            get => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));
        }

        // 엑셀내보내기
        private RelayCommand<object> _excelExportCommand;
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        }

        // 조회
        private RelayCommand<object> _queryCommand;
        public ICommand QueryCommand
        {
            get => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
        }

        // 수용가 메모등록
        private RelayCommand<object> _registerMemoCommand;
        public ICommand RegisterMemoCommand
        {
            get => _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));
        }

        // AS접수등록
        private RelayCommand<object> _registerASCommand;
        public ICommand RegisterASCommand
        {
            get => _registerASCommand ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));
        }

        // 설치완료
        private RelayCommand<object> _installDoneManagementCommand;
        public ICommand InstallDoneManagementCommand
        {
            get => _installDoneManagementCommand ?? (_installDoneManagementCommand = new RelayCommand<object>(OnInstallDoneManagement, CanInstallDoneManagement));
        }

        // 설치변경
        private RelayCommand<object> _installChangeManagementCommand;
        public ICommand InstallChangeManagementCommand
        {
            get => _installChangeManagementCommand ?? (_installChangeManagementCommand = new RelayCommand<object>(OnInstallChangeManagement, CanInstallChangeManagement));
        }


        // 폐기처리(불용)
        private RelayCommand<object> _remoteUnitDumpAsNotAvailableCommand;
        public ICommand RemoteUnitDumpAsNotAvailableCommand
        {
            get => _remoteUnitDumpAsNotAvailableCommand ?? (_remoteUnitDumpAsNotAvailableCommand = new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable));
        }

        // 폐기처리(분실)
        private RelayCommand<object> _remoteUnitDumpAsLostCommand;
        public ICommand RemoteUnitDumpAsLostCommand
        {
            get => _remoteUnitDumpAsLostCommand ?? (_remoteUnitDumpAsLostCommand = new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost));
        }

        // 설치취소(회수)
        private RelayCommand<object> _remoteUnitInstallCancelRetrieveCommand;
        public ICommand RemoteUnitInstallCancelRetrieveCommand
        {
            get => _remoteUnitInstallCancelRetrieveCommand ?? (_remoteUnitInstallCancelRetrieveCommand = new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve));
        }

        private RelayCommand<object> _meterHistoryByHourPerSuyonggaCommand;
        public ICommand MeterHistoryByHourPerSuyonggaCommand
        {
            get => _meterHistoryByHourPerSuyonggaCommand ?? (_meterHistoryByHourPerSuyonggaCommand = new RelayCommand<object>(OnMeterHistoryByHourPerSuyongga, CanMeterHistoryByHourPerSuyongga));
        }
        #endregion commands

        /// <summary>
        /// Builds the screen state in a fixed order. The query parameters come first, because their
        /// command slots are filled from this class's commands. Then come the sub panel, the enable
        /// flags, and the grid list with its filter, first load and event wiring. The column filter
        /// list comes last, and it must exist before ColumnSelectorVM is given it. parentViewModel
        /// also becomes the parent of the grid list.
        /// </summary>
        public ExcessiveRetransmissionRmUnitManagementViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "재전송과다단말관리 VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            QueryParameterVM = new ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel(this);
            // Reading QueryCommand and ExcelExportCommand here creates both commands, so the
            // filter panel's query and export buttons are wired to OnQuery and OnExcelExport from
            // the start.
            QueryParameterVM.QueryCommand = QueryCommand;
            QueryParameterVM.ExcelExportCommand = ExcelExportCommand;
            // The filter is reset with QueryFilterGroupType.NONE before any query runs. The first
            // query comes later from LoadAsync through QueryAsync.
            QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE);
            {
                QueryParameterVM.QueryFilterVM.MoreFilterHeight = 500d;
            }
            // The sub panel starts closed, with its toggle visible and a fixed scrollable tab area
            // height.
            SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900,
                IsSubPanelOn = false,
                IsSubPanelToggleVisible = true,
            };

            IsMeterHistoryByDayEnabled = true;//
            IsRegisterMemoEnabled = true;//
            IsShowMemoEnabled = true;//
            IsRegisterASEnabled = true;
            // Export starts switched off in this flag, though OnExcelExport does not consult it.
            IsExcelExportEnabled = false;

            // 수용가 리스트
            if (SuyonggaTotalInfoListVM is null)// 기조회된 수용가 개별정보 Refresh
            {
                // PageQueryDelegate is the server call the list uses for each page request. The
                // all-rows Excel export calls the same MainVM method directly.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(parentViewModel)
                {
                    IsTitleVisible = false,
                    PageQueryDelegate = MainVM.DataQueryExcessiveRetransmissionRmUnitManagement,
                };
                // Keeps rows whose SuyonggaTitle contains the list's search keyword, comparing
                // both sides lowered with ToLower. Example: the keyword "Ab" keeps a row titled
                // "xAB-1" and drops "xyz".
                SuyonggaTotalInfoListVM.Filter = (SuyonggaTotalInfoDtoViewModel obj) =>
                {
                    if (obj is SuyonggaTotalInfoDtoViewModel SuyonggaTotalInfoModel)
                    {
                        var item = SuyonggaTotalInfoModel;
                        var searchKeyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        // A null, empty or whitespace-only keyword keeps every row.
                        if (string.IsNullOrWhiteSpace(searchKeyword))
                        {
                            // 검색어가 비어 있으면 조건을 적용하지 않음
                            return true;
                        }
                        else
                        {
                            searchKeyword = searchKeyword.ToLower();
                            return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(searchKeyword);
                        }
                    }

                    // A null row fails the type test and is kept rather than filtered out.
                    return true;
                };

                SuyonggaTotalInfoListVM.InitiaizeVM();
                // VM 초기화 / Member 변수를 초기화 1회 / ViewModel Constructor, ViewModel.Clear(), Load후 1회
                // 데이터로드 LoadAsync를 호출하지 않음 / foreground
                SuyonggaTotalInfoListVM.LoadAsync();
                // 데이터로드 LoadAsync를 호출함 / background

                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;
                // Weak registrations let the list raise events without keeping this view model
                // alive. Dispose removes the same eight handlers with the same event names, so any
                // handler added here needs a matching RemoveHandler there.
                WeakEventManager<ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemCollectionChanged), ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemCheckedChanged), ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClick), CellDoubleClick);

                WeakEventManager<ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);

                // Takes over any selection the list already has. With no selected item, the
                // null-conditional yields null.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            // Built before ColumnSelectorVM, which receives this same instance.
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.관리필요단말기현황_재전송_과다_단말관리);

            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
                ColumnSelectorHeight = 400
            };

            // Creates the shared per-menu settings dictionary on MainVM only when it is missing;
            // an existing dictionary and its entries are kept.
            if (MainVM.SettingByMenuDict == null)
            {
                MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
            }
        }

        // 단말통신주기 커맨드
        public async void OnCommPreiodGuide(object obj)
        {
            try
            {
                LanvoRix.LogUtil.AddLog("CommPreiodGuide Click");
            }
            catch (Exception exc)
            {
                LanvoRix.LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }
        }

        private bool CanSelectColumn(object obj)
        {
            return true;
        }

        private void OnSelectColumn(object obj)
        {
            try
            {
                if (CanSelectColumn(obj) == false) { return; }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_SelectColumn}: obj={obj}");

                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
                // Each call flips the selector between shown and hidden; the previous state is
                // logged first.
                ColumnSelectorVisible = !ColumnSelectorVisible;

                var _dataGridColumnFilterListVM = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }
        }

        private bool CanApplyInterestSuyongga(object obj)
        {
            // IsDirty is set by BookMarkStatusChanged when any row has a pending bookmark change,
            // and cleared by LoadAsync. Without it, both the command and the re-check in
            // OnApplyInterestSuyongga stop the apply.
            if (IsDirty) return true;
            return false;
        }
        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (CanApplyInterestSuyongga(obj) == false) { return; }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                string errorLog = null;

                // Removal-only changes go straight to the server here. Any pending addition skips
                // this block and sends every pending row through the 관심그룹 menu below instead.
                if (HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}");
                    // The delete runs inside RunActionInProgressAsync under the bookmark title,
                    // reporting begin and end through progress. errorLog is captured by the lambda
                    // and filled only on failure.
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        var removeLogStr = $"{FensaTia.Localization.Res.common_Delete}: {FensaTia.Localization.Res.common_Begin}";
                        progress?.Report(removeLogStr);
                        // Only the remove list is sent, with SetType.DELETE and append: true.
                        // Counts of rows that succeeded and failed are logged; failed rows are
                        // alerted.
                        var resultRemove = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE);
                        var queryResultRemove = resultRemove.QueryResult;
                        // On success, a partial failure still raises an alert, and the reload
                        // message is sent whether or not any rows failed.
                        if (queryResultRemove.IsSuccess)
                        {
                            System.Collections.Generic.IEnumerable<SuyonggaTotalInfoDtoViewModel> successListRemove = resultRemove.ResultData.SuccessList;
                            System.Collections.Generic.IEnumerable<SuyonggaTotalInfoDtoViewModel> failListRemove = resultRemove.ResultData.FailList;

                            LogUtil.AddLog($"successList={successListRemove.Count()} / failList={failListRemove.Count()}");
                            if (failListRemove.Any())
                            {
                                // The success and fail counts come from the result's two lists.
                                // The alert is queued with BeginInvoke because it is raised from
                                // inside the progress action.
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successListRemove.Count()} / 실패: {failListRemove.Count()}"));
                            }

                            // The message targets this menu and SUBPANEL_수용가상세정보. The handler
                            // registered in InitMessaging finds this menu in the target list and
                            // calls ReLoadAsync, so the grid refreshes with the saved bookmark
                            // state.
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.관리필요단말기현황_재전송_과다_단말관리, MenuType.SUBPANEL_수용가상세정보 }));
                        }
                        else
                        {
                            // The failure text joins ErrorLog, then the result code with its
                            // display error code, then the reason, one per line. The same text is
                            // logged and shown in an alert.
                            errorLog = resultRemove.ErrorLog;
                            errorLog += $"{Environment.NewLine}- {queryResultRemove.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResultRemove.ResultErrorCodeDisplay})";
                            errorLog += $"{Environment.NewLine}- {queryResultRemove.Reason}";
                            LogUtil.AddLog(errorLog);

                            BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
                        }
                        progress?.Report($"{FensaTia.Localization.Res.common_Delete}: {FensaTia.Localization.Res.common_End}");
                    }, FensaTia.Localization.Res.common_BookmarkSuyongga
                    );
                    // Ends the apply once the delete action has finished, so the menu path below
                    // is not reached.
                    return;
                }

                if (ShowBookMarkGroupPopup)
                {
                    // Union merges the pending add and remove rows and drops duplicates, so the
                    // menu gets each row once. Example: 2 adds and 1 removal give 3 targets.
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);

                    // An empty merge throws TargetParameterCountException. The catch at the end of
                    // this method logs it, and no menu opens.
                    if (bookmarkTargetItems.Count() <= 0)
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");

                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}");
                    // Requests 관심그룹 with this screen's menu type and the merged rows as arguments.
                    MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.관리필요단말기현황_재전송_과다_단말관리, bookmarkTargetItems);
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }
        }

        // 통신원본 검증유틸
        private bool CanOriginalCommunicationVerificationUtil(object obj)
        {
            // Shared by the row actions: the command parameter must be a non-empty IEnumerable of
            // SuyonggaTotalInfoDtoViewModel. Anything else, including null or a single row object,
            // disables the command.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && suyonggaList.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }
        private async void OnOriginalCommunicationVerificationUtil(object obj)
        {
            try
            {
                if (CanOriginalCommunicationVerificationUtil(obj) == false) { return; }

                // The parameter only enables the command. The action itself needs exactly one
                // checked row in the grid. No checked rows and several checked rows each get their
                // own toast, and the handler stops there.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }

                LogUtil.AddLog($"통신원본 검증유틸: obj={obj}");
                // No row is passed as loadParam; only the 통신원본검증유틸 menu is requested.
                await Overlay.RequestMenu(MenuType.통신원본검증유틸);
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }
        }

        // 통신원본 분석
        private bool CanOriginalCommunicationAnalysis(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && suyonggaList.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }
        private async void OnOriginalCommunicationAnalysis(object obj)
        {
            try
            {
                if (CanOriginalCommunicationAnalysis(obj) == false) { return; }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }

                // The only checked row becomes loadParam for the 통신원본분석 menu.
                var vm = SuyonggaTotalInfoListVM.CheckedRawItems.First();
                LogUtil.AddLog($"통신원본 분석: obj={obj}");
                await Overlay.RequestMenu(MenuType.통신원본분석, loadParam: vm);
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }
        }

        // 통신시험
        private bool CanCommunicationTest(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && suyonggaList.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }

        private async void OnCommunicationTest(object obj)
        {
            try
            {
                if (CanCommunicationTest(obj) == false) { return; }

                // Toasts go to the parent when it implements IOverlay, otherwise to this view's
                // Overlay. The menu request itself goes through Overlay in both cases.
                IOverlay overlay = (ParentViewModel as IOverlay) != null ? ParentViewModel as IOverlay : Overlay;

                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    overlay.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }

                // The single checked row is handed to the 통신시험 menu as loadParam.
                var vm = SuyonggaTotalInfoListVM.CheckedRawItems.First();
                LogUtil.AddLog($"통신시험: obj={obj}");
                await Overlay.RequestMenu(MenuType.통신시험, loadParam: vm);
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }
        }

        // 단말기 변동이력
        private bool CanRemoteUnitInfoChangeHistory(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && suyonggaList.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }
        private async void OnRemoteUnitInfoChangeHistory(object obj)
        {
            try
            {
                if (CanRemoteUnitInfoChangeHistory(obj) == false) { return; }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }

                LogUtil.AddLog($"단말기 변동이력: obj={obj}");
                // After the checks above, exactly one row is checked, so FirstOrDefault returns
                // that row.
                var item = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                // A row without RemoteUnitInfo, or with a blank RemoteUnitKey, gets a toast and
                // opens nothing.
                if (item.RemoteUnitInfo is null || string.IsNullOrWhiteSpace(item.RemoteUnitInfo.RemoteUnitKey))
                {
                    base.Overlay.ToastAsync("설치된 단말기 정보가 없습니다");
                    return;
                }

                // The history menu takes a query parameter view model rather than the row, so the
                // row is wrapped as its SuyonggaTotalInfo.
                var maintenanceManagementChangeHistoryQueryParameterVM = new MaintenanceManagementChangeHistoryQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfo = item
                };

                await Overlay.RequestMenu(MenuType.원격단말기_변동이력, loadParam: maintenanceManagementChangeHistoryQueryParameterVM);
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }
        }

        //메모보기
        private bool CanShowMemo(object obj)
        {
            // Accepts two shapes: a non-empty list from the toolbar, or a single row object passed
            // from a grid column. Anything else disables the command.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && suyonggaList.IsNullOrEmpty() == false)
            {
                return true;
            }

            //컬럼에서 직접호출한 경우
            if (obj is SuyonggaTotalInfoDtoViewModel)
            {
                return true;
            }

            return false;
        }
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (CanShowMemo(obj) == false) { return; }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_MemoShow}: obj={obj}");

                // IEnumerable<SuyonggaTotalInfoDtoViewModel>일 경우 리스트의 첫 번째 항목을 처리
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && suyonggaList.IsNullOrEmpty() == false)
                {
                    //선행조건 체크
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }

                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                        return;
                    }

                    // Opens 수용가메모게시판_상세보기 for the checked row only when its memo is valid. A row
                    // with a null SuyonggaInfo yields null from the ?. chain, which ?? false turns
                    // into a toast instead.
                    var firstItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    //메모있으면 [메모보기/편집] 화면 열기, 메모없으면 메시지 출력
                    if (firstItem.SuyonggaInfo?.SuyonggaMemo.IsValidSuyonggaMemo ?? false)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: firstItem);
                    }
                    else
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync("등록된 메모가 없습니다!");
                    }
                    return;
                }

                // SuyonggaTotalInfoDtoViewModel일 경우 바로 처리
                if (obj is SuyonggaTotalInfoDtoViewModel suyongga)
                {
                    //메모있으면 [메모보기/편집] 화면 열기, 메모없으면 메시지 출력
                    if (suyongga.SuyonggaInfo?.SuyonggaMemo.IsValidSuyonggaMemo ?? false)
                    {
                        // The column shape skips the checked-row checks and uses the passed row
                        // directly, with the same valid-memo test and the same toast otherwise.
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: suyongga);
                    }
                    else
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync("등록된 메모가 없습니다!");
                    }
                    return;
                }

                // 아무 조건에도 맞지 않을 경우
                (ParentViewModel as IOverlay)?.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }
        }

        // 엑셀내보내기
        private bool CanExcelExport(object obj)
        {
            return true;
        }

        /// <summary>
        /// Exports grid data to Excel after a three-way prompt: the rows already loaded, every row
        /// fetched again from the server, or nothing. Both export branches write on their own path
        /// through RunActionInProgressAsync. IsBusy is cleared in the finally on every exit,
        /// including a failed page, an empty save path or an exception.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (CanExcelExport(obj) == false) { return; }

                // Needs at least one loaded row. The toast uses a hard cast, so ParentViewModel
                // must implement IOverlay, or the cast throws and the catch below logs it.
                if (SuyonggaTotalInfoListVM.Items.Count <= 0)
                {
                    ((IOverlay)ParentViewModel).ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}");
                // IsBusy is set here and cleared at the end, after the chosen export or the cancel.
                IsBusy = true;

                // A fresh list per export keeps rows from an earlier export out of this file.
                dics = new List<Dictionary<string, string>>();

                // The three buttons map in order to OK ("현재", current), Apply ("전체", all) and a
                // third ("취소", cancel). Any other result falls through both branches and exports
                // nothing.
                var result = DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" }, null, MessageBoxIconType.INFO);
                // Current branch: exports only the rows held in Items, with no server call.
                if (result == DialogReturnType.OK)
                    // 1. [현재] 데이터 그리드 엑셀 출력
                {
                    // An empty path returns without exporting; the finally still clears IsBusy.
                    string filepath = UtilExcel.OpenExcelSaveDialog("관리필요단말기현황_재전송과다단말관리_현재");

                    if (string.IsNullOrEmpty(filepath))
                        return;
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_Begin);

                        // Row dictionaries are built on a pool thread via Task.Run. In this
                        // branch, the checked selector columns go in first and the fixed columns
                        // after them, the reverse of the all-rows branch.
                        await Task.Run(() =>
                        {
                            foreach (var suyongga in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                var row = suyongga;
                                Dictionary<string, string> dic = new Dictionary<string, string>();

                                if (ColumnSelectorVM is not null)
                                {
                                    // Each checked column contributes the first entry
                                    // CheckColumnByDic returns for this row. A null
                                    // ColumnSelectorVM leaves only the fixed columns.
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                }

                                //고정칼럼
                                ExcelConvertManager.FixColumnAdd(MenuType.관리필요단말기현황_재전송_과다_단말관리, dic, row);

                                dics.Add(dic);
                            }
                        });

                        // Excel로 저장
                        var excelTable = UtilExcel.ConvertToDataTable(dics);
                        // The collected rows become one DataTable, written with PagingExcelExport;
                        // the all-rows branch uses AllRowExcelExport instead.
                        UtilExcel.PagingExcelExport(filepath, "관리필요단말기현황_재전송과다단말관리", null, excelTable);

                        progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_End);

                    }
                    , "");
                }

                // All-rows branch: the loaded page is ignored, and every row is fetched again from
                // the server in pages of 500 using the current search conditions.
                if (result == DialogReturnType.APPLY)
                    // 2. [전체] 데이터 그리드 엑셀 출력: (필드만 작성하고 화면에는 안 보여줌)
                {
                    string filepath = UtilExcel.OpenExcelSaveDialog("관리필요단말기현황_재전송과다단말관리_전체");
                    if (string.IsNullOrEmpty(filepath))
                        return;

                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                        // Example: TotalItemsCount 1234 gives 1234 / 500 = 2.468, rounded up to 3,
                        // so pages 1, 2 and 3 are requested. A count of 0 gives no page requests,
                        // and the file is written from an empty row list.
                        int totalpage = (int)Math.Ceiling((double)SuyonggaTotalInfoListVM.TotalItemsCount / 500);

                        var pageList = Enumerable.Range(1, totalpage);

                        // background 실행
                        foreach (var page in pageList)
                        {
                            // Each page request wraps QueryParameterVM with page numbers starting
                            // at 1 and AsAsync set. Successive requests are spaced by the 100 ms
                            // delay at the end of the loop body.
                            PaginationQueryItemViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel> param = new PaginationQueryItemViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, page, 500, QueryParameterVM)
                            {
                                AsAsync = true,
                            };

                            progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");
                            // A failed page stops the export with an alert, and no file is written.
                            var result = await MainVM.DataQueryExcessiveRetransmissionRmUnitManagement(param, false);
                            if (result.QueryResult.IsSuccess)
                            {
                                var items = result.ResultData.Items;
                                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")");

                                // A page that returns no items adds nothing, and the loop moves on
                                // to the next page.
                                if (items.IsNullOrEmpty() == false)
                                {
                                    // Excel로 저장
                                    await Task.Run(() =>
                                    {
                                        foreach (var suyongga in items)
                                        {
                                            var row = suyongga;
                                            Dictionary<string, string> dic = new Dictionary<string, string>();

                                            //고정칼럼
                                            ExcelConvertManager.FixColumnAdd(MenuType.관리필요단말기현황_재전송_과다_단말관리, dic, row);

                                            // Here the fixed columns are added first and the
                                            // checked selector columns after them.
                                            if (ColumnSelectorVM is not null)
                                            {
                                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                            }
                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                var errLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                                LogUtil.AddLog(errLog);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {page}/{totalpage}\r\n{errLog}"));
                                // This return leaves only the progress action. OnExcelExport then
                                // continues to its finally, which clears IsBusy.
                                return;
                            }
                            await Task.Delay(100);
                        }

                        // 엑셀 파일로 저장
                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay(10);
                        // The accumulated rows are converted to a DataTable asynchronously and
                        // written to the chosen path in one AllRowExcelExport call.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "관리필요단말기현황_재전송과다단말관리");
                    }
                    , "");
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }
            finally
            {
                IsBusy = false;
            }
        }

        // 조회
        private bool CanQuery(object obj)
        {
            return true;
        }
        private async void OnQuery(object obj)
        {
            try
            {
                if (CanQuery(obj) == false) { return; }

                LogUtil.AddLog($"조회: obj={obj}");

                // Always passes the QueryParameterVM property, so the type check in QueryAsync is
                // met.
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }
        }

        // 수용가 메모등록
        private bool CanRegisterMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && suyonggaList.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }

        private async void OnRegisterMemo(object obj)
        {
            try
            {
                // The parameter list enables the action. The grid must also have exactly one
                // checked row, and the parameter list, not CheckedRawItems, is what the
                // 수용가메모게시판_등록 menu receives.
                if (CanRegisterMemo(obj) == false) { return; }

                LogUtil.AddLog($"메모등록: obj={obj}");

                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }

                var suyonggaList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                if (suyonggaList is not null)
                {
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: suyonggaList);
                    return;
                }

                // 아무 조건에도 맞지 않을 경우
                base.Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }
        }

        // AS접수등록
        private bool CanRegisterAS(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && suyonggaList.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }

        private async void OnRegisterAS(object obj)
        {
            try
            {
                if (CanRegisterAS(obj) == false) { return; }

                LogUtil.AddLog($"AS접수등록: obj={obj}");

                // IEnumerable<SuyonggaTotalInfoDtoViewModel>일 경우 선택목록 전체를 처리
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    if (suyonggaList.IsNullOrEmpty())
                    {
                        base.Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }

                    await Overlay.RequestMenu(MenuType.AS요청게시판_접수, loadParam: (suyonggaList, EditModeType.NEW));
                    return;
                }

                // 아무 조건에도 맞지 않을 경우
                base.Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);

            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }
        }

        // 설치완료
        private bool CanInstallDoneManagement(object obj)
        {
            //바보같이 막지마라.
            return true;
        }

        private async void OnInstallDoneManagement(object obj)
        {
            try
            {
                if (CanInstallDoneManagement(obj) == false) { return; }

                LogUtil.AddLog($"설치완료관리: obj={obj}");
                if (SelectedSuyongga == null)
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }
        }

        // 설치변경
        private bool CanInstallChangeManagement(object obj)
        {
            return true;
        }
        private async void OnInstallChangeManagement(object obj)
        {
            try
            {
                if (CanInstallChangeManagement(obj) == false) { return; }

                LogUtil.AddLog($"설치변경관리: obj={obj}");

                if (SelectedSuyongga == null)
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }
        }

        // 폐기처리(불용)
        private bool CanRemoteUnitDumpAsNotAvailable(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && suyonggaList.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }
        private async void OnRemoteUnitDumpAsNotAvailable(object obj)
        {
            try
            {
                if (CanRemoteUnitDumpAsNotAvailable(obj) == false) { return; }

                LogUtil.AddLog($"폐기처리(불용): obj={obj}");

                // Only a list parameter reaches the confirm step; other values get a toast.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    // The confirm view model is created here and passed into the request, so its
                    // IsOk and target list can be read after the awaited request returns.
                    // OkContents is built from two resource strings in the form A(B).
                    RemoteUnitDumpAsNotAvailableTargetConfirmViewModel vm = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this)
                    {
                        OkContents = FensaTia.Localization.Res.common_CancelRegistered + "(" + FensaTia.Localization.Res.common_Delete + ")",
                    };

                    await Overlay.RequestMenu(MenuType.폐기처리_불용_대상재확인,
                        vm,
                        asDialog: true,
                        loadParam: items);
                    if (null != vm)
                    {
                        // IsOk decides what is logged: the ExportTargetSuyonggaList count when
                        // true, otherwise SelectedRestult.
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
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }

        }

        // 폐기처리(분실)
        private bool CanRemoteUnitDumpAsLost(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && suyonggaList.IsNullOrEmpty() == false)
            {
                return true;
            }

            return false;
        }
        private async void OnRemoteUnitDumpAsLost(object obj)
        {
            try
            {
                if (CanRemoteUnitDumpAsLost(obj) == false) { return; }

                LogUtil.AddLog($"폐기처리(분실): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    // Same flow as the 불용 disposal: a caller-owned confirm view model, a dialog
                    // request for 폐기처리_분실_대상재확인 with the parameter rows, then a log of its
                    // outcome.
                    RemoteUnitDumpAsLostTargetConfirmViewModel vm = new RemoteUnitDumpAsLostTargetConfirmViewModel(this)
                    {
                        OkContents = FensaTia.Localization.Res.common_CancelRegistered + "(" + FensaTia.Localization.Res.common_Delete + ")",
                    };

                    await Overlay.RequestMenu(MenuType.폐기처리_분실_대상재확인,
                        vm,
                        asDialog: true,
                        loadParam: items);
                    if (null != vm)
                    {
                        // With IsOk true, the count of ExportTargetSuyonggaList is logged;
                        // otherwise SelectedRestult is logged.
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
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }
        }

        // 설치취소(회수)
        private bool CanRemoteUnitInstallCancelRetrieve(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && suyonggaList.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }
        private async void OnRemoteUnitInstallCancelRetrieve(object obj)
        {
            try
            {
                if (CanRemoteUnitInstallCancelRetrieve(obj) == false) { return; }

                LogUtil.AddLog($"설치취소(회수): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    // Same confirm pattern for 설치취소_회수_대상재확인, with OkContents built from the
                    // install-cancel and retrieve resource strings.
                    RemoteUnitInstallCancelTargetConfirmViewModel vm = new RemoteUnitInstallCancelTargetConfirmViewModel(this)
                    {
                        OkContents = FensaTia.Localization.Res.common_CancelInstall + "(" + FensaTia.Localization.Res.common_Retrieve + ")",
                    };

                    await Overlay.RequestMenu(MenuType.설치취소_회수_대상재확인,
                        vm,
                        asDialog: true,
                        loadParam: items);
                    if (null != vm)
                    {
                        // IsOk chooses between logging the ExportTargetSuyonggaList count and
                        // logging SelectedRestult.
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
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }
        }

        //수용가별 시단위 사용량 조회
        private bool CanMeterHistoryByHourPerSuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList && suyonggaList.IsNullOrEmpty() == false)
            {
                return true;
            }

            return false;
        }

        private async void OnMeterHistoryByHourPerSuyongga(object obj)
        {
            try
            {
                if (CanMeterHistoryByHourPerSuyongga(obj) == false) { return; }

                LogUtil.AddLog($" 시단위 수용가 검침이력: obj={obj}");

                // The checked-row count must be exactly one, but the menu receives
                // SelectedSuyongga, which follows the grid's row selection (or the only row)
                // rather than the check boxes. A null SelectedSuyongga gets the no-selection
                // toast.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }
                if (SelectedSuyongga is not null)
                {
                    // The target query parameter view model gets the whole RawItems list plus the
                    // selected row. A new filter item copies StartDate and EndDate from the
                    // current query filter, so 수용가별종합정보 opens on the same period.
                    var vm = new OverallBySuyonggaQueryParameterDtoViewModel(null);
                    vm.SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems;
                    vm.SelectedSuyonggaInfo = SelectedSuyongga;
                    // 검침이력 조회를 위해 현재 조회기간을 명시
                    var queryFilterQueryFilterItem = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    vm.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true)
                    {
                        StartDate = queryFilterQueryFilterItem.StartDate,
                        EndDate = queryFilterQueryFilterItem.EndDate,
                    };

                    Window createdWindow = await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: vm);
                }
                else
                {
                    MainVM.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
            }
        }

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// Runs the base handler first, then requests MANUAL_WEB with base.ManualLinkUrl. The
        /// request is not awaited, because this override returns void.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: base.ManualLinkUrl);
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// MLC.Backoffice LoadData 등의 비동기작업
        /// ui 접근/조작하지 않는 코드
        /// 
        /// 오래걸림(페이징-ItmesControlSearchViewModel에서 DataProvide 호출시 / 화면 오픈 후 비동기로 최초 정보처리하는 것)
        ///         MainView.UpdateCurrentViewModel
        ///         MainView.ProcessInitialScreenYn
        ///         MainView.ProcessMenuByMenuInfo
        ///         MainView.RequestMenuForce 
        /// </summary>
        /// <returns></returns>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base load runs first. The dirty state is then cleared, so a fresh load starts
            // with no pending bookmark changes, and the apply command is told to re-evaluate,
            // which disables it.
            await base.LoadAsync(loadParam, caller);
            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;

            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            //메뉴복원
            if (loadParam is MenuType menuType)
            {
                LogUtil.AddLog("메뉴 초기 진입");
                // Both branches run the same QueryAsync with QueryParameterVM; a MenuType
                // loadParam only adds a log line.
                await QueryAsync(QueryParameterVM);
            }
            //파라미터없음, 메뉴재로드
            else
            {
                await QueryAsync(QueryParameterVM);
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        /// <summary>
        /// 데이터만 리로드 - 사용자 편집 내용 유지
        /// </summary>
        /// <param name="loadParam">로드에 필요한 매개변수</param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // This passes the LoadParam property, not the loadParam argument.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // MessagingService is assigned before either registration. Dispose later uses it to
            // unregister both message types for this instance.
            MessagingService = MessagingManager.Instance;

            //메뉴갱신
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {

                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                // A null message counts as not targeted through ?. and ?? false. This handler is
                // what makes the reload message sent after a bookmark delete refresh this grid.
                if (message?.TargetList.Contains(MenuType.관리필요단말기현황_재전송_과다_단말관리) ?? false)
                {
                    await ReLoadAsync();
                }
            });

            // Registered so that selections sent by other screens reach this instance; the handler
            // only logs the message.
            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
            });
        }

        public override void Destroyed()
        {
            base.Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // When disposedValue is already true, nothing runs, not even the base call.
            if (disposedValue)
            {
                return;
            }
            if (disposing)
            {
                if (disposing)
                {
                    // Removes the eight weak handlers the constructor added, using the same event
                    // names and delegates. A handler added there without a matching line here
                    // would stay registered on the list.
                    if (SuyonggaTotalInfoListVM is not null)
                    {
                        WeakEventManager<ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.RunCompleted), RunCompleted);
                        WeakEventManager<ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemsLoaded), ItemsLoaded);
                        WeakEventManager<ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemCollectionChanged), ItemCollectionChanged);
                        WeakEventManager<ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChanged), ItemSelectionChanged);
                        WeakEventManager<ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemCheckedChanged), ItemCheckedChanged);
                        WeakEventManager<ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                        WeakEventManager<ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClick), CellDoubleClick);

                        WeakEventManager<ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);
                    }

                    // Drops both message registrations made in InitMessaging, so a disposed
                    // instance no longer reloads on messages.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        /// <summary>
        /// 검색조건은 QueryParameterVM 이용
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // Only this query parameter type is accepted. The page request itself is built
                // from the QueryParameterVM property, not from the argument.
                if (loadParam is ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel queryParameterVM)
                {
                    // ParentViewModel must implement IOverlay. Otherwise the hard cast throws, the
                    // catch logs it, and the finally resets state.
                    await ((IOverlay)ParentViewModel).RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                        // Every query asks for page 1 with 100 rows, a FirstPage move and AsAsync
                        // false. The same object is kept in LastPageQueryParam.
                        PaginationQueryItemViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel> param = new PaginationQueryItemViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false,
                        };

                        LastPageQueryParam = param;
                        // PageQueryCommand.Execute runs inside Task.Run, off the calling thread.
                        // The awaited task completes when Execute returns.
                        await Task.Run(() =>
                        {
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                    }
                    , $"{FensaTia.Localization.Res.common_OnQuery}");


                }
                else
                {
                    // A wrong argument type is recorded in LogStr instead of throwing. A second
                    // message is appended after a dashed separator line, so two mismatches give
                    // two messages split by that line.
                    string logStr = $"loadParam type mismatch: {loadParam}";

                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = logStr;
                    }
                    else
                    {
                        LogStr += "\r\n---------------\r\n" + logStr;
                    }
                }

                //하나라도 실패한 경우
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // Any collected message clears IsBusy and is both logged and shown in an
                    // alert.
                    IsBusy = false;
                    LogUtil.AddLog(LogStr);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
                IsBusy = false;
            }
            finally
            {
                // On every exit (success, mismatch or exception), LogStr is emptied and IsBusy is
                // cleared.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Builds a checkable list of DataColumnItem from
        /// MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget], with name and group display
        /// delegates, and keeps that shared config list in step with the user's checks. Any
        /// exception, including a missing key in the dictionary, is logged, and the method returns
        /// an empty list view model with no parent.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                var listVM = new ItemsControlViewModel<object, DataColumnItem>(null);
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) => { return item.ColumnName; },
                    GetItemCategoryDelegate = (item) => { return item.ColumnGroup; },
                };

                // Same rule as the grid filter: a case-insensitive substring match on ColumnName,
                // with a blank keyword keeping every column and a null item kept.
                listVM.Filter = (obj) =>
                {
                    if (obj is DataColumnItem item)
                    {
                        if (string.IsNullOrWhiteSpace(listVM.SearchKeyword))
                        {
                            // 검색어가 비어 있으면 조건을 적용하지 않음
                            return true;
                        }
                        else
                        {
                            var searchKeyword = listVM.SearchKeyword.ToLower();
                            return item.ColumnName.ToLower().Contains(searchKeyword);
                        }
                    }

                    return true;
                };

                listVM.InitiaizeVM();

                // On each check change, the shared config list is rewritten. A column is selected
                // when it is IsFixedSelected or its ColumnType is among the checked ones, and
                // deselected otherwise. Example: checked types A and B, a fixed column C and an
                // unchecked D leave A, B and C selected and D not.
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

                    foreach (var commColumnItem in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        if (commColumnItem.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(commColumnItem.ColumnType))
                        {
                            commColumnItem.IsSelected = true;
                        }
                        else
                        {
                            commColumnItem.IsSelected = false;
                        }
                    }

                    var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                    var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                    // PaginationInfo shows the checked columns' display names, passed through
                    // AggregatedPrint.
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).ToArray().AggregatedPrint(false);
                };

                // This is the same dictionary entry the handler writes to. Indexing with a missing
                // key throws, and the catch turns that into an empty list.
                var dataGridColumnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (!dataGridColumnFilterList.IsNullOrEmpty())
                {
                    // After LoadData, each list item takes IsSelected from the config entry with
                    // the same ColumnType and writes it into both the item and its Payload,
                    // restoring the stored column choice. Items with no matching entry keep their
                    // loaded state.
                    listVM.LoadData(dataGridColumnFilterList);

                    foreach (var vmItem in listVM.Items)
                    {

                        foreach (var commColumnItem in dataGridColumnFilterList)
                        {
                            if (commColumnItem.ColumnType == vmItem.Payload.ColumnType)
                            {
                                vmItem.Payload.IsSelected = vmItem.IsSelected = commColumnItem.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY");
                }

                return listVM;
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}");
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }

        #region "Event Handling"

        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            var methodName = nameof(RunCompleted);
            LogUtil.AddLog($"{methodName} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var runResult = e.RunResult;
            // A failed run shows runResult.Reason in an alert queued with BeginInvoke. A
            // successful run only produces the log line.
            if (!runResult.IsSuccess)
            {
                string errLog = null;
                errLog = runResult.Reason;

                BeginInvoke(() => DialogManager.Alert(Overlay, errLog));
                return;
            }
        }

        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"{nameof(ItemsLoaded)} / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM is not null)
            {
                var recordCount = SuyonggaTotalInfoListVM.Items.Count();

                #region QueryParameterVM.ToggleFilterVM to Principal Items
                // The list's AttachedData becomes QueryParameterVM's toggle filter. A value of any
                // other type becomes null through the as cast.
                QueryParameterVM.ToggleFilterVM = SuyonggaTotalInfoListVM.AttachedData as ExcessiveRetransmissionRmUnitManagementDtoViewModel;
                #endregion

                // PaginationInfo shows the loaded row count, followed by the literal text
                // AttachedData when attached data is present.
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {recordCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        // 컬렉션 변경 감지
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Logs only when the list's collection view is a ListCollectionView; other views are
            // passed over silently.
            if (SuyonggaTotalInfoListVM?.ItemCollectionView is ListCollectionView collectionView)
            {
                LogUtil.AddLog($"{nameof(ItemCollectionChanged)} / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        private void ItemSelectionChanged(object sender, ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"{nameof(ItemSelectionChanged)} / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Only the first item in the event is used. Its ImeiUuid and AssetStatus go into
            // PaginationInfo, and it becomes SelectedSuyongga, which also updates the main
            // window's sub panel. An event with no items changes nothing.
            var selectedItem = e.Items.FirstOrDefault();
            if (selectedItem != null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo = $"{selectedItem.Payload?.RemoteUnitInfo?.ImeiUuid}/{selectedItem.Payload?.RemoteUnitInfo?.AssetStatus}";
                SelectedSuyongga = selectedItem.Payload;
            }
        }

        private void ItemCheckedChanged(object sender, ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.Items.FirstOrDefault();

            // PaginationInfo lists the ImeiUuid of every checked row, passed to AggregatedPrint
            // with a comma separator. Rows without RemoteUnitInfo contribute null.
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.RemoteUnitInfo?.ImeiUuid).ToArray().AggregatedPrint(false, ",");
        }

        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
        }

        private async void CellDoubleClick(object sender, ItemsControlViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var selectedItem = e.RowItem;

            // Only the first cell of the event is inspected. Its column's frozen state, display
            // index and header are logged, with TemplateCol used when the header is null.
            var cell1 = e.Cells.FirstOrDefault();

            var isValid = cell1.IsValid;
            var column = cell1.Column;
            var row = cell1.Item;
            bool isFrozen = column.IsFrozen;
            int displayIndex = column.DisplayIndex;
            var displayName = (column.Header != null) ? column.Header : "TemplateCol";

            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");

            // A double click on a cell outside a DataGridBindingTemplateColumn opens 수용가별종합정보 for
            // the row; cells in template columns do nothing here.
            if (!(cell1.Column is DataGridBindingTemplateColumn))
            {
                if (selectedItem is not null)
                {
                    // 일/주/월/연 상세조회
                    var vm = new OverallBySuyonggaQueryParameterDtoViewModel(null);
                    // The double-clicked row is the selected row in the target view model, and the
                    // current query period is copied into a new filter item, as in
                    // OnMeterHistoryByHourPerSuyongga.
                    vm.SelectedSuyonggaInfo = selectedItem;

                    var queryFilterQueryFilterItem = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    vm.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new(2020, 2035, 1, 12, true)
                    {
                        StartDate = queryFilterQueryFilterItem.StartDate,
                        EndDate = queryFilterQueryFilterItem.EndDate,
                    };

                    var createdWindow3 = await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: vm);
                }
            }
        }

        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            var selectedItem = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            var AssignBookmarkGroup = e.AssignBookmarkGroup;
            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={selectedItem?.SuyonggaInfo.IsBookmarked} / BookMarkStat={selectedItem?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={AssignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // A row is pending when its BookMarkStat equals exactly NO|INTERIM_ADD or
            // YES|INTERIM_REMOVE. The test uses equality, so any other flag combination does not
            // count.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            if (IsDirty)
            {
                var count = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                // The add list must be assigned before the remove list, because the remove setter
                // reads the popup flag that the add setter sets.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));

                var countAdd = SuyonggaInfoListToBookmarkAdd.Count();
                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                var countRemove = SuyonggaInfoListToBookmarkRemove.Count();

                // Builds one dirty message. Example: 3 pending rows, 2 to add and 1 to remove,
                // give the interest group label followed by (All: 3 / Add: 2 / Delete: 1) using
                // the resource texts. A zero count drops its part, so 2 adds and no removals give
                // (All: 2 / Add: 2).
                List<string> isDirtyMessageList = new List<string>();
                var groupDirtying = "- " + FensaTia.Localization.Res.common_InterestGroup;
                var all = $"{FensaTia.Localization.Res.common_All}: {count}";
                string? add = null;
                string? remove = null;
                if (countAdd > 0)
                    add = $" / {FensaTia.Localization.Res.common_Add}: {countAdd}";

                if (countRemove > 0)
                    remove = $" / {FensaTia.Localization.Res.common_Delete}: {countRemove}";
                groupDirtying += $"({all}{add}{remove})";

                isDirtyMessageList.Add(groupDirtying);
                IsDirtyMessageList = isDirtyMessageList;
            }
            else
            {
                // With nothing pending, the message list is emptied; the add and remove lists keep
                // their last values.
                IsDirtyMessageList = Enumerable.Empty<string>();
            }

            // Re-evaluates ApplyInterestSuyonggaCommand against the new IsDirty, enabling or
            // disabling the apply button.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }

        #endregion "Event Handling"
    }
}
