using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using EldaVio;
using PellaRen;
using MelvaNex;
using ObvoTo;
using System.Windows.Data;

namespace NorveVio
{
    /// <summary>
    /// Screen model for requesting an install exchange between a base (source) site and a target
    /// site, and for approving or rejecting the requests listed below it. The request button
    /// follows IsRequestEnable, which is recomputed from the validity flags each time either site
    /// selection changes.
    /// </summary>
    public class InstallChangeReqestManagementByInstallExchangeViewModel
        : DialogViewModel
    {
        #region 변수
        private IEnumerable<ProjectInfoDtoViewModel> _projectList = Enumerable.Empty<ProjectInfoDtoViewModel>();
        private ServerCode _customerSite;
        private string _customerSiteName;
        private ProjectInfoDtoViewModel _selectedProject;
        private SuyonggaSearchViewModel _baseSuyonggaSearchVM;
        private SuyonggaSearchViewModel _targetSuyonggaSearchVM;
        private bool _isBaseTargetSuyonggaEqual;
        private bool _isBaseSuyonggaValidByBuildStatus;
        private bool? _isBaseSuyonggaInstalled;
        /// <summary>
        /// Starts true so that an empty base selection does not block the request through this flag
        /// alone. The target flag below starts false, so the request stays disabled until a valid
        /// target is picked.
        /// </summary>
        private bool _isBaseSuyonggaValidByCaliCodeAndMeterType = true;
        private bool _isTargetSuyonggaValidByBuildStatus;
        private bool? _isTargetSuyonggaInstalled;
        /// <summary>
        /// Starts false: with no target chosen, IsRequestEnable returns false through its second
        /// check.
        /// </summary>
        private bool _isTargetSuyonggaValidByCaliCodeAndMeterType;
        private string _baseTargetSuyonggaInvalidMessage;
        private bool _isRequestEnable;
        private bool _isAutoAuthSelected;
        /// <summary>
        /// The three "include" options start checked. OnRequest refuses to submit when all three
        /// are cleared, so at least one must stay on.
        /// </summary>
        private bool _isIncludeRemoteUnitInfo = true;
        private bool _isIncludeInstallPhotos = true;
        private bool _isIncludeRegulerMeteringValues = true;
        /// <summary>
        /// Not part of the "at least one" rule in OnRequest and not sent as a transfer flag. It
        /// only adds text to the confirmation message.
        /// </summary>
        private bool _isIncludeMeteringHistory;
        private HistoryByRmUnitMaintenanceDtoViewModel _requestRmUnitMaintenance;
        private InstallChangeManagementQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// Export rows built by OnExcelExport. Each row maps column header to cell text. The list
        /// is replaced at the start of every export, so rows never carry over from an earlier run.
        /// </summary>
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        private ColumnSelectorViewModel _columnSelectorVM;
        private bool _columnSelectorVisible;
        private bool _showBookMarkGroupPopup;
        private bool _hasOnlyRemoveItems;
        private IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        private IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        private bool _isExcelExportEnabled = true;
        private bool _isShowMemoEnabled;
        private bool _isRegisterMemoEnabled;
        private bool _isMeterHistoryByDayEnabled;
        private bool _isRegisterASEnabled;
        private bool _isRequestAreaVisible = true;
        private bool _isUseApproveAndReject;

        private ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel> _installChangeRequestListVM;
        private HistoryByRmUnitMaintenanceDtoViewModel _selectedInstallChangeRequest;
        private PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel> _lastPageQueryParam;
        private ItemsControlViewModel<Object, DataColumnItem> _dataGridColumnFilterListVM;
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        #endregion
        #region 생성자
        /// <summary>
        /// The wiring order matters. Both site searches and the request list are created and
        /// subscribed before any load runs, so their first events already reach the handlers below.
        /// </summary>
        public InstallChangeReqestManagementByInstallExchangeViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "설치변경요청관리 - 설치맞교환 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            CustomerSite = MainVM.CustomerSite;
            CustomerSiteName = MainVM.CustomerSiteName;

            // The query parameter shares this screen's Query and ExcelExport commands, so the
            // filter panel's buttons run the same code as this screen's own buttons.
            QueryParameterVM = new InstallChangeManagementQueryParameterDtoViewModel(this)
            { QueryCommand = QueryCommand, ExcelExportCommand = ExcelExportCommand };
            QueryParameterVM.QueryFilterVM.MoreFilterHeight = 460;
            // Template for the next submission. OnRequest sets the type, status and requester
            // again just before sending, so these values are only the starting state.
            RequestRmUnitMaintenance = new HistoryByRmUnitMaintenanceDtoViewModel(this)
            {
                TaskType = TaskType.설치맞교환,
                TaskStatus = ReqTaskStatus.요청,
                ReqUserSeqId = UserInfo.UserSeqId,
                ReqUserInfo = UserInfo
            };
            BaseSuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, false)
            {
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = true,
                LayoutType = ControlLayoutType.HORIZONTAL,
                Title = "기준\r\n수용가",
                IsBorderVisible = true,
                IsResultViewVisible = true
            };
            // Weak subscriptions, so the search view models do not keep this screen alive. Dispose
            // removes them explicitly as well.
            WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>
                .AddHandler(BaseSuyonggaSearchVM, nameof(SuyonggaSearchViewModel.DataItemSelected), DataItemSelected);
            TargetSuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, false)
            {
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = false,
                LayoutType = ControlLayoutType.HORIZONTAL,
                Title = "대상\r\n수용가",
                IsBorderVisible = true,
                IsResultViewVisible = true,
                IsActive = true,
                IsAllFaucetTargetedVisible = true
            };
            // Users with the AS company role never see the "all faucets" option on the target
            // search.
            if (UserInfo.AsCompanyRole)
            {
                TargetSuyonggaSearchVM.IsAllFaucetTargetedVisible = false;
            }
            WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>
                .AddHandler(TargetSuyonggaSearchVM, nameof(SuyonggaSearchViewModel.DataItemSelected), DataItemSelectedByTargetSuyonggaSearch);

            IsMeterHistoryByDayEnabled = true;
            IsRegisterMemoEnabled = true;
            IsShowMemoEnabled = true;
            IsRegisterASEnabled = true;

            // Turned off here even though the field starts true, so Excel export starts disabled.
            IsExcelExportEnabled = false;
            if (InstallChangeRequestListVM == null)
            {
                InstallChangeRequestListVM = new ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>(this.ParentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item => item.RmMaintenanceKey,
                    GetItemCategoryDelegate = item => item.RmMaintenanceKey ?? "",
                    PageQueryDelegate = MainVM.DataQueryInstallChangeByRequestManagementList
                };
                // Case-insensitive substring match on the maintenance key. A blank keyword, a
                // non-string keyword or a non-request row always passes the filter.
                InstallChangeRequestListVM.Filter = (obj) => {
                    if (obj is HistoryByRmUnitMaintenanceDtoViewModel item)
                    {
                        if (InstallChangeRequestListVM.SearchKeyword is string strFilter)
                        {
                            if (string.IsNullOrWhiteSpace(strFilter))
                                return true;
                            else
                            {
                                strFilter = strFilter.ToLower();
                                return (item.RmMaintenanceKey ?? "").ToLower().Contains(strFilter);
                            }
                        }
                    }
                    return true;
                };
                InstallChangeRequestListVM.InitiaizeVM();
                // Not awaited. The list starts loading while construction continues, and
                // QueryAsync later issues the real page query.
                InstallChangeRequestListVM.LoadAsync();
                InstallChangeRequestListVM.ShowMemoCommand = ShowMemoCommand;

                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, RunResultEventArgs>
                    .AddHandler(InstallChangeRequestListVM, nameof(ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, EventArgs>
                    .AddHandler(InstallChangeRequestListVM, nameof(ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, NotifyCollectionChangedEventArgs>
                    .AddHandler(InstallChangeRequestListVM, nameof(ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemCollectionChanged), ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(InstallChangeRequestListVM, nameof(ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(InstallChangeRequestListVM, nameof(ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemCheckedChanged), ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>
                    .AddHandler(InstallChangeRequestListVM, nameof(ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellDoubleClickEventArgs>
                    .AddHandler(InstallChangeRequestListVM, nameof(ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellDoubleClick), CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, BookMarkStatusChangedEventArgs>
                    .AddHandler(InstallChangeRequestListVM, nameof(ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.BookMarkStatusChanged), BookMarkStatusChanged);

                SelectedInstallChangeRequest = InstallChangeRequestListVM.SelectedItem?.Payload;
            }

            // The column chooser is built from the shared master column list for this screen.
            // Changes made in it are written back to that master list; see
            // CreateDataGridColumnFilterListViewModel.
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.설치관리_설치변경요청관리_설치맞교환);

            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
                ColumnSelectorHeight = 380
            };
        }
        #endregion
        #region 속성
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        public ServerCode CustomerSite
        {
            get => _customerSite;
            set => SetProperty(ref _customerSite, value);
        }
        public String CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }

        public IEnumerable<ProjectInfoDtoViewModel> ProjectList
        {
            get => _projectList;
            set => SetProperty(ref _projectList, value);
        }

        /// <summary>
        /// Keeps QueryParameterVM.ProjectId in step with this property. Clearing the selection
        /// sends 0, and the query treats 0 as no project filter.
        /// </summary>
        public ProjectInfoDtoViewModel SelectedProject
        {
            get => _selectedProject;
            set
            {
                if (SetProperty(ref _selectedProject, value))
                {
                    if (_selectedProject == null)
                    {
                        QueryParameterVM.ProjectId = 0;
                    }
                    else
                    {
                        QueryParameterVM.ProjectId = _selectedProject.ProjectId;
                    }
                }
            }
        }

        public SuyonggaSearchViewModel BaseSuyonggaSearchVM // 수용가 검색정보
        {
            get => _baseSuyonggaSearchVM;
            set => SetProperty(ref _baseSuyonggaSearchVM, value);
        }

        public SuyonggaSearchViewModel TargetSuyonggaSearchVM // 수용가 검색정보
        {
            get => _targetSuyonggaSearchVM;
            set => SetProperty(ref _targetSuyonggaSearchVM, value);
        }

        /// <summary>
        /// Each validity flag below raises IsRequestEnable when it changes. IsRequestEnable has no
        /// setter, so a new flag that feeds it must notify it in the same way.
        /// </summary>
        public bool IsBaseTargetSuyonggaEqual
        {
            get => _isBaseTargetSuyonggaEqual;
            set
            {
                if (SetProperty(ref _isBaseTargetSuyonggaEqual, value))
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }

        public bool IsBaseSuyonggaValidByBuildStatus
        {
            get => _isBaseSuyonggaValidByBuildStatus;
            set
            {
                if (SetProperty(ref _isBaseSuyonggaValidByBuildStatus, value))
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }
        public bool? IsBaseSuyonggaInstalled
        {
            get => _isBaseSuyonggaInstalled;
            set
            {
                if (SetProperty(ref _isBaseSuyonggaInstalled, value))
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }
        public bool IsBaseSuyonggaValidByCaliCodeAndMeterType
        {
            get => _isBaseSuyonggaValidByCaliCodeAndMeterType;
            set
            {
                if (SetProperty(ref _isBaseSuyonggaValidByCaliCodeAndMeterType, value))
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }

        public bool IsTargetSuyonggaValidByBuildStatus
        {
            get => _isTargetSuyonggaValidByBuildStatus;
            set
            {
                if (SetProperty(ref _isTargetSuyonggaValidByBuildStatus, value))
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }
        public bool? IsTargetSuyonggaInstalled
        {
            get => _isTargetSuyonggaInstalled;
            set
            {
                if (SetProperty(ref _isTargetSuyonggaInstalled, value))
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }
        public bool IsTargetSuyonggaValidByCaliCodeAndMeterType
        {
            get => _isTargetSuyonggaValidByCaliCodeAndMeterType;
            set
            {
                if (SetProperty(ref _isTargetSuyonggaValidByCaliCodeAndMeterType, value))
                {
                    OnPropertyChanged(nameof(IsRequestEnable));
                }
            }
        }

        public String BaseTargetSuyonggaInvalidMessage
        {
            get => _baseTargetSuyonggaInvalidMessage;
            set => SetProperty(ref _baseTargetSuyonggaInvalidMessage, value);
        }

        /// <summary>
        /// Computed on every read, and the backing field is only a scratch value. The request is
        /// allowed only when the base site passes the build-status check, the target passes the
        /// calibration-code/meter-type check, the base also passes that check if the target is
        /// already installed, and the two sites differ. The first check that fails decides the
        /// result.
        /// </summary>
        public bool IsRequestEnable
        {
            get
            {
                _isRequestEnable = true;
                if (!IsBaseSuyonggaValidByBuildStatus)
                {
                    _isRequestEnable = false;
                }
                else if (!IsTargetSuyonggaValidByCaliCodeAndMeterType)
                {
                    _isRequestEnable = false;
                }
                else if (IsTargetSuyonggaInstalled == true && !IsBaseSuyonggaValidByCaliCodeAndMeterType)
                {
                    _isRequestEnable = false;
                }
                else if (IsBaseTargetSuyonggaEqual == true)
                {
                    _isRequestEnable = false;
                }

                return _isRequestEnable;
            }
        }

        /// <summary>
        /// 자동 승인
        /// </summary>
        public bool IsAutoAuthSelected
        {
            get => _isAutoAuthSelected;
            set => SetProperty(ref _isAutoAuthSelected, value);
        }

        /// <summary>
        /// 단말기 정보
        /// </summary>
        public bool IsIncludeRemoteUnitInfo
        {
            get => _isIncludeRemoteUnitInfo;
            set => SetProperty(ref _isIncludeRemoteUnitInfo, value);
        }
        /// <summary>
        /// 설치 사진
        /// </summary>
        public bool IsIncludeInstallPhotos
        {
            get => _isIncludeInstallPhotos;
            set => SetProperty(ref _isIncludeInstallPhotos, value);
        }

        /// <summary>
        /// 정기 검침값
        /// </summary>
        public bool IsIncludeRegulerMeteringValues
        {
            get => _isIncludeRegulerMeteringValues;
            set => SetProperty(ref _isIncludeRegulerMeteringValues, value);
        }

        public bool IsIncludeMeteringHistory
        {
            get => _isIncludeMeteringHistory;
            set => SetProperty(ref _isIncludeMeteringHistory, value);
        }

        public bool IsRequestAreaVisible
        {
            get => _isRequestAreaVisible;
            set => SetProperty(ref _isRequestAreaVisible, value);
        }

        public HistoryByRmUnitMaintenanceDtoViewModel RequestRmUnitMaintenance
        {
            get => _requestRmUnitMaintenance;
            set => SetProperty(ref _requestRmUnitMaintenance, value);
        }

        public InstallChangeManagementQueryParameterDtoViewModel QueryParameterVM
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

        /// <summary>
        /// Setting a non-empty add list opens the bookmark group popup, and an empty or null list
        /// closes it.
        /// </summary>
        public IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> SuyonggaInfoListToBookmarkAdd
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

        /// <summary>
        /// Reads ShowBookMarkGroupPopup, so set the add list before the remove list.
        /// HasOnlyRemoveItems is true only when removals exist and no add popup is showing.
        /// </summary>
        public IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> SuyonggaInfoListToBookmarkRemove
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
                        HasOnlyRemoveItems = ShowBookMarkGroupPopup == false;
                    }
                }
            }
        }
        public bool IsExcelExportEnabled
        {
            get => _isExcelExportEnabled; set => SetProperty(ref _isExcelExportEnabled, value);
        }
        public bool IsShowMemoEnabled
        {
            get => _isShowMemoEnabled; set => SetProperty(ref _isShowMemoEnabled, value);
        }
        public bool IsRegisterMemoEnabled
        {
            get => _isRegisterMemoEnabled; set => SetProperty(ref _isRegisterMemoEnabled, value);
        }
        public bool IsMeterHistoryByDayEnabled
        {
            get => _isMeterHistoryByDayEnabled; set => SetProperty(ref _isMeterHistoryByDayEnabled, value);
        }
        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled; set => SetProperty(ref _isRegisterASEnabled, value);
        }
        public ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel> InstallChangeRequestListVM
        {
            get => _installChangeRequestListVM;
            set => SetProperty(ref _installChangeRequestListVM, value);
        }
        public HistoryByRmUnitMaintenanceDtoViewModel SelectedInstallChangeRequest
        {
            get => _selectedInstallChangeRequest;
            set => SetProperty(ref _selectedInstallChangeRequest, value);
        }
        public PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }
        public ItemsControlViewModel<Object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }

        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }

        public bool IsUseApproveAndReject
        {
            get => _isUseApproveAndReject;
            set => SetProperty(ref _isUseApproveAndReject, value);
        }

        /// <summary>
        /// Lower-case public name kept as it is. Excel export writes into this list from a
        /// background task.
        /// </summary>
        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }
        #endregion
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// Opens the manual in a non-modal PDF viewer. ManualLinkUrl comes from the base class.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            Overlay.RequestMenu(MenuType.MANUAL_WEB, asDialog: false, loadParam: ManualLinkUrl);
        }
        #region 명령
        private ICommand? _selectColumnCommand;

        public ICommand SelectColumnCommand
        {
            get
            {
                return _selectColumnCommand
                    ?? (_selectColumnCommand = new RelayCommand<object>(
                        execute: OnSelectColumn,
                        canExecute: CanSelectColumn));
            }
        }

        private bool CanSelectColumn(object obj)
        {
            return true;
        }
        /// <summary>
        /// Toggles the column chooser. The final local is read and never used.
        /// </summary>
        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!CanSelectColumn(obj))
                    return;
                var args = $"{Res.common_SelectColumn}: obj={obj}";
                LogUtil.AddLog(args);
                args = $"ColumnSelectorVisible={ColumnSelectorVisible}";
                LogUtil.AddLog(args);
                ColumnSelectorVisible = !ColumnSelectorVisible;
                var vm = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        private IRelayCommand<object>? _showMemoCommand;

        public ICommand ShowMemoCommand => _showMemoCommand
                    ?? (_showMemoCommand = new RelayCommand<object>(execute: OnShowMemo, canExecute: CanShowMemo));

        /// <summary>
        /// Accepts either a non-empty collection of requests or a single request. Any other
        /// argument disables the memo command.
        /// </summary>
        private bool CanShowMemo(object obj)
        {
            if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> checkedItems1 && !checkedItems1.IsNullOrEmpty())
            {
                return true;
            }
            else if (obj is HistoryByRmUnitMaintenanceDtoViewModel checkedItems2)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only a single request opens the memo dialog. For a checked collection, this method only
        /// checks that exactly one row is checked and logs its keys.
        /// </summary>
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj))
                    return;
                var args = $"{Res.common_MemoShow}: obj={obj}";
                LogUtil.AddLog(args);

                var overlay = ((ParentViewModel as IOverlay) ?? Overlay);
                if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> checkedItems1 && !checkedItems1.IsNullOrEmpty())
                {
                    // Counts the list's own checked rows, not the collection passed in, so these
                    // toasts follow the grid's check state.
                    if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        overlay?.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    if (InstallChangeRequestListVM.CheckedRawItems.Count() > 1)
                    {
                        overlay?.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }
                    var first = InstallChangeRequestListVM.CheckedRawItems.FirstOrDefault();

                    var args1 = $"RmMaintenanceKey(RmMkey)={first.RmMaintenanceKey}\r\nSuyPkMain1={first.OriSuyPkMain}\r\nSuyPkMain2={first.TgtSuyPkMain}";
                    LogUtil.AddLog(args1);
                }
                else if (obj is HistoryByRmUnitMaintenanceDtoViewModel first)
                {
                    // A single request only logs its keys, as on the sibling tabs (transfer, cancel):
                    // the memo dialog built here before (ShowMemoViewModel, AppConfigViewModel,
                    // MainVM.OnShowMemo) is another program's and stands nowhere in this one.

                    var args1 = $"RmMaintenanceKey(RmMkey)={first.RmMaintenanceKey}\r\nSuyPkMain1={first.OriSuyPkMain}\r\nSuyPkMain2={first.TgtSuyPkMain}";
                    LogUtil.AddLog(args1);
                }
                else
                {
                    overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        private IRelayCommand<object>? _excelExportCommand;

        public ICommand ExcelExportCommand => _excelExportCommand
                    ?? (_excelExportCommand = new RelayCommand<object>(
                        execute: OnExcelExport,
                        canExecute: CanExcelExport));


        private Boolean CanExcelExport(object obj) { return true; }

        /// <summary>
        /// "Current" exports the rows already loaded in the grid. The full export re-queries every
        /// page from the server with the present query parameters.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                    return;
                // Tests the loaded page only. A screen with zero loaded rows cannot export, even
                // in full mode.
                if (InstallChangeRequestListVM.Items.Count == 0)
                {
                    var overlay = ((ParentViewModel as IOverlay) ?? Overlay);
                    overlay?.ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                dics = new List<Dictionary<string, string>>();
                var result = DialogManager.ConfirmAlt(Overlay,
                    Localization.Res.app_ExcelExportTypeQuestion,
                    altButtonTextList: new List<String> { "현재", "전체", "취소" },
                    iconType: MessageBoxIconType.INFO);
                // OK is the first caption, "현재", and runs the current-page export.
                if (result == DialogReturnType.OK)
                {// "현재 출력"
                    String filepath = UtilExcel.OpenExcelSaveDialog("설치변경요청관리_설치맞교환_현재", false);
                    if (String.IsNullOrEmpty(filepath))
                        return;
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        var args = $"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})";
                        LogUtil.AddLog(args, LogType.DEBUG);

                        progress?.Report(Res.common_Excel + ": " + Res.common_Begin);
                        await Task.Run(() =>
                        {
                            // Runs on a worker thread while reading the grid's item collection.
                            // The grid must not be reloaded during the export.
                            foreach (var row in InstallChangeRequestListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<String, String> data = new Dictionary<String, String>();
                                ExcelConvertManager.FixColumnAdd(MenuType.설치관리_설치변경요청관리_설치맞교환, data, row);
                                if (ColumnSelectorVM is not null)
                                {
                                    // Each checked optional column adds the first and the last
                                    // entry from CheckColumnByHistoryDic. When both are the same
                                    // entry, the same key is added twice, and the behaviour then
                                    // depends on the AddRange extension.
                                    data.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                        .Select(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).FirstOrDefault()));
                                    data.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                        .Select(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).LastOrDefault()));
                                }
                                dics.Add(data);
                            }
                        });

                        DataTable dt = UtilExcel.ConvertToDataTable(dics);
                        //중간 소제목이 있는경우 해당 함수 사용
                        UtilExcel.PagingExcelExport(filepath, "설치변경요청관리_설치맞교환", null, dt);

                        progress?.Report(Res.common_Excel + ": " + Res.common_End);
                    });
                }
                else if (result == DialogReturnType.APPLY)
                {// "전체 출력"
                    String filepath = UtilExcel.OpenExcelSaveDialog("설치변경요청관리_설치맞교환_전체", false);
                    if (String.IsNullOrEmpty(filepath))
                        return;
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        var args = $"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})";
                        LogUtil.AddLog(args, LogType.DEBUG);
                        progress?.Report(Res.common_Begin ?? "");

                        // Pages of 500 rows, rounded up. For example, 1,234 rows give ceil(2.468)
                        // = 3 queries. A total of 0 gives an empty range, and an empty sheet is
                        // written.
                        int totalpage = (int)Math.Ceiling(InstallChangeRequestListVM.TotalItemsCount / (Double)500);
                        IEnumerable<int> activations = Enumerable.Range(1, totalpage);
                        foreach (var index in activations)
                        {
                            PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel> queryParamEx = new PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, index, 500, QueryParameterVM)
                            { AsAsync = true };
                            progress?.Report($"엑셀 출력자료 조회중 {index}/{totalpage}");
                            var queryResult = await MainVM.DataQueryInstallChangeByRequestManagementList(queryParamEx);
                            // A failed page stops the export with an alert, and no file is written.
                            if (!queryResult.QueryResult.IsSuccess)
                            {
                                string errLog = $"{queryResult.ErrorLog}\r\n- {queryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {index}/{totalpage}\r\n{errLog}"));
                                return;
                            }
                            if (queryResult.QueryResult.IsSuccess)
                            {
                                IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> items = queryResult.ResultData.Items;
                                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);

                                if (!items.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in items)
                                        {
                                            Dictionary<String, String> data = new Dictionary<String, String>();
                                            ExcelConvertManager.FixColumnAdd(MenuType.설치관리_설치변경요청관리_설치맞교환, data, row);
                                            if (ColumnSelectorVM is not null)
                                            {
                                                data.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                                    .Select(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).FirstOrDefault()));
                                                data.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                                    .Select(i => ExcelConvertManager.CheckColumnByHistoryDic(i.Payload, row).LastOrDefault()));
                                            }
                                            dics.Add(data);
                                        }
                                    });
                                }
                            }
                            // A short pause between page queries, so 3 pages add about 0.3 s.
                            await Task.Delay(100);
                        }

                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay(10);
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "설치변경요청관리_설치맞교환");

                    });
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private IRelayCommand<object>? _queryCommand;

        public ICommand QueryCommand => _queryCommand
                    ?? (_queryCommand = new RelayCommand<object>(
                        execute: OnQuery,
                        canExecute: CanQuery));

        private Boolean CanQuery(object obj) { return true; }

        /// <summary>
        /// Every query entry point goes through QueryAsync with the screen's own QueryParameterVM,
        /// whatever argument the command receives.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                    return;
                var args = $"조회: obj={obj}";
                LogUtil.AddLog(args);
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        private IRelayCommand<object>? _registerMemoCommand;


        public ICommand RegisterMemoCommand => _registerMemoCommand
                    ?? (_registerMemoCommand = new RelayCommand<object>(
                        execute: OnRegisterMemo,
                        canExecute: CanRegisterMemo));

        /// <summary>
        /// Enabled only for a non-empty collection of requests. A single request object is not
        /// accepted here, unlike ShowMemo.
        /// </summary>
        private Boolean CanRegisterMemo(object obj)
        {
            if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> checkedItems1 && !checkedItems1.IsNullOrEmpty())
                return true;
            return false;
        }

        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (!CanRegisterMemo(obj))
                    return;
                var args = $"메모등록: obj={obj}";
                LogUtil.AddLog(args);

                if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> items)
                {// 선택항목 등록,수정

                    await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: items, asDialog: false);

                }
                else
                {
                    var overlay = ((ParentViewModel as IOverlay) ?? Overlay);
                    overlay?.ToastAsync(Res.common_NoSelectedItems);

                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        private IRelayCommand<object>? _requestCommand;

        public ICommand RequestCommand => _requestCommand
                    ?? (_requestCommand = new RelayCommand<object>(
                        execute: OnRequest,
                        canExecute: CanRequest));

        private Boolean CanRequest(object obj) { return true; }

        /// <summary>
        /// Submits one install-exchange request, built from the two selected sites and the include
        /// options. The confirmation text lists the chosen options; see the worked example below.
        /// </summary>
        private async void OnRequest(object obj)
        {
            try
            {
                if (!CanRequest(obj))
                    return;
                var args = $"신청: obj={obj}";
                LogUtil.AddLog(args);

                var overlay = ((ParentViewModel as IOverlay) ?? Overlay);
                // These are the sites the search handlers copied into QueryParameterVM, not the
                // current selections of the search controls.
                SuyonggaTotalInfoDtoViewModel? baseSuyongga = this.QueryParameterVM.SelectedBaseSuyongga;
                SuyonggaTotalInfoDtoViewModel? targetSuyongga = this.QueryParameterVM.SelectedTargetSuyongga;

                if (baseSuyongga is not null && targetSuyongga is not null)
                {
                    if (IsIncludeRemoteUnitInfo == false
                        && IsIncludeInstallPhotos == false
                        && IsIncludeRegulerMeteringValues == false)
                    {
                        overlay?.ToastAsync("단말기정보, 설치사진, 정기검침값 중 최소 1 항목은 선택해야합니다");
                        return;
                    }

                    var autoApprove = this.IsAutoAuthSelected == true ? "자동승인" : null;
                    var remoteUnitInfo = this.IsIncludeRemoteUnitInfo == true ? "단말기 정보" : null;
                    var installPhotos = this.IsIncludeInstallPhotos == true ? "설치 사진" : null;
                    var regulerMeteringValues = this.IsIncludeRegulerMeteringValues == true ? "정기 검침값" : null;
                    var meteringHistory = this.IsIncludeMeteringHistory == true ? "검침이력" : null;

                    // Builds the option summary. With all four options on, transferItems becomes "단말기
                    // 정보,설치 사진,정기 검침값검침이력 이전". The last two items are joined without a comma
                    // because only the first two parts append one.
                    var transferItems = null as string;
                    if (!String.IsNullOrWhiteSpace(remoteUnitInfo))
                    {
                        transferItems = remoteUnitInfo + ",";
                    }
                    if (!String.IsNullOrWhiteSpace(installPhotos))
                    {
                        transferItems += installPhotos + ",";
                    }
                    if (!String.IsNullOrWhiteSpace(regulerMeteringValues))
                    {
                        transferItems += regulerMeteringValues;
                    }
                    if (!String.IsNullOrWhiteSpace(meteringHistory))
                    {
                        transferItems += meteringHistory;
                    }
                    if (!String.IsNullOrWhiteSpace(transferItems))
                    {
                        transferItems += " 이전";
                    }

                    // For example, with auto-approve and transferItems set, confirmDetail becomes "-자동승인-<transferItems>".
                    // Without auto-approve it becomes "-<transferItems>", since null + "-" gives "-".
                    var confirmDetail = null as string;
                    if (!String.IsNullOrWhiteSpace(autoApprove))
                    {
                        confirmDetail = "-" + autoApprove;
                    }
                    if (!String.IsNullOrWhiteSpace(transferItems))
                    {
                        confirmDetail = confirmDetail + "-" + transferItems;
                    }
                    var result = DialogManager.Confirm(Overlay, "신청하시겠습니까?" + "\r\n" + confirmDetail);
                    if (result == DialogReturnType.OK || result == DialogReturnType.YES)
                    {
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            var runArgs = $"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})";
                            LogUtil.AddLog(runArgs, LogType.DEBUG);

                            progress?.Report(Res.common_Begin ?? "");

                            var errorLog = null as String;

                            DateTime now = DateTime.Now;
                            // Fresh keys for every submission. This replaces the keys generated
                            // when the sites were picked, so a resend never reuses an earlier
                            // request's keys.
                            this.RequestRmUnitMaintenance.RmMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                            this.RequestRmUnitMaintenance.OriMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                            this.RequestRmUnitMaintenance.TgtMaintenanceKey = Util.CreateUniqueKeyOnUUID();

                            var baseBuildStatus = baseSuyongga.SuyonggaInfo.BuildStatus;
                            var targetBuildStatus = targetSuyongga.SuyonggaInfo.BuildStatus;

                            this.RequestRmUnitMaintenance.TaskType = TaskType.설치맞교환;
                            this.RequestRmUnitMaintenance.TaskStatus = ReqTaskStatus.요청;
                            this.RequestRmUnitMaintenance.ReqUserSeqId = this.UserInfo.UserSeqId;
                            this.RequestRmUnitMaintenance.ReqUserInfo = this.UserInfo;
                            this.RequestRmUnitMaintenance.ReqDate = now;

                            //부가설치 당일/이전 일경우 true로 설정
                            this.RequestRmUnitMaintenance.IsTransImg = this.IsIncludeInstallPhotos == true;
                            this.RequestRmUnitMaintenance.IsTransRm = this.IsIncludeRemoteUnitInfo == true;
                            this.RequestRmUnitMaintenance.IsTransGumchim = this.IsIncludeRegulerMeteringValues == true;

                            // A project move is flagged when either site has no project-company
                            // mapping, or when the mapping ids differ. It is cleared only when
                            // both ids match.
                            if (baseSuyongga.ProjectCompanyInfo == null || targetSuyongga.ProjectCompanyInfo == null)
                            {
                                this.RequestRmUnitMaintenance.IsTransProject = true;
                            }
                            else if (baseSuyongga.ProjectCompanyInfo.ProjectCompanyMapId != targetSuyongga.ProjectCompanyInfo.ProjectCompanyMapId)
                            {
                                this.RequestRmUnitMaintenance.IsTransProject = true;
                            }
                            else
                            {
                                this.RequestRmUnitMaintenance.IsTransProject = false;
                            }

                            // Stamps the DML audit fields with the same timestamp as ReqDate.
                            RequestRmUnitMaintenance.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);
                            var list = new List<HistoryByRmUnitMaintenanceDtoViewModel> { RequestRmUnitMaintenance };
                            var send = await MainVM.DataQueryInstallChangeByRequest(targetItemList: list, isAutoAuth: this.IsAutoAuthSelected, setType: SetType.INSERT, showMessagePopup: true);
                            var runResult = send.QueryResult;
                            if (runResult.IsSuccess)
                            {
                                IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> successList = send.ResultData.SuccessList;
                                IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> failList = send.ResultData.FailList;

                                var args1 = "successList=" + successList.Count() + " / failList=" + failList.Count();
                                LogUtil.AddLog(args1);

                                // After an auto-approved submission, the list filter switches to
                                // 승인 so the reload below shows the new request. First()
                                // requires a 승인 entry in RequestResultList.
                                if (this.IsAutoAuthSelected == true)
                                {
                                    var vm1 = this.QueryParameterVM.QueryFilterVM?.CurrentQueryFilterItem as QueryFilterByDateTimeBeginEndWithInstallChangeManagementDtoViewModel;
                                    if (vm1 is not null)
                                    {
                                        // 조회결과를 승인됨으로 변경
                                        if (!vm1.RequestResultList.IsNullOrEmpty())
                                        {
                                            vm1.SelectedRequestResult = vm1.RequestResultList
                                                .Where(i => i.Payload == ReqTaskStatus.승인).First();
                                        }
                                    }
                                }

                                Invoke(() =>
                                {
                                    if (failList.Any())
                                        DialogManager.Alert(Overlay, $"작업 일부 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                                    else
                                        DialogManager.DisplayMessage(Overlay, "작업 성공!");
                                });

                                // The reload message targets this screen only. InitMessaging's
                                // handler then reloads this list.
                                var message = new DataReloadRequestMessageWithTarget<MenuType>(
                                   new List<MenuType>{
                                    MenuType.설치관리_설치변경요청관리_설치맞교환
                                   }.Distinct().ToList(), MenuType.설치관리_설치변경요청관리_설치맞교환
                                   );
                                base.MessagingService.SendMessage(message);
                            }
                            else
                            {
                                errorLog = $"{send.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})";
                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                // The alert is marshalled to the UI thread without waiting, so the
                                // progress report below runs before the alert appears.
                                BeginInvoke(() =>
                                {
                                    DialogManager.Alert(Overlay, errorLog);
                                });
                            }
                            progress?.Report(Res.common_End ?? "");
                        }, "신청");
                    }
                }
                else
                {
                    overlay?.ToastAsync("기준/대상 수용가를 지정하세요");
                }

            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        private IRelayCommand<object>? _approveCommand;

        public ICommand ApproveCommand => _approveCommand
                    ?? (_approveCommand = new RelayCommand<object>(
                        execute: OnApprove,
                        canExecute: CanApprove));

        /// <summary>
        /// Approve and Reject need a non-empty collection argument, but the confirmation count
        /// comes from the grid's checked rows.
        /// </summary>
        private Boolean CanApprove(object obj)
        {
            if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> installChangeRequestList && !installChangeRequestList.IsNullOrEmpty())
                return true;
            return false;
        }

        private async void OnApprove(object obj)
        {
            try
            {
                if (!CanApprove(obj))
                    return;
                var args = $"승인: obj={obj}";
                LogUtil.AddLog(args);

                var overlay = ((ParentViewModel as IOverlay) ?? Overlay);
                if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> installChangeRequestList)
                {
                    if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        overlay?.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    var count = InstallChangeRequestListVM.CheckedRawItems.Count();
                    var selectedInfo = $"선택 요청: {count}건";

                    var result = DialogManager.Confirm(Overlay, "승인하시겠습니까?" + "\r\n" + selectedInfo);
                    if (result == DialogReturnType.OK || result == DialogReturnType.YES)
                    {
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            var runArgs = $"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})";
                            LogUtil.AddLog(runArgs, LogType.DEBUG);

                            progress?.Report(Res.common_Begin ?? "");

                            var errorLog = null as String;
                            // Sends the collection passed to the command, not CheckedRawItems. The
                            // two are expected to be the same set.
                            var send = await MainVM.DataQueryInstallChangeByApproveReject(targetItemList: installChangeRequestList, reqTaskStatus: ReqTaskStatus.승인, reason: null, setType: SetType.INSERT, showMessagePopup: true);
                            var runResult = send.QueryResult;
                            if (runResult.IsSuccess)
                            {
                                IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> successList = send.ResultData.SuccessList;
                                IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> failList = send.ResultData.FailList;

                                var args1 = "successList=" + successList.Count() + " / failList=" + failList.Count();
                                if (failList.Any())
                                {
                                    BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                }
                                LogUtil.AddLog(args1);

                                // Approval also reloads the install-change work-result screen,
                                // because approved requests appear there.
                                var message = new DataReloadRequestMessageWithTarget<MenuType>(
                                 new List<MenuType>
                                 {
                                        MenuType.설치관리_설치변경요청관리_설치맞교환,
                                        MenuType.설치현황상세내역
                                 }.Distinct().ToList(),
                                 MenuType.설치관리_설치변경요청관리_설치맞교환
                             );
                                base.MessagingService.SendMessage(message);
                            }
                            else
                            {
                                errorLog = $"{send.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                BeginInvoke(() =>
                                {
                                    DialogManager.Alert(Overlay, errorLog);
                                });
                            }
                            progress?.Report(Res.common_End ?? "");
                        }, "승인");
                    }
                }
                else
                {
                    overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        private IRelayCommand<object>? _rejectCommand;

        public ICommand RejectCommand => _rejectCommand
                    ?? (_rejectCommand = new RelayCommand<object>(
                        execute: OnReject,
                        canExecute: CanReject));

        private Boolean CanReject(object obj)
        {
            if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> installChangeRequestList && !installChangeRequestList.IsNullOrEmpty())
                return true;
            return false;
        }

        private async void OnReject(object obj)
        {
            try
            {
                if (!CanReject(obj))
                    return;
                var args = $"거절: obj={obj}";
                LogUtil.AddLog(args);

                var overlay = ((ParentViewModel as IOverlay) ?? Overlay);
                if (obj is IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> installChangeRequestList)
                {
                    if (InstallChangeRequestListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        overlay?.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    var count = InstallChangeRequestListVM.CheckedRawItems.Count();
                    var selectedInfo = $"선택 요청: {count}건";

                    var result = DialogManager.Confirm(Overlay, "거절하시겠습니까?" + "\r\n" + selectedInfo);
                    if (result == DialogReturnType.OK || result == DialogReturnType.YES)
                    {
                        // The reason dialog is modal, and the rejection is sent only when it
                        // closes with OK. Cancelling logs the dialog result and changes nothing.
                        var vm = new RegisterRejectReasonViewModel(this)
                        {
                            OkContents = Res.common_Save ?? ""
                        };
                        await Overlay.RequestMenu(MenuType.설치관리_설치변경요청관리_거절사유등록, vm, asDialog: true);
                        if (vm is not null)
                        {
                            if (vm.IsOk == true)
                            {
                                var reason = vm.Contents;
                                var msg = $"거절사유={reason}";
                                LogUtil.AddLog(msg);

                                await RunActionInProgressAsync(async (progress) =>
                                {
                                    var runArgs = $"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})";
                                    LogUtil.AddLog(runArgs, LogType.DEBUG);

                                    progress?.Report(Res.common_Begin ?? "");

                                    var errorLog = null as String;
                                    var send = await MainVM.DataQueryInstallChangeByApproveReject(targetItemList: installChangeRequestList, reqTaskStatus: ReqTaskStatus.거절, reason: reason, setType: SetType.INSERT, showMessagePopup: true);
                                    var runResult = send.QueryResult;
                                    if (runResult.IsSuccess)
                                    {
                                        IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> successList = send.ResultData.SuccessList;
                                        IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> failList = send.ResultData.FailList;

                                        var args1 = "successList=" + successList.Count() + " / failList=" + failList.Count();
                                        if (failList.Any())
                                        {
                                            BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                        }
                                        LogUtil.AddLog(args1);
                                        var message = new DataReloadRequestMessageWithTarget<MenuType>(
                                         new List<MenuType>
                                         {
                                        MenuType.설치관리_설치변경요청관리_설치맞교환
                                         }.Distinct().ToList(),
                                         MenuType.설치관리_설치변경요청관리_설치맞교환
                                     );
                                        base.MessagingService.SendMessage(message);
                                    }
                                    else
                                    {
                                        errorLog = $"{send.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                        LogUtil.AddLog(errorLog, LogType.ERROR);
                                        BeginInvoke(() =>
                                        {
                                            DialogManager.Alert(Overlay, errorLog);
                                        });
                                    }
                                    progress?.Report(Res.common_End ?? "");
                                }, "거절");
                            }
                            else
                            {
                                var msg = $"SelectedRestult={vm.SelectedRestult}";
                                LogUtil.AddLog(msg);
                            }
                        }
                    }
                }
                else
                {
                    overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region 초기화, 로드, 메세지, 종료, 조회
        public override void InitiaizeVM([CallerMemberName] string? caller = null)
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// When opened from a menu with a query parameter, this copies the project, task type and
        /// auto-approve options, and preselects the base site. Any other argument just queries with
        /// the current parameters. Errors gathered in LogStr are shown once the load finishes.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string? caller = null)
        {
            await base.LoadAsync(loadParam, caller);
            if (loadParam is InstallChangeManagementQueryParameterDtoViewModel param)
            {
                var msg = "메뉴 초기 진입";
                LogUtil.AddLog(msg);

                QueryParameterVM.ProjectList = param.ProjectList;
                this.ProjectList = param.ProjectList;
                QueryParameterVM.SelectedProject = param.SelectedProject;
                this.SelectedProject = param.SelectedProject;

                QueryParameterVM.TaskType = param.TaskType;
                QueryParameterVM.ProjectId = param.ProjectId;
                // Both searches start unrestricted by project. Picking a valid base later narrows
                // the target search to the base's project.
                BaseSuyonggaSearchVM.ProjectId = 0;
                TargetSuyonggaSearchVM.ProjectId = 0;
                if (param.SelectedBaseSuyongga != null)
                {
                    BaseSuyonggaSearchVM.SelectedSuyongga
                        = param.SelectedBaseSuyongga;
                    BaseSuyonggaSearchVM.SuyonggaSearchResultVM.SelectedSuyongga = param.SelectedBaseSuyongga;
                    QueryParameterVM.SelectedBaseSuyongga = BaseSuyonggaSearchVM.SelectedSuyongga;

                    if (BaseSuyonggaSearchVM.SelectedSuyongga != null)
                    {
                        this.RequestRmUnitMaintenance.OriSuyPkMain = QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.SuyPkMain;
                        this.RequestRmUnitMaintenance.OriMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                    }

                    if (QueryParameterVM.SelectedBaseSuyongga != null)
                    {
                        var buildStatus = QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.BuildStatus;
                        bool isFaucet = QueryParameterVM.SelectedBaseSuyongga.IsCalibrationCodeByFaucetClosure;
                        bool isAms = !QueryParameterVM.SelectedBaseSuyongga.IsMeterTypeByAMR;

                        // Same base-site rules as in DataItemSelected, except that
                        // IsBaseSuyonggaInstalled is not set here and the target project filter is
                        // not changed.
                        if (buildStatus == BuildStatus.설치완료 || buildStatus == BuildStatus.AS점검)
                        {
                            IsBaseSuyonggaValidByBuildStatus = true;
                            if (isFaucet || isAms)
                            {
                                IsBaseSuyonggaValidByCaliCodeAndMeterType = false;
                            }
                            else
                            {
                                IsBaseSuyonggaValidByCaliCodeAndMeterType = true;
                            }
                        }
                        else
                        {
                            IsBaseSuyonggaValidByBuildStatus = false;
                            IsBaseSuyonggaValidByCaliCodeAndMeterType = false;
                        }
                    }
                    else
                    {
                        IsBaseSuyonggaValidByBuildStatus = false;
                        IsBaseSuyonggaValidByCaliCodeAndMeterType = false;
                    }
                }
                QueryParameterVM.IsAutoAuthSelectedByTransfer = param.IsAutoAuthSelectedByTransfer;
                QueryParameterVM.IsAutoAuthSelectedByExchange = param.IsAutoAuthSelectedByExchange;
                QueryParameterVM.IsAutoAuthSelectedByCancel = param.IsAutoAuthSelectedByCancel;
                QueryParameterVM.IsAutoAuthSelectedByBatchRegister = param.IsAutoAuthSelectedByBatchRegister;

                await QueryAsync(QueryParameterVM);
            }
            else
            {
                await QueryAsync(QueryParameterVM);
            }

            if (!String.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        /// <summary>
        /// Called by the reload message. It passes the stored LoadParam, not the argument.
        /// </summary>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string? caller = null)
        {
            await base.ReLoadAsync(loadParam: LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string? caller = null)
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;
            // Reloads whenever any screen broadcasts a reload that lists this menu type. That
            // includes this screen's own approve, reject and request results.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (r, message) =>
            {
                var args = $"recipient={r} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}";
                LogUtil.AddLog(args);

                if (message != null && message.TargetList.Contains(MenuType.설치관리_설치변경요청관리_설치맞교환))
                {
                    await ReLoadAsync(loadParam: null);
                }
            });
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// Unsubscribes every weak handler added in the constructor and drops the query parameter.
        /// After this, the site handlers do nothing because they check QueryParameterVM for null.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>
                        .RemoveHandler(BaseSuyonggaSearchVM, nameof(SuyonggaSearchViewModel.DataItemSelected), DataItemSelected);
                    WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>
                        .RemoveHandler(TargetSuyonggaSearchVM, nameof(SuyonggaSearchViewModel.DataItemSelected), DataItemSelectedByTargetSuyonggaSearch);

                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, RunResultEventArgs>
                        .RemoveHandler(InstallChangeRequestListVM, nameof(ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.RunCompleted), RunCompleted);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, EventArgs>
                        .RemoveHandler(InstallChangeRequestListVM, nameof(ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemsLoaded), ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, NotifyCollectionChangedEventArgs>
                        .RemoveHandler(InstallChangeRequestListVM, nameof(ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemCollectionChanged), ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(InstallChangeRequestListVM, nameof(ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChanged), ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(InstallChangeRequestListVM, nameof(ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemCheckedChanged), ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>
                        .RemoveHandler(InstallChangeRequestListVM, nameof(ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellDoubleClickEventArgs>
                        .RemoveHandler(InstallChangeRequestListVM, nameof(ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellDoubleClick), CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>, BookMarkStatusChangedEventArgs>
                        .RemoveHandler(InstallChangeRequestListVM, nameof(ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.BookMarkStatusChanged), BookMarkStatusChanged);

                    QueryParameterVM?.Dispose();
                    QueryParameterVM = null;

                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Always requests page 1 with 100 rows from the shared QueryParameterVM, whatever argument
        /// was validated. Any other argument type only records an error in LogStr.
        /// </summary>
        public async Task QueryAsync(Object? loadParam)
        {
            try
            {
                if (loadParam is InstallChangeManagementQueryParameterDtoViewModel queryParam)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        var args = $" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})";
                        LogUtil.AddLog(args, LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        if (this.InstallChangeRequestListVM is not null)
                        {
                            var current = this.InstallChangeRequestListVM.CurrentPageIndex;
                            var total = this.InstallChangeRequestListVM.TotalPagesCount;
                            if (this.InstallChangeRequestListVM.PageQueryDelegateParameter is not null)
                            {
                                var for1 = this.InstallChangeRequestListVM.PageQueryDelegateParameter;
                            }

                            // Approve and reject controls are enabled only while the filter shows
                            // requests still in "Requested" status.
                            var queryFilter = queryParam.QueryFilterVM.CurrentQueryFilterItem;
                            if (queryFilter is not null)
                            {
                                if (queryFilter.SelectedRequestResult.Payload == ReqTaskStatus.요청) // 요청
                                {
                                    IsUseApproveAndReject = true;
                                }
                                else
                                {
                                    IsUseApproveAndReject = false;
                                }
                            }
                        }

                        var queryParamEx = new PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM)
                        { AsAsync = false };
                        // Stored before the query runs, so paging from the grid reuses these
                        // parameters. ItemsLoaded overwrites it with the list's own parameter.
                        LastPageQueryParam = queryParamEx;
                        await Task.Run(() =>
                        {
                            // The page query command runs on a worker thread, so the progress
                            // overlay stays responsive.
                            InstallChangeRequestListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        progress?.Report(Res.common_End ?? "");

                    }, Res.common_OnQuery);
                }
                else
                {
                    var log1 = $"loadParam type mismatch: {loadParam}";
                    if (String.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = log1 ?? "";
                    }
                    else
                    {
                        LogStr += "\r\n---------------\r\n" + log1;
                    }
                }
                if (!String.IsNullOrWhiteSpace(LogStr))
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
                // LogStr is always cleared, so each error message is shown only once.
                LogStr = "";
                IsBusy = false;
            }
        }
        #endregion
        #region 도우미
        /// <summary>
        /// Builds the column chooser list from the master column list registered for filterTarget,
        /// and copies each column's saved selection. On failure it returns an empty, unowned list
        /// instead of throwing.
        /// </summary>
        public ItemsControlViewModel<Object, DataColumnItem> CreateDataGridColumnFilterListViewModel(
                        DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                ItemsControlViewModel<Object, DataColumnItem> listVM = new ItemsControlViewModel<Object, DataColumnItem>(null);

                // Replaces the instance created just above, which is never used.
                listVM = new ItemsControlViewModel<Object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = item => item.ColumnName,
                    GetItemCategoryDelegate = item => item.ColumnGroup
                };
                listVM.Filter = (obj) =>
                {
                    if (obj is DataColumnItem item)
                    {
                        if (listVM.SearchKeyword is string strFilter)
                        {
                            if (string.IsNullOrWhiteSpace(strFilter))
                                return true;
                            else
                            {
                                strFilter = strFilter.ToLower();
                                // Only the column name is matched. The lower-cased group is
                                // computed and then ignored.
                                bool nameContains = item.ColumnName.ToLower().Contains(strFilter);
                                String? category = item.ColumnGroup.ToLower();
                                return nameContains;
                            }
                        }
                    }
                    return true;
                };
                listVM.InitiaizeVM();
                // Writes the check state back into the shared master list. Fixed columns always
                // stay selected, so unchecking a fixed column does not remove it from the master
                // list.
                listVM.ItemCheckedChanged += (s, e) =>
                {// 체크 상태가 바뀌었을 때
                    CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

                    var masterColumnVM = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                    foreach (DataColumnItem item in masterColumnVM)
                    {
                        if (item.IsFixedSelected ||
                            CheckedDataGridColumnTypeList.Contains(item.ColumnType))
                        {
                            item.IsSelected = true;
                        }
                        else
                        {
                            item.IsSelected = false;
                        }
                    }

                    var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                    var notSelItemsCount = listVM.Items.Where(i => i.IsSelected == false).Count();
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");

                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
                };
                var masters = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];

                // With no master columns, the chooser stays empty, and exports add only the fixed
                // columns.
                if (!masters.IsNullOrEmpty())
                {
                    listVM.LoadData(masters);

                    foreach (var item in listVM.Items)
                    {
                        foreach (DataColumnItem data in masters)
                        {
                            if (data.ColumnType == item.Payload.ColumnType)
                            {
                                // Sets the master's selection on both the payload and the list
                                // item, so the grid and the export start from the same columns.
                                item.Payload.IsSelected = item.IsSelected = data.IsSelected;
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
                return new ItemsControlViewModel<Object, DataColumnItem>(null);
            }
        }
        /// <summary>
        /// Base-site picked. This copies it into the query parameter, regenerates the source key,
        /// and sets the base validity flags. When the base is valid, it also limits the target
        /// search to the base's project.
        /// </summary>
        private void DataItemSelected(object? sender, DataItemSelectedEventArgs e)
        {
            if (QueryParameterVM != null)
            {
                QueryParameterVM.SelectedBaseSuyongga
                    = BaseSuyonggaSearchVM.SelectedSuyongga;

                if (BaseSuyonggaSearchVM.SelectedSuyongga != null)
                {
                    this.RequestRmUnitMaintenance.OriSuyPkMain = QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.SuyPkMain;
                    this.RequestRmUnitMaintenance.OriMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                }

                if (QueryParameterVM.SelectedBaseSuyongga != null)
                {
                    var buildStatus = QueryParameterVM.SelectedBaseSuyongga.SuyonggaInfo.BuildStatus;
                    bool isFaucet = QueryParameterVM.SelectedBaseSuyongga.IsCalibrationCodeByFaucetClosure;
                    bool isAms = !QueryParameterVM.SelectedBaseSuyongga.IsMeterTypeByAMR;

                    // A faucet-closure calibration code or a non-AMR meter makes the site invalid
                    // for the calibration-code/meter-type check. This is set here first, then set
                    // again in the branch below.
                    if (isFaucet || isAms)
                    {
                        IsBaseSuyonggaValidByCaliCodeAndMeterType = false;
                    }
                    else
                    {
                        IsBaseSuyonggaValidByCaliCodeAndMeterType = true;
                    }
                    // Only Installed or Build counts as valid for the base; any other status fails
                    // both base checks.
                    if (buildStatus == BuildStatus.설치완료 || buildStatus == BuildStatus.AS점검)
                    {
                        IsBaseSuyonggaValidByBuildStatus = true;
                        IsBaseSuyonggaInstalled = true;
                        if (isFaucet || isAms)
                        {
                            IsBaseSuyonggaValidByCaliCodeAndMeterType = false;
                        }
                        else
                        {
                            IsBaseSuyonggaValidByCaliCodeAndMeterType = true;
                            if (TargetSuyonggaSearchVM.SelectedSuyongga != null)
                            {
                                // Reads the target from QueryParameterVM, while the null check
                                // above tests the search control's selection.
                                var tgtBuildStatus = QueryParameterVM.SelectedTargetSuyongga.SuyonggaInfo.BuildStatus;
                                if (tgtBuildStatus == BuildStatus.사업비대상 || tgtBuildStatus == BuildStatus.사업제외)
                                {
                                    IsTargetSuyonggaValidByBuildStatus = false;
                                    IsTargetSuyonggaInstalled = false;
                                }
                                else
                                {
                                    // A target from a different project than the new base is
                                    // deselected in the search control.
                                    // QueryParameterVM.SelectedTargetSuyongga keeps its old value
                                    // until the target handler runs.
                                    if (TargetSuyonggaSearchVM.SelectedSuyongga.ProjectInfo.ProjectId !=
                                        QueryParameterVM.SelectedBaseSuyongga.ProjectInfo.ProjectId)
                                    {
                                        TargetSuyonggaSearchVM.SuyonggaSearchResultVM.SelectedSuyongga = null;
                                        TargetSuyonggaSearchVM.SelectedSuyongga = null;
                                    }
                                }
                                TargetSuyonggaSearchVM.ProjectId = QueryParameterVM.SelectedBaseSuyongga.ProjectInfo.ProjectId;
                            }
                            else
                            {
                                TargetSuyonggaSearchVM.ProjectId = QueryParameterVM.SelectedBaseSuyongga.ProjectInfo.ProjectId;
                            }
                        }
                    }
                    else
                    {
                        IsBaseSuyonggaValidByBuildStatus = false;
                        IsBaseSuyonggaValidByCaliCodeAndMeterType = false;
                        IsBaseSuyonggaInstalled = false;
                    }

                    var baseSuyPkMain = QueryParameterVM.SelectedBaseSuyongga?.SuyonggaInfo?.SuyPkMain;
                    var targetSuyPkMain = QueryParameterVM.SelectedTargetSuyongga?.SuyonggaInfo?.SuyPkMain;
                    // Both keys empty counts as "different", so two empty selections never block a
                    // request through this flag.
                    if (String.IsNullOrWhiteSpace(baseSuyPkMain) && String.IsNullOrWhiteSpace(targetSuyPkMain))
                    {
                        IsBaseTargetSuyonggaEqual = false;
                    }
                    else if (baseSuyPkMain == targetSuyPkMain)
                    {
                        IsBaseTargetSuyonggaEqual = true;
                    }
                    else
                    {
                        IsBaseTargetSuyonggaEqual = false;
                    }
                }
                else
                {
                    IsBaseSuyonggaValidByBuildStatus = false;
                    IsBaseSuyonggaValidByCaliCodeAndMeterType = false;
                    IsBaseSuyonggaInstalled = false;
                    IsBaseTargetSuyonggaEqual = false;
                }
                // An invalid base lifts the project limit on the target search (0 means any
                // project).
                if (IsBaseSuyonggaValidByCaliCodeAndMeterType == false)
                {
                    TargetSuyonggaSearchVM.ProjectId = 0;
                }
            }
        }

        /// <summary>
        /// Target-site picked. Here Active and Inactive fail the build-status check, while other
        /// statuses pass. Only Installed or Build sets IsTargetSuyonggaInstalled, which makes the
        /// base calibration check mandatory in IsRequestEnable.
        /// </summary>
        private void DataItemSelectedByTargetSuyonggaSearch(object? sender, DataItemSelectedEventArgs e)
        {
            if (QueryParameterVM != null)
            {
                QueryParameterVM.SelectedTargetSuyongga
                    = TargetSuyonggaSearchVM.SelectedSuyongga;

                if (TargetSuyonggaSearchVM.SelectedSuyongga != null)
                {
                    this.RequestRmUnitMaintenance.TgtSuyPkMain = QueryParameterVM.SelectedTargetSuyongga.SuyonggaInfo.SuyPkMain;
                    this.RequestRmUnitMaintenance.TgtMaintenanceKey = Util.CreateUniqueKeyOnUUID();
                }

                if (QueryParameterVM.SelectedTargetSuyongga != null)
                {
                    var buildStatus = QueryParameterVM.SelectedTargetSuyongga.SuyonggaInfo.BuildStatus;
                    bool isFaucet = QueryParameterVM.SelectedTargetSuyongga.IsCalibrationCodeByFaucetClosure;
                    bool isAms = !QueryParameterVM.SelectedTargetSuyongga.IsMeterTypeByAMR;

                    if (isFaucet || isAms)
                    {
                        IsTargetSuyonggaValidByCaliCodeAndMeterType = false;
                    }
                    else
                    {
                        IsTargetSuyonggaValidByCaliCodeAndMeterType = true;
                    }
                    if (buildStatus == BuildStatus.사업비대상 || buildStatus == BuildStatus.사업제외)
                    {
                        IsTargetSuyonggaValidByBuildStatus = false;
                        IsTargetSuyonggaInstalled = false;
                    }
                    else
                    {
                        IsTargetSuyonggaValidByBuildStatus = true;
                        if (buildStatus == BuildStatus.설치완료 || buildStatus == BuildStatus.AS점검)
                        {
                            IsTargetSuyonggaInstalled = true;
                        }
                        else
                        {
                            IsTargetSuyonggaInstalled = false;
                        }
                    }

                    var baseSuyPkMain = QueryParameterVM.SelectedBaseSuyongga?.SuyonggaInfo?.SuyPkMain;
                    var targetSuyPkMain = QueryParameterVM.SelectedTargetSuyongga?.SuyonggaInfo?.SuyPkMain;
                    // Same equality rule as for the base: two empty keys are treated as different.
                    if (String.IsNullOrWhiteSpace(baseSuyPkMain) && String.IsNullOrWhiteSpace(targetSuyPkMain))
                    {
                        IsBaseTargetSuyonggaEqual = false;
                    }
                    else if (baseSuyPkMain == targetSuyPkMain)
                    {
                        IsBaseTargetSuyonggaEqual = true;
                    }
                    else
                    {
                        IsBaseTargetSuyonggaEqual = false;
                    }
                }
                else
                {
                    IsTargetSuyonggaValidByBuildStatus = false;
                    IsTargetSuyonggaValidByCaliCodeAndMeterType = false;
                    IsTargetSuyonggaInstalled = false;
                    IsBaseTargetSuyonggaEqual = false;
                }
            }
        }


        /// <summary>
        /// Only failures are reported. The alert is posted to the UI thread because this event can
        /// arrive on a worker thread.
        /// </summary>
        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            var args = $"RunCompleted /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}";
            LogUtil.AddLog(args);

            var result = e.RunResult;
            if (!result.IsSuccess)
            {
                var errLog = null as String;
                errLog = result.Reason;
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }
        }

        /// <summary>
        /// Keeps LastPageQueryParam in line with the page the list actually loaded, for example
        /// after the user pages in the grid.
        /// </summary>
        private void ItemsLoaded(object? sender, EventArgs e)
        {
            var args = $"ItemsLoaded / {InstallChangeRequestListVM.SelectionMode} /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}";
            LogUtil.AddLog(args);

            if (this.InstallChangeRequestListVM is not null)
            {
                var count = this.InstallChangeRequestListVM.Items.Count();
                if (this.InstallChangeRequestListVM.PageQueryDelegateParameter is not null)
                {
                    LastPageQueryParam = this.InstallChangeRequestListVM.PageQueryDelegateParameter;
                }

                this.InstallChangeRequestListVM.PaginationInfo =
                    $"신규 데이터 로드: {count}항목 / {(this.InstallChangeRequestListVM.AttachedData is not null ? "AttachedData" : null)} ";
            }
        }

        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            var itemCollectionView = InstallChangeRequestListVM.ItemCollectionView;
            if (itemCollectionView != null)
            {
                var args = $"ItemCollectionChanged / Total Count: {itemCollectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}";
                LogUtil.AddLog(args);
            }
        }

        /// <summary>
        /// Only the first selected row becomes SelectedInstallChangeRequest. An empty selection
        /// leaves the previous value in place.
        /// </summary>
        private void ItemSelectionChanged(object? sender, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            var selectedItems = e.Items;
            var args = $"ItemSelectionChanged / {InstallChangeRequestListVM.SelectionMode} / {selectedItems.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}";
            LogUtil.AddLog(args);

            var first = e.Items.FirstOrDefault();
            if (first is not null)
            {
                InstallChangeRequestListVM.PaginationInfo = $"{first.Payload.RmMaintenanceKey}/{first.Payload.TaskType}";
                this.SelectedInstallChangeRequest = first.Payload;
            }
        }

        /// <summary>
        /// The footer shows the task types of all checked rows, not just the rows in this event.
        /// </summary>
        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            var checkedItems = e.Items;
            var args = $"ItemCheckedChanged / {checkedItems.Count()} / ManagedThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}  / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}";
            LogUtil.AddLog(args);

            var first = e.Items.FirstOrDefault();

            InstallChangeRequestListVM.PaginationInfo =
                InstallChangeRequestListVM?.CheckedItems.Select(i => i.Payload.TaskType).AggregatedPrint();
        }

        private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            var args = $"SelectedCellCollectionChanged / {InstallChangeRequestListVM.SelectionMode} / {InstallChangeRequestListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}";
            LogUtil.AddLog(args);

            int displayIndex = -1;
            bool isFrozen = false;
            var displanName = null as string;
            SelectableItemViewModel<HistoryByRmUnitMaintenanceDtoViewModel>? rowItem = null;

            var cell = InstallChangeRequestListVM.CurrentCell;
            if (cell.IsValid)
            {
                var column = cell.Column;
                rowItem = cell.Item as SelectableItemViewModel<HistoryByRmUnitMaintenanceDtoViewModel>;
                isFrozen = column.IsFrozen;
                displayIndex = column.DisplayIndex;
                displanName = column.Header?.ToString() ?? "TemplateCol";
                args = $"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}";
                LogUtil.AddLog(args);
            }

            // In cell-selection mode, the current cell's row becomes the selected request. If the
            // cell is not valid, the selection is cleared.
            if (InstallChangeRequestListVM.SelectionUnit == System.Windows.Controls.DataGridSelectionUnit.Cell)
            {
                this.SelectedInstallChangeRequest = rowItem?.Payload;
            }
        }

        /// <summary>
        /// Logs the double-clicked column and row. Assumes the event carries at least one cell. The
        /// binding details of dynamically generated columns are read but not used.
        /// </summary>
        private void CellDoubleClick(object? sender, ItemsControlViewModel<InstallChangeManagementQueryParameterDtoViewModel, HistoryByRmUnitMaintenanceDtoViewModel>.CellDoubleClickEventArgs e)
        {
            var args = $"CellDoubleClick / {InstallChangeRequestListVM.SelectionMode} / {InstallChangeRequestListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}";
            LogUtil.AddLog(args);

            var rowItem = e.RowItem;
            var cell = e.Cells.FirstOrDefault();

            _ = cell.IsValid;
            var column = cell.Column;
            _ = cell.Item;
            var isFrozen = column.IsFrozen;
            var displayIndex = column.DisplayIndex;
            var displanName = column.Header ?? "TemplateCol";

            args = $"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}";
            LogUtil.AddLog(args);

            if (column is DataGridBindingTemplateColumn bcol && AttachedProperties.GetIsDynamicallyGenerated(bcol) == true)
            {
                args = $"동적생성컬럼: {displanName}";
                LogUtil.AddLog(args);
                var bindingPath = bcol.BindingPath;
                if (bcol.BindingExp is BindingExpression bexp)
                {
                    var target = bexp.Target;
                    var dataItem = bexp.DataItem;
                    var resolvedSource = bexp.ResolvedSource;
                    var resolvedSourcePropertyName = bexp.ResolvedSourcePropertyName;
                    if (target is FrameworkElement fe)
                    {
                        var dataContext = fe.DataContext;
                    }
                }
            }

            if (rowItem != null)
            {
                args = "Selected RowItem By DoubleClick:  SuyName=" + rowItem?.RmMaintenanceKey;
                LogUtil.AddLog(args);
            }
        }

        private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
        {

        }
        #endregion
    }
}
