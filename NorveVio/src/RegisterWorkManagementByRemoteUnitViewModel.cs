using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using ObvoTo;
using JalbeNex;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq.Expressions;
using System.Web;
using System.Windows;
using System.Windows.Input;
using Path = System.IO.Path;

namespace NorveVio
{
    /// <summary>
    /// View model for the remote-terminal work registration screen. It queries customer connections
    /// for the selected project and company, tracks which ones are checked as registration targets,
    /// manages favourite (bookmark) changes, and exports lists and error reports to Excel.
    /// </summary>
    public class RegisterWorkManagementByRemoteUnitViewModel : DialogViewModel
    {
        #region Service Container

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }
        #endregion Service Container

        #region Field

        private bool _isSuyonggaInfoTabSelected = true;

        #region ViewModel

        private QuarelixMapViewModel _mapVM;
        private RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel _queryParameterVM;
        private int _selectedProjectId;
        private int _selectedProjectCompanyMapId;
        private int _selectedTabIndex;
        private bool _isExcellUploadTabSelected;
        private bool _isGisViewSelected;
        private ColumnSelectorViewModel _columnSelectorVM;
        private bool _columnSelectorVisible;
        private bool _showBookMarkGroupPopup;
        private bool _hasOnlyRemoveItems;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        private string _projectNameTitle = Res.common_Project;
        private string _companyTitle = Res.common_CompanyName;
        private string _suyonggaNameTitle = Res.common_SuyonggaName;
        private string _customerNumberTitle = Res.common_CustomerNumber;
        private bool _isShowMemoEnabled;
        private bool _isRegisterMemoEnabled;
        private bool _isRegisterASEnabled;
        private bool _isInstallDoneManagementEnabled;
        private bool _isInstallChangeManagementEnabled;
        private bool _isRemoteUnitDumpAsNotAvailableEnabled;
        private bool _isRemoteUnitDumpAsLostEnabled;
        private bool _isRemoteUnitInstallCancelRetrieveEnabled;
        private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
        private string _suyonggaThingNumberTitle = Res.common_ThingNumber;
        private string _siGunGuTitle = Res.common_SiGunGu;
        private string _addressTitle = Res.common_Address;
        private string _manufacturerCompanyTitle = Res.common_Manufacturer;
        private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;
        private string _caliberTypeTitle = Res.common_Caliber;
        private string _meterUnitTypeTitle = Res.common_MeterUnitType;
        private string _meterCategoryTitle = Res.common_Classification;
        private string _meterUnitReplaceDateTitle = Res.common_MeterUnitReplaceDateTime;
        private string _faucetStatusTitle = Res.common_ControlCode;
        private string _businessSectorTitle = Res.common_BusinessSector;
        private string _remoteUnitUniqueIdTitle = "IMEI/UUID";
        private string _remoteUnitTypeTitle = Res.common_RemoteUnitType;
        private string _remoteUnitInstallDateTitle = Res.common_RemoteUnitInstallDateTime;
        private string _commTypeTitle = Res.common_CommunicationType;
        private string _buildStatusTitle = Res.common_BuildStatus;
        private string _blockTitle = Res.common_Block;
        private bool _isExcelExportEnabled = true;
        private ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        private bool _hasSingleSuyongga;
        private PaginationQueryItemViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel> _lastPageQueryParam;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _selectedTargetSuyonggaList;
        private MeterUnitRegisterTargetDtoViewModel _targetDataVM;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _targetSuyonggaList;
        private bool _isTargetSuyonggaListValid;
        private SuyonggaUploadResultInfoDtoViewModel _uploadResultInfo = new SuyonggaUploadResultInfoDtoViewModel();
        private string _selectedExcelFilePath;
        private bool _isVerifySectionHighlighted;
        private string _toolTipByCalibrationCodeAnomaly;
        private int _selectedSuyonggaCountByList;
        private int _displaySuyonggaCount;
        private LabelValueItemViewModel _displaySuyonggaCountLabel;
        private int _selectedSuyonggaCountByMap;
        private LabelValueItemViewModel _selectSuyonggaCountLabel;
        private bool _isSelectedCompanyCompleted;
        /// <summary>
        /// Every job type except 인력관리 is offered, and 미설치 is the initial choice.
        /// </summary>
        private IEnumerable<MeterJobType> _meterJobTypeList = Enum.GetValues<MeterJobType>().Where(c => c != MeterJobType.전체);
        private MeterJobType _selectedMeterJobType = MeterJobType.신설;
        private IEnumerable<RmWorkerType> _rmWorkerTypes = Enum.GetValues<RmWorkerType>().Where(c => c != RmWorkerType.전체);
        private RmWorkerType _selectedRmWorkerType = RmWorkerType.공동작업자;
        private MeterUnitWorkerManRegistStatusDtoViewModel _meterUnitWorkerManRegistStatusDtoVM = new();
        private ServerCode _customerSite;
        private string _customerSiteName;
        private bool _asCompanyRole;
        private ObservableCollection<TreeViewItemByProjectInfoViewModel> _targetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>();
        private QueryFilterGroupType _queryFilterGroup;
        private TreeViewItemByProjectInfoViewModel _selectedTargetProject;
        private ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel> _companyList = new ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel>();
        private TreeViewItemByProjectCompanyInfoViewModel _selectedCompany;
        private MeterJobStatusInfoPerCompany _lastMeterJobStatusInfoPerCompany;
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        #endregion ViewModel

        private RelayCommand<object> _selectColumnCommand;
        private RelayCommand<object> _applyInterestSuyonggaCommand;
        private RelayCommand<object> _showMemoCommand;
        private RelayCommand<object> _excelExportCommand;
        private RelayCommand<object> _queryCommand;
        private RelayCommand<object> _projectSelectionChangedCommand;
        private RelayCommand<object> _companySelectionChangedCommand;
        private RelayCommand<object> _saveCommand;
        private RelayCommand<object> _targetClearCommand;
        private RelayCommand<object> _registerCommand;
        private RelayCommand<object> _workersTargetManagementCommand;
        private RelayCommand<object> _workersByHistorytStatusCommand;
        #endregion Field
        #region Constructor
        public RegisterWorkManagementByRemoteUnitViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "단말기 작업등록관리 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            CustomerSite = MainVM.CustomerSite;
            CustomerSiteName = MainVM.CustomerSiteName;
            QueryParameterVM = new RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel(this);
            // The query bar (on QueryParameterVM.QueryFilterVM) runs this screen's query and Excel export.
            QueryParameterVM.QueryFilterVM.QueryCommand = QueryCommand;
            QueryParameterVM.QueryFilterVM.ExcelExportCommand = ExcelExportCommand;
            IsExcelExportEnabled = false;

