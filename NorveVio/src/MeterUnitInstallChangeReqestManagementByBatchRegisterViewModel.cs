using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Linq;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using ObvoTo;
using DorleZo;
using Path = System.IO.Path;

namespace NorveVio
{
    public class MeterUnitInstallChangeReqestManagementByBatchRegisterViewModel : DialogViewModel
    {
        #region Constructor
        public MeterUnitInstallChangeReqestManagementByBatchRegisterViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "계량기 설치변경요청관리 - 교체목록 일괄등록 VM";

            MainVM = ViewModelMain.Instance;

            UserInfo = MainVM.AppConfig.UserInfo;
            CustomerSite = MainVM.CustomerSite;
            CustomerSiteName = MainVM.CustomerSiteName;

            // The command properties create their commands lazily, so the query view model
            // receives the same instances that this view model executes.
            QueryParameterVM = new MeterUnitInstallChangeManagementQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };
            
            RequestRmUnitMaintenance = new HistoryByRmUnitMaintenanceDtoViewModel(this)
            {
                TaskType = TaskType.일괄등록,
                TaskStatus = ReqTaskStatus.요청,
                ReqUserSeqId = UserInfo.UserSeqId,
                ReqUserInfo = UserInfo,
            };

            // Defaults select the first code of each kind. Its note flag decides whether the
            // free-text field starts enabled.
            CommonCodeByInstallCancelReasonList = MainVM.CommonCodeList.Where(i => i.MstIndex == CommonIndex.InstallCancelReason);
            SelectedCommonCodeByInstallCancelReason = CommonCodeByInstallCancelReasonList.FirstOrDefault();
            IsRmUnitRecallType = Enum.GetValues<IsRmUnitRecall>();
            SelectedIsRmUnitRecall = IsRmUnitRecallType.FirstOrDefault();

            CommonCodeByMeterUnitRecallLocationList = MainVM.CommonCodeList.Where(i => i.MstIndex == CommonIndex.MeterUnitRecallLocation);
            SelectedCommonCodeByMeterUnitRecallLocation = CommonCodeByMeterUnitRecallLocationList.FirstOrDefault();

            BaseSuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, false)
            {
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = true,
                LayoutType = ControlLayoutType.VERTICAL,
                Title = "기준\r\n수용가",
                IsBorderVisible = true,
                IsResultViewVisible = true,
                SuyonggaSearchResultViewType = SuyonggaSearchResultViewType.METER_UNIT_PROJECT
            };
            // The weak event subscription keeps the child search view from holding this view model
            // alive. Dispose removes it explicitly as well.
            WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.AddHandler(BaseSuyonggaSearchVM, "DataItemSelected", DataItemSelected);

            TargetSuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, false)
            {
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = false,
                LayoutType = ControlLayoutType.VERTICAL,
                Title = "대상\r\n수용가",
                IsBorderVisible = true,
                IsResultViewVisible = true,
                IsActive = true,
                IsAllFaucetTargetedVisible = true,
                SuyonggaSearchResultViewType = SuyonggaSearchResultViewType.METER_UNIT_PROJECT
            };
            
            WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.AddHandler(TargetSuyonggaSearchVM, "DataItemSelected", DataItemSelectedByTargetSuyonggaSearch);

            IsMeterHistoryByDayEnabled = true;
            IsRegisterMemoEnabled = true;
            IsShowMemoEnabled = true;
            IsRegisterASEnabled = true;
            IsExcelExportEnabled = false;

            // The list view model is built only once. Its paging delegate queries the server, and
            // the filter below runs on the rows already loaded.
            if (InstallChangeRequestListVM == null)
            {
                InstallChangeRequestListVM = new ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>(ParentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (HistoryByMeterUnitInstallMaintenanceDtoViewModel item) => { return item.MeterMaintenanceKey; },
                    PageQueryDelegate = MainVM.DataQueryMeterUnitInstallChangeByRequestManagementList,
                };
                // The search is a case-insensitive substring match on MeterMaintenanceKey. Null
                // items and a blank keyword let every row through.
                InstallChangeRequestListVM.Filter = delegate (HistoryByMeterUnitInstallMaintenanceDtoViewModel item)
                {
                    if (item != null)
                    {
                        if (string.IsNullOrWhiteSpace(InstallChangeRequestListVM.SearchKeyword))
                        {
                            return true;
                        }
                        else
                        {
                            string filter = InstallChangeRequestListVM.SearchKeyword;
                            filter = filter.ToLower();
                            return item.MeterMaintenanceKey.ToLower().Contains(filter);
                        }
                    }
                    else
                    {
                        return true;
                    }
                };
                InstallChangeRequestListVM.InitiaizeVM();
                _ = InstallChangeRequestListVM.LoadAsync();

                InstallChangeRequestListVM.ShowMemoCommand = ShowMemoCommand;

                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, RunResultEventArgs>.AddHandler(InstallChangeRequestListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, EventArgs>.AddHandler(InstallChangeRequestListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(InstallChangeRequestListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(InstallChangeRequestListVM, "CellDoubleClick", CellDoubleClick);

                SelectedInstallChangeRequest = InstallChangeRequestListVM.SelectedItem?.Payload;
            }

            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.계량기_설치변경요청관리_교체목록일괄등록);
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
                ColumnSelectorHeight = 380
            };
        }
        #endregion

        #region Property
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        public ServerCode CustomerSite
        {
            get { return _customerSite; }
            set { SetProperty(ref _customerSite, value); }
        }
        private ServerCode _customerSite;

        public string? CustomerSiteName
        {
            get { return _customerSiteName; }
            set { SetProperty(ref _customerSiteName, value); }
        }
        private string? _customerSiteName;

        public SuyonggaSearchViewModel BaseSuyonggaSearchVM
        {
            get { return _baseSuyonggaSearchVM; }
            set { SetProperty(ref _baseSuyonggaSearchVM, value); }
        }
        private SuyonggaSearchViewModel _baseSuyonggaSearchVM;

        public SuyonggaSearchViewModel TargetSuyonggaSearchVM
        {
            get { return _targetSuyonggaSearchVM; }
            set { SetProperty(ref _targetSuyonggaSearchVM, value); }
        }
        private SuyonggaSearchViewModel _targetSuyonggaSearchVM;

        public bool IsBaseSuyonggaValidByBuildStatus
        {
            get
            {
                return _isBaseSuyonggaValidByBuildStatus;
            }
            set
            {
                // Raises IsRequestEnable only on an actual change, because that property is
                // derived from this state.
                bool changed = SetProperty(ref _isBaseSuyonggaValidByBuildStatus, value);
                if (changed == true)
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }
        private bool _isBaseSuyonggaValidByBuildStatus;

        public bool IsBaseSuyonggaValidByCaliCodeAndMeterType
        {
            get
            {
                return _isBaseSuyonggaValidByCaliCodeAndMeterType;
            }
            set
            {
                bool changed = SetProperty(ref _isBaseSuyonggaValidByCaliCodeAndMeterType, value);
                if (changed == true)
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }
        private bool _isBaseSuyonggaValidByCaliCodeAndMeterType;

        public string? BaseTargetSuyonggaInvalidMessage
        {
            get
            {
                return _baseTargetSuyonggaInvalidMessage;
            }
            set
            {
                SetProperty(ref _baseTargetSuyonggaInvalidMessage, value);
            }
        }
        private string? _baseTargetSuyonggaInvalidMessage;

        /// <summary>
        /// Recomputed on every read. The request button is enabled only when an upload has finished
        /// and both the old-meter and new-meter checks report at least one success. Example: 12 old
        /// successes with 0 new ones gives false.
        /// </summary>
        public bool IsRequestEnable
        {
            get 
            {
                // A null UploadResultInfo already yields false here, so the count check below only
                // runs when a result exists.
                _isRequestEnable = IsUploadFinished && UploadResultInfo != null;
                if (UploadResultInfo != null)
                {
                    int oldSuccess = UploadResultInfo.OldVerificationResult?.VerificationSuccessCount ?? 0;
                    int newSuccess = UploadResultInfo.NewVerificationResult?.VerificationSuccessCount ?? 0;

                    if (oldSuccess > 0 && newSuccess > 0)
                    {
                        _ = _isRequestEnable;
                    }
                    else
                    {
                        _isRequestEnable = false;
                    }
                }
                return _isRequestEnable;
            }
        }
        private bool _isRequestEnable;

        public bool IsAutoAuthSelected
        {
            get
            {
                return _isAutoAuthSelected;
            }
            set
            {
                SetProperty(ref _isAutoAuthSelected, value);
            }
        }
        private bool _isAutoAuthSelected;

        public bool IsIncludeMeterUnitInfo
        {
            get
            {
                return _isIncludeMeterUnitInfo;
            }
            set
            {
                SetProperty(ref _isIncludeMeterUnitInfo, value);
            }
        }
        private bool _isIncludeMeterUnitInfo = true;

        public bool IsIncludeInstallPhotos
        {
            get
            {
                return _isIncludeInstallPhotos;
            }
            set
            {
                SetProperty(ref _isIncludeInstallPhotos, value);
            }
        }
        private bool _isIncludeInstallPhotos = true;

        public bool IsIncludeRegulerMeteringValues
        {
            get
            {
                return _isIncludeRegulerMeteringValues;
            }
            set
            {
                SetProperty(ref _isIncludeRegulerMeteringValues, value);
            }
        }
        private bool _isIncludeRegulerMeteringValues = true;

        public bool IsRequestAreaVisible
        {
            get
            {
                return _isRequestAreaVisible;
            }
            set
            {
                SetProperty(ref _isRequestAreaVisible, value);
            }
        }
        private bool _isRequestAreaVisible = true;

        public HistoryByRmUnitMaintenanceDtoViewModel RequestRmUnitMaintenance
        {
            get
            {
                return _requestRmUnitMaintenance;
            }
            set
            {
                SetProperty(ref _requestRmUnitMaintenance, value);
            }
        }
        private HistoryByRmUnitMaintenanceDtoViewModel _requestRmUnitMaintenance;

        public MeterUnitInstallChangeManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get { return _queryParameterVM; }
            set { SetProperty(ref _queryParameterVM, value); }
        }
        private MeterUnitInstallChangeManagementQueryParameterDtoViewModel _queryParameterVM;

        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get { return _columnSelectorVM; }
            set { SetProperty(ref _columnSelectorVM, value); }
        }
        private ColumnSelectorViewModel _columnSelectorVM;

        public bool ColumnSelectorVisible
        {
            get { return _columnSelectorVisible; }
            set { SetProperty(ref _columnSelectorVisible, value); }
        }
        private bool _columnSelectorVisible = false;

        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }
        private bool _showBookMarkGroupPopup;

        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }
        private bool _hasOnlyRemoveItems;

        /// <summary>
        /// A non-empty add list opens the bookmark group popup, and an empty or null list closes
        /// it.
        /// </summary>
        public IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel>? SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                bool changed = SetProperty(ref _suyonggaInfoListToBookmarkAdd, value);
                if (changed == true)
                {
                    if (_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty() == true)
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
        private IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel>? _suyonggaInfoListToBookmarkAdd;

        /// <summary>
        /// HasOnlyRemoveItems is true only when there are items to remove and the add popup is not
        /// already shown. This relies on the add list being assigned before this one.
        /// </summary>
        public IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel>? SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;
            set
            {
                bool changed = SetProperty(ref _suyonggaInfoListToBookmarkRemove, value);
                if (changed == true)
                {
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty() == true)
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else
                    {
                        HasOnlyRemoveItems = ShowBookMarkGroupPopup == true ? false : true;
                    }
                }
            }
        }
        private IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel>? _suyonggaInfoListToBookmarkRemove;

        public bool IsExcelExportEnabled
        {
            get { return _isExcelExportEnabled; }
            set { SetProperty(ref _isExcelExportEnabled, value); }
        }
        private bool _isExcelExportEnabled = true;

        public bool IsShowMemoEnabled
        {
            get { return _isShowMemoEnabled; }
            set { SetProperty(ref _isShowMemoEnabled, value); }
        }
        private bool _isShowMemoEnabled;

        public bool IsRegisterMemoEnabled
        {
            get { return _isRegisterMemoEnabled; }
            set { SetProperty(ref _isRegisterMemoEnabled, value); }
        }
        private bool _isRegisterMemoEnabled;

        public bool IsMeterHistoryByDayEnabled
        {
            get { return _isMeterHistoryByDayEnabled; }
            set { SetProperty(ref _isMeterHistoryByDayEnabled, value); }
        }
        private bool _isMeterHistoryByDayEnabled;

        public bool IsRegisterASEnabled
        {
            get { return _isRegisterASEnabled; }
            set { SetProperty(ref _isRegisterASEnabled, value); }
        }
        private bool _isRegisterASEnabled;

        public ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>? InstallChangeRequestListVM
        {
            get { return _installChangeRequestListVM; }
            set { SetProperty(ref _installChangeRequestListVM, value); }
        }
        private ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>? _installChangeRequestListVM;

        public HistoryByMeterUnitInstallMaintenanceDtoViewModel? SelectedInstallChangeRequest
        {
            get { return _selectedInstallChangeRequest; }
            set { SetProperty(ref _selectedInstallChangeRequest, value); }
        }
        private HistoryByMeterUnitInstallMaintenanceDtoViewModel? _selectedInstallChangeRequest;

        public PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel>? LastPageQueryParam
        {
            get { return _lastPageQueryParam; }
            set { SetProperty(ref _lastPageQueryParam, value); }
        }
        private PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel>? _lastPageQueryParam;

        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get { return _dataGridColumnFilterListVM; }
            set { SetProperty(ref _dataGridColumnFilterListVM, value); }
        }
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;

        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get { return _checkedDataGridColumnTypeList; }
            set { SetProperty(ref _checkedDataGridColumnTypeList, value); }
        }
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;

        public InstallCancelRequestInfoDtoViewModel InstallCancelRequest
        {
            get { return _installCancelRequest; }
            set { SetProperty(ref _installCancelRequest, value); }
        }
        private InstallCancelRequestInfoDtoViewModel _installCancelRequest;

        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByInstallCancelReasonList
        {
            get { return _commonCodeByInstallCancelReasonList; }
            set { SetProperty(ref _commonCodeByInstallCancelReasonList, value); }
        }
        private IEnumerable<CommonCodeInfoDtoViewModel> _commonCodeByInstallCancelReasonList;

        /// <summary>
        /// Only reasons flagged as needing a note enable the free-text reason. A null selection
        /// disables it.
        /// </summary>
        public CommonCodeInfoDtoViewModel SelectedCommonCodeByInstallCancelReason
        {
            get { return _selectedCommonCodeByInstallCancelReason; }
            set
            {
                SetProperty(ref _selectedCommonCodeByInstallCancelReason, value);
                if (_selectedCommonCodeByInstallCancelReason != null)
                {
                    if (_selectedCommonCodeByInstallCancelReason.IsNeedNoteType == true)
                    {
                        IsInstallCancelRequestReasonEnabled = true;
                    }
                    else
                    {
                        IsInstallCancelRequestReasonEnabled = false;
                    }
                }
                else
                {
                    IsInstallCancelRequestReasonEnabled = false;
                }
            }
        }
        private CommonCodeInfoDtoViewModel _selectedCommonCodeByInstallCancelReason;

        /// <summary>
        /// Disabling the field also clears any text entered earlier, so no stale note remains
        /// attached to a reason that takes none.
        /// </summary>
        public bool IsInstallCancelRequestReasonEnabled
        {
            get { return _isInstallCancelRequestReasonEnabled; }
            set
            {
                bool changed = SetProperty(ref _isInstallCancelRequestReasonEnabled, value);
                if (changed == true && _isInstallCancelRequestReasonEnabled == false)
                {
                    InstallCancelRequestReason = null;
                }
            }
        }
        private bool _isInstallCancelRequestReasonEnabled;

        public string? InstallCancelRequestReason
        {
            get { return _installCancelRequestReason; }
            set { SetProperty(ref _installCancelRequestReason, value); }
        }
        private string? _installCancelRequestReason;

        public IEnumerable<IsRmUnitRecall> IsRmUnitRecallType
        {
            get { return _isRmUnitRecallType; }
            set { SetProperty(ref _isRmUnitRecallType, value); }
        }
        private IEnumerable<IsRmUnitRecall> _isRmUnitRecallType;

        public IsRmUnitRecall SelectedIsRmUnitRecall
        {
            get { return _selectedIsRmUnitRecall; }
            set { SetProperty(ref _selectedIsRmUnitRecall, value); }
        }
        private IsRmUnitRecall _selectedIsRmUnitRecall;

        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByMeterUnitRecallLocationList
        {
            get { return _commonCodeByMeterUnitRecallLocationList; }
            set { SetProperty(ref _commonCodeByMeterUnitRecallLocationList, value); }
        }
        private IEnumerable<CommonCodeInfoDtoViewModel> _commonCodeByMeterUnitRecallLocationList;

        /// <summary>
        /// Works the same way as the cancel reason: only a location code with the note flag enables
        /// the free-text location.
        /// </summary>
        public CommonCodeInfoDtoViewModel SelectedCommonCodeByMeterUnitRecallLocation
        {
            get { return _selectedCommonCodeByMeterUnitRecallLocation; }
            set
            {
                SetProperty(ref _selectedCommonCodeByMeterUnitRecallLocation, value);
                if (_selectedCommonCodeByMeterUnitRecallLocation != null)
                {
                    if (_selectedCommonCodeByMeterUnitRecallLocation.IsNeedNoteType == true)
                    {
                        IsMeterUnitRecallLocationEnabled = true;
                    }
                    else
                    {
                        IsMeterUnitRecallLocationEnabled = false;
                    }
                }
                else
                {
                    IsMeterUnitRecallLocationEnabled = false;
                }
            }
        }
        private CommonCodeInfoDtoViewModel _selectedCommonCodeByMeterUnitRecallLocation;

        /// <summary>
        /// Turning the location field off clears the typed location.
        /// </summary>
        public bool IsMeterUnitRecallLocationEnabled
        {
            get { return _isMeterUnitRecallLocationEnabled; }
            set 
            {
                bool changed =SetProperty(ref _isMeterUnitRecallLocationEnabled, value);
                if (changed == true && _isMeterUnitRecallLocationEnabled == false)
                {
                    MeterUnitRecallLocation = null;
                }
            }
        }
        private bool _isMeterUnitRecallLocationEnabled;

        public string? MeterUnitRecallLocation
        {
            get { return _meterUnitRecallLocation; }
            set { SetProperty(ref _meterUnitRecallLocation, value); }
        }
        private string? _meterUnitRecallLocation;

        /// <summary>
        /// Besides storing the flag, a change refreshes the result-download command and the derived
        /// IsRequestEnable.
        /// </summary>
        public bool IsUploadFinished
        {
            get { return _isUploadFinished; }
            set
            {
                bool handled = SetProperty(ref _isUploadFinished, value);
                if (handled == true)
                {
                    _verifyResultDownloadCommand?.NotifyCanExecuteChanged();
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }
        private bool _isUploadFinished;

        public string? SelectedExcelFilePath
        {
            get { return _selectedExcelFilePath; }
            set { SetProperty(ref _selectedExcelFilePath, value); ; }
        }
        private string? _selectedExcelFilePath;

        /// <summary>
        /// IsRequestEnable also depends on this result, so a change re-raises it.
        /// </summary>
        public MeterInstallChangeManagementByBatchUploadResultDtoViewModel? UploadResultInfo
        {
            get { return _uploadResultInfo; }
            set
            {
                bool changed = SetProperty(ref _uploadResultInfo, value);
                if (changed == true)
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }
        private MeterInstallChangeManagementByBatchUploadResultDtoViewModel? _uploadResultInfo;

        public DataRowCollection? UploadExcelDataRows
        {
            get { return _uploadExcelDataRows; }
            set { SetProperty(ref _uploadExcelDataRows, value); }
        }
        private DataRowCollection? _uploadExcelDataRows;

        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }
            set { SetProperty(ref _dics, value); }
        }
        List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();

        #endregion

        #region Command Property
        public ICommand SelectColumnCommand => _selectColumnCommand ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn);
        public ICommand ShowMemoCommand => _showMemoCommand ??= new RelayCommand<object>(OnShowMemo, CanShowMemo);
        public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
        public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
        public ICommand RegisterMemoCommand => _registerMemoCommand ??= new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo);
        public ICommand RequestCommand => _requestCommand ??= new RelayCommand<object>(OnRequest, CanRequest);
        public ICommand ApproveCommand => _approveCommand ??= new RelayCommand<object>(OnApprove, CanApprove);
        public ICommand RejectCommand => _rejectCommand ??= new RelayCommand<object>(OnReject, CanReject);
        public ICommand FormDownloadCommand => _formDownloadCommand ??= new RelayCommand<object>(OnFormDownload, CanFormDownload);
        public ICommand TargetUploadCommand => _targetUploadCommand ??= new RelayCommand<object>(OnTargetUpload, CanTargetUpload);
        public ICommand VerifyResultDownloadCommand => _verifyResultDownloadCommand ??= new RelayCommand<object>(OnVerifyResultDownload, CanVerifyResultDownload);
        public ICommand TargetUploadHistoryCommand => _targetUploadHistoryCommand ??= new RelayCommand<object>(OnTargetUploadHistory, CanTargetUploadHistory);

        private RelayCommand<object>? _selectColumnCommand;
        private RelayCommand<object>? _showMemoCommand;
        private RelayCommand<object>? _excelExportCommand;
        private RelayCommand<object>? _queryCommand;
        private RelayCommand<object>? _registerMemoCommand;
        private RelayCommand<object>? _requestCommand;
        private RelayCommand<object>? _approveCommand;
        private RelayCommand<object>? _rejectCommand;
        private RelayCommand<object>? _formDownloadCommand;
        private RelayCommand<object>? _targetUploadCommand;
        private RelayCommand<object>? _verifyResultDownloadCommand;
        private RelayCommand<object>? _targetUploadHistoryCommand;
        #endregion

        #region Command Method

        #region OnSelectColumn
        private bool CanSelectColumn(object? obj)
        {
            // check precondition

            // return
            return true;
        }
        private void OnSelectColumn(object? obj)
        {
            try
            {
                if (CanSelectColumn(obj) == true)
                {
                    LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");

                    LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

                    ColumnSelectorVisible = !ColumnSelectorVisible;

                    var tmp = ColumnSelectorVM.DataGridColumnFilterListVM;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region OnShowMemo
        /// <summary>
        /// Accepts either a non-empty list of rows or a single row.
        /// </summary>
        private bool CanShowMemo(object? obj)
        {
            // check precondition
            IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>? memoItems = obj as IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>;
            if (memoItems != null && memoItems.IsNullOrEmpty() == false)
            {
                return true;
            }
            if (obj is HistoryByMeterUnitInstallMaintenanceDtoViewModel item)
            {
                return true;
            }

            // return
            return false;
        }
        private async void OnShowMemo(object? obj)
        {
            try
            {
                if (CanShowMemo(obj) == true)
                {
                    LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

                    IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>? memoItems = obj as IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>;
                    
                    if (memoItems != null)
                    {
                        if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty() == true)
                        {
                            MainVM.ToastAsync(Res.common_NoSelectedItems);
                            return;
                        }

                        if (InstallChangeRequestListVM.CheckedRawItems.Count() > 1)
                        {
                            MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                            return;
                        }

                        return;
                    }

                    var targetItems = obj as HistoryByMeterUnitInstallMaintenanceDtoViewModel;
                    if (targetItems != null)
                    {
                        return;
                    }

                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region OnExcelExport
        private bool CanExcelExport(object? obj)
        {
            // check precondition

            // return
            return true;
        }
        private async void OnExcelExport(object? obj)
        {
            try
            {
                if (CanExcelExport(obj) == true)
                {
                    LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");


                    if (InstallChangeRequestListVM.Items.Count() == 0)
                    {
                        (ParentViewModel as IOverlay).ToastAsync("조회된 이력정보가 없습니다.");
                        return;
                    }

                    LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                    // dics is reset before each export so rows from an earlier export are not
                    // appended again.
                    dics = new List<Dictionary<string, string>>();

                    // The three buttons map to OK for current page, Apply for all pages, and
                    // anything else for cancel. Cancel does nothing.
                    var dialogRes = DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" });

                    if (dialogRes.Value == DialogReturnType.OK)
                    {
                        //현재페이지에 보이는 데이터 엑셀 내보내기
                        string? filepath = UtilExcel.OpenExcelSaveDialog($"계량기_설치변경요청관리_교체목록일괄등록_현재", false);
                        if (string.IsNullOrEmpty(filepath))
                        {
                            return;
                        }
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                            progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                            await Task.Run(() =>
                            {
                                // The "current" export uses only the rows loaded on screen, not
                                // the full result set.
                                foreach (var row in InstallChangeRequestListVM.Items.Select(c => c.Payload))
                                {
                                    Dictionary<string, string> dic = new Dictionary<string, string>();
                                    // Each row dictionary holds the fixed columns first, then the
                                    // first entry of every checked optional column, then the last
                                    // entry. This order decides the column order in the sheet.
                                    ExcelConvertManager.FixColumnAdd(MenuType.계량기_설치변경요청관리_교체목록일괄등록, dic, row);

                                    if (ColumnSelectorVM != null)
                                    {
                                        dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).FirstOrDefault()));
                                        dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).LastOrDefault()));
                                    }
                                    dics.Add(dic);
                                }
                            });

                            DataTable dt = UtilExcel.ConvertToDataTable(dics);

                            UtilExcel.PagingExcelExport(filepath, "계량기_설치변경요청관리_교체목록일괄등록", null, dt);

                            progress?.Report(Res.common_Excel + ": " + Res.common_End);
                        });
                    }
                    else if (dialogRes.Value == DialogReturnType.APPLY)
                    {
                        //전체 데이터 엑셀 내보내기.
                        string? filepath = UtilExcel.OpenExcelSaveDialog($"계량기_설치변경요청관리_교체목록일괄등록_전체", false);
                        if (string.IsNullOrEmpty(filepath))
                        {
                            return;
                        }

                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                            progress?.Report(Res.common_Begin ?? "");

                            // Pages are requested 500 rows at a time until TotalItemsCount is
                            // covered. Example: 1201 items gives 3 pages. With 0 items the range
                            // is empty, and only an empty table is written.
                            int totalpage = (int)Math.Ceiling(InstallChangeRequestListVM.TotalItemsCount / 500.0);
                            var pageNumList = Enumerable.Range(1, totalpage);
                            foreach (var pagNum in pageNumList)
                            {
                                // Each page is a fresh query built from the current
                                // QueryParameterVM. Filter changes made during the export
                                // therefore affect the later pages.
                                var queryParamVM = new PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, pagNum, 500, QueryParameterVM)
                                {
                                    AsAsync = true
                                };

                                progress?.Report($"엑셀 출력자료 조회중 {pagNum}/{totalpage}");
                                var queryResult = await MainVM.DataQueryMeterUnitInstallChangeByRequestManagementList(queryParamVM, false);
                                // A page whose query fails stops the export with an alert, and no
                                // file is written.
                                if (queryResult.QueryResult.IsSuccess == false)
                                {
                                    string errLog = $"{queryResult.ErrorLog}\r\n- {queryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                                    LogUtil.AddLog(errLog, LogType.ERROR);
                                    BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {pagNum}/{totalpage}\r\n{errLog}"));
                                    return;
                                }
                                if (queryResult.QueryResult.IsSuccess == true)
                                {
                                    var result = queryResult.ResultData.Items;

                                    LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                                    if (result.IsNullOrEmpty() == false)
                                    {
                                        await Task.Run(() =>
                                        {
                                            foreach (var row in result)
                                            {
                                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                                ExcelConvertManager.FixColumnAdd(MenuType.계량기_설치변경요청관리_교체목록일괄등록, dic, row);

                                                if (ColumnSelectorVM != null)
                                                {
                                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).FirstOrDefault()));
                                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).LastOrDefault()));
                                                }
                                                dics.Add(dic);
                                            }
                                        });
                                    }
                                }
                                // There is a short pause between page queries.
                                await Task.Delay(100);
                            }

                            progress?.Report("엑셀파일로 저장중...");
                            await Task.Delay(10);
                            await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "계량기_설치변경요청관리_교체목록일괄등록");
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region OnQuery
        private bool CanQuery(object? obj)
        {
            // check precondition

            // return
            return true;
        }
        private async void OnQuery(object? obj)
        {
            try
            {
                if (CanQuery(obj) == true)
                {
                    LogUtil.AddLog($"조회: obj={obj}");

                    await QueryAsync(QueryParameterVM);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region OnRegisterMemo
        /// <summary>
        /// Memo registration needs a non-empty list. The list is handed to the memo menu unchanged.
        /// </summary>
        private bool CanRegisterMemo(object? obj)
        {
            // check precondition
            IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>? memoItems = obj as IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>;
            if (memoItems != null && memoItems.IsNullOrEmpty() == false)
            {
                return true;
            }

            // return
            return false;
        }
        private async void OnRegisterMemo(object? obj)
        {
            try
            {
                if (CanRegisterMemo(obj) == true)
                {
                    LogUtil.AddLog($"메모등록: obj={obj}");

                    IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>? memoItems = obj as IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>;
                    if (memoItems != null)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, null, false, null, default, memoItems.Select(i => i.OriginalSuyonggaTotalInfo).ToList());

                        return;
                    }

                    (ParentViewModel as IOverlay)?.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region OnRequest
        private bool CanRequest(object? obj)
        {
            // check precondition

            // return
            return true;
        }
        /// <summary>
        /// Submits every row in the validated upload as a change request. All rows share one
        /// request time, and each row gets fresh keys, so resubmitting the same upload creates new
        /// requests.
        /// </summary>
        private async void OnRequest(object? obj)
        {
            try
            {
                if (CanRequest(obj) == true)
                {
                    LogUtil.AddLog($"신청: obj={obj}");

                    if (IsUploadFinished == true && UploadResultInfo != null)
                    {
                        // The server's upload key and history rows must both be present. Otherwise
                        // nothing is sent.
                        if (string.IsNullOrWhiteSpace(UploadResultInfo.ChangeUploadKey) == true)
                        {
                            (ParentViewModel as IOverlay)?.ToastAsync("교체목록 검증결과에 교체목록 업로드 KEY가 없습니다!~");
                            return;
                        }

                        if (UploadResultInfo.MeterUnitChangeHistoryList.IsNullOrEmpty() == true)
                        {
                            (ParentViewModel as IOverlay)?.ToastAsync("교체목록 검증결과에 유지관리 이력 정보가 없습니다!");
                            return;
                        }

                        // The suffix appears in the confirmation text only when auto-approval is
                        // on.
                        string? autoAuthString = IsAutoAuthSelected == true ? "자동승인" : null;
                        string? autoAuthAppend = null;
                        if(String.IsNullOrWhiteSpace(autoAuthString) == false)
                        {
                            autoAuthAppend = $"-{autoAuthString}";
                        }

                        int totalCount = UploadResultInfo.MeterUnitChangeHistoryList.Count();

                        var dialogRes = DialogManager.Confirm(Overlay, $"기존/신규 모두 확인 성공인 \r\n[{totalCount:N0}건]을 신청하시겠습니까?\r\n{autoAuthAppend}");
                        if (dialogRes == DialogReturnType.OK || dialogRes == DialogReturnType.YES)
                        {
                            await RunActionInProgressAsync(async (progress) =>
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                                progress?.Report(Res.common_Begin ?? "");

                                string? errorLog = null;
                                // One timestamp is taken once, so every row in the batch carries
                                // the same request date.
                                DateTime reqDate = DateTime.Now;

                                var rows = UploadResultInfo.MeterUnitChangeHistoryList.ToList();
                                foreach (var row in rows)
                                {
                                    // New UUID keys are issued for both the old side and the new
                                    // side of every row on each submission.
                                    row.OriMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                                    row.TgtMaintenanceKey = Util.CreateUniqueKeyOnUUID();

                                    row.TaskType = MeterTaskType.일괄등록;
                                    row.TaskStatus = ReqTaskStatus.요청;
                                    row.ReqUserSeqId = UserInfo.UserSeqId;
                                    row.ReqUserInfo = UserInfo;
                                    row.ReqDate = reqDate;

                                    row.IsTransImg = IsIncludeInstallPhotos;
                                    row.IsTransMeter = IsIncludeMeterUnitInfo;

                                    row.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, reqDate, UserInfo);
                                }

                                // With auto-approval, the server is asked to approve the requests
                                // as part of the same call.
                                var queryResult = await MainVM.DataQueryMeterUnitInstallChangeByRequest(rows, IsAutoAuthSelected, null, SetType.INSERT);
                                RunResult runRes = queryResult.QueryResult;
                                if (runRes.IsSuccess == true)
                                {
                                    IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> successList = queryResult.ResultData!.SuccessList;
                                    IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> failList = queryResult.ResultData!.FailList;

                                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");

                                    // After an auto-approved submit, the date filter is switched
                                    // to Approved so the reload shows the new rows. First()
                                    // expects the result list to contain an Approved entry and
                                    // throws if it does not.
                                    if (IsAutoAuthSelected == true)
                                    {
                                        var dateViewModel = QueryParameterVM!.QueryFilterVM?.CurrentQueryFilterItem as QueryFilterByDateTimeBeginEndWithInstallChangeManagementDtoViewModel;
                                        if (dateViewModel != null)
                                        {
                                            if (dateViewModel.RequestResultList.IsNullOrEmpty() == false)
                                            {
                                                dateViewModel.SelectedRequestResult = dateViewModel.RequestResultList.Where(i => i.Payload == ReqTaskStatus.승인).First();
                                            }
                                        }
                                    }

                                    this.Invoke(() =>
                                    {
                                        if (failList.Any())
                                            DialogManager.Alert(Overlay, $"작업 일부 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                                        else
                                            DialogManager.DisplayMessage(Overlay, "작업 성공!");
                                    });

                                    // Sends a reload to every listener registered for this menu,
                                    // including this instance through InitMessaging. This
                                    // refreshes the list.
                                    var msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.계량기_설치변경요청관리_교체목록일괄등록 }.Distinct().ToList(), MenuType.계량기_설치변경요청관리_교체목록일괄등록);
                                    MessagingService.SendMessage(msg);
                                }
                                else
                                {
                                    // A failed run shows the server log, result code and reason in
                                    // one alert, posted to the UI thread.
                                    errorLog = $"{queryResult.ErrorLog}\r\n- {runRes.ResultCode}({Res.common_ErrorCode}: {runRes.ResultErrorCodeDisplay})\r\n- {runRes.Reason}";
                                    LogUtil.AddLog(errorLog, LogType.ERROR);
                                    BeginInvoke(() =>
                                    {
                                        DialogManager.Alert(Overlay, errorLog);
                                    });
                                }

                                progress?.Report(Res.common_End ?? "");
                            }, "신청", new bool?(true), false, false);
                        }
                    }
                    else
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync("교체목록을 먼저 업로드하세요");
                    }

                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region OnApprove
        /// <summary>
        /// Enabled only for a non-empty list of requests. The count shown in the confirmation comes
        /// from the checked rows, while the list actually sent is the command parameter.
        /// </summary>
        private bool CanApprove(object? obj)
        {
            // check precondition
            IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>? memoItems = obj as IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>;
            if (memoItems != null && memoItems.IsNullOrEmpty() == false)
            {
                return true;
            }

            // return
            return false;
        }
        /// <summary>
        /// Approves the requests passed in the parameter. On success it broadcasts a reload for
        /// this menu, and on failure it alerts with the server's code and reason.
        /// </summary>
        private async void OnApprove(object? obj)
        {
            try
            {
                if (CanApprove(obj) == true)
                {
                    LogUtil.AddLog($"승인: obj={obj}");

                    IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>? installChangeRequestList = obj as IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>;

                    if (installChangeRequestList != null)
                    {
                        if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty() == true)
                        {
                            MainVM.ToastAsync(Res.common_NoSelectedItems);
                            return;
                        }

                        int targetCount = InstallChangeRequestListVM.CheckedRawItems.Count();
                        string msg = $"선택 요청: {targetCount}건";

                        var dialogRes = DialogManager.Confirm(Overlay, $"승인하시겠습니까?\r\n{msg}");
                        if (dialogRes == DialogReturnType.OK || dialogRes == DialogReturnType.YES)
                        {
                            await RunActionInProgressAsync(async (progress) =>
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                                progress?.Report(Res.common_Begin ?? "");

                                string? errorLog = null;
                                var queryResult = await MainVM.DataQueryyMeterUnitInstallChangeByApproveReject(installChangeRequestList, ReqTaskStatus.승인);
                                RunResult runRes = queryResult.QueryResult;
                                if (runRes.IsSuccess == true)
                                {
                                    IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>? successList = queryResult.ResultData!.SuccessList;
                                    IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>? failList = queryResult.ResultData!.FailList;

                                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                    if (failList.Any())
                                    {
                                        BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                    }

                                    var msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.계량기_설치변경요청관리_교체목록일괄등록 }.Distinct().ToList(), MenuType.계량기_설치변경요청관리_교체목록일괄등록);
                                    MessagingService.SendMessage(msg);
                                }
                                else
                                {
                                    errorLog = $"{queryResult.ErrorLog}\r\n- {runRes.ResultCode}({Res.common_ErrorCode}: {runRes.ResultErrorCodeDisplay})\r\n- {runRes.Reason}";
                                    LogUtil.AddLog(errorLog, LogType.ERROR);
                                    BeginInvoke(() =>
                                    {
                                        DialogManager.Alert(Overlay, errorLog);
                                    });
                                }

                                progress?.Report(Res.common_End ?? "");
                            }, "승인", new bool?(true), false, false);
                        }

                        return;
                    }

                    (ParentViewModel as IOverlay)?.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region OnReject
        private bool CanReject(object? obj)
        {
            // check precondition
            IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>? memoItems = obj as IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>;
            if (memoItems != null && memoItems.IsNullOrEmpty() == false)
            {
                return true;
            }

            // return
            return false;
        }
        /// <summary>
        /// Rejection asks for confirmation first, then for a reason in a separate dialog. Only an
        /// OK in that second dialog sends anything.
        /// </summary>
        private async void OnReject(object? obj)
        {
            try
            {
                if (CanReject(obj) == true)
                {
                    LogUtil.AddLog($"거절: obj={obj}");

                    IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>? installChangeRequestList = obj as IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>;

                    if (installChangeRequestList != null)
                    {
                        if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty() == true)
                        {
                            MainVM.ToastAsync(Res.common_NoSelectedItems);
                            return;
                        }

                        int targetCount = InstallChangeRequestListVM.CheckedRawItems.Count();
                        string msg = $"선택 요청: {targetCount}건";

                        var dialogRes = DialogManager.Confirm(Overlay, $"거절하시겠습니까?\r\n{msg}");
                        if (dialogRes == DialogReturnType.OK || dialogRes == DialogReturnType.YES)
                        {
                            var vm = new RegisterRejectReasonViewModel(this)
                            {
                                OkContents = Res.common_Save ?? "",
                            };
                            await Overlay.RequestMenu(MenuType.계량기_설치변경요청관리_거절사유등록, vm, true);

                            if (vm != null)
                            {
                                if (vm.IsOk == true)
                                {
                                    string reason = vm.Contents;
                                    LogUtil.AddLog("거절사유=" + reason);

                                    await RunActionInProgressAsync(async (progress) =>
                                    {
                                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                                        progress?.Report(Res.common_Begin ?? "");

                                        string? errorLog = null;
                                        // The reason typed by the user is sent along with the
                                        // Rejected status.
                                        var queryResult = await MainVM.DataQueryyMeterUnitInstallChangeByApproveReject(installChangeRequestList, ReqTaskStatus.거절, reason);
                                        RunResult runRes = queryResult.QueryResult;
                                        if (runRes.IsSuccess == true)
                                        {
                                            IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>? successList = queryResult.ResultData!.SuccessList;
                                            IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel>? failList = queryResult.ResultData!.FailList;

                                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                            if (failList.Any())
                                            {
                                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                            }

                                            var msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.계량기_설치변경요청관리_교체목록일괄등록 }.Distinct().ToList(), MenuType.계량기_설치변경요청관리_교체목록일괄등록);
                                            MessagingService.SendMessage(msg);
                                        }
                                        else
                                        {
                                            errorLog = $"{queryResult.ErrorLog}\r\n- {runRes.ResultCode}({Res.common_ErrorCode}: {runRes.ResultErrorCodeDisplay})\r\n- {runRes.Reason}";
                                            LogUtil.AddLog(errorLog, LogType.ERROR);
                                            BeginInvoke(() =>
                                            {
                                                DialogManager.Alert(Overlay, errorLog);
                                            });
                                        }

                                        progress?.Report(Res.common_End ?? "");
                                    }, "승인", new bool?(true), false, false);
                                    return;
                                }
                                else
                                {
                                    LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                                }
                            }
                        }

                        return;
                    }

                    (ParentViewModel as IOverlay)?.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region OnFormDownload
        private bool CanFormDownload(object? obj)
        {
            // check precondition

            // return
            return true;
        }
        /// <summary>
        /// Copies the site's template from the local Data folder to the chosen path and overwrites
        /// any existing file there. Cancelling the save dialog shows a save-failed alert.
        /// </summary>
        private async void OnFormDownload(object? obj)
        {
            try
            {
                if (CanFormDownload(obj) == true)
                {
                    LogUtil.AddLog($"서식 다운로드: obj={obj}");

                    string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                    string? saveFileName = UtilUI.SaveFileDialog(Res.common_SelectFile, desktop, "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls", "계량기 교체목록 일괄 업로드.xlsx");
                    if (saveFileName.IsNullOrEmpty() == true)
                    {
                        DialogManager.Alert(Overlay, Res.common_FileSaveFailed);
                        return;
                    }

                    string site = CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) ?? "";
                    // These two sites use the template folder named "고양" instead of their own
                    // short name.
                    if (CustomerSite == ServerCode.고양_외부 || CustomerSite == ServerCode.고양_DMZ)
                    {
                        site = "고양";
                    }

                    // The relative path resolves against the process working directory.
                    string sourceFile = Path.Combine(@"Data\서식\계량기교체\", site, "계량기 교체목록 일괄 업로드.xlsx");

                    if (string.IsNullOrWhiteSpace(sourceFile) == true || File.Exists(sourceFile) != true)
                    {
                        DialogManager.Alert(Overlay, $"서식이 없습니다: {sourceFile}");
                        return;
                    }

                    File.Copy(sourceFile, saveFileName, true);

                    (ParentViewModel as IOverlay)?.ToastAsync($"서식이 다운로드되었습니다! {saveFileName}");

                    var dialogRes = (ParentViewModel as IOverlay)?.Confirm($"서식이 다운로드되었습니다!\r\n바로 열어보시겠습니까?");
                    if (dialogRes == DialogReturnType.OK || dialogRes == DialogReturnType.YES)
                    {
                        Util.OpenUrl(saveFileName);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region OnTargetUpload
        private bool CanTargetUpload(object? obj)
        {
            // check precondition

            // return
            return true;
        }
        /// <summary>
        /// The previous path is cleared first, so a cancelled dialog leaves no path behind from an
        /// earlier upload. Only the first selected file is used.
        /// </summary>
        private async void OnTargetUpload(object? obj)
        {
            try
            {
                if (CanTargetUpload(obj) == true)
                {
                    LogUtil.AddLog($"교체목록 업로드: obj={obj}");

                    SelectedExcelFilePath = null;

                    string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                    var files = UtilUI.OpenFileDialog(Res.common_SelectFile, desktop, "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls", false);
                    if (files.IsNullOrEmpty() == true)
                    {
                        DialogManager.Alert(Overlay!, Res.common_NoSelectedFiles);
                        return;
                    }

                    SelectedExcelFilePath = files.First();

                    await UploadAsync(SelectedExcelFilePath);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region OnVerifyResultDownload
        /// <summary>
        /// Also re-evaluated whenever IsUploadFinished changes.
        /// </summary>
        private bool CanVerifyResultDownload(object? obj)
        {
            if (IsUploadFinished == true && UploadResultInfo != null)
            {
                return true;
            }

            return false;
        }
        private async void OnVerifyResultDownload(object? obj)
        {
            try
            {
                if (CanVerifyResultDownload(obj) == true)
                {
                    LogUtil.AddLog($"검증결과 다운로드: obj={obj}");

                    // Both the old and new results are required, because the export writes one
                    // column for each.
                    if (IsUploadFinished == false || UploadResultInfo == null || UploadResultInfo.OldVerificationResult == null || UploadResultInfo.NewVerificationResult == null)
                    {
                        DialogManager.Alert(Overlay, Res.common_ResultNotExists);
                        return;
                    }

                    string dateStr = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string fn = $"계량기 교체 목록 검증결과 @ {dateStr}";
                    string saveFileType = $"계량기 교체 목록 검증결과";

                    if (string.IsNullOrWhiteSpace(SelectedExcelFilePath))
                    {
                        DialogManager.Alert(Overlay, "업로드 파일이 없습니다!");
                        return;
                    }

                    string? initDir = Path.GetDirectoryName(SelectedExcelFilePath);
                    string? fileName = Path.GetFileNameWithoutExtension(SelectedExcelFilePath);
                    saveFileType = $"{saveFileType}({fileName})";

                    // The dialog starts in the uploaded file's folder and suggests a name
                    // containing the uploaded file's name.
                    string? saveFileName = UtilUI.SaveFileDialog(fn, initDir, "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls", saveFileType);
                    if (saveFileName.IsNullOrEmpty() == true)
                    {
                        DialogManager.Alert(Overlay, Res.common_FileSaveFailed);
                        return;
                    }

                    await ExcelExportAsync(saveFileName);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region OnTargetUploadHistory
        private bool CanTargetUploadHistory(object? obj)
        {
            // check precondition

            // return
            return true;
        }
        private async void OnTargetUploadHistory(object? obj)
        {
            try
            {
                if (CanTargetUploadHistory(obj) == true)
                {
                    LogUtil.AddLog($"업로드 이력조회: obj={obj}");

                    var queryParamVM = new InstallChangeManagementByBatchUploadQueryParameterDtoViewModel(null);
                    await Overlay.RequestMenu(MenuType.계량기_설치변경요청관리_교체목록일괄등록_업로드이력, null, false, null, default, queryParamVM);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #endregion

        #region ManualView
        public override bool CanManualView(object? obj)
        {
            return base.CanManualView(obj);
        } 
        public override void OnManualView(object? obj)
        {
            base.OnManualView(obj);
            _ = Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, default, ManualLinkUrl);
        }
        #endregion

        #region Load
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// An incoming query parameter copies the task type, project, selected base customer and
        /// the three auto-approval flags into this screen before querying. Without one, the query
        /// runs with the current parameters.
        /// </summary>
        public async override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            var inputParam = loadParam as MeterUnitInstallChangeManagementQueryParameterDtoViewModel;

            if (inputParam != null)
            {
                LogUtil.AddLog($"메뉴 초기 진입");

                QueryParameterVM.TaskType = inputParam.TaskType;
                QueryParameterVM.ProjectId = inputParam.ProjectId;

                BaseSuyonggaSearchVM.ProjectId = inputParam.ProjectId;
                TargetSuyonggaSearchVM.ProjectId = inputParam.ProjectId;

                if (inputParam.SelectedBaseSuyongga != null)
                {
                    BaseSuyonggaSearchVM.SelectedSuyongga = inputParam.SelectedBaseSuyongga;
                }

                QueryParameterVM.IsAutoAuthSelectedByTransfer = inputParam.IsAutoAuthSelectedByTransfer;
                QueryParameterVM.IsAutoAuthSelectedByCancel = inputParam.IsAutoAuthSelectedByCancel;
                QueryParameterVM.IsAutoAuthSelectedByBatchRegister = inputParam.IsAutoAuthSelectedByBatchRegister;

                await QueryAsync(QueryParameterVM);
            }
            else
            {
                await QueryAsync(QueryParameterVM);
            }

            if (string.IsNullOrWhiteSpace(LogStr) == false)
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
                return;
            }
        }
        public async override Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }
        #endregion

        #region Messaging
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;

            // A reload is triggered only when the message targets this menu. Other screens' reload
            // messages are ignored.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                if (message != null && message.TargetList.Contains(MenuType.계량기_설치변경요청관리_교체목록일괄등록))
                {
                    await ReLoadAsync(caller: "InitMessaging");
                }
            });
        }
        #endregion

        #region Close  
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        } 
        #endregion

        #region Destroy
        /// <summary>
        /// Dispose runs before the base teardown so handlers and messages are released first.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Handlers are removed while the child view models are still referenced, and only then are
        /// those references cleared. The message registration is dropped last so no reload arrives
        /// after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (BaseSuyonggaSearchVM is not null)
                    {
                        WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.RemoveHandler(BaseSuyonggaSearchVM, "DataItemSelected", DataItemSelected);
                        BaseSuyonggaSearchVM?.Dispose();
                        BaseSuyonggaSearchVM = null!;
                    }

                    if (TargetSuyonggaSearchVM is not null)
                    {
                        WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.RemoveHandler(TargetSuyonggaSearchVM, "DataItemSelected", DataItemSelectedByTargetSuyonggaSearch);
                        TargetSuyonggaSearchVM?.Dispose();
                        TargetSuyonggaSearchVM = null!;
                    }

                    if (InstallChangeRequestListVM is not null)
                    {
                        WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, RunResultEventArgs>.RemoveHandler(InstallChangeRequestListVM, "RunCompleted", RunCompleted);
                        WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, EventArgs>.RemoveHandler(InstallChangeRequestListVM, "ItemsLoaded", ItemsLoaded);
                        WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "ItemCollectionChanged", ItemCollectionChanged);
                        WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "ItemSelectionChanged", ItemSelectionChanged);
                        WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "ItemCheckedChanged", ItemCheckedChanged);
                        WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(InstallChangeRequestListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                        WeakEventManager<ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(InstallChangeRequestListVM, "CellDoubleClick", CellDoubleClick);
                    }
                    ColumnSelectorVM = null!;
                    InstallChangeRequestListVM = null!;
                    SelectedInstallChangeRequest?.Dispose();
                    SelectedInstallChangeRequest = null;

                    LastPageQueryParam = null;
                    CommonCodeByInstallCancelReasonList = null;
                    SelectedCommonCodeByInstallCancelReason = null;

                    if (QueryParameterVM is not null)
                    {
                        QueryParameterVM = null!;
                    }

                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this); //need run-time data change message
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region  Async Method
        /// <summary>
        /// Only a MeterUnitInstallChangeManagementQueryParameterDtoViewModel is accepted. Any other
        /// type adds a type-mismatch line to LogStr and is shown as an alert. LogStr and IsBusy are
        /// reset in finally whatever the outcome.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is MeterUnitInstallChangeManagementQueryParameterDtoViewModel currentQueryParam)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        if(InstallChangeRequestListVM != null)
                        {
                            var currentPageIndex = InstallChangeRequestListVM.CurrentPageIndex;
                            var totalPagesCount = InstallChangeRequestListVM.TotalPagesCount;
                            var lastQueryParam = InstallChangeRequestListVM.PageQueryDelegateParameter;
                        }

                        // A query always restarts at page 1 with 100 rows per page. The parameter
                        // is kept in LastPageQueryParam.
                        var queryParamVM = new PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false
                        };
                        LastPageQueryParam = queryParamVM;

                        // The page query command is executed off the UI thread.
                        await Task.Run(() =>
                        {
                            InstallChangeRequestListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery, new bool?(true), false, false);
                }
                else
                {
                    string errorLog = $"loadParam type mismatch: {loadParam}"; ;

                    if (string.IsNullOrWhiteSpace(LogStr) == true)
                    {
                        LogStr = errorLog ?? "";
                    }
                    else
                    {
                        // When LogStr already holds a message, the new one is appended with a
                        // separator so both are shown.
                        LogStr += "\r\n---------------\r\n" + errorLog;
                    }
                }

                if (string.IsNullOrWhiteSpace(LogStr) == false)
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
        /// Reads the chosen workbook from sheet 1, converts each row for the current site, and
        /// sends both the rows and the raw file bytes to the server for validation. Any message
        /// left in LogStr becomes an alert, and LogStr is cleared in finally (a call rejected as busy
        /// restores the running upload's LogStr).
        /// </summary>
        public async Task UploadAsync(string filePath)
        {
            bool rejectedAsBusy = false;
            string? priorLogStr = null;
            try
            {
                string? errorLog = null;

                // A second upload while one is running is refused through LogStr instead of
                // running concurrently.
                if (IsBusy == true)
                {
                    rejectedAsBusy = true;
                    priorLogStr = LogStr;
                    LogStr = Res.common_IsBusy ?? "";
                }
                else if (string.IsNullOrWhiteSpace(filePath) == true)
                {
                    LogStr = Res.common_NullOrEmptyValue ?? "";
                }
                else if (File.Exists(filePath) != true)
                {
                    LogStr = Res.common_FileNotExists ?? "";
                }
                else
                {
                    IsBusy = true;

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        // This start row depends on the site's template layout. It is 4 by
                        // default, 2 for "부천", "구리" and "시흥", and 8 for "인천". ExcelExportAsync
                        // repeats the same table, so change both together.
                        int startRowIndex = 4;

                        if(MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "부천" ||
                           MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "구리" ||
                           MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "시흥")
                        {
                            startRowIndex = 2;
                        }
                        else if(MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "인천")
                        {
                            startRowIndex = 7 + 1;//AMI_MADN_NO 컬럼은 제외.
                        }

                        DataTable? dt = UtilExcel.ReadExcelToDataTable(filePath, 1, startRowIndex, false);
                        if (dt == null)
                        {
                            LogStr = Res.common_ExcelReadFailed;
                        }
                        else
                        {
                            var uploadRowCollection = new List<MeterUnitChangeUploadRowDtoViewModel>();
                            var rows = dt.Rows;
                            int rowCount = rows.Count;
                            int skipRowCount = 0;
                            foreach (DataRow row in rows)
                            {
                                MeterUnitChangeUploadRowDtoViewModel meterUnitChangeByBatchUpload = new MeterUnitChangeUploadRowDtoViewModel(null);
                                // Rows the site converter cannot turn into a row DTO are counted
                                // as skipped and left out. They are not sent to the server.
                                var meterUnit = row.ToQuarelixBasicMeterUnitExcelUploadType(MainVM.CustomerSite);
                                if (meterUnit != null)
                                {
                                    uploadRowCollection.Add(meterUnit);
                                }
                                else
                                {
                                    skipRowCount++;
                                }
                            }

                            // If no row converts, nothing is sent and the previous upload result
                            // is left as it was.
                            if (uploadRowCollection.IsNullOrEmpty() == true)
                            {
                                LogStr = "유효한 레코드가 없습니다!";
                            }
                            else
                            {
                                // The raw rows are kept so the validation-result download can
                                // later check that an upload exists.
                                this.UploadExcelDataRows = rows;

                                string uploadFileName = System.IO.Path.GetFileName(filePath);
                                byte[] uploadData = UtilExcel.FileToByteArray(filePath);
                                if (string.IsNullOrWhiteSpace(uploadFileName) == true || uploadData.IsNullOrEmpty() == true)
                                {
                                    LogStr = $"fileNameByBatchUpload is NULL or fileDataByBatchUpload is NULL:" +
                                                        $"fileNameByBatchUpload={uploadFileName} / fileDataByBatchUpload={uploadData?.Length ?? 0}";
                                }
                                else
                                {
                                    var queryParamVM = new MeterUnitInstallChangeManagementQueryParameterDtoViewModel(null)
                                    {
                                        FileTypeByBatchUpload = AttatchedFileType.EXCEL,
                                        FileNameByBatchUpload = uploadFileName,
                                        FileDataByBatchUpload = uploadData,

                                        UploadRowListByBatchUpload = uploadRowCollection
                                    };
                                    var queryResult = await MainVM.DataQueryMeterUnitInstallChangeByBatchUpload(queryParamVM);
                                    RunResult runRes = queryResult.QueryResult;
                                    if (runRes.IsSuccess == true)
                                    {
                                        // UploadResultInfo is set before IsUploadFinished. The
                                        // IsUploadFinished setter then refreshes the download
                                        // command's CanExecute and IsRequestEnable, and by that
                                        // point a result is already present.
                                        UploadResultInfo = queryResult.ResultData;
                                        IsUploadFinished = true;
                                    }
                                    else
                                    {
                                        // On failure the previous result and rows are cleared, so
                                        // neither the request nor the result download can use
                                        // stale data.
                                        IsUploadFinished = false;
                                        UploadResultInfo = null;
                                        UploadExcelDataRows = null;

                                        errorLog = queryResult.ErrorLog;
                                        // The server's own error log, when present, leads the
                                        // message, and the result code and reason are appended
                                        // after it.
                                        if (string.IsNullOrWhiteSpace(errorLog) == true)
                                        {
                                            errorLog = $"{errorLog}\r\n- {runRes.ResultCode}({Res.common_ErrorCode}: {runRes.ResultErrorCodeDisplay})\r\n- {runRes.Reason}";
                                        }
                                        else
                                        {
                                            errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {runRes.ResultCode}({Res.common_ErrorCode}: {runRes.ResultErrorCodeDisplay})\r\n- {runRes.Reason}";
                                        }
                                    }

                                    LogStr = errorLog;
                                }
                            }
                        }

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery, new bool?(true), false, false);
                }

                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    if (!rejectedAsBusy) IsBusy = false;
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
                LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) IsBusy = false;
            }
        }
        /// <summary>
        /// Writes the old and new validation results back into a copy of the uploaded workbook. It
        /// needs UploadExcelDataRows and UploadResultInfo from a successful UploadAsync. Any
        /// message left in LogStr is shown as an alert, and LogStr is cleared in finally (a call
        /// rejected as busy restores the running call's LogStr).
        /// </summary>
        public async Task ExcelExportAsync(string filePath)
        {
            bool rejectedAsBusy = false;
            string? priorLogStr = null;
            try
            {
                string? errorLog = null;

                if (IsBusy == true)
                {
                    rejectedAsBusy = true;
                    priorLogStr = LogStr;
                    LogStr = Res.common_IsBusy ?? "";
                }
                else if (string.IsNullOrWhiteSpace(filePath) == true)
                {
                    LogStr = Res.common_NullOrEmptyValue ?? "";
                }
                else
                {
                    IsBusy = true;

                    await (ParentViewModel as IOverlay)?.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        if (UploadExcelDataRows != null)
                        {
                            int uploadRowsCount = UploadExcelDataRows.Count;
                            var originalValidationResult = UploadResultInfo!.OldVerificationResult;
                            var newValidationResult = UploadResultInfo!.NewVerificationResult;
                            var resultList = UploadResultInfo!.MeterUnitChangeUploadRowResultList;
                            if (resultList.IsNullOrEmpty() == true)
                            {
                                errorLog = "검증결과 정보가 없습니다!";
                            }
                            else
                            {
                                // The first element of each list is its header text, and the
                                // per-row statuses follow in resultList order.
                                List<string?> metaList1 = new List<string?>()
                                {
                                    "기존 검증결과"
                                };

                                // If the status list is empty, the workbook still gets a column
                                // holding only its header, and the user is told by toast.
                                var values1 = resultList.Select(i => i.OldValidStatus.GetDisplayAttributeInfo());
                                if (values1.IsNullOrEmpty() == true)
                                {
                                    string str = "기존 검증결과 목록이 없습니다!";
                                    LogUtil.AddLog(str, LogType.ERROR);
                                    Overlay.ToastAsync(str);
                                }
                                else
                                {
                                    metaList1.AddRange(values1);
                                }

                                List<string?> metaList2 = new List<string?>()
                                {
                                    "신규 검증결과"
                                };

                                var values2 = resultList.Select(i => i.NewValidStatus.GetDisplayAttributeInfo());
                                if (values2.IsNullOrEmpty() == true)
                                {
                                    string str = "신규 검증결과 목록이 없습니다!";
                                    LogUtil.AddLog(str, LogType.ERROR);
                                    Overlay.ToastAsync(str);
                                }
                                else
                                {
                                    metaList2.AddRange(values2);
                                }

                                // The base row offset must match the one UploadAsync used to read
                                // the same file. Otherwise the result values land beside the wrong
                                // rows.
                                int startRowIndex = 4;
                                if (MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "부천" ||
                                   MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "구리" ||
                                   MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "시흥")
                                {
                                    startRowIndex = 2;
                                }
                                else if (MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "인천")
                                {
                                    startRowIndex = 7+1;//AMI_MADN_NO 컬럼은 제외.
                                }
                                // The old-result column goes one past the base offset, and the
                                // new-result column goes one further. Example: the default 4 gives
                                // 5 and 6, and the "인천" value 8 gives 9 and 10.
                                startRowIndex = startRowIndex + 1;
                                List<(int cellStartIndex, IEnumerable<string?> metaData)> dataToFill = new List<(int cellStartIndex, IEnumerable<string?> metaData)>()
                                {
                                    new(startRowIndex, metaList1),
                                    new(startRowIndex = startRowIndex + 1, metaList2)
                                };
                                bool fileSave = UtilExcel.ResultExcelDown(SelectedExcelFilePath!, filePath!, dataToFill);
                                if (fileSave != true)
                                {
                                    errorLog = Res.common_FileSaveFailed;
                                }
                            }
                        }
                        else
                        {
                            errorLog = "UploadExcelDataRows is NULL";
                        }

                        LogStr = errorLog;
                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_FileSave, new bool?(true), false, false);
                }

                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    if (!rejectedAsBusy) IsBusy = false;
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
                LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) IsBusy = false;
            }
        }
        #endregion

        #region Other Method
        /// <summary>
        /// Builds the column picker from the app config entry for this target. The initial check
        /// state comes from each entry's IsSelected flag. If anything fails, an empty list is
        /// returned instead of an exception.
        /// </summary>
        public ItemsControlViewModel<object?, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                ItemsControlViewModel<object?, DataColumnItem> listVM = new ItemsControlViewModel<object?, DataColumnItem>(null);
                listVM = new ItemsControlViewModel<object?, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (DataColumnItem item) => { return item.ColumnName; },
                    GetItemCategoryDelegate = (DataColumnItem item) => { return item.ColumnGroup; }
                };

                listVM.Filter = delegate (DataColumnItem item)
                {
                    if (item != null)
                    {

                        if (string.IsNullOrWhiteSpace(listVM.SearchKeyword))
                        {
                            return true;
                        }
                        else
                        {
                            string filter = listVM.SearchKeyword;
                            filter = filter.ToLower();

                            string itemName = item.ColumnName.ToLower();
                            string itemGroup = item.ColumnGroup.ToLower();

                            // The search matches the column name only, not its group.
                            return itemName.Contains(filter);
                        }
                    }
                    else
                    {
                        return true;
                    }
                };
                listVM.InitiaizeVM();
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    // Any check change writes the selection back into the shared config list.
                    // Columns marked IsFixedSelected stay selected whatever is checked.
                    CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();
                    var allFilterItems = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];

                    foreach (var allItem in allFilterItems)
                    {
                        if (allItem.IsFixedSelected == true || CheckedDataGridColumnTypeList.Contains(allItem.ColumnType))
                        {
                            allItem.IsSelected = true;
                        }
                        else
                        {
                            allItem.IsSelected = false;
                        }
                    }

                    var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                    var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");

                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(false, ",", 1, "항목");
                };

                var dataGridColumnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (dataGridColumnFilterList.IsNullOrEmpty() == false)
                {
                    listVM.LoadData(dataGridColumnFilterList);

                    foreach (var item in listVM.Items)
                    {
                        foreach (var i2 in dataGridColumnFilterList)
                        {
                            if (i2.ColumnType == item.Payload.ColumnType)
                            {
                                // The config flag and the list item's flag are set together so the
                                // two start out matching.
                                item.Payload.IsSelected = item.IsSelected = i2.IsSelected;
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
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return new ItemsControlViewModel<object?, DataColumnItem>(null);
            }
        }
        #endregion

        #region Event Method
        /// <summary>
        /// Each new base customer selection issues a fresh maintenance key for the old side.
        /// </summary>
        private void DataItemSelected(object? sender, DataItemSelectedEventArgs e)
        {
            if (QueryParameterVM != null)
            {
                QueryParameterVM.SelectedBaseSuyongga = BaseSuyonggaSearchVM.SelectedSuyongga;
                if (BaseSuyonggaSearchVM.SelectedSuyongga != null)
                {
                    RequestRmUnitMaintenance.OriSuyPkMain = QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.SuyPkMain;
                    RequestRmUnitMaintenance.OriMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                }
            }
        }
        /// <summary>
        /// Each target customer selection likewise issues a fresh key for the new side.
        /// </summary>
        private void DataItemSelectedByTargetSuyonggaSearch(object? sender, DataItemSelectedEventArgs e)
        {
            if (QueryParameterVM != null)
            {
                QueryParameterVM.SelectedTargetSuyongga = TargetSuyonggaSearchVM.SelectedSuyongga;
                if (TargetSuyonggaSearchVM.SelectedSuyongga != null)
                {
                    RequestRmUnitMaintenance.TgtSuyPkMain = QueryParameterVM.SelectedTargetSuyongga.SuyonggaInfo.SuyPkMain;
                    RequestRmUnitMaintenance.TgtMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                }
            }
        }


        /// <summary>
        /// Only failures are surfaced, as an alert posted to the UI thread. Success needs no action
        /// here.
        /// </summary>
        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            RunResult runRes = e.RunResult;
            if (runRes.IsSuccess == false)
            {
                string? errLog = null;
                errLog = runRes.Reason;

                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
                return;
            }
        }
        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {InstallChangeRequestListVM!.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (InstallChangeRequestListVM != null)
            {
                int loadedItemsCount = InstallChangeRequestListVM.Items.Count();
                // The last page parameter is updated only when the list reports one, so a null
                // leaves the previous value in place.
                if (InstallChangeRequestListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = InstallChangeRequestListVM.PageQueryDelegateParameter;
                }

                if (InstallChangeRequestListVM.Items.IsNullOrEmpty() == false)
                {
                    if (InstallChangeRequestListVM.Items.Count() > 0)
                    {
                        var sample = InstallChangeRequestListVM.Items;
                        foreach (var item in InstallChangeRequestListVM.Items)
                        {
                        }
                    }
                }

                InstallChangeRequestListVM.PaginationInfo = $"신규 데이터 로드: {loadedItemsCount}항목 / {(InstallChangeRequestListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }
        private void ItemCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            var view = InstallChangeRequestListVM!.ItemCollectionView;
            if (view != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {view.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                {
                    var loaded = InstallChangeRequestListVM.IsLoaded;
                }
            }
        }
        /// <summary>
        /// The first item of the change becomes the current request. An empty change leaves the
        /// current one unchanged.
        /// </summary>
        private void ItemSelectionChanged(object? sender, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {InstallChangeRequestListVM!.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var aFirst = e.Items.FirstOrDefault();
            if (aFirst != null)
            {
                InstallChangeRequestListVM.PaginationInfo = $"{aFirst.Payload.MeterMaintenanceKey}/{aFirst.Payload.TaskType}";
                SelectedInstallChangeRequest = aFirst.Payload;
            }
        }
        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            string taskTypes = InstallChangeRequestListVM.CheckedItems.Select(i => i.Payload.TaskType).AggregatedPrint(false, ",", 1, "항목");


            InstallChangeRequestListVM.PaginationInfo = $"{taskTypes}";
        }
        private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {InstallChangeRequestListVM!.SelectionMode} / {InstallChangeRequestListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int dispIndex = -1;
            bool frozen = false;
            string? displayedName = null;
            SelectableItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>? selectedRowItem = null;
            var first = InstallChangeRequestListVM.CurrentCell;
            if (first.IsValid)
            {
                var column = first.Column;
                selectedRowItem = first.Item as SelectableItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>;

                frozen = column.IsFrozen;
                dispIndex = column.DisplayIndex;
                displayedName = column.Header?.ToString() ?? "TemplateCol";
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={dispIndex} / displanName={displayedName} / isFrozen={frozen}");
            }

            // The current cell decides the selected request only in cell selection mode. In row
            // mode, ItemSelectionChanged sets it.
            if (InstallChangeRequestListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedInstallChangeRequest = selectedRowItem?.Payload;
            }
        }
        private async void CellDoubleClick(object? sender, ItemsControlViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel, HistoryByMeterUnitInstallMaintenanceDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {InstallChangeRequestListVM!.SelectionMode} / {InstallChangeRequestListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            HistoryByMeterUnitInstallMaintenanceDtoViewModel doubleClickedItem = e.RowItem;
            var first = e.Cells.FirstOrDefault();
            // Only a valid cell's column is inspected. The row item is logged either way.
            if (first.IsValid)
            {
                var column = first.Column;

                bool frozen = column.IsFrozen;
                int dispIndex = column.DisplayIndex;
                string? displayedName = column.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={dispIndex} / displanName={displayedName} / isFrozen={frozen}");

                if (column is DataGridBindingTemplateColumn c2)
                {
                    if (AttachedProperties.GetIsDynamicallyGenerated(c2) == true)
                    {
                        string debugName = displayedName ?? "";
                        LogUtil.AddLog($"동적생성컬럼: {debugName}");

                        _ = c2.BindingPath;
                        if (c2.BindingExp is BindingExpression be)
                        {
                            var target = be.Target;
                            var d2 = be.DataItem;
                            var s2 = be.ResolvedSource;
                            var p2 = be.ResolvedSourcePropertyName;
                            if (target is FrameworkElement fe)
                            {
                                var dc = fe.DataContext;
                            }
                        }
                    }
                }
            }

            if (doubleClickedItem != null)
            {
                LogUtil.AddLog("Selected RowItem By DoubleClick:  MeterMaintenanceKey=" + doubleClickedItem?.MeterMaintenanceKey);
            }
        }

        private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
        {
        }

        #endregion
    }
}
