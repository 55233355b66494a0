using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// SetProperty, Overlay, ParentViewModel, RunActionInProgressAsync, BeginInvoke, IsDirty,
    /// IsBusy, LogStr and the disposedValue flag are not declared in this class, so they come from
    /// DialogViewModel or its bases.
    /// </summary>
    public class RemoteUnitInfoBySuyonggaViewModel : DialogViewModel
    {
        #region Property

        /// <summary>
        /// Set once in the constructor to the ViewModelMain singleton and used for data queries,
        /// the column filter list, the customer site and some menu requests.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        /// <summary>
        /// Copied from MainVM.AppConfig once in the constructor, so a later replacement of
        /// AppConfig.UserInfo is not seen here.
        /// </summary>
        public UserItemInfo? UserInfo { get; set; }
        
        private SubPanelSuyonggaInfoViewModel? _subPanelVM;
        /// <summary>
        /// Created in the constructor with MainVM.CustomerSite. LoadAsync points its
        /// SuyonggaTotalInfo at the selected Suyongga, and Dispose disposes it and sets it to null.
        /// </summary>
        public SubPanelSuyonggaInfoViewModel? SubPanelVM
        {
            get => _subPanelVM;
            set => SetProperty(ref _subPanelVM, value);
        }

        public SettingByMenu? MenuSetting { get; set; }


        private SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel? _queryParameterVM;
        /// <summary>
        /// Holds the selected Suyongga and the query filter dates; QueryAsync passes this object,
        /// not its own argument, as the payload of the first-page query.
        /// </summary>
        public SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel? QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        /// <summary>
        /// The constructor always assigns ColumnSelectorVM, so the null! initial value only exists
        /// before that assignment runs.
        /// </summary>
        private ColumnSelectorViewModel _columnSelectorVM = null!;
        public ColumnSelectorViewModel? ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }

        private bool _columnSelectorVisible;
        /// <summary>
        /// Flipped by OnSelectColumn on every execution, so the column selector is shown and hidden
        /// alternately.
        /// </summary>
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }

        private bool _showBookMarkGroupPopup;
        /// <summary>
        /// Derived from SuyonggaInfoListToBookmarkAdd and read by OnApplyInterestSuyongga to choose
        /// the interest-group menu route.
        /// </summary>
        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }

        private bool _hasOnlyRemoveItems;
        /// <summary>
        /// True only when the remove list is non-empty and ShowBookMarkGroupPopup was false at the
        /// moment the remove list was set; OnApplyInterestSuyongga then deletes bookmarks directly
        /// instead of opening the interest-group menu.
        /// </summary>
        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }

        private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkAdd;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                // The popup flag is recalculated only when SetProperty reports a changed
                // reference, so assigning the same list instance again leaves the flag as it was.
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    // A null or empty list hides the popup and any list with at least one item
                    // shows it, so the flag always mirrors whether there is something to add.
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
        public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;
            set
            {
                // As with the add list, nothing is recalculated unless SetProperty reports that
                // the reference changed.
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else
                    {
                        // The result depends on the order of assignment: with add list [a] set
                        // first, then remove list [b], the popup flag is already true and this
                        // yields false. Setting the add list later does not recalculate
                        // HasOnlyRemoveItems.
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup ? true : false;
                    }
                }
            }
        }

        private bool _isExcelExportEnabled = true;
        /// <summary>
        /// The initializer makes this true, but the constructor sets it to false; CanExcelExport
        /// does not read it and checks the row count instead.
        /// </summary>
        public bool IsExcelExportEnabled
        {
            get => _isExcelExportEnabled;
            set => SetProperty(ref _isExcelExportEnabled, value);
        }

        /// <summary>
        /// This flag and the three after it are set true in the constructor; the Can* methods below
        /// decide executability without reading any of them.
        /// </summary>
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

        private ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>? _suyonggaMaintenanceHistoryListVM;
        /// <summary>
        /// Created once in the constructor and typed by the query parameter and row view models;
        /// Dispose disposes it and sets it to null, so members that dereference it with ! must not
        /// run after disposal.
        /// </summary>
        public ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>? SuyonggaMaintenanceHistoryListVM
        {
            get => _suyonggaMaintenanceHistoryListVM;
            set => SetProperty(ref _suyonggaMaintenanceHistoryListVM, value);
        }

        private HistoryBySuyonggaMaintenanceDtoViewModel? _selectedSuyonggaMaintenanceHistory;
        /// <summary>
        /// With exactly one row, reading this replaces the stored value with RawItems.First();
        /// HasSingleSuyongga's getter also writes it through the setter. With zero or several rows
        /// it returns what the selection handlers last stored.
        /// </summary>
        public HistoryBySuyonggaMaintenanceDtoViewModel? SelectedSuyonggaMaintenanceHistory 
        { 
          get 
          {
                // Reading HasSingleSuyongga assigns this property through its setter, not its
                // getter, so the two properties do not call each other endlessly.
                if (HasSingleSuyongga)
                {
                    _selectedSuyonggaMaintenanceHistory = SuyonggaMaintenanceHistoryListVM!.RawItems.First();
                }
                return _selectedSuyonggaMaintenanceHistory;
          } 
          set => SetProperty(ref _selectedSuyonggaMaintenanceHistory, value);
        }

        private bool _hasSingleSuyongga;
        /// <summary>
        /// Recomputed on every read rather than cached; the count comes from Items while the
        /// payload it selects comes from RawItems.First().
        /// </summary>
        public bool HasSingleSuyongga
        {
            get
            {
                // For example, one loaded row gives true and selects that row, while zero or three
                // rows give false and leave the current selection untouched.
                _hasSingleSuyongga = SuyonggaMaintenanceHistoryListVM!.Items.Count == 1;
                if (_hasSingleSuyongga)
                {
                    SelectedSuyonggaMaintenanceHistory = SuyonggaMaintenanceHistoryListVM!.RawItems.First();
                }
                
                return _hasSingleSuyongga;
            }
        }

        public bool HasNoSuyongga
        {
            // True when Items is empty, which also means CanExcelExport returns false.
            get => SuyonggaMaintenanceHistoryListVM!.Items.Count <= 0;
        }

        private PaginationQueryItemViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel>? _lastPageQueryParam;
        /// <summary>
        /// QueryAsync sets this before running the first-page query, and ItemsLoaded later replaces
        /// it with the grid's own PageQueryDelegateParameter.
        /// </summary>
        public PaginationQueryItemViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel>? LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }

        private bool _showInstallInfoManagementPopUp;
        /// <summary>
        /// OnInstallInfoManagementView toggles this. The other install-info handlers and LoadAsync
        /// set it to false, so opening any install-info menu closes the popup.
        /// </summary>
        public bool ShowInstallInfoManagementPopUp
        {
            get => _showInstallInfoManagementPopUp;
            set => SetProperty(ref _showInstallInfoManagementPopUp, value);
        }


        private bool _installInfoManagementPopUpStatusAsNew;
        /// <summary>
        /// Chosen in OnInstallInfoManagementView from the Suyongga's BuildStatus and project
        /// sequence id just before the popup is toggled.
        /// </summary>
        public bool InstallInfoManagementPopUpStatusAsNew
        {
            get => _installInfoManagementPopUpStatusAsNew;
            set => SetProperty(ref _installInfoManagementPopUpStatusAsNew, value);
        }
        #endregion

        #region Command
        /// <summary>
        /// Each command is created on first read with ??, so every binding and every copy handed to
        /// child view models shares one instance and its CanExecute predicate.
        /// </summary>
        private RelayCommand<object>? _selectColumnCommand;
        public ICommand SelectColumnCommand
        {
            get
            {
                return _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));
            }
        }
        private RelayCommand<object>? _applyInterestSuyonggaCommand;
        public ICommand ApplyInterestSuyonggaCommand
        {
            get
            {
                return _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));
            }
        }
        private RelayCommand<object>? _showMemoCommand;
        public ICommand ShowMemoCommand
        {
            get
            {
                return _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));
            }
        }
        private RelayCommand<object>? _excelExportCommand;
        public ICommand ExcelExportCommand
        {
            get
            {
                return _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
            }
        }
        private RelayCommand<object>? _queryCommand;
        public ICommand QueryCommand
        {
            get
            {
                return _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
            }
        }
        private RelayCommand<object>? _registerMemoCommand;
        public ICommand RegisterMemoCommand
        {
            get
            {
                return _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));
            }
        }
        private RelayCommand<object>? _registerASCommand;
        public ICommand RegisterASCommand
        {
            get
            {
                return _registerASCommand ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));
            }
        }
        private RelayCommand<object>? _registerASHistoryCommand;
        public ICommand RegisterASHistoryCommand
        {
            get
            {
                return _registerASHistoryCommand ?? (_registerASHistoryCommand = new RelayCommand<object>(OnRegisterASHistory, CanRegisterASHistory));
            }
        }

        private RelayCommand<object>? _meterHistoryByDayPerSuyonggaCommand;
        public ICommand MeterHistoryByDayPerSuyonggaCommand
        {
            get
            {
                return _meterHistoryByDayPerSuyonggaCommand ?? (_meterHistoryByDayPerSuyonggaCommand = new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga));
            }
        }


        private RelayCommand<object>? _installInfoManagementViewCommand;
        public ICommand InstallInfoManagementViewCommand
        {
            get
            {
                return _installInfoManagementViewCommand ?? (_installInfoManagementViewCommand = new RelayCommand<object>(OnInstallInfoManagementView, CanInstallInfoManagementView));
            }
        }
        private RelayCommand<object>? _installInfoManagementByRemoteUnitInstallViewCommand;
        public ICommand InstallInfoManagementByRemoteUnitInstallViewCommand
        {
            get
            {
                return _installInfoManagementByRemoteUnitInstallViewCommand ?? (_installInfoManagementByRemoteUnitInstallViewCommand = new RelayCommand<object>(OnInstallInfoManagementByRemoteUnitInstallView, CanInstallInfoManagementByRemoteUnitInstallView));
            }
        }
        private RelayCommand<object>? _installInfoManagementByInstallInfoDetailCommand;
        public ICommand InstallInfoManagementByInstallInfoDetailCommand
        {
            get
            {
                return _installInfoManagementByInstallInfoDetailCommand ?? (_installInfoManagementByInstallInfoDetailCommand = new RelayCommand<object>(OnInstallInfoManagementByInstallInfoDetail, CanInstallInfoManagementByInstallInfoDetail));
            }
        }
        private RelayCommand<object>? _installInfoManagementByASProcessCommand;
        public ICommand InstallInfoManagementByASProcessCommand
        {
            get
            {
                return _installInfoManagementByASProcessCommand ?? (_installInfoManagementByASProcessCommand = new RelayCommand<object>(OnInstallInfoManagementByASProcess, CanInstallInfoManagementByASProcess));
            }
        }
        private RelayCommand<object>? _installInfoManagementByInstallChangeRequestCommand;
        public ICommand InstallInfoManagementByInstallChangeRequestCommand
        {
            get
            {
                return _installInfoManagementByInstallChangeRequestCommand ?? (_installInfoManagementByInstallChangeRequestCommand = new RelayCommand<object>(OnInstallInfoManagementByInstallChangeRequest, CanInstallInfoManagementByInstallChangeRequest));
            }
        }
        private RelayCommand<object>? _installInfoManagementByInstallInfoChangeCommand;
        public ICommand InstallInfoManagementByInstallInfoChangeCommand
        {
            get
            {
                return _installInfoManagementByInstallInfoChangeCommand ?? (_installInfoManagementByInstallInfoChangeCommand = new RelayCommand<object>(OnInstallInfoManagementByInstallInfoChange, CanInstallInfoManagementByInstallInfoChange));
            }
        }
        private RelayCommand<object>? _suyonggaChangeHistoryCommand;
        public ICommand SuyonggaChangeHistoryCommand
        {
            get
            {
                return _suyonggaChangeHistoryCommand ?? (_suyonggaChangeHistoryCommand = new RelayCommand<object>(OnSuyonggaChangeHistory, CanSuyonggaChangeHistory));
            }
        }

        private RelayCommand<object>? _remoteUnitChangeHistoryCommand;
        public ICommand RemoteUnitChangeHistoryCommand
        {
            get
            {
                return _remoteUnitChangeHistoryCommand ?? (_remoteUnitChangeHistoryCommand = new RelayCommand<object>(OnRemoteUnitChangeHistory, CanRemoteUnitChangeHistory));
            }
        }

        private RelayCommand<object>? _maintenanceBoardDetailViewCommand;
        public ICommand MaintenanceBoardDetailViewCommand
        {
            get
            {
                return _maintenanceBoardDetailViewCommand ?? (_maintenanceBoardDetailViewCommand = new RelayCommand<object>(OnMaintenanceBoardDetailView, CanMaintenanceBoardDetailView));
            }
        }

        /// <summary>
        /// Unlike the other backing fields this is typed ICommand, so NotifyCanExecuteChanged
        /// cannot be called on it without a cast.
        /// </summary>
        private ICommand? _showAttatchedFilesCommand;
        public ICommand ShowAttatchedFilesCommand
        {
            get
            {
                return _showAttatchedFilesCommand ?? (_showAttatchedFilesCommand = new RelayCommand<object>(OnShowAttatchedFiles, CanShowAttatchedFiles));
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// The parentViewModel argument goes both to the base and to the grid view model; the grid
        /// is not parented to this instance.
        /// </summary>
        public RemoteUnitInfoBySuyonggaViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "수용가별종합정보-원격단말기정보 VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // Reading QueryCommand and ExcelExportCommand here creates the lazy RelayCommands, so
            // QueryParameterVM holds the same instances this class exposes.
            QueryParameterVM = new SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand
            };

            var today = DateTime.Today;
            var qf = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
            // The date range is capped at 1095 days, which is 3 × 365, matching the start date
            // placed three years before today.
            qf.DayRangeMax = 1095;
            qf.DateTimeRangeStart = today.AddYears(-3);
            
            QueryParameterVM.QueryFilterVM.IsQueryButtonDefault = false;
            IsMeterHistoryByDayEnabled = true;
            IsRegisterMemoEnabled = true;
            IsShowMemoEnabled = true;
            IsRegisterASEnabled = true;
            // Overrides the field initializer, so export starts disabled.
            IsExcelExportEnabled = false;

            if (SuyonggaMaintenanceHistoryListVM == null)
            {
                // Rows are named by MaintenanceKey and grouped by the text form of BaseDateTime.
                // The first column is frozen, and page loads go through
                // MainVM.DataQueryMaintenanceManagementBySuyonggaRemoteUnit.
                SuyonggaMaintenanceHistoryListVM = new ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>(parentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = static (HistoryBySuyonggaMaintenanceDtoViewModel item) => { return item.MaintenanceKey; },
                    GetItemCategoryDelegate = static (HistoryBySuyonggaMaintenanceDtoViewModel item) => { return $"{item.BaseDateTime}"; },
                    IsPaginationEnabled = true,
                    IsPaginationActionEnabled = false,
                    FrozenColumnCount = 1,
                    PageQueryDelegate = MainVM.DataQueryMaintenanceManagementBySuyonggaRemoteUnit
                };

                // A null row or a blank SearchKeyword lets the row through. Otherwise the row
                // passes when its lowered MaintenanceKey contains the lowered keyword; for
                // example, keyword "AB" matches key "xAbc".
                SuyonggaMaintenanceHistoryListVM.Filter = (HistoryBySuyonggaMaintenanceDtoViewModel obj) =>
                {
                    if (obj != null)
                    {
                        // The keyword is read on each call rather than captured, so a change to
                        // SearchKeyword applies the next time the filter runs.
                        var filter = SuyonggaMaintenanceHistoryListVM.SearchKeyword;

                        if (string.IsNullOrWhiteSpace(filter))
                        {
                            return true;
                        }

                        // 검색어 토큰 필터링
                        filter = filter.ToLower();

                        return obj.MaintenanceKey.ToLower().Contains(filter);
                    }
                    return true;
                };

                // LoadAsync's task is not awaited, so the constructor carries on and registers
                // handlers while that load may still be running.
                SuyonggaMaintenanceHistoryListVM.InitiaizeVM();
                SuyonggaMaintenanceHistoryListVM.LoadAsync(null);

                // The grid raises this view model's ShowMemoCommand, so CanShowMemo applies to it
                // as well.
                SuyonggaMaintenanceHistoryListVM.ShowMemoCommand = ShowMemoCommand;

                // WeakEventManager finds each event by the name nameof supplies and holds handlers
                // weakly, so the grid does not keep this view model alive; Dispose removes the
                // same seven method groups.
                WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, EventArgs>.AddHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.ItemCollectionChanged), ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.ItemCheckedChanged), ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.CellDoubleClick), CellDoubleClick);

                // Starts from whatever the grid has selected, or null when it has no selected
                // item.
                SelectedSuyonggaMaintenanceHistory = SuyonggaMaintenanceHistoryListVM.SelectedItem?.Payload;
            }

            // The column selector works on MainVM's shared DataGridColumnFilterListVM, so column
            // choices are held in that shared list rather than in this view model.
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = MainVM.DataGridColumnFilterListVM
            };

            // The side panel is fixed open with its toggle hidden and a scrollable tab area height
            // of 900.
            SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900,
                IsSubPanelOn = true,
                IsSubPanelToggleVisible = false
            };

            // These four panel items must exist once SubPanelVM is constructed, because the !
            // operator throws if any of them is null.
            SubPanelVM.RemoteUnitCompanyBasicInfoItemVM!.PanelItemWidth = 310d;
            SubPanelVM.RemoteUnitASCompanyBasicInfoItemVM!.PanelItemWidth = 310d;
            SubPanelVM.RemoteUnitBasicInfoItemVM!.PanelItemWidth = 310d;
            SubPanelVM.RemoteUnitOnSitePictureInfoItemVM!.PanelItemWidth = 310d;
            // OnShowAttatchedFiles acts only when its parameter is a
            // SubPanelItemPanelPictureByRemoteUnitViewModel, which it needs to read the selected
            // attachment.
            SubPanelVM.RemoteUnitOnSitePictureInfoItemVM!.ShowAttatchedFilesCommand = ShowAttatchedFilesCommand;
        }

        #endregion Constructors

        #region Method

        #region ICommand Method

        #region ExcelExportCommand
        /// <summary>
        /// Export needs at least one row in Items, so an empty or fully filtered grid disables the
        /// command.
        /// </summary>
        private bool CanExcelExport(object? obj)
        {
            if (SuyonggaMaintenanceHistoryListVM!.Items.Count == 0)
            {
                return false;
            }
            return true;
        }
        private async void OnExcelExport(object? obj)
        {
            try
            {
                // Each On* handler repeats its Can* check, so a direct Execute call still follows
                // the same rule as the bound button.
                if (!CanExcelExport(obj)) { return; }
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                // The returned path is the export target; a null or empty path ends the export
                // before any progress UI starts.
                var filepath = UtilExcel.OpenExcelSaveDialog("수용가별종합정보_단말기정보", false);

                if (string.IsNullOrEmpty(filepath)) { return; }

                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                    var dics = new List<Dictionary<string, string>>();

                    // The row dictionaries are built inside Task.Run, and dics is read only after
                    // that task is awaited, so the table sees the complete list.
                    await Task.Run(() =>
                    {
                        foreach (var ni_dto in SuyonggaMaintenanceHistoryListVM!.Items.Select(static c => c.Payload))
                        {
                            var dic = new Dictionary<string, string>();
                            
                            // Fills one dictionary with the columns defined for this menu type
                            // from one history row, so each grid row becomes one spreadsheet row.
                            ExcelConvertManager.FixColumnAdd(MenuType.수용가별종합정보_단말기정보, dic, ni_dto);
                            dics.Add(dic);                            
                        }
                    });

                    var dt = UtilExcel.ConvertToDataTable(dics);

                    // These entries form the header block above the table. SelectedSuyongga and
                    // its SuyonggaInfo must be non-null for the first two entries, while the other
                    // parts use ?. so a missing piece gives "" or empty interpolated text.
                    var subInfo = new Dictionary<string, string>
                    {
                        { "수용가명", QueryParameterVM!.SelectedSuyongga!.SuyonggaInfo.SuyName ?? "" },
                        { "수용가번호", QueryParameterVM!.SelectedSuyongga!.SuyonggaInfo.SuyonggaNumber ?? "" },  // 수용가번호
                        { "사업", QueryParameterVM!.SelectedSuyongga!.ProjectInfo?.ProjectName ?? "" },  // 사업
                        { "설치현황", $"{QueryParameterVM!.SelectedSuyongga!.SuyonggaInfo?.BuildStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME)}" },  // 설치현황
                        { "회사", QueryParameterVM!.SelectedSuyongga!.ProjectCompanyInfo?.ManufacturerCompanyName ?? "" },  // 회사
                        { "단말기타입", $"{QueryParameterVM!.SelectedSuyongga!.RemoteUnitInfo?.DisplayType}" },  // 단말기타입
                        { "통신타입", $"{QueryParameterVM!.SelectedSuyongga!.CompanyInfoDtoInfo?.IspCommType.GetDisplayAttributeInfo(DisplayAttrType.NAME)}" },  // 통신타입
                        { "일련번호", QueryParameterVM!.SelectedSuyongga!.RemoteUnitInfo?.SerialNumber ?? "" },  // 일련번호
                        { "프로토콜", $"{QueryParameterVM!.SelectedSuyongga!.CompanyInfoDtoInfo?.ProtocolType.GetDisplayAttributeInfo(DisplayAttrType.NAME)}" },  // 프로토콜
                        { "UUID/IMEI", QueryParameterVM!.SelectedSuyongga!.RemoteUnitInfo?.ImeiUuid ?? "" },  // UUID/IMEI
                        { "설치일시", $"{QueryParameterVM!.SelectedSuyongga!.SuyonggaInfo?.RemoteUnitInstallDate.ToString("yyyy-MM-dd")}" }
                    };

                    // Writes the header dictionary and the data table to the chosen file.
                    UtilExcel.PagingExcelExport(filepath, "수용가별종합정보_단말기정보", subInfo, dt, true);

                    progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                });
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user sees no alert from this catch.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion ExportCommand

        #region QueryCommand

        /// <summary>
        /// Always true, so querying is never disabled by the command itself.
        /// </summary>
        private bool CanQuery(object? obj)
        {
            return true;
        }

        private async void OnQuery(object? obj)
        {
            try
            {
                if (!CanQuery(obj)) { return; }
                LogUtil.AddLog($"조회: obj={obj}");

                // QueryParameterVM has the type QueryAsync expects, so only a null value would
                // fall into QueryAsync's type-mismatch branch.
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        #region SelectColumnCommand

        private bool CanSelectColumn(object? obj)
        {
            return true;
        }

        private void OnSelectColumn(object? obj)
        {
            try
            {
                if (!CanSelectColumn(obj)) { return; }

                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");

                // Logs the state before the toggle, so the log shows the value being left.
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
                ColumnSelectorVisible = !ColumnSelectorVisible;
                var filters = ColumnSelectorVM!.DataGridColumnFilterListVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        #region ApplyInterestSuyongga

        /// <summary>
        /// Depends only on IsDirty; LoadAsync clears IsDirty and calls NotifyCanExecuteChanged, so
        /// the button turns off after each load.
        /// </summary>
        private bool CanApplyInterestSuyongga(object? obj)
        {
            if (IsDirty)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// There are two routes: delete bookmarks directly when only removals are pending, or open
        /// the interest-group menu with additions and removals together. When neither flag is set,
        /// nothing happens after logging.
        /// </summary>
        private async void OnApplyInterestSuyongga(object? obj)
        {
            try
            {
                if (!CanApplyInterestSuyongga(obj)) { return; }

                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                string? errorLog = null;

                if (HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove!.Count()}", LogType.INFO);

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                        progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

                        // Deletes the listed Suyongga bookmarks through MainVM; the result carries
                        // a QueryResult and, on success, success and fail lists.
                        var bookmarkRemoveResult = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove!, SetType.DELETE);

                        var rRemove = bookmarkRemoveResult.QueryResult;
                        if (rRemove.IsSuccess)
                        {
                            var successList = bookmarkRemoveResult.ResultData!.SuccessList;
                            var failList = bookmarkRemoveResult.ResultData!.FailList;

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            // A partial failure still counts as success overall, so the alert
                            // reports both counts and the reload message below is still sent.
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            // Targets this menu type and one other. InitMessaging's handler
                            // reloads this view model when the target list contains its menu type,
                            // so this instance reloads itself as well. Distinct has no effect on
                            // two different values.
                            var rMessage = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.수용가별종합정보_단말기정보, MenuType.검침관리종합정보 }.Distinct().ToList(), MenuType.수용가별종합정보_단말기정보);
                            MessagingService.SendMessage(rMessage);
                        }
                        else
                        {
                            // The alert text combines the call's ErrorLog, the ResultCode with its
                            // display code, and the Reason.
                            errorLog = $"{bookmarkRemoveResult!.ErrorLog}\r\n- {rRemove.ResultCode}({Res.common_ErrorCode}: {rRemove.ResultErrorCodeDisplay})\r\n- {rRemove.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, errorLog);
                            });
                        }
                        progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                    }, Res.common_BookmarkSuyongga);
                }
                else if (ShowBookMarkGroupPopup)
                {
                    // Union drops duplicates under default equality, so add [a, b] with remove [b,
                    // c] gives [a, b, c]; both lists must be non-null here or Union throws.
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd!.Union(SuyonggaInfoListToBookmarkRemove!);

                    if (bookmarkTargetItems.Count() <= 0)
                    {
                        // This exception is caught by the catch below and only logged, so an empty
                        // target set ends silently apart from the log entry.
                        throw new TargetParameterCountException($"bookmarkTargetItems count is 0");
                    }
                    else
                    {
                        LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.INFO);
                        // Hands the combined items to the interest-group menu, with this menu type
                        // as the source menu.
                        MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.수용가별종합정보_단말기정보, bookmarkTargetItems);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        #endregion

        #region ShowMemoCommand

        /// <summary>
        /// Accepts either a non-empty collection of Suyongga items or a single item, so a lone
        /// object works here but not for RegisterMemo.
        /// </summary>
        private bool CanShowMemo(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedTotals)
            {
                if (!selectedTotals.IsNullOrEmpty())
                {
                    return true;
                }
            }
            if (obj is SuyonggaTotalInfoDtoViewModel selectedTotalSingle)
            {
                return true;
            }
            return false;
        }
        
        private async void OnShowMemo(object? obj)
        {
            try
            {
                if (!CanShowMemo(obj)) { return; }
                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        #endregion

        #region RegisterMemo

        /// <summary>
        /// Only a non-empty collection qualifies; a single SuyonggaTotalInfoDtoViewModel is
        /// rejected, unlike in CanShowMemo.
        /// </summary>
        private bool CanRegisterMemo(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedTotals)
            {
                if (!selectedTotals.IsNullOrEmpty())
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
                if (!CanRegisterMemo(obj)) { return; }
                LogUtil.AddLog($"메모등록: obj={obj}");

                // Toasts go to the parent's overlay when the parent is one, otherwise to this view
                // model's Overlay; the menu request below always uses Overlay.
                IOverlay overlay = (ParentViewModel as IOverlay) ?? Overlay;

                // CanRegisterMemo has already required a non-empty collection, so this is the
                // branch taken after the guard.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, null, false, null, MenuType.NONE, items);
                }
                else
                {
                    overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        #endregion

        #region RegisterAS

        private bool CanRegisterAS(object? obj)
        {
            return true;
        }

        private async void OnRegisterAS(object? obj)
        {
            try
            {
                if (!CanRegisterAS(obj)) { return; }
                LogUtil.AddLog($"AS접수: obj={obj}");

                IOverlay overlay = (ParentViewModel as IOverlay) ?? Overlay;

                // The AS request targets the Suyongga chosen in QueryParameterVM rather than the
                // command parameter, so obj is only logged.
                if (QueryParameterVM!.SelectedSuyongga != null)
                {
                    var items = new List<SuyonggaTotalInfoDtoViewModel> { QueryParameterVM.SelectedSuyongga };
                    // The target menu receives a one-item list paired with EditModeType.NEW as a
                    // tuple.
                    await Overlay.RequestMenu(MenuType.AS요청게시판_접수, null, false, null, MenuType.NONE, (items, EditModeType.NEW));
                }
                else
                {
                    overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        #endregion

        #region RegisterASHistory

        private bool CanRegisterASHistory(object? obj)
        {
            return true;
        }

        private async void OnRegisterASHistory(object? obj)
        {
            try
            {
                if (!CanRegisterASHistory(obj)) { return; }
                LogUtil.AddLog($"AS이력등록: obj={obj}");

                IOverlay overlay = (ParentViewModel as IOverlay) ?? Overlay;

                if (QueryParameterVM!.SelectedSuyongga != null)
                {
                    var items = new List<SuyonggaTotalInfoDtoViewModel> { QueryParameterVM.SelectedSuyongga };
                    // Same shape as OnRegisterAS, but opens the AS history registration menu.
                    await Overlay.RequestMenu(MenuType.AS요청게시판_이력등록, null, false, null, MenuType.NONE, (items, EditModeType.NEW));
                }
                else
                {
                    overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        #region MeterHistoryByDayPerSuyonggaCommand

        /// <summary>
        /// Requires a non-empty collection of Suyongga items.
        /// </summary>
        private bool CanMeterHistoryByDayPerSuyongga(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedTotals)
            {
                if (!selectedTotals.IsNullOrEmpty())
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
                if (!CanMeterHistoryByDayPerSuyongga(obj)) { return; }
                LogUtil.AddLog($" 일단위 수용가 검침이력: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        #endregion

        #region InstallInfoManagementViewCommand
        
        private bool CanInstallInfoManagementView(object? obj)
        {
            return true;
        }

        /// <summary>
        /// Decides from BuildStatus whether the install-info popup opens in "new" mode. It then
        /// toggles the popup, or toasts and leaves when the status does not qualify.
        /// </summary>
        private async void OnInstallInfoManagementView(object? obj)
        {
            try
            {
                if (!CanInstallInfoManagementView(obj)) { return; }
                LogUtil.AddLog($"설치정보 관리 - 팝업: obj={obj}");

                IOverlay overlay = (ParentViewModel as IOverlay) ?? Overlay;

                if (QueryParameterVM!.SelectedSuyongga != null)
                {
                    var selectedSuyongga = QueryParameterVM.SelectedSuyongga;

                    if (selectedSuyongga != null && selectedSuyongga.SuyonggaInfo != null)
                    {
                        var buildStatus = selectedSuyongga.SuyonggaInfo.BuildStatus;
                        // A missing ProjectSuyonggaInfo gives -1 here, which falls into the "no
                        // sequence id" case below.
                        var projectRmUnitUesrSeqId = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUesrSeqId ?? -1;
                        var projectRmUnitUserInfo = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUserInfo;

                        // For example, 설치완료 with sequence id 42 sets AsNew false, while 설치완료 with
                        // no ProjectSuyonggaInfo (-1) sets AsNew true; 교체대기 and 설치가능 always set
                        // AsNew true.
                        switch (buildStatus)
                        {
                            case BuildStatus.교체대기:
                            case BuildStatus.설치가능:
                                InstallInfoManagementPopUpStatusAsNew = true;
                                break;
                            case BuildStatus.설치완료:
                            case BuildStatus.설치보류:
                                if (projectRmUnitUesrSeqId > 0)
                                {
                                    InstallInfoManagementPopUpStatusAsNew = false;
                                    break;
                                }
                                else
                                {
                                    InstallInfoManagementPopUpStatusAsNew = true;
                                    break;
                                }
                            default:
                                overlay?.ToastAsync($"설치정보 관리 대상 조건을 만족하지 못합니다: {buildStatus} / {projectRmUnitUesrSeqId}");
                                // Leaves through the EXIT label without touching
                                // ShowInstallInfoManagementPopUp, so the popup keeps its current
                                // state.
                                goto EXIT;
                        }

                        var mngType = MngType.조회;
                        var q = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel()
                        {
                            SuyonggaTotalInfo = selectedSuyongga,
                            MngType = mngType
                        };
                        // A toggle, so a second execution on a qualifying Suyongga closes the
                        // popup again.
                        ShowInstallInfoManagementPopUp = !ShowInstallInfoManagementPopUp;
                    }
                    else
                    {
                        // A missing SuyonggaInfo forces the popup closed before the toast.
                        ShowInstallInfoManagementPopUp = false;
                        overlay?.ToastAsync($"수용가정보가 없습니다! QueryParameterVM.SelectedSuyonggaLink is NULL!");
                        goto EXIT;
                    }
                }
                else
                {
                    ShowInstallInfoManagementPopUp = false;
                    overlay?.ToastAsync(Res.common_NoSelectedItems);
                    goto EXIT;
                }

                EXIT: ;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        #endregion

        #region InstallInfoManagementByRemoteUnitInstallViewCommand
        
        private bool CanInstallInfoManagementByRemoteUnitInstallView(object? obj)
        {
            return true;
        }

        /// <summary>
        /// Opens the install-info menu in new-install mode for the selected Suyongga and closes the
        /// popup once the awaited request returns.
        /// </summary>
        private async void OnInstallInfoManagementByRemoteUnitInstallView(object? obj)
        {
            try
            {
                if (!CanInstallInfoManagementByRemoteUnitInstallView(obj)) { return; }
                LogUtil.AddLog($"설치정보 관리 - 원격단말기 설치(신규설치): obj={obj}");

                IOverlay overlay = (ParentViewModel as IOverlay) ?? Overlay;

                if (QueryParameterVM!.SelectedSuyongga != null)
                {
                    var selectedSuyongga = QueryParameterVM.SelectedSuyongga;

                    if (selectedSuyongga != null && selectedSuyongga.SuyonggaInfo != null)
                    {
                        var buildStatus = selectedSuyongga.SuyonggaInfo.BuildStatus;
                        var projectRmUnitUesrSeqId = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUesrSeqId ?? -1;
                        var projectRmUnitUserInfo = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUserInfo;

                        // MngType tells the install-info menu which operation to open; the sibling
                        // handlers differ mainly in this value.
                        var mngType = MngType.원격단말기_신규설치;
                        var q = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel()
                        {
                            SuyonggaTotalInfo = selectedSuyongga,
                            MngType = mngType
                        };
                        await Overlay.RequestMenu(MenuType.단말기설치정보, null, false, null, MenuType.NONE, q);
                        ShowInstallInfoManagementPopUp = false;
                    }
                    else
                    {
                        overlay?.ToastAsync($"수용가정보가 없습니다! QueryParameterVM.SelectedSuyonggaLink is NULL!");
                        goto EXIT;
                    }
                }
                else
                {
                    overlay?.ToastAsync(Res.common_NoSelectedItems);
                    goto EXIT;
                }

                EXIT: ;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        #endregion

        #region InstallInfoManagementByInstallInfoDetailCommand

        private bool CanInstallInfoManagementByInstallInfoDetail(object? obj)
        {
            return true;
        }

        /// <summary>
        /// Opens the same install-info menu read-only, by adding EditModeType.VIEW to a lookup
        /// MngType.
        /// </summary>
        private async void OnInstallInfoManagementByInstallInfoDetail(object? obj)
        {
            try
            {
                if (!CanInstallInfoManagementByInstallInfoDetail(obj)) { return; }
                LogUtil.AddLog($"설치정보 관리 - 설치정보 상세보기: obj={obj}");

                IOverlay overlay = (ParentViewModel as IOverlay) ?? Overlay;

                if (QueryParameterVM!.SelectedSuyongga != null)
                {
                    var selectedSuyongga = QueryParameterVM.SelectedSuyongga;

                    if (selectedSuyongga != null && selectedSuyongga.SuyonggaInfo != null)
                    {
                        var buildStatus = selectedSuyongga.SuyonggaInfo.BuildStatus;
                        var projectRmUnitUesrSeqId = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUesrSeqId ?? -1;
                        var projectRmUnitUserInfo = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUserInfo;

                        var mngType = MngType.조회;
                        var q = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel()
                        {
                            SuyonggaTotalInfo = selectedSuyongga,
                            MngType = mngType,
                            EditMode = EditModeType.VIEW
                        };
                        await Overlay.RequestMenu(MenuType.단말기설치정보, null, false, null, MenuType.NONE, q);
                        ShowInstallInfoManagementPopUp = false;
                    }
                    else
                    {
                        ShowInstallInfoManagementPopUp = false;
                        overlay?.ToastAsync($"수용가정보가 없습니다! QueryParameterVM.SelectedSuyonggaLink is NULL!");
                        goto EXIT;
                    }
                }
                else
                {
                    ShowInstallInfoManagementPopUp = false;
                    overlay?.ToastAsync(Res.common_NoSelectedItems);
                    goto EXIT;
                }

                EXIT: ;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
            finally
            {
                // The finally block closes the popup on every exit, including the early gotos and
                // a caught exception.
                ShowInstallInfoManagementPopUp = false;
            }
        }

        #endregion

        #region InstallInfoManagementByASProcessCommand

        private bool CanInstallInfoManagementByASProcess(object? obj)
        {
            return true;
        }

        /// <summary>
        /// Opens the install-info menu in AS-processing mode; on every path the popup ends closed.
        /// </summary>
        private async void OnInstallInfoManagementByASProcess(object? obj)
        {
            try
            {
                if (!CanInstallInfoManagementByASProcess(obj)) { return; }
                LogUtil.AddLog($"설치정보 관리 - AS처리(교체설치/재설치): obj={obj}");

                IOverlay overlay = (ParentViewModel as IOverlay) ?? Overlay;

                if (QueryParameterVM!.SelectedSuyongga != null)
                {
                    var selectedSuyongga = QueryParameterVM.SelectedSuyongga;

                    if (selectedSuyongga != null && selectedSuyongga.SuyonggaInfo != null)
                    {
                        var buildStatus = selectedSuyongga.SuyonggaInfo.BuildStatus;
                        var projectRmUnitUesrSeqId = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUesrSeqId ?? -1;
                        var projectRmUnitUserInfo = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUserInfo;

                        var mngType = MngType.AS처리;
                        var q = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel()
                        {
                            SuyonggaTotalInfo = selectedSuyongga,
                            MngType = mngType
                        };
                        await Overlay.RequestMenu(MenuType.단말기설치정보, null, false, null, MenuType.NONE, q);
                        ShowInstallInfoManagementPopUp = false;
                    }
                    else
                    {
                        ShowInstallInfoManagementPopUp = false;
                        overlay?.ToastAsync($"이력정보가 없습니다! HistoryBySuyonggaMaintenance is NULL!");
                        goto EXIT;
                    }
                }
                else
                {
                    ShowInstallInfoManagementPopUp = false;
                    overlay?.ToastAsync(Res.common_NoSelectedItems);
                    goto EXIT;
                }

                EXIT: ;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
            finally
            {
                ShowInstallInfoManagementPopUp = false;
            }
        }
        #endregion

        #region InstallInfoManagementByInstallChangeRequestCommand

        private bool CanInstallInfoManagementByInstallChangeRequest(object? obj)
        {
            return true;
        }

        /// <summary>
        /// Routes to the install-change request menu through MainVM, passing this menu type as the
        /// source, unlike the install-info handlers that use Overlay.
        /// </summary>
        private async void OnInstallInfoManagementByInstallChangeRequest(object? obj)
        {
            try
            {
                if (!CanInstallInfoManagementByInstallChangeRequest(obj)) { return; }
                LogUtil.AddLog($"설치정보 관리 - 설치변경 요청(이전/취소): obj={obj}");

                IOverlay overlay = (ParentViewModel as IOverlay) ?? Overlay;

                if (QueryParameterVM!.SelectedSuyongga != null)
                {
                    var selectedSuyongga = QueryParameterVM.SelectedSuyongga;

                    if (selectedSuyongga != null && selectedSuyongga.SuyonggaInfo != null)
                    {
                        var buildStatus = selectedSuyongga.SuyonggaInfo.BuildStatus;
                        var projectRmUnitUesrSeqId = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUesrSeqId ?? -1;
                        var projectRmUnitUserInfo = selectedSuyongga.ProjectSuyonggaInfo?.RmUnitUserInfo;

                        // A missing ProjectInfo or ProjectCompanyInfo gives an id of 0, which is
                        // passed on as it is.
                        var projectId = selectedSuyongga.ProjectInfo?.ProjectId ?? 0;
                        var projectCompanyMapId = selectedSuyongga.ProjectCompanyInfo?.ProjectCompanyMapId ?? 0;

                        var q = new InstallChangeManagementQueryParameterDtoViewModel()
                        {
                            ProjectId = projectId,
                            ProjectCompanyMapId = projectCompanyMapId,
                            SelectedBaseSuyongga = selectedSuyongga
                        };
                        await MainVM.RequestMenu(MenuType.설치관리_설치변경요청관리_설치이전, null, false, null, MenuType.수용가별종합정보_단말기정보, q);
                        ShowInstallInfoManagementPopUp = false;
                    }
                    else
                    {
                        ShowInstallInfoManagementPopUp = false;
                        overlay?.ToastAsync($"수용가정보가 없습니다! QueryParameterVM.SelectedSuyonggaLink is NULL!");
                        goto EXIT;
                    }
                }
                else
                {
                    ShowInstallInfoManagementPopUp = false;
                    overlay?.ToastAsync(Res.common_NoSelectedItems);
                    goto EXIT;
                }

                EXIT:;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
            finally
            {
                ShowInstallInfoManagementPopUp = false;
            }
        }
        #endregion

        #region InstallInfoManagementByInstallInfoChangeCommand
        private bool CanInstallInfoManagementByInstallInfoChange(object? obj)
        {
            return true;
        }

        /// <summary>
        /// Opens the install-info menu in change mode; unlike its siblings it does not require
        /// SuyonggaInfo to be non-null.
        /// </summary>
        private async void OnInstallInfoManagementByInstallInfoChange(object? obj)
        {
            try
            {
                if (!CanInstallInfoManagementByInstallInfoChange(obj)) { return; }
                LogUtil.AddLog($"설치정보 관리 - 설치정보 수정: obj={obj}");

                IOverlay overlay = (ParentViewModel as IOverlay) ?? Overlay;

                if (QueryParameterVM!.SelectedSuyongga != null)
                {
                    var selectedSuyongga = QueryParameterVM.SelectedSuyongga;

                    if (selectedSuyongga != null)
                    {
                        var mngType = MngType.원격단말기_정보변경;
                        var q = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel()
                        {
                            SuyonggaTotalInfo = selectedSuyongga,
                            MngType = mngType
                        };
                        await Overlay.RequestMenu(MenuType.단말기설치정보, null, false, null, MenuType.NONE, q);
                        ShowInstallInfoManagementPopUp = false;
                    }
                    else
                    {
                        overlay?.ToastAsync($"수용가정보가 없습니다! QueryParameterVM.SelectedSuyonggaLink is NULL!");
                        goto EXIT;
                    }
                }
                else
                {
                    overlay?.ToastAsync(Res.common_NoSelectedItems);
                    goto EXIT;
                }

                EXIT:
                ;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
            finally
            {
                ShowInstallInfoManagementPopUp = false;
            }
        }

        #endregion

        #region SuyonggaChangeHistoryCommand
        private bool CanSuyonggaChangeHistory(object? obj)
        {
            return true;
        }

        /// <summary>
        /// Opens the Suyongga change-history menu for the selected Suyongga; with no selection it
        /// only toasts.
        /// </summary>
        private async void OnSuyonggaChangeHistory(object? obj)
        {
            try
            {
                if (!CanSuyonggaChangeHistory(obj)) { return; }

                LogUtil.AddLog($"{Res.common_SuyonggaChangeHistory}: obj={obj}");

                IOverlay overlay = (ParentViewModel as IOverlay) ?? Overlay;

                if (QueryParameterVM!.SelectedSuyongga != null)
                {
                    var suyonggaTotalInfoDtoVM = QueryParameterVM!.SelectedSuyongga;

                    var qf = new MaintenanceManagementChangeHistoryQueryParameterDtoViewModel { SuyonggaTotalInfo = suyonggaTotalInfoDtoVM };

                    await Overlay.RequestMenu(MenuType.수용가_변동이력, null, false, null, MenuType.NONE, qf);
                }
                else
                {
                    overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        #region RemoteUnitChangeHistoryCommand
        private bool CanRemoteUnitChangeHistory(object? obj)
        {
            return true;
        }

        /// <summary>
        /// Opens the remote-unit change-history menu, but only when the selected Suyongga has
        /// RemoteUnitInfo with a non-blank RemoteUnitKey.
        /// </summary>
        private async void OnRemoteUnitChangeHistory(object? obj)
        {
            try
            {
                if (!CanRemoteUnitChangeHistory(obj)) { return; }

                LogUtil.AddLog($"{Res.common_RemoteUnitChangeHistory}: obj={obj}");

                IOverlay overlay = (ParentViewModel as IOverlay) ?? Overlay;

                if (QueryParameterVM!.SelectedSuyongga != null)
                {
                    var suyonggaTotalInfoDtoVM = QueryParameterVM!.SelectedSuyongga;
                    var remoteUnitKey = suyonggaTotalInfoDtoVM.RemoteUnitInfo?.RemoteUnitKey;

                    if (suyonggaTotalInfoDtoVM.RemoteUnitInfo == null || string.IsNullOrWhiteSpace(remoteUnitKey))
                    {
                        overlay?.ToastAsync("설치된 단말기 정보가 없습니다");
                    }
                    else
                    {
                        // Uses the same query parameter type as OnSuyonggaChangeHistory; only the
                        // requested menu type differs.
                        var qf = new MaintenanceManagementChangeHistoryQueryParameterDtoViewModel { SuyonggaTotalInfo = suyonggaTotalInfoDtoVM };

                        await Overlay.RequestMenu(MenuType.원격단말기_변동이력, null, false, null, MenuType.NONE, qf);
                    }
                }
                else
                {
                    overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        #region MaintenanceBoardDetailView
        /// <summary>
        /// Needs a non-empty collection of history rows; OnMaintenanceBoardDetailView also rejects
        /// more than one.
        /// </summary>
        private bool CanMaintenanceBoardDetailView(object? obj)
        {
            if (obj is IEnumerable<HistoryBySuyonggaMaintenanceDtoViewModel> selectedSuyonggaMaintenanceHistories)
            {
                if (!selectedSuyonggaMaintenanceHistories.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        private async void OnMaintenanceBoardDetailView(object? obj)
        {
            try
            {
                if (!CanMaintenanceBoardDetailView(obj)) { return; }
                LogUtil.AddLog($"유지관리게시판 상세보기: obj={obj}");

                IOverlay overlay = (ParentViewModel as IOverlay) ?? Overlay;

                if (obj is IEnumerable<HistoryBySuyonggaMaintenanceDtoViewModel> shms)
                {
                    if (shms.IsNullOrEmpty())
                    {
                        overlay?.ToastAsync(Res.common_NoSelectedItems);
                        goto EXIT;
                    }

                    // Only one row can be opened at a time; two or more selected rows give a toast
                    // and no menu.
                    if (shms.Count() > 1)
                    {
                        overlay?.ToastAsync(Res.common_SelectSingleItemOnly);
                        goto EXIT;
                    }
                    var shm = shms.FirstOrDefault();
                    var st = QueryParameterVM!.SelectedSuyongga;

                    if (shm != null)
                    {
                        var maintenanceKey = shm.MaintenanceKey;
                        var qp_mngType = shm.MngType;
                        // AS-related MngType values open the AS detail menu with a one-item target
                        // list, and every other value opens the maintenance board detail with the
                        // row's MngType; CellDoubleClick uses the same rule.
                        switch (qp_mngType)
                        {
                            case MngType.AS요청:
                            case MngType.AS처리:
                            case MngType.AS승인:
                            case MngType.AS거절:
                            case MngType.AS이력:
                                {
                                    var targetSuyongga = new List<SuyonggaTotalInfoDtoViewModel> { st! };

                                    var q = new AfterServiceItemDetailViewQueryParameterDtoViewModel()
                                    {
                                        TargetSuyonggaInfoList = targetSuyongga,
                                        TargetSuyonggaInfo = st,
                                        MaintenanceKey = maintenanceKey
                                    };

                                    await Overlay.RequestMenu(MenuType.AS요청게시판_상세, null, false, null, MenuType.NONE, q);

                                    break;
                                }

                            default:
                                {
                                    var q = new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel()
                                    {
                                        SuyonggaTotalInfo = st,
                                        MaintenanceKey = maintenanceKey,
                                        MngType = qp_mngType
                                    };

                                    await Overlay.RequestMenu(MenuType.유지관리게시판_상세보기, null, false, null, MenuType.NONE, q);

                                    break;
                                }
                        }
                    }
                    else
                    {
                        overlay?.ToastAsync($"이력정보가 없습니다! HistoryBySuyonggaMaintenance is NULL!");
                        goto EXIT;
                    }
                }
                else
                {
                    overlay?.ToastAsync(Res.common_NoSelectedItems);
                    goto EXIT;
                }

                EXIT: ;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        #region ShowInstallationPictureCommand
        /// <summary>
        /// Accepts only the picture panel view model, which carries both the owning sub panel and
        /// the selected attachment.
        /// </summary>
        private bool CanShowAttatchedFiles(object? obj)
        {
            if (obj is SubPanelItemPanelPictureByRemoteUnitViewModel)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loads the full images for the attachment group of the selected thumbnail and opens them
        /// in the image viewer. It stops with a toast or alert when there are no thumbnails, the
        /// query fails or no images come back.
        /// </summary>
        private async void OnShowAttatchedFiles(object? obj)
        {
            try
            {
                if (!CanShowAttatchedFiles(obj)) { return; }
                LogUtil.AddLog($"첨부파일 보기: obj={obj}");

                string? errorLog = null;

                IOverlay? overlay = (ParentViewModel as IOverlay) ?? Overlay;

                if (obj is SubPanelItemPanelPictureByRemoteUnitViewModel subPanelItemPanelPictureByRemoteUnit)
                {
                    // SubPanelVM and its SuyonggaTotalInfo must be non-null here; the thumbnail
                    // list itself may be null or empty and is checked next.
                    var suyonggaMaintenanceThumbnailList = subPanelItemPanelPictureByRemoteUnit.SubPanelVM!.SuyonggaTotalInfo!.HistoryBySuyonggaMaintenanceThumbnailList;

                    if (suyonggaMaintenanceThumbnailList.IsNullOrEmpty())
                    {
                        overlay?.ToastAsync("파일 목록이 없습니다!");
                        goto EXIT;
                    }

                    var selectedFileItem = subPanelItemPanelPictureByRemoteUnit.AttatchedFileSelected;

                    // With no attachment selected, the handler ends without a toast.
                    if (selectedFileItem != null)
                    {
                        var fileKey = selectedFileItem.FileKey;
                        // The selected item's CustomKey is the file group key used to query the
                        // full images below.
                        var selectedFileGroupKey = selectedFileItem.CustomKey;

                        #region 첨부파일 조회

                        // The viewer allows download and checking but not deletion, and its OK
                        // button is labelled as download.
                        FileItemsViewModel attatchedFilesVM = new FileItemsViewModel(false, false, false, true, 5, null, null, true, null, false, false, this)
                        {
                            TitleText = "이미지보기",
                            Title = "",
                            MainItemTitle = "사진설명",
                            IsConstraintGuideEnabled = false,
                            IsFileDeleteEnabled = false,
                            IsFileDownloadEnabled = true,
                            IsFileCheckAllEnabled = true,
                            IsFileCheckEnabled = true,
                            OkContents = Res.common_Download,
                            CancelContents = Res.common_Exit
                        };

                        attatchedFilesVM.FileRawDataList.Clear();

                        // Deep copies go into the viewer, so the viewer never holds the same
                        // objects the sub panel shows.
                        var thumbnailCopies = new List<FileInfoViewModel>();
                        foreach (var thumbnail in suyonggaMaintenanceThumbnailList!)
                        {
                            thumbnailCopies.Add(thumbnail.DeepCopy());
                        }
                        attatchedFilesVM.FileRawDataList.AddRange(thumbnailCopies);

                        // The progress wrapper belongs to the chosen overlay, and errorLog and
                        // selectedFileItem are captured so the code after the await can read their
                        // results.
                        await overlay?.RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                            progress?.Report($"{Res.common_Begin}");
                            var r = await MainVM.FundamentalDataQuerySuyonggaMaintenanceImage(SuyonggaMaintenanceImgSearchType.FILE_GROUP_KEY, selectedFileGroupKey);

                            var result = r.QueryResult;
                            if (result.IsSuccess)
                            {
                                var qr = r.ResultData;
                                if (qr != null)
                                {
                                    var maintenance = qr.HistoryBySuyonggaMaintenance;
                                    var thumbList = qr.HistoryBySuyonggaMaintenanceThumbnailList;
                                    var fileList = qr.HistoryBySuyonggaMaintenanceImageList;

                                    var thumbCount = thumbList?.Count() ?? 0;
                                    var fileCount = fileList?.Count() ?? 0;

                                    LogUtil.AddLog($"thumbCount={thumbCount} / fileCount={fileCount}", LogType.INFO);

                                    // On success the thumbnails are replaced by the full images,
                                    // so the viewer shows only what the query returned.
                                    attatchedFilesVM.FileRawDataList.Clear();
                                    // The capacity equals the returned image count; for example,
                                    // three images give a capacity of 3, and a null list gives 0
                                    // and an empty viewer that the check below catches.
                                    attatchedFilesVM.MaxFileItemsCapacity = fileCount;
                                    if (!fileList.IsNullOrEmpty())
                                    {
                                        attatchedFilesVM.FileRawDataList.AddRange(fileList!);
                                    }
                                    // The selection is matched again by FileKey among the full
                                    // images, so it becomes null if no returned image has the
                                    // thumbnail's key.
                                    selectedFileItem = attatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedFileItem.FileKey);
                                }
                                else
                                {
                                    errorLog = "결과 성공 / 응답 내용 NULL(SuyonggaMaintenanceImageResultDtoViewModel)";
                                }
                            }
                            else
                            {
                                // On failure the message combines the call's ErrorLog with the
                                // ResultCode, its display code and the Reason.
                                errorLog = r.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                                }
                                else
                                {
                                    errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                                }
                            }
                            progress?.Report($"{Res.common_End}");
                        }, Res.common_OnQuery);

                        #endregion

                        // errorLog is set inside the progress callback and read only after it
                        // completes, so any failure stops here before the viewer opens.
                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            IsBusy = false;
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            if (overlay != null)
                            {
                                DialogManager.Alert(overlay, errorLog);
                            }
                            goto EXIT;
                        }

                        if (attatchedFilesVM.FileRawDataList.IsNullOrEmpty())
                        {
                            overlay?.ToastAsync("파일 목록이 없습니다!");
                            goto EXIT;
                        }

                        // The viewer opens with the re-matched item, and the file view model is
                        // disposed only after this awaited request returns.
                        await Overlay.RequestMenu(MenuType.IMAGE_VIEW, attatchedFilesVM, false, null, MenuType.NONE, selectedFileItem);

                        attatchedFilesVM?.Dispose();
                        attatchedFilesVM = null!;
                    }
                }
                else
                {
                    overlay?.ToastAsync("첨부 파일이 없습니다!");
                    goto EXIT;
                }

                EXIT: ;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion
        #endregion ICommand Method
        public override void InitiaizeVM([CallerMemberName] string? caller = default)
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Resets dirty state and the popup, takes the selected Suyongga from the parameter, fills
        /// the side panel, and then either clears the grid or queries it. Any text gathered in
        /// LogStr is logged and shown as an alert at the end.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string? caller = default)
        {
            await base.LoadAsync(loadParam, caller);

            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;

            // The command is null if it has never been read; otherwise this makes bound controls
            // ask CanApplyInterestSuyongga again now that IsDirty is false.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            ShowInstallInfoManagementPopUp = false;

            if (loadParam is SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel qp_oi)
            {
                // The query parameter and the side panel share the same Suyongga instance, so both
                // show the same record.
                QueryParameterVM!.SelectedSuyongga = qp_oi.SelectedSuyongga!;
                SubPanelVM!.SuyonggaTotalInfo = qp_oi.SelectedSuyongga!;

                if (SubPanelVM.RemoteUnitOnSitePictureInfoItemVM != null)
                {
                    if (!SubPanelVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList.IsNullOrEmpty())
                    {
                        // The newest SaveTime among the thumbnails becomes the subtitle date; for
                        // example, of three thumbnails the one saved last supplies the yyyy-MM-dd
                        // text.
                        var recentAttachedFileRegDate = SubPanelVM.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList.Select(static i => i.SaveTime)
                                                                                                                  .OrderDescending()
                                                                                                                  .FirstOrDefault();
                        SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.SubTitle = $"(최근 등록일시: {recentAttachedFileRegDate:yyyy-MM-dd})";
                    }
                    else
                    {
                        SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.SubTitle = null;
                    }
                }

                // When the parameter carries a date range, it replaces the three-year default set
                // in the constructor; otherwise that default stays.
                if (qp_oi.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null)
                {
                    var qf = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    qf.StartDate = qp_oi.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartDate;
                    qf.EndDate = qp_oi.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.EndDate;
                }

                var remoteUnitDtoInfo = qp_oi.SelectedSuyongga!.RemoteUnitInfo;
                var suyonggaBuildStatus = qp_oi.SelectedSuyongga.SuyonggaInfo.BuildStatus;
                // Without a remote unit or with a blank RemoteUnitKey there is nothing to query,
                // so the user is told the build status and the grid is emptied.
                if (remoteUnitDtoInfo == null || string.IsNullOrWhiteSpace(remoteUnitDtoInfo.RemoteUnitKey))
                {
                    var buildStatusName = suyonggaBuildStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                    IOverlay? mainMenuOverlay = (ParentViewModel as IOverlay) ?? Overlay;
                    mainMenuOverlay?.ToastAsync("원격 단말기 정보가 없습니다: 설치현황 " + buildStatusName);
                    SuyonggaMaintenanceHistoryListVM!.ClearData();
                }
                else
                {
                    // loadParam only has to pass QueryAsync's type check; the page query itself is
                    // built from QueryParameterVM, which was updated above.
                    await QueryAsync(loadParam);
                }
            }
            else
            {
                var errLog = $"loadParam type mismatch: {loadParam}";
                // Messages are appended to LogStr, separated by a dashed line when it already
                // holds text, so several problems reach one alert.
                LogStr += string.IsNullOrWhiteSpace(LogStr) ? $"{errLog}" : $"\r\n---------------\r\n{errLog}";
            }

            // QueryAsync clears LogStr in its finally block, so problems it reported itself are
            // not shown a second time here.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string? caller = default)
        {
            // Forwards the LoadParam property instead of the loadParam argument, so the message
            // handler's argument-less ReLoadAsync() call still passes along whatever LoadParam
            // holds.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string? caller = default)
        {
            base.InitMessaging(caller);

            // MessagingService must be assigned before registering, because Dispose later
            // unregisters through the same service.
            MessagingService = MessagingManager.Instance;

            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(
                this,
                async (recipient, message) =>
                {
                    // Reloads only when this menu type is among the targets; the message sent by
                    // OnApplyInterestSuyongga includes it, so a bookmark deletion refreshes this
                    // view.
                    if (message != null && message.TargetList.Contains(MenuType.수용가별종합정보_단말기정보))
                    {
                        LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                        await ReLoadAsync();
                    }
                    return;
                }
            );

            // Items selected for this menu type are logged on arrival; no other action is taken.
            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(
                this,
                async (recipient, message) =>
                {
                    if (message != null)
                    {
                        var targetMenus = message.TargetMenus;
                        var items = message.Items;

                        if (targetMenus.Contains(MenuType.수용가별종합정보_단말기정보))
                        {
                            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                        }
                    }
                    return;
                }
            );
        }

        /// <summary>
        /// Disposal runs before the base teardown, so handlers and messages are removed first.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();

            base.Destroyed();
        }

        #region IDisposable 

        /// <summary>
        /// The disposedValue guard stops a second call from repeating the cleanup, but base.Dispose
        /// is still called each time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Removing each handler needs the same source, event name and method group
                    // used in the constructor.
                    WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.RunCompleted), RunCompleted);
                    WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.ItemsLoaded), ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.ItemCollectionChanged), ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.ItemSelectionChanged), ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.ItemCheckedChanged), ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaMaintenanceHistoryListVM, nameof(SuyonggaMaintenanceHistoryListVM.CellDoubleClick), CellDoubleClick);

                    if (SubPanelVM != null)
                    {
                        if (SubPanelVM?.RemoteUnitOnSitePictureInfoItemVM != null)
                        {
                            if (!SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.IsNullOrEmpty())
                            {
                                // The count is taken once and items are fetched by index through
                                // ElementAtOrDefault, so each attached file in the list is
                                // disposed; setting item to null only clears the local variable.
                                var c = SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList!.Count();
                                for (int i = 0; i < c; i++)
                                {
                                    var item = SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList!.ElementAtOrDefault(i);
                                    if (item != null)
                                    {
                                        item.Dispose();
                                        item = null;
                                    }
                                }
                            }
                            // After its files are disposed, the list is set to null so the panel
                            // no longer refers to them.
                            SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList = null;
                        }

                        if (SubPanelVM?.MeteringUnitOnSitePictureInfoItemVM != null)
                        {
                            if (!SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.IsNullOrEmpty())
                            {
                                var c = SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList!.Count();
                                for (int i = 0; i < c; i++)
                                {
                                    var item = SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList!.ElementAtOrDefault(i);
                                    if (item != null)
                                    {
                                        item.Dispose();
                                        item = null;
                                    }
                                }
                            }
                            SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList = null;
                        }

                        // The panel is disposed first, then its SuyonggaTotalInfo is cleared and
                        // the property set to null.
                        SubPanelVM?.Dispose();
                        SubPanelVM!.SuyonggaTotalInfo = null;
                        SubPanelVM = null;
                    }
                    
                    if (SuyonggaMaintenanceHistoryListVM != null)
                    {
                        SuyonggaMaintenanceHistoryListVM.Dispose();
                        SuyonggaMaintenanceHistoryListVM = null;
                    }

                    if (QueryParameterVM != null)
                    {
                        // The query parameter view model is released without being disposed.
                        QueryParameterVM = null;
                    }


                    // These are the two message types registered in InitMessaging.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }

            base.Dispose(disposing);
        }
        #endregion IDisposable

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        /// <summary>
        /// Runs the first-page query of the history grid inside the progress UI. A parameter of the
        /// wrong type is reported through LogStr, and LogStr and IsBusy are always reset in
        /// finally.
        /// </summary>
        public async Task QueryAsync(object? loadParam)
        {
            try
            {
                if (loadParam is SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel qp_oi)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                        progress?.Report(Res.common_Begin ?? "");

                        if (SuyonggaMaintenanceHistoryListVM != null)
                        {
                            var pageIndex = SuyonggaMaintenanceHistoryListVM.CurrentPageIndex;
                            var pageTotal = SuyonggaMaintenanceHistoryListVM.TotalPagesCount;

                            if (SuyonggaMaintenanceHistoryListVM.PageQueryDelegateParameter != null)
                            {
                                var param = SuyonggaMaintenanceHistoryListVM.PageQueryDelegateParameter;
                            }
                        }

                        // The first-page request carries QueryParameterVM as its payload and is
                        // stored in LastPageQueryParam, which ItemsLoaded later replaces with the
                        // grid's own parameter.
                        LastPageQueryParam = new PaginationQueryItemViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false
                        };

                        // The grid's PageQueryCommand runs on a thread-pool thread; awaiting it
                        // means the end of progress is reported only after Execute returns.
                        await Task.Run(() =>
                        {
                            SuyonggaMaintenanceHistoryListVM!.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);
                }
                else
                {
                    var errLog = $"loadParam type mismatch: {loadParam}";
                    LogStr += string.IsNullOrWhiteSpace(LogStr) ? $"{errLog}" : $"\r\n---------------\r\n{errLog}";
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // IsBusy is cleared before the alert so the busy indicator does not cover the
                    // dialog.
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }
        /// <summary>
        /// A failed grid run is reported by alerting its Reason, queued through BeginInvoke; a
        /// successful run produces only the log line.
        /// </summary>
        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            RunResult r = e.RunResult;
            if (!r.IsSuccess)
            {
                string? errorLog = null;

                errorLog = r.Reason;
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errorLog);
                });
            }
        }

        /// <summary>
        /// After each page load, copies the grid's page-query parameter into LastPageQueryParam and
        /// writes a PaginationInfo line with the row count.
        /// </summary>
        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaMaintenanceHistoryListVM!.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaMaintenanceHistoryListVM != null)
            {
                var currentDataCount = SuyonggaMaintenanceHistoryListVM!.Items.Count();

                if (SuyonggaMaintenanceHistoryListVM.PageQueryDelegateParameter != null)
                {
                    var lpqp = SuyonggaMaintenanceHistoryListVM.PageQueryDelegateParameter;
                    LastPageQueryParam = lpqp;
                }

                if (!SuyonggaMaintenanceHistoryListVM.Items.IsNullOrEmpty())
                {
                    var itemCount = SuyonggaMaintenanceHistoryListVM.Items.Count;
                    foreach (var item in SuyonggaMaintenanceHistoryListVM.Items)
                    {
                    }
                }

                // The line shows the count, for example 25, followed by the word AttachedData only
                // when the grid's AttachedData is set.
                SuyonggaMaintenanceHistoryListVM.PaginationInfo = $"신규 데이터 로드: {currentDataCount}항목 / {(SuyonggaMaintenanceHistoryListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// Logs collection changes with the view's total and the added or removed counts; no state
        /// is changed.
        /// </summary>
        private void ItemCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            var clView = SuyonggaMaintenanceHistoryListVM!.ItemCollectionView;
            if (clView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {clView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                {
                    if (!SuyonggaMaintenanceHistoryListVM!.IsLoaded)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Uses the first item in the event; it shows that row's key and MngType in PaginationInfo
        /// and makes it SelectedSuyonggaMaintenanceHistory. An empty selection leaves the previous
        /// value.
        /// </summary>
        private void ItemSelectionChanged(object? sender, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaMaintenanceHistoryListVM!.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.Items.FirstOrDefault();

            if (item != null)
            {
                SuyonggaMaintenanceHistoryListVM!.PaginationInfo = $"{item.Payload.MaintenanceKey}/{item.Payload.MngType}";
                SelectedSuyonggaMaintenanceHistory = item.Payload;
            }
        }

        /// <summary>
        /// Rebuilds PaginationInfo from the MngType of every checked row using AggregatedPrint, so
        /// it follows the checked set rather than the selection.
        /// </summary>
        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.Items.FirstOrDefault();

            SuyonggaMaintenanceHistoryListVM!.PaginationInfo = SuyonggaMaintenanceHistoryListVM!.CheckedItems.Select(static i => i.Payload.MngType).AggregatedPrint(false, ",", 1, "항목");
        }

        /// <summary>
        /// Logs the current cell's column details. Only in cell selection mode does it replace
        /// SelectedSuyonggaMaintenanceHistory with that cell's row, which becomes null when the
        /// cell is not valid.
        /// </summary>
        private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaMaintenanceHistoryListVM!.SelectionMode} / {SuyonggaMaintenanceHistoryListVM!.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string? displayName = null;
            SelectableItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel>? selectedRowViewModelItem = null;
            var currentCell = SuyonggaMaintenanceHistoryListVM!.CurrentCell;
            if (currentCell.IsValid)
            {
                var col = currentCell.Column;
                selectedRowViewModelItem = currentCell.Item as SelectableItemViewModel<HistoryBySuyonggaMaintenanceDtoViewModel>;

                isFrozen = col.IsFrozen;
                displayIndex = col.DisplayIndex;
                // A column without a header is logged as "TemplateCol".
                displayName = col.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}", LogType.INFO);
            }

            if (SuyonggaMaintenanceHistoryListVM!.SelectionUnit == System.Windows.Controls.DataGridSelectionUnit.Cell)
            {
                SelectedSuyonggaMaintenanceHistory = selectedRowViewModelItem?.Payload;
            }
        }

        /// <summary>
        /// Opens the detail menu for a double-clicked row, following the same MngType rule as
        /// OnMaintenanceBoardDetailView.
        /// </summary>
        private async void CellDoubleClick(object? sender, ItemsControlViewModel<SuyonggaRemoteUnitBySuyonggaQueryParameterDtoViewModel, HistoryBySuyonggaMaintenanceDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaMaintenanceHistoryListVM!.SelectionMode} / {SuyonggaMaintenanceHistoryListVM!.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            IOverlay overlay = (ParentViewModel as IOverlay) ?? Overlay;

            var rowItem = e.RowItem;
            var cell = e.Cells.FirstOrDefault();
            if (cell.IsValid)
            {
                var clmn = cell.Column;
                var item = cell.Item;
                var isFrozen = clmn.IsFrozen;
                var displayIndex = clmn.DisplayIndex;
                var displayName = clmn.Header ?? "TemplateCol";

                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}", LogType.INFO);

                // Double-clicks on DataGridBindingTemplateColumn cells, or with no row item, are
                // only logged and open nothing.
                if (!(clmn is DataGridBindingTemplateColumn) && rowItem != null)
                {
                    LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName=" + rowItem?.MaintenanceKey, LogType.INFO);

                    // The detail request pairs the clicked row's MaintenanceKey with the Suyongga
                    // selected in QueryParameterVM, not with anything taken from the row.
                    var st = QueryParameterVM!.SelectedSuyongga;

                    if (rowItem != null)
                    {
                        var maintenanceKey = rowItem.MaintenanceKey;
                        var qp_mngType = rowItem.MngType;
                        switch (qp_mngType)
                        {
                            case MngType.AS요청:
                            case MngType.AS처리:
                            case MngType.AS승인:
                            case MngType.AS거절:
                            case MngType.AS이력:
                                {
                                    var targetSuyongga = new List<SuyonggaTotalInfoDtoViewModel> { st! };
                                    var q = new AfterServiceItemDetailViewQueryParameterDtoViewModel()
                                    {
                                        TargetSuyonggaInfoList = targetSuyongga,
                                        TargetSuyonggaInfo = st,
                                        MaintenanceKey = maintenanceKey
                                    };

                                    await Overlay.RequestMenu(MenuType.AS요청게시판_상세, null, false, null, MenuType.NONE, q);

                                    break;
                                }

                            default:
                                {
                                    var q = new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel()
                                    {
                                        SuyonggaTotalInfo = st,
                                        MaintenanceKey = maintenanceKey,
                                        MngType = qp_mngType
                                    };

                                    await Overlay.RequestMenu(MenuType.유지관리게시판_상세보기, null, false, null, MenuType.NONE, q);
                                    break;
                                }
                        }
                    }
                    else
                    {
                        overlay?.ToastAsync($"이력정보가 없습니다! HistoryBySuyonggaMaintenance is NULL!");
                    }
                }
            }
        #endregion Method
        }
    }
}