            #region Suyongga 리스트 VM
            if (SuyonggaTotalInfoListVM == null)
            {
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item => item.SuyonggaInfo.SuyonggaTitle,
                    GetItemCategoryDelegate = item => item.SuyonggaInfo.SuyonggaNumber ?? "",
                    PageQueryDelegate = MainVM.DataQueryRemoteUnitWorkRegisterManagementBySuyongga,
                };
                SuyonggaTotalInfoListVM.Filter = obj =>
                {
                    if (obj is SuyonggaTotalInfoDtoViewModel item)
                    {
                        var keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }
                        // The search is case-insensitive on the title. A blank keyword shows all
                        // rows, and objects of other types are never hidden.
                        keyword = keyword.ToLower();
                        return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);
                    }
                    return true;
                };
                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync();
                SuyonggaTotalInfoListVM.ShowMemoCommand = this.ShowMemoCommand;
                // Weak handlers let the list view model hold these callbacks without keeping this
                // view model alive.
                WeakEventManager<ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
                // Picks up any row the list already has selected after LoadAsync.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }
            #endregion Suyongga 리스트 VM

            // Placeholder nodes (dummy and select-all) are excluded from the project list taken
            // from the shared query filter.
            TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(MainVM.QueryFilterByRemoteUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy));
            SelectedTargetProject = TargetProjectList.FirstOrDefault();


            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.원격단말기작업자별등록관리);
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = this.DataGridColumnFilterListVM,
                ColumnSelectorHeight = 450
            };
        }
        #endregion Constructor
        #region Property

        public QuarelixMapViewModel MapVM { get => _mapVM; set => SetProperty(ref _mapVM, value); }
        public RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }
        /// <summary>
        /// Changing the project or the company mapping invalidates the current targets, so both the
        /// selection and the prepared target data are cleared.
        /// </summary>
        public int SelectedProjectId { get => _selectedProjectId; set { if (SetProperty(ref _selectedProjectId, value)) { SelectedTargetSuyonggaList = null; TargetDataVM = null; } } }
        public int SelectedProjectCompanyMapId { get => _selectedProjectCompanyMapId; set { if (SetProperty(ref _selectedProjectCompanyMapId, value)) { SelectedTargetSuyonggaList = null; TargetDataVM = null; } } }
        public int SelectedTabIndex { get => _selectedTabIndex; set => SetProperty(ref _selectedTabIndex, value); }
        public bool IsSuyonggaInfoTabSelected { get => _isSuyonggaInfoTabSelected; set => SetProperty(ref _isSuyonggaInfoTabSelected, value); }
        public bool IsExcellUploadTabSelected { get => _isExcellUploadTabSelected; set => SetProperty(ref _isExcellUploadTabSelected, value); }
        public bool IsGisViewSelected { get => _isGisViewSelected; set => SetProperty(ref _isGisViewSelected, value); }
        public string ProjectNameTitle { get => _projectNameTitle; set => SetProperty(ref _projectNameTitle, value); }
        public string CompanyTitle { get => _companyTitle; set => SetProperty(ref _companyTitle, value); }
        public string SuyonggaNameTitle { get => _suyonggaNameTitle; set => SetProperty(ref _suyonggaNameTitle, value); }
        public string CustomerNumberTitle { get => _customerNumberTitle; set => SetProperty(ref _customerNumberTitle, value); }
        public string SuyonggaManagementNumberTitle { get => _suyonggaManagementNumberTitle; set => SetProperty(ref _suyonggaManagementNumberTitle, value); }
        public string SuyonggaThingNumberTitle { get => _suyonggaThingNumberTitle; set => SetProperty(ref _suyonggaThingNumberTitle, value); }
        public string SiGunGuTitle { get => _siGunGuTitle; set => SetProperty(ref _siGunGuTitle, value); }
        public string AddressTitle { get => _addressTitle; set => SetProperty(ref _addressTitle, value); }
        public string ManufacturerCompanyTitle { get => _manufacturerCompanyTitle; set => SetProperty(ref _manufacturerCompanyTitle, value); }
        public string MeterUnitNumberTitle { get => _meterUnitNumberTitle; set => SetProperty(ref _meterUnitNumberTitle, value); }
        public string CaliberTypeTitle { get => _caliberTypeTitle; set => SetProperty(ref _caliberTypeTitle, value); }
        public string MeterUnitTypeTitle { get => _meterUnitTypeTitle; set => SetProperty(ref _meterUnitTypeTitle, value); }
        public string MeterCategoryTitle { get => _meterCategoryTitle; set => SetProperty(ref _meterCategoryTitle, value); }
        public string MeterUnitReplaceDateTitle { get => _meterUnitReplaceDateTitle; set => SetProperty(ref _meterUnitReplaceDateTitle, value); }
        public string FaucetStatusTitle { get => _faucetStatusTitle; set => SetProperty(ref _faucetStatusTitle, value); }
        public string BusinessSectorTitle { get => _businessSectorTitle; set => SetProperty(ref _businessSectorTitle, value); }
        public string RemoteUnitUniqueIdTitle { get => _remoteUnitUniqueIdTitle; set => SetProperty(ref _remoteUnitUniqueIdTitle, value); }
        public string RemoteUnitTypeTitle { get => _remoteUnitTypeTitle; set => SetProperty(ref _remoteUnitTypeTitle, value); }
        public string RemoteUnitInstallDateTitle { get => _remoteUnitInstallDateTitle; set => SetProperty(ref _remoteUnitInstallDateTitle, value); }
        public string CommTypeTitle { get => _commTypeTitle; set => SetProperty(ref _commTypeTitle, value); }
        public string BuildStatusTitle { get => _buildStatusTitle; set => SetProperty(ref _buildStatusTitle, value); }
        public string BlockTitle { get => _blockTitle; set => SetProperty(ref _blockTitle, value); }

        public ColumnSelectorViewModel ColumnSelectorVM { get => _columnSelectorVM; set => SetProperty(ref _columnSelectorVM, value); }
        public bool ColumnSelectorVisible { get => _columnSelectorVisible; set => SetProperty(ref _columnSelectorVisible, value); }
        public bool ShowBookMarkGroupPopup { get => _showBookMarkGroupPopup; set => SetProperty(ref _showBookMarkGroupPopup, value); }
        public bool HasOnlyRemoveItems { get => _hasOnlyRemoveItems; set => SetProperty(ref _hasOnlyRemoveItems, value); }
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
                        // The remove list only means "remove only" when no add popup is shown. So
                        // SuyonggaInfoListToBookmarkAdd must be assigned before this property, as
                        // BookMarkStatusChanged does. Reversing that order would read a stale
                        // popup flag.
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                    }
                }
            }
        }
        public bool IsExcelExportEnabled { get => _isExcelExportEnabled; set => SetProperty(ref _isExcelExportEnabled, value); }
        public bool IsShowMemoEnabled { get => _isShowMemoEnabled; set => SetProperty(ref _isShowMemoEnabled, value); }
        public bool IsRegisterMemoEnabled { get => _isRegisterMemoEnabled; set => SetProperty(ref _isRegisterMemoEnabled, value); }
        public bool IsRegisterASEnabled { get => _isRegisterASEnabled; set => SetProperty(ref _isRegisterASEnabled, value); }
        public bool IsInstallDoneManagementEnabled { get => _isInstallDoneManagementEnabled; set => SetProperty(ref _isInstallDoneManagementEnabled, value); }
        public bool IsInstallChangeManagementEnabled { get => _isInstallChangeManagementEnabled; set => SetProperty(ref _isInstallChangeManagementEnabled, value); }
        public bool IsRemoteUnitDumpAsNotAvailableEnabled 
        { 
            get => _isRemoteUnitDumpAsNotAvailableEnabled; 
            set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value); 
        }
        public bool IsRemoteUnitDumpAsLostEnabled { get => _isRemoteUnitDumpAsLostEnabled; set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value); }
        public bool IsRemoteUnitInstallCancelRetrieveEnabled { get => _isRemoteUnitInstallCancelRetrieveEnabled; set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value); }
        public ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                // When exactly one row is visible, that row becomes the selection, overriding
                // whatever was set before.
                if (HasSingleSuyongga)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set
            {
                SetProperty(ref _selectedSuyongga, value);
            }
        }
        /// <summary>
        /// Counts the visible Items, not RawItems, so a filtered view can report a single row.
        /// </summary>
        public bool HasSingleSuyongga { get { _hasSingleSuyongga = (SuyonggaTotalInfoListVM.Items.Count == 1); return _hasSingleSuyongga; } }
        public bool HasNoSuyongga { get { return SuyonggaTotalInfoListVM.Items.Count <= 0; } }
        public PaginationQueryItemViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel> LastPageQueryParam { get => _lastPageQueryParam; set => SetProperty(ref _lastPageQueryParam, value); }
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SelectedTargetSuyonggaList
        {
            get => _selectedTargetSuyonggaList;
            set
            {
                // Null or empty values are stored as given and reset the count to 0, without
                // filtering or a toast.
                if (value.IsNullOrEmpty())
                {
                    if (SetProperty(ref _selectedTargetSuyonggaList, value))
                    {
                        if (_selectedTargetSuyonggaList.IsNullOrEmpty())
                        {
                            SelectedSuyonggaCountByList = 0;
                        }
                        else
                        {
                            SelectedSuyonggaCountByList = _selectedTargetSuyonggaList.Count();
                        }
                    }
                }
                else
                {
                    // A non-empty selection is filtered here. Rows that already have maintenance
                    // history are dropped from the target list, and the number dropped is reported
                    // in a toast.
                    var parent = this.ParentViewModel as IOverlay;
                    List<SuyonggaTotalInfoDtoViewModel> distinctNewItems = [];
                    // A row counts as already registered when HistoryByMeterUnitMaintenance is
                    // non-null.
                    var distincted = value.Where(i => i.HistoryByMeterUnitMaintenance == null);
                    var notDistincted = value.Where(i => i.HistoryByMeterUnitMaintenance != null);
                    distinctNewItems.AddRange(distincted);

                    parent?.ToastAsync($"이미 등록된 수용가는 대상에서 제외됩니다: 선택 항목 중 {notDistincted.Count()} 항목 제외");

                    if (SetProperty(ref _selectedTargetSuyonggaList, distinctNewItems))
                    {
                        if (_selectedTargetSuyonggaList.IsNullOrEmpty())
                        {
                            SelectedSuyonggaCountByList = 0;
                        }
                        else
                        {
                            SelectedSuyonggaCountByList = _selectedTargetSuyonggaList.Count();
                        }
                    }
                }
            }
        }
        public MeterUnitRegisterTargetDtoViewModel TargetDataVM
        {
            get => _targetDataVM;
            set
            {
                if (SetProperty(ref _targetDataVM, value))
                {
                    // The target list follows the target data. Clearing TargetDataVM also clears
                    // TargetSuyonggaList, which in turn disables Save.
                    TargetSuyonggaList = _targetDataVM?.ExportTargetSuyonggaList;
                }
            }
        }
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> TargetSuyonggaList
        {
            get => _targetSuyonggaList;
            set
            {
                if (SetProperty(ref _targetSuyonggaList, value))
                {
                    if (_targetSuyonggaList.IsNullOrEmpty())
                    {
                        IsTargetSuyonggaListValid = false;
                    }
                    else
                    {
                        IsTargetSuyonggaListValid = true;
                    }
                }
            }
        }
        public bool IsTargetSuyonggaListValid
        {
            get => _isTargetSuyonggaListValid;
            set
            {
                if (SetProperty(ref _isTargetSuyonggaListValid, value))
                {
                    // CanSave reads this flag, so the command is refreshed whenever the flag
                    // flips.
                    _saveCommand?.NotifyCanExecuteChanged();
                }
            }
        }
        public SuyonggaUploadResultInfoDtoViewModel UploadResultInfo { get => _uploadResultInfo; set => SetProperty(ref _uploadResultInfo, value); }

        public string SelectedExcelFilePath { get => _selectedExcelFilePath; set => SetProperty(ref _selectedExcelFilePath, value); }
        public bool IsVerifySectionHighlighted { get => _isVerifySectionHighlighted; set => SetProperty(ref _isVerifySectionHighlighted, value); }
        public string ToolTipByCalibrationCodeAnomaly
        {
            get
            {
                // At most one calibration code name is shown. If no codes are loaded, a fixed
                // default reason is used.
                string caliMstNames = MainVM.CommonCodeByCalibrationCodeList.Select(i => i.MstName).AggregatedPrint(true, ",", displayItemCount: 1); ;
                if (string.IsNullOrWhiteSpace(caliMstNames))
                {
                    caliMstNames = "폐전";
                }
                _toolTipByCalibrationCodeAnomaly = $"이상사유: " + caliMstNames + " 등으로 계량기 교체 대상이 아닌 수용가";
                return _toolTipByCalibrationCodeAnomaly;
            }
            set => SetProperty(ref _toolTipByCalibrationCodeAnomaly, value);
        }
        /// <summary>
        /// The label property builds a new object on every read, so it must be re-announced when
        /// the count changes.
        /// </summary>
        public int SelectedSuyonggaCountByList { get => _selectedSuyonggaCountByList; set { SetProperty(ref _selectedSuyonggaCountByList, value); OnPropertiesChanged(nameof(SelectSuyonggaCountLabel)); } }
        public int DisplaySuyonggaCount { get => _displaySuyonggaCount; set { SetProperty(ref _displaySuyonggaCount, value); OnPropertiesChanged(nameof(DisplaySuyonggaCountLabel)); } }
        public LabelValueItemViewModel DisplaySuyonggaCountLabel { get => new LabelValueItemViewModel(Res.common_DisplayOnScreen, $"{DisplaySuyonggaCount}", DisplaySuyonggaCount, unit: "건"); }
        public int SelectedSuyonggaCountByMap { get => _selectedSuyonggaCountByMap; set => SetProperty(ref _selectedSuyonggaCountByMap, value); }
        public LabelValueItemViewModel SelectSuyonggaCountLabel { get => new LabelValueItemViewModel(Res.common_Select, $"{SelectedSuyonggaCountByMap}", SelectedSuyonggaCountByMap, unit: "건"); }
        public bool IsSelectedCompanyCompleted { get => _isSelectedCompanyCompleted; set => SetProperty(ref _isSelectedCompanyCompleted, value); }

        public IEnumerable<MeterJobType> MeterJobTypeList { get => _meterJobTypeList; set => SetProperty(ref _meterJobTypeList, value); }
        public MeterJobType SelectedMeterJobType { get => _selectedMeterJobType; set => SetProperty(ref _selectedMeterJobType, value); }
        /// <summary>The register's worker type: the common work (all the company's workers) or the checked workers.</summary>
        public IEnumerable<RmWorkerType> RmWorkerTypes { get => _rmWorkerTypes; set => SetProperty(ref _rmWorkerTypes, value); }
        public RmWorkerType SelectedRmWorkerType { get => _selectedRmWorkerType; set => SetProperty(ref _selectedRmWorkerType, value); }
        /// <summary>The selected company's workers (0x1722), the ones checked taking the registered targets.</summary>
        public MeterUnitWorkerManRegistStatusDtoViewModel MeterUnitWorkerManRegistStatusDtoVM { get => _meterUnitWorkerManRegistStatusDtoVM; set => SetProperty(ref _meterUnitWorkerManRegistStatusDtoVM, value); }
        public ServerCode CustomerSite { get => _customerSite; set => SetProperty(ref _customerSite, value); }
        public string CustomerSiteName { get => _customerSiteName; set => SetProperty(ref _customerSiteName, value); }
        public bool AsCompanyRole { get => _asCompanyRole; set => SetProperty(ref _asCompanyRole, value); }
        public QueryFilterGroupType QueryFilterGroup { get => _queryFilterGroup; set => SetProperty(ref _queryFilterGroup, value); }
        public ObservableCollection<TreeViewItemByProjectInfoViewModel> TargetProjectList { get => _targetProjectList; set => SetProperty(ref _targetProjectList, value); }
        public TreeViewItemByProjectInfoViewModel SelectedTargetProject
        {
            get => _selectedTargetProject;
            set
            {
                if (SetProperty(ref _selectedTargetProject, value))
                {
                    // The company list is emptied, and the selection reset, before refilling. An
                    // empty or null project leaves no company selected.
                    CompanyList.Clear();
                    SelectedCompany = null;
                    if (_selectedTargetProject != null)
                    {
                        // A dummy project means "all projects". All project and company checks are
                        // cleared, then companies are rebuilt from every project.
                        if (_selectedTargetProject.IsDummy)      //전체선택
                        {
                            foreach (TreeViewItemByProjectInfoViewModel item in TargetProjectList)
                            {
                                item.IsSelected = false;
                                IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> childrens = item.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                                if (!childrens.IsNullOrEmpty())
                                {
                                    childrens.ForEach(i => i.IsSelected = false);
                                }
                            }
                            if (!TargetProjectList.IsNullOrEmpty())
                            {
                                if (AsCompanyRole)  //업체 권한
                                {
                                    // With the company role, only the first project's companies
                                    // are used, because that user sees only their own entry there.
                                    IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> list = TargetProjectList.First().ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();  //업체 권한자는 첫번째 사업은 자신의 정보만 가질 수 있음
                                    if (!list.IsNullOrEmpty())
                                    {
                                        CompanyList.AddRange(list);
                                        SelectedCompany = CompanyList.First();
                                    }
                                }
                                else
                                {
                                    IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> allHavingProjects = TargetProjectList.SelectMany(i => i.ChildrenNodeItems).Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                                    if (!allHavingProjects.IsNullOrEmpty())
                                    {
                                        // Across projects, a company can appear once per project.
                                        // It is de-duplicated by BuildCompanyId, so the first
                                        // occurrence wins.
                                        IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> list = allHavingProjects.DistinctBy(i => i.Payload.BuildCompanyId);

                                        LogUtil.AddLog($"All Company Count = {allHavingProjects.Count()} / Distinct Company Count = {list.Count()}");
                                        CompanyList.AddRange(list);
                                        SelectedCompany = CompanyList.First();
                                    }
                                }
                            }
                        }
                        else
                        {
                            IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> list = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                            if (!list.IsNullOrEmpty())
                            {
                                if (AsCompanyRole)  //업체 권한
                                {
                                    IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> groups = list.DistinctBy(i => i.Payload.BuildCompanyId);
                                    LogUtil.AddLog($"AsCompanyRole Company Count = {list.Count()} / Distinct Company Count = {groups.Count()}");
                                    CompanyList.AddRange(list);
                                    SelectedCompany = CompanyList.First();
                                }
                                else
                                {
                                    CompanyList.AddRange(list);
                                    SelectedCompany = CompanyList.First();
                                }
                            }
                        }
                    }
                }
            }
        }
        public ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel> CompanyList { get => _companyList; set => SetProperty(ref _companyList, value); }
        public TreeViewItemByProjectCompanyInfoViewModel SelectedCompany { get => _selectedCompany; set => SetProperty(ref _selectedCompany, value); }
        public MeterJobStatusInfoPerCompany LastMeterJobStatusInfoPerCompany { get => _lastMeterJobStatusInfoPerCompany; set => SetProperty(ref _lastMeterJobStatusInfoPerCompany, value); }

        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList { get => _checkedDataGridColumnTypeList; set => SetProperty(ref _checkedDataGridColumnTypeList, value); }
        #endregion Property
        #region Command
        public System.Windows.Input.ICommand SelectColumnCommand => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));
        private bool CanSelectColumn(object obj)
        {
            return true;
        }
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

                var cols = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        public System.Windows.Input.ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));
        private bool CanApplyInterestSuyongga(object obj)
        {
            if (IsDirty)
            {
                return true;
            }
            return false;
        }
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

                {
                    // If only removals are pending, they are deleted directly on the server
                    // without the group popup. Otherwise, adds and removes go together to the
                    // group-setting menu.
                    if (HasOnlyRemoveItems)
                    {
                        LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.INFO);
                        await RunActionInProgressAsync(async progress =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                            progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");
                            var result = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE);
                            RunResult runResult = result.QueryResult;
                            if (runResult.IsSuccess)
                            {
                                var successList = result.ResultData.SuccessList;
                                var failList = result.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                if (failList.Any())
                                {
                                    BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                }
                                // Only this screen's menu types are targeted. Distinct keeps the
                                // list free of duplicates if both enum names resolve to the same
                                // value.
                                var msgToList = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.원격단말기작업자별등록관리, MenuType.원격단말기작업자별등록관리 }.Distinct().ToList(), MenuType.원격단말기작업자별등록관리);
                                // Receivers whose target list contains this menu reload; this
                                // instance does so through InitMessaging.
                                MessagingService.SendMessage(msgToList);
                            }
                            else
                            {
                                errorLog = $"{result.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                BeginInvoke(() => DialogManager.Alert(this.Overlay, errorLog));
                            }
                            progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                        }, Res.common_BookmarkSuyongga);

                        return;
                    }

                    if (ShowBookMarkGroupPopup)
                    {
                        // Union merges the add and remove marks into one list for the
                        // group-setting menu. An empty result is raised as an exception, which is
                        // caught and logged below.
                        IEnumerable<SuyonggaTotalInfoDtoViewModel> bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                        if (bookmarkTargetItems.Count() <= 0)
                        {
                            throw new System.Reflection.TargetParameterCountException($"bookmarkTargetItems count is 0");
                        }
                        LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.INFO);
                        MainVM.RequestMenu(MenuType.관심그룹, null, fromMenu: MenuType.원격단말기작업자별등록관리, loadParam: bookmarkTargetItems);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        public System.Windows.Input.ICommand ShowMemoCommand => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));
        private bool CanShowMemo(object obj)
        {
            // Accepts either a non-empty list, meaning the checked rows are used, or a single row.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
            {
                return true;
            }
            else if (obj is SuyonggaTotalInfoDtoViewModel item)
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
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
                {
                    // From a list, exactly one row must be checked. No checked rows, or more than
                    // one, gives a toast and no menu.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        this.MainVM.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        this.MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }
                    var selected = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    if (!selected.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        Overlay.ToastAsync("등록된 메모가 없습니다!");
                        return;
                    }

                    await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기,
                        null,
                        fromMenu: MenuType.NONE,
                        loadParam: selected);
                    return;
                }
                else if (obj is SuyonggaTotalInfoDtoViewModel item)
                {
                    if (!item.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        Overlay.ToastAsync("등록된 메모가 없습니다!");
                        return;
                    }

                    await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기,
                       null,
                       fromMenu: MenuType.NONE,
                       loadParam: item);
                    return;
                }
                this.MainVM.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        public System.Windows.Input.ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        private bool CanExcelExport(object obj)
        {
            return true;
        }
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                IsBusy = true;
                // Three choices: OK exports the rows currently loaded into one file,
                // APPLY exports all rows page by page, and anything else cancels.
                var excelRequestType = DialogManager.ConfirmAlt(this.Overlay, Localization.Res.app_ExcelExportTypeQuestion, altButtonTextList: ["현재", "전체", "취소"]);
                if (excelRequestType == DialogReturnType.OK)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("계량기작업관리등록_신규등록");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }
                    await (this.ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                        List<Dictionary<string, string>> dics = [];
                        await Task.Run(() =>
                        {
                            // The current-page export covers only the loaded Items, with the
                            // columns checked in the column selector.
                            var list = SuyonggaTotalInfoListVM.Items.Select(c => c.Payload);
                            foreach (var row in list)
                            {
                                Dictionary<string, string> dic = [];
                                if (ColumnSelectorVM != null)
                                {
                                    // Each row becomes one dictionary of checked column to value.
                                    // With no column selector, the rows are empty.
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                }
                                dics.Add(dic);
                            }
                        });
                        var resultDt = UtilExcel.ConvertToDataTable(dics);
                        UtilExcel.PagingExcelExport(filepath, "계량기작업관리등록_신규등록", null, resultDt, true);
                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    });
                }
                else if (excelRequestType == DialogReturnType.APPLY)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("계량기작업관리등록_신규등록");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await (this.ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report($"{Res.common_Begin}");

                        // The full export is split into server pages of 10,000 rows, one file per
                        // page. For example, TotalItemsCount 25,000 gives Ceiling(2.5) = 3 pages,
                        // numbered 1 to 3. A count of 0 gives no pages, so no file is written.
                        int loadReqPageCount = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 10000d);
                        // Page indexes start at 1 so that they match TargetPageIndex and the "_n"
                        // file suffix.
                        var loopCount = Enumerable.Range(1, loadReqPageCount);
                        foreach (int i in loopCount)
                        {
                            PaginationQueryItemViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel>
                                loadParam = new PaginationQueryItemViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, i, 10000, QueryParameterVM)
                                {
                                    AsAsync = true
                                };

                            await ExcelQueryAsync(filepath, loadParam, ColumnSelectorVM);
                        }
                    });
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                IsBusy = false;
            }
        }
        public async Task ExcelQueryAsync(string path, object loadParam, ColumnSelectorViewModel colvm = null)
        {
            try
            {
                // Only pagination parameters for this query type are exported. Other types do
                // nothing.
                if (loadParam is PaginationQueryItemViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel> param)
                {
                    await (this.ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.ERROR);
                        progress?.Report($"{Res.common_Begin}");
                        progress?.Report($"엑셀 {param.TargetPageIndex}페이지 출력");

                        LogUtil.AddLog("Start Excel Export 서버조회시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                        // The second argument is false here, unlike the list's own paging
                        // delegate, which is called through PageQueryCommand.
                        var result = await MainVM.DataQueryRemoteUnitWorkRegisterManagementBySuyongga(param, false);

                        if (result.QueryResult.IsSuccess)
                        {
                            var items = result.ResultData.Items;
                            LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                            if (!items.IsNullOrEmpty())
                            {
                                List<Dictionary<string, string>> dics = [];
                                await Task.Run(() =>
                                {
                                    foreach (var row in items)
                                    {
                                        Dictionary<string, string> dic = [];
                                        if (colvm != null)
                                        {
                                            dic.AddRange(colvm.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                        }
                                        dics.Add(dic);
                                    }
                                });
                                var resultDt = UtilExcel.ConvertToDataTable(dics);
                                // Drops the last five characters, which are ".xlsx", so a page
                                // suffix can be added. For example, "D:\out\list.xlsx" becomes
                                // "D:\out\list" and page 2 is written to "D:\out\list_2.xlsx".
                                // This only works if the chosen path ends in a five-character
                                // extension.
                                string noExt = path[..^5];
                                LogUtil.AddLog("End Excel Export 가공종료/엑셀출력시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                                UtilExcel.PagingExcelExport(noExt + $"_{param.TargetPageIndex}.xlsx", "계량기작업관리등록_신규등록", null, resultDt, false);
                                LogUtil.AddLog("End Excel Export 엑셀출력종료: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                            }
                            else
                            {
                                LogUtil.AddLog("Excel Export 서버조회종료 RowCount = 0 ; " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                            }
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                this.IsBusy = false;
            }
            finally
            {
                LogStr = "";
                // Busy is cleared and LogStr emptied even when a page fails, so that the next page
                // in the loop can still run.
                this.IsBusy = false;
            }
        }
        public System.Windows.Input.ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
        private bool CanQuery(object obj)
        {
            return true;
        }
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
        private bool CanRegisterMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }
        public System.Windows.Input.ICommand ProjectSelectionChangedCommand => _projectSelectionChangedCommand ?? (_projectSelectionChangedCommand = new RelayCommand<object>(OnProjectSelectionChanged, CanProjectSelectionChanged));
        private bool CanProjectSelectionChanged(object obj)
        {
            return true;
        }
        private async void OnProjectSelectionChanged(object obj)
        {
            try
            {
                if (!CanProjectSelectionChanged(obj))
                {
                    return;
                }

                LogUtil.AddLog($"사업선택 변경: obj={obj} ");

                // A null selection maps to project id -1, which clears the targets through the
                // setter.
                if (obj is null)
                {
                    this.SelectedProjectId = -1;
                    return;
                }
                else
                {
                    var v = obj as TreeViewItemByProjectInfoViewModel;
                    SelectedProjectId = v.Payload.ProjectId;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        public System.Windows.Input.ICommand CompanySelectionChangedCommand => _companySelectionChangedCommand ?? (_companySelectionChangedCommand = new RelayCommand<object>(OnCompanySelectionChanged, CanCompanySelectionChanged));
        private bool CanCompanySelectionChanged(object obj)
        {
            return true;
        }
        private async void OnCompanySelectionChanged(object obj)
        {
            try
            {
                if (!CanCompanySelectionChanged(obj))
                {
                    return;
                }
                LogUtil.AddLog($"업체선택 변경: obj={obj}");
                if (obj is TreeViewItemByProjectCompanyInfoViewModel v)
                {
                    // The mapping id is set before the status query because that query reads it.
                    SelectedProjectCompanyMapId = v.Payload.ProjectCompanyMapId;
                    await CompanyWorkManRegistStatusAsync();
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        public System.Windows.Input.ICommand SaveCommand => _saveCommand ?? (_saveCommand = new RelayCommand<object>(OnSave, CanSave));
        private bool CanSave(object obj)
        {
            // Saving requires a non-empty target list and a company whose work is not marked
            // completed.
            if (this.IsTargetSuyonggaListValid && this.IsSelectedCompanyCompleted != true)
            {
                return true;
            }
            return false;
        }
        private async void OnSave(object obj)
        {
            try
            {
                if (!CanSave(obj))
                {
                    return;
                }
                LogUtil.AddLog($"저장: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        public System.Windows.Input.ICommand TargetClearCommand => _targetClearCommand ?? (_targetClearCommand = new RelayCommand<object>(OnTargetClear, CanTargetClear));
        private bool CanTargetClear(object obj)
        {
            return true;
        }
        private async void OnTargetClear(object obj)
        {
            try
            {
                if (!CanTargetClear(obj))
                {
                    return;
                }
                LogUtil.AddLog($"저장 대상 초기화: obj={obj}");
                // The checkboxes are unchecked first, and then the lists are cleared explicitly,
                // so that both end empty.
                SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false); //선택해제
                SelectedTargetSuyonggaList = null;
                TargetDataVM = null;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        public System.Windows.Input.ICommand RegisterCommand => _registerCommand ?? (_registerCommand = new RelayCommand<object>(OnRegister, CanRegister));
        private bool CanRegister(object obj)
        {
            return true;
        }
        private async void OnRegister(object obj)
        {
            try
            {
                if (!CanRegister(obj))
                {
                    return;
                }
                LogUtil.AddLog($"등록: obj={obj}");

                // If nothing is kept from earlier, the currently checked rows are used, after
                // filtering out already-registered ones.
                if (SelectedTargetSuyonggaList.IsNullOrEmpty())
                {
                    SelectedTargetSuyonggaList = this.SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
                }
                if (SelectedTargetSuyonggaList.IsNullOrEmpty())
                {
                    DialogManager.Alert(this.Overlay, Res.common_NoSelectedItems);
                    return;
                }

                // The targets go to the selected project and company as common work (all its workers) or to
                // the checked workers, as the meter work registration sends them.
                if (SelectedRmWorkerType == RmWorkerType.현장작업자 && MeterUnitWorkerManRegistStatusDtoVM?.SelectedMeterJobWorkerList.Any() != true)
                {
                    DialogManager.Alert(this.Overlay, "작업자가 선택되지 않았습니다.");
                    return;
                }
                if (DialogManager.Confirm(this.Overlay, $"{SelectedTargetSuyonggaList.Count():N0}건 {Res.common_RegisterAsk}") != DialogReturnType.YES)
                {
                    return;
                }
                var response = await MainVM.DataQueryRemoteUnitWorkRegister(new RmJobRegistWorkersSetRequestDTO
                {
                    ProjectId = SelectedTargetProject?.Payload?.ProjectId ?? SelectedProjectId,
                    ProjectCompanyMapId = SelectedCompany?.Payload?.ProjectCompanyMapId ?? SelectedProjectCompanyMapId,
                    WorkerType = SelectedRmWorkerType,
                    WorkerIdList = MeterUnitWorkerManRegistStatusDtoVM?.SelectedMeterJobWorkerList.ToList() ?? [],
                    DataList = SelectedTargetSuyonggaList.Select(i => i.SuyonggaInfo.SuyPkMain).ToList(),
                });
                if (!response.QueryResult.IsSuccess)
                {
                    DialogManager.Alert(this.Overlay, response.ErrorLog);
                    return;
                }
                SuyonggaTotalInfoListVM.AllCheckToggleCommand.Execute(false);
                SelectedTargetSuyonggaList = null;
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        public System.Windows.Input.ICommand WorkersTargetManagementCommand => _workersTargetManagementCommand ?? (_workersTargetManagementCommand = new RelayCommand<object>(OnWorkersTargetManagement));
        private async void OnWorkersTargetManagement(object obj)
        {
            try
            {
                LogUtil.AddLog($"원격단말기작업자간대상관리 상세: ProjectID ={obj}");

                await Overlay.RequestMenu(MenuType.원격단말기작업자간대상관리, asDialog: false);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        public System.Windows.Input.ICommand WorkersByHistorytStatusCommand => _workersByHistorytStatusCommand ?? (_workersByHistorytStatusCommand = new RelayCommand<object>(OnWorkersByHistorytStatus));
        private async void OnWorkersByHistorytStatus(object obj)
        {
            try
            {
                LogUtil.AddLog($"작업자별 작업현황 조회 ");

                await this.Overlay.RequestMenu(MenuType.원격단말기작업자별작업현황조회, null, false);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private async void OnFormDownload(object obj)
        {
            try
            {
                if (!CanFormDownload(obj))
                {
                    return;
                }
                LogUtil.AddLog($"서식 다운로드: obj={obj}");

                IsVerifySectionHighlighted = false;
                var myDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                string filePath = UtilUI.SaveFileDialog(Res.common_SelectFile, myDocumentsPath, "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls", "수용가등록");

                if (filePath.IsNullOrEmpty())
                {
                    DialogManager.Alert(this.Overlay, Res.common_FileSaveFailed);
                    return;
                }

                // Each site has its own template under Data\서식\수용가등록, selected by the site's short
                // display name.
                string sitePath = Path.Combine("Data\\서식\\수용가등록\\", CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME), "수용가등록.xlsx");
                if (string.IsNullOrWhiteSpace(sitePath) || !File.Exists(sitePath))
                {
                    DialogManager.Alert(this.Overlay, "서식이 없습니다: " + sitePath);
                    return;
                }
                // The destination is overwritten if it already exists.
                File.Copy(sitePath, filePath, true);
                (this.ParentViewModel as IOverlay)?.ToastAsync("서식이 다운로드되었습니다! " + filePath);

                // Without a parent overlay there is no prompt, so the file is never opened
                // automatically.
                var result = (this.ParentViewModel as IOverlay) is IOverlay parentOverlay ? DialogManager.Confirm(parentOverlay, "서식이 다운로드되었습니다!\r\n바로 열어보시겠습니까?") : null;
                if (result == DialogReturnType.YES || result == DialogReturnType.OK)
                {
                    Util.OpenUrl(filePath);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion Command
        #region Overriden VM LifeCycle Method
        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // The dirty state is reset before any query so that the apply command starts
            // disabled.
            await base.LoadAsync(loadParam, caller);
            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
            if (loadParam is MeterUnitWorkRegisterManagementQueryParameterDtoViewModel param)
            {
                SelectedProjectId = param.SelectedProjectId;

                SelectedProjectCompanyMapId = param.SelectedProjectCompanyMapId;

                // A project id of 0 or less skips querying entirely. A bad company mapping id is
                // only reported, and the query still runs.
                if (SelectedProjectId <= 0)
                {
                    this.LogStr = $"Invalid SelectedProjectId: {SelectedProjectId}";
                }
                else
                {
                    if (SelectedProjectCompanyMapId <= 0)
                    {
                        this.LogStr = $"Invalid SelectedProjectCompanyMapId: {SelectedProjectCompanyMapId}";
                    }

                    await QueryAsync(loadParam);
                    await CompanyWorkManRegistStatusAsync();
                }
            }
            if (!String.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(this.Overlay, this.LogStr);
            }
        }
        public override async Task ReLoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Reload always uses the stored LoadParam, not the argument passed in, so a
            // message-driven reload repeats the last load.
            await base.ReLoadAsync(this.LoadParam, caller);
        }
        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;
            base.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");
                // Reloads only when this menu is among the message's targets. Other screens'
                // reload requests are ignored.
                if (message != null && message.TargetList.Contains(MenuType.원격단말기작업자별등록관리))
                {
                    await ReLoadAsync();
                }
            });
        }
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override void Destroyed()
        {
            // Disposing first detaches the list events and messaging before the base teardown
            // runs.
            base.Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Each handler removed here matches one added in the constructor. A new event
                    // subscription needs a matching removal.
                    if (SuyonggaTotalInfoListVM != null)
                    {
                        WeakEventManager<ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                        WeakEventManager<ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                        WeakEventManager<ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                        WeakEventManager<ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                        WeakEventManager<ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                        WeakEventManager<ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                        WeakEventManager<ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                        WeakEventManager<ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
                    }
                    // Stops reload messages from reaching a disposed instance.
                    base.MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }

            }
            base.Dispose(disposing);
        }
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        #endregion Overriden VM LifeCycle Method
        #region VM LifeCycle Method
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // Only the meter-unit query parameter type is accepted. Any other type is appended
                // to LogStr and shown as an alert.
                if (loadParam is RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel param)
                {
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report($"{Res.common_Begin}");
                        // A normal query loads page 1 with 100 rows. AsAsync is false because the
                        // call already runs inside Task.Run below.
                        PaginationQueryItemViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel>
                            lastPageQueryParam = new PaginationQueryItemViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, QueryParameterVM)
                            {
                                AsAsync = false
                            };
                        this.LastPageQueryParam = lastPageQueryParam;

                        // The page query runs off the UI thread so that the progress overlay stays
                        // responsive.
                        await Task.Run(() => { SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam); });

                        progress?.Report($"{Res.common_End}");
                    }, Res.common_OnQuery);
                    // Map markers are built only after the page has loaded, because they are taken
                    // from Items.
                    MapSuyonggaMarkerInit();
                }
                else
                {
                    var errorLog = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = errorLog;
                    }
                    else
                    {
                        // Messages are chained with a separator line so that earlier errors in the
                        // same call stay visible.
                        LogStr = LogStr + "\r\n---------------\r\n" + errorLog;
                    }
                }

                if (!String.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(this.Overlay, this.LogStr);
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
        /// 지도에 표출할 수용가 마커항목들을 마커용VM 리스트로 변환하여 최초 초기화 
        /// </summary>
        public void MapSuyonggaMarkerInit()
        {
            try
            {
                if (SuyonggaTotalInfoListVM == null)
                {
                    return;
                }

                List<SuyonggaMapDot> marker = SuyonggaTotalInfoListVM.Items.Select(
                    c => new SuyonggaMapDot(c.Payload,
                    c.Payload.SuyonggaInfo.SuyName,
                    c.Payload.SuyonggaInfo.SuyAddr1,
                    c.Payload.MeterUnitInfo.GisX,
                    c.Payload.MeterUnitInfo.GisY)
                    {
                        SuyPKMain = c.Payload.SuyonggaInfo.SuyPkMain
                    }).ToList();

                MapVM.SuyonggaDisplayItemsChangeCommand.Execute(marker);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        public async Task RegisterAsync(object loadParam = null)
        {
            string errorLog = null;

            bool rejectedAsBusy = false;
            string priorLogStr = null;
            try
            {

                // A call made while busy is reported instead of running a second registration.
                if (this.IsBusy)
                {
                    rejectedAsBusy = true;
                    priorLogStr = LogStr;
                    LogStr = Res.common_IsBusy;
                }
                else if (this.TargetDataVM == null)
                {
                    LogStr = Res.common_NullOrEmptyValue + ": " + nameof(TargetDataVM);
                }
                else if (TargetSuyonggaList.IsNullOrEmpty())
                {
                    LogStr = Res.common_NullOrEmptyValue + ": " + nameof(TargetSuyonggaList);
                }
                else
                {
                    var result = DialogManager.Confirm("선택한 수용가를 작업자에게 등록하시겠습니까?");
                    // Only an explicit Negative answer cancels; any other result proceeds.
                    if (result == DialogReturnType.NO)
                    {
                        return;
                    }

                    IsBusy = true;

                    var parent = this.ParentViewModel as IOverlay ?? this.Overlay;
                    await parent.RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report($"{Res.common_Begin}");

                        LogStr = errorLog;
                        progress?.Report($"{Res.common_End}");
                    }, Res.common_OnQuery);
                }

                if (!String.IsNullOrWhiteSpace(LogStr))
                {
                    if (!rejectedAsBusy) IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(this.Overlay, this.LogStr);
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) IsBusy = false;
            }
        }
        public async Task ExcelExportAsync(string filePath)
        {
            string errorLog = null;
            bool rejectedAsBusy = false;
            string priorLogStr = null;
            try
            {
                if (IsBusy)
                {
                    rejectedAsBusy = true;
                    priorLogStr = LogStr;
                    LogStr = Res.common_IsBusy;
                }
                else if (string.IsNullOrWhiteSpace(filePath))
                {
                    LogStr = Res.common_NullOrEmptyValue;
                }
                else
                {
                    IsBusy = true;

                    // If there is no parent overlay, the null-conditional yields null and awaiting
                    // it throws. The exception is caught and logged below.
                    await (this.ParentViewModel as IOverlay)?.RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report($"{Res.common_Begin}");

                        // Check failures and duplicates are merged into one sheet, each with its
                        // own reason text in the result column.
                        var failList = UploadResultInfo.CheckFailSuyonggaUploadInfoList.ToList();
                        var duplicateList = UploadResultInfo.CheckDuplicateSuyonggaUploadInfoList.ToList();
                        List<SuyonggaUploadInfoDtoViewModel> exportList = [];
                        if (!failList.IsNullOrEmpty())
                        {
                            failList.ForEach(x => x.UploadFailReason = Res.common_UnCheckableAnomaly);
                            exportList.AddRange(failList);
                        }

                        if (!duplicateList.IsNullOrEmpty())
                        {
                            duplicateList.ForEach(x => x.UploadFailReason = Res.common_CalibrationCodeAnomaly);
                            exportList.AddRange(duplicateList);
                        }

                        // A timestamp such as 20240131093015 makes each report title unique.
                        var now = DateTime.Now.ToString("yyyyMMddHHmmss");
                        var titleName = "수용가 등록 결과 이상목록 @ " + now;
                        var sheetName = "NEW SHEET";
                        List<string> headers = ["시군구 코드", "수용가 관리번호", "검증 결과"];
                        List<List<string>> data = [];
                        foreach (var item in exportList)
                        {
                            List<string> row = [item.SiGunGuCode, item.SuyonggaManagementNumber, item.UploadFailReason];
                            data.Add(row);
                        }
                        var sheets = new ExcelSheetInfo(titleName, sheetName, [], headers, data);
                        List<ExcelSheetInfo> sheetInfos = [sheets];
                        // 내보내기 실행
                        if (!UtilExcel.CommonExcelExport(filePath, sheetInfos))
                        {
                            errorLog = Res.common_FileSaveFailed;
                        }

                        LogStr = errorLog;
                        progress?.Report($"{Res.common_End}");
                    }, Res.common_FileSave);
                }
                if (!String.IsNullOrWhiteSpace(LogStr))
                {
                    if (!rejectedAsBusy) IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(this.Overlay, this.LogStr);
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) IsBusy = false;
            }
        }
        public async Task ProjectWorkRegistMngStatusAsync(object loadParam = null)
        {
            string errorLog = null;
            bool rejectedAsBusy = false;
            string priorLogStr = null;
            try
            {
                if (this.IsBusy)
                {
                    rejectedAsBusy = true;
                    priorLogStr = LogStr;
                    LogStr = Res.common_IsBusy;
                }
                else
                {
                    IsBusy = true;
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report($"{Res.common_Begin}");

                        // Reads the project id from the selected project node, so a project must
                        // be selected first.
                        var result = await MainVM.DataQueryMeterUnitWorkRegistMngStatus(this._selectedTargetProject.Payload.ProjectId);

                        RunResult runResult = result.QueryResult;
                        if (!runResult.IsSuccess)
                        {
                            errorLog = result.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                // With no server error text, the message is built from the result
                                // code and reason alone.
                                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                        }
                        LogStr = errorLog;
                        progress?.Report($"{Res.common_End}");
                    }, Res.common_OnQuery);
                }
                if (!String.IsNullOrWhiteSpace(LogStr))
                {
                    if (!rejectedAsBusy) IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) IsBusy = false;
            }
        }
        public async Task CompanyWorkManRegistStatusAsync(object loadParam = null)
        {
            string errorLog = null;
            try
            {
                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                    progress?.Report($"{Res.common_Begin}");
                    // Queries by the current company mapping id, so that id must be set before
                    // calling. OnCompanySelectionChanged and LoadAsync set it first.
                    var result = await MainVM.DataQueryRemoteUnitWorkersRegistStatus(this.SelectedProjectCompanyMapId);
                    RunResult runResult = result.QueryResult;
                    // The company's workers for the register's worker choice (none when the query fails).
                    MeterUnitWorkerManRegistStatusDtoVM = result.ResultData ?? new();
                    if (!runResult.IsSuccess)
                    {
                        errorLog = result.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                        }
                        else
                        {
                            errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                        }
                    }
                    LogStr = errorLog;
                    progress?.Report($"{Res.common_End}");
                }, Res.common_OnQuery);
                // Company status errors are only logged, never shown, and Busy is not touched
                // here.
                if (!String.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                LogStr = "";
            }
        }
        #endregion VM LifeCycle Method
        #region Extension Method

        private bool CanFormDownload(object obj)
        {
            return true;
        }
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                ItemsControlViewModel<object, DataColumnItem> listVM = new ItemsControlViewModel<object, DataColumnItem>(null);
                // Create listVM
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = item => item.ColumnName,
                    GetItemCategoryDelegate = item => item.ColumnGroup,
                };

                // Add Filter delegate 
                listVM.Filter = obj =>
                {
                    if (obj is DataColumnItem item)
                    {
                        var filter = listVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(filter))
                        {
                            return true;
                        }
                        filter = filter.ToLower();
                        return item.ColumnName.ToLower().Contains(filter);
                    }

                    return true;
                };

                listVM.InitiaizeVM();
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    CheckedDataGridColumnTypeList = listVM?.CheckedItems?.Select(i => i.Payload).Select(i => i.ColumnType).ToList();
                    // The column list shared through the app config is updated in place, so other
                    // users of that list see the same choice. Fixed columns are always kept
                    // selected.
                    var dcilist = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                    foreach (DataColumnItem dci in dcilist)
                    {
                        if (dci.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(dci.ColumnType))
                        {
                            dci.IsSelected = true;
                        }
                        else
                        {
                            dci.IsSelected = false;
                        }
                    }
                    var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                    var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
                };

                #region  우선 수동적재

                // 전체 목록 로드
                List<DataColumnItem> itemList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (!itemList.IsNullOrEmpty())
                {
                    listVM.LoadData(itemList);
                    // Each list row takes its checked state from the configured column with the
                    // same ColumnType, and that state is written back to both row and payload.
                    foreach (SelectableItemViewModel<DataColumnItem> item in listVM.Items)
                    {
                        foreach (DataColumnItem dcItem in itemList)
                        {
                            if (dcItem.ColumnType == item.Payload.ColumnType)
                            {
                                item.Payload.IsSelected = item.IsSelected = dcItem.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
                }

                #endregion
                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // On failure, an empty list with no owner is returned so the column selector can
                // still bind.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            RunResult runResult = e.RunResult;
            if (!runResult.IsSuccess)
            {
                string errLog = null;

                errLog = runResult.Reason;

                // The alert is posted to the dispatcher, because this event can arrive on a
                // background thread.
                BeginInvoke(() => DialogManager.Alert(this.Overlay, errLog));
            }
        }
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM != null)
            {
                var count = SuyonggaTotalInfoListVM.Items.Count();
                // Keeps the parameter of the page actually loaded, so that later exports and
                // reloads reuse the same query.
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }

                // Map interop data is rebuilt for every loaded row. Rows without meter-unit info
                // get no map data and raise an alert toast instead.
                foreach (var item in SuyonggaTotalInfoListVM.Items)
                {
                    var rspd = item.Payload.SuyonggaInfo;
                    var mvi = item.Payload.MeterUnitInfo;
                    if (mvi != null)
                    {

                        // Coordinates fall back from the current GIS value to the original one,
                        // and then to 0 when neither is positive. For example, GisY 0 and
                        // OriginGisY 37.5 gives a latitude of 37.5.
                        var lat = (mvi.GisY > 0) ? mvi.GisY : ((mvi.OriginGisY > 0) ? mvi.OriginGisY : 0);
                        var lon = (mvi.GisX > 0) ? mvi.GisX : ((mvi.OriginGisX > 0) ? mvi.OriginGisX : 0);
                        item.MapInterOpData = new MapInterOpViewModel(null)
                        {
                            PkMain = rspd.SuyPkMain,
                            PkSub = rspd.SuyPkRm,
                            DisplayNumber = rspd.SuyonggaNumber,
                            Title = rspd.SuyName,
                            Address = rspd.SuyAddr1,
                            Address2 = rspd.SuyAddr2,
                            Latitude = lat,
                            Longitude = lon,
                        };
                    }
                    else
                    {
                        var log = $"MeterUnitInfo is NULL";
                        LogUtil.AddLog(log, LogType.ERROR);
                        (this.ParentViewModel as IOverlay)?.ToastAsync(log, NotiLevel.IMPORTANT);
                    }
                }
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {count}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var collectionView = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (collectionView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var itm = e.Items.FirstOrDefault();
            if (itm != null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo = $"{itm.Payload.SuyonggaInfo.SuyonggaTitle}/{itm.Payload.SuyonggaInfo.MeterManId}";
                SelectedSuyongga = itm.Payload;
            }
        }
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");
            var itm = e.Items.FirstOrDefault();
            if (itm != null)
            {
                // The target list is rebuilt from all checked rows only when the event carries
                // items. The summary below always refreshes.
                SelectedTargetSuyonggaList = SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
            }
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();
        }
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            int selectedIdx = -1;
            bool selectedIsFrozen = false;
            string selectedDisplanName = null;
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> selectedRow = null;
            var cell = SuyonggaTotalInfoListVM.CurrentCell;
            if (cell.IsValid)
            {
                var col = cell.Column;
                selectedRow = cell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                selectedIsFrozen = col.IsFrozen;
                selectedIdx = col.DisplayIndex;
                selectedDisplanName = col.Header?.ToString() ?? "TemplateCol";
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={selectedIdx} / displanName={selectedDisplanName} / isFrozen={selectedIsFrozen}");
            }

            // Only in cell selection mode does the current cell's row become the selected
            // customer. A cell outside any row clears it.
            if (SuyonggaTotalInfoListVM.SelectionUnit == System.Windows.Controls.DataGridSelectionUnit.Cell)
            {
                SelectedSuyongga = selectedRow?.Payload;
            }
        }
        private async void CellDoubleClick(object sender, ItemsControlViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            SuyonggaTotalInfoDtoViewModel selectedRow = e.RowItem;
            var selectedCell = e.Cells.FirstOrDefault();
            {
                var col = selectedCell.Column;
                _ = selectedCell.Item;
                bool frozen = col.IsFrozen;
                var idx = col.DisplayIndex;
                var dname = col.Header ?? "TemplateCol";
                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={idx} / displanName={dname} / isFrozen={frozen}");
            }
            if (selectedRow != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName=" + selectedRow?.SuyonggaInfo.SuyName);
            }
        }
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            // The bookmark event is read from the currently selected row, so a row is expected to
            // be selected when this fires.
            var selectedRow = SuyonggaTotalInfoListVM.SelectedItem;
            var row = selectedRow.Payload;
            var assignBookmarkGroup = e.AssignBookmarkGroup;
            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={row.SuyonggaInfo.IsBookmarked} / BookMarkStat={row.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            // Dirty state is recomputed from every raw row, not only the changed one. Any pending
            // Add or Remove mark keeps the screen dirty and enables ApplyInterestSuyonggaCommand.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            if (IsDirty)
            {
                var count = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                // Add is set before Remove on purpose: the Remove setter reads
                // ShowBookMarkGroupPopup, which the Add setter updates.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                var addCount = SuyonggaInfoListToBookmarkAdd.Count();
                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                var removeCount = SuyonggaInfoListToBookmarkRemove.Count();

                List<string> messages = [];
                var log = "- " + Res.common_InterestGroup;
                string suyCountDetail = $"{Res.common_All}: {count}";
                string? addCountDetail = null;
                string? removeCountDetail = null;
                if (addCount > 0)
                {
                    addCountDetail = $" / {Res.common_Add}: {addCount}";
                }
                if (removeCount > 0)
                {
                    removeCountDetail = $" / {Res.common_Delete}: {removeCount}";
                }
                log += $"({suyCountDetail}{addCountDetail}{removeCountDetail})";
                messages.Add(log);
                IsDirtyMessageList = messages;
            }
            else
            {
                IsDirtyMessageList = Enumerable.Empty<string>();
            }
            // CanApplyInterestSuyongga depends on IsDirty, so the command must be told to re-query
            // after each bookmark change.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }

        #endregion Extension Method
    }
}
