/*
 * Drives a dialog that queries a paged list of SuyonggaTotalInfoDtoViewModel rows through
 * MainVM.DataQueryInstallCancelAndRecallRmUnitManagement, shows them with a column selector and a
 * side panel, and offers commands that act on the checked rows. The constructor builds the query
 * parameter VM, the list VM (with its keyword filter and weak event handlers) and the column
 * filter list, and LoadAsync and ReLoadAsync then run QueryAsync, which pushes a 100-row
 * first-page request through the list's PageQueryCommand. Bookmark flags changed on rows raise
 * BookMarkStatusChanged, which recomputes IsDirty and the add and remove sets that
 * ApplyInterestSuyonggaCommand consumes. Excel export writes either the rows already loaded or
 * every page re-queried in 500-row chunks, collecting them in the shared dics list. A
 * DataReloadRequestMessageWithTarget<MenuType> handler, registered in InitMessaging and
 * unregistered in Dispose, reloads the screen.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using static FensaTia.ViewModelBase;
using static DorleZo.ItemsControlViewModel<NorveVio.InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, NorveVio.SuyonggaTotalInfoDtoViewModel>;

using Res = FensaTia.Localization.Res;
namespace NorveVio
{
    /// <summary>
    /// Most backing fields below are exposed through SetProperty-based properties so bindings are
    /// notified. The bookmark setters run their extra logic only when SetProperty reports a change.
    /// </summary>
    public class InstallCancelAndRecallRmUnitManagementViewModel : DialogViewModel
    {
        InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel _queryParameterVM;
        SubPanelViewModel _subPanelVM;
        ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        ServerCode _customerSite;
        string _customerSiteName;
        bool _asCompanyRole;
        QueryFilterGroupType _queryFilterGroup;
        ColumnSelectorViewModel _columnSelectorVM;
        /// <summary>
        /// Export starts enabled, while the other enable flags below start false, and nothing in
        /// this class sets any of them.
        /// </summary>
        bool _isExcelExportEnabled = true;
        bool _columnSelectorVisible;
        bool _showBookMarkGroupPopup;
        bool _hasOnlyRemoveItems;
        /// <summary>
        /// Both sets are assigned in BookMarkStatusChanged as deferred Where queries over RawItems.
        /// Each Count() or enumeration runs the filter again against the rows' current
        /// BookMarkStat, so the sets reflect later flag changes until they are replaced.
        /// </summary>
        IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd, _suyonggaInfoListToBookmarkRemove;
        bool _isShowMemoEnabled;
        bool _isRegisterMemoEnabled;
        bool _isMeterHistoryByDayEnabled;
        bool _isRegisterASEnabled;
        bool _isInstallDoneManagementEnabled;
        bool _isInstallChangeManagementEnabled;
        bool _isRemoteUnitDumpAsNotAvailableEnabled;
        bool _isRemoteUnitDumpAsLostEnabled;
        bool _isRemoteUnitInstallCancelRetrieveEnabled;

        /// <summary>
        /// The main paged list. It is created in the constructor with
        /// MainVM.DataQueryInstallCancelAndRecallRmUnitManagement as its page query delegate, and
        /// results reach this VM through the weak event handlers registered there.
        /// </summary>
        ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        bool _hasSingleSuyongga;
        /// <summary>
        /// Holds the most recent pagination request that QueryAsync built, which is the first page
        /// of 100 rows taken from QueryParameterVM.
        /// </summary>
        PaginationQueryItemViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel> _lastPageQueryParam;

        RelayCommand<object> _selectColumnCommand;
        RelayCommand<object> _applyInterestSuyonggaCommand;
        RelayCommand<object> _showMemoCommand;
        RelayCommand<object> _excelExportCommand;
        RelayCommand<object> _queryCommand;

        RelayCommand<object> _remoteUnitInstallCancelRestoreCommand;

        RelayCommand<object> _remoteUnitDumpAsNotAvailableCommand;

        RelayCommand<object> _remoteUnitDumpAsLostCommand;

        RelayCommand<object> _remoteUnitInstallCancelRetrieveCommand;

        RelayCommand<object> _remoteUnitRecallRegistCommand;
        /// <summary>
        /// Excel export rows, one dictionary per output row mapping column to text. Each export
        /// replaces the list and then fills it from Task.Run on a pool thread, so two exports
        /// running at once would share this one list.
        /// </summary>
        List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentViewModel"></param>
        public InstallCancelAndRecallRmUnitManagementViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // Label identifying this VM instance to the base class.
            WhoAmI = "설치취소(회수) 단말관리 VM";

            MainVM = ViewModelMain.Instance;
            // UserInfo is taken from the shared app configuration at construction time and is not
            // refreshed later in this class.
            UserInfo = MainVM.AppConfig.UserInfo;

            // Reading QueryCommand and ExcelExportCommand here creates and caches the RelayCommand
            // instances through their lazy getters. The query panel therefore holds the same
            // command objects that the view binds to.
            QueryParameterVM = new InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand
            };
            // Starts with the NONE filter group and sets a fixed height for the expanded filter
            // area.
            QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE, false);
            QueryParameterVM.QueryFilterVM.MoreFilterHeight = 250;

            // The side panel is built for the main VM's CustomerSite and starts collapsed, with
            // its toggle visible so the user can open it.
            SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900,
                IsSubPanelOn = false,
                IsSubPanelToggleVisible = true
            };

            // The list is built and wired only when it has not been assigned yet. All event
            // subscriptions live inside this block.
            if (SuyonggaTotalInfoListVM == null)
            {
                // The list's parent is the parentViewModel argument, not this VM, and
                // IsTitleVisible is false so the list shows no title of its own. Each page request
                // goes to MainVM.DataQueryInstallCancelAndRecallRmUnitManagement.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(parentViewModel)
                {
                    IsTitleVisible = false,
                    PageQueryDelegate = MainVM.DataQueryInstallCancelAndRecallRmUnitManagement,
                };

                // Client-side filter over loaded rows. Rows with no SuyonggaInfo, a blank
                // SearchKeyword, or an object of another type all pass. Otherwise the row passes
                // when its lower-cased SuyonggaTitle contains the lower-cased keyword, so "PARK"
                // matches the title "Parkview Apt".
                SuyonggaTotalInfoListVM.Filter = new Predicate<SuyonggaTotalInfoDtoViewModel>(obj =>
                {
                    if (obj is SuyonggaTotalInfoDtoViewModel searchObj)
                    {

                        if (searchObj.SuyonggaInfo == null) return true;

                        var serachKeyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(serachKeyword)) return true;

                        serachKeyword = serachKeyword.ToLower();
                        return searchObj.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(serachKeyword);
                    }

                    return true;
                });
                // InitiaizeVM must run before LoadAsync. LoadAsync is started without awaiting
                // because a constructor cannot await, so it may still be running when the
                // constructor returns.
                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync();

                // Passes the same ShowMemoCommand to the list so row-level memo buttons reach
                // OnShowMemo.
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;
                // WeakEventManager subscriptions do not keep this VM alive through the list. Each
                // AddHandler here has a matching RemoveHandler in Dispose with the same event name
                // and handler, and the two blocks must be kept in step.
                WeakEventManager<ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemCollectionChanged), ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemCheckedChanged), ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClick), CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.BookMarkStatusChanged), BookMarkStatusChanged);

                // Seeds the selection from whatever the list already reports as selected. Later
                // changes arrive through ItemSelectionChanged.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }
            // Builds the column chooser from the saved column settings for this screen's filter
            // target. See CreateDataGridColumnFilterListViewModel for how checks are written back
            // to AppConfig.
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.관리필요단말기현황_설치취소_회수_단말관리);
            // The selector shares the same DataGridColumnFilterListVM instance, and Excel export
            // reads its CheckedItems to decide which extra columns to write.
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
                ColumnSelectorHeight = 400
            };

            // Makes sure the per-menu settings dictionary exists on the main VM before anything
            // reads it.
            if (MainVM.SettingByMenuDict == null) MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
        }
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public SettingByMenu MenuSetting { get; set; }
        /// <summary>
        /// False only when the app's AuthorityTarget is 업체. Every other value returns true.
        /// </summary>
        public bool IsUseAuthorityTargetButton
        {
            get
            {
                if (MainVM.AppConfig.AuthorityTarget == AuthorityTarget.업체)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        public InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }
        public SubPanelViewModel SubPanelVM
        {
            get => _subPanelVM;
            set => SetProperty(ref _subPanelVM, value);
        }
        /// <summary>
        /// 필터에 보여줄 컬럼 리스트VM
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }
        /// <summary>
        /// 체크된 DataGridColumnFilterListVM 항목 타입
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }
        /// <summary>
        /// 조회 서버(Customer Site)
        /// </summary>
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set => SetProperty(ref _customerSite, value);
        }
        /// <summary>
        /// 조회 서버(Customer Site) 이름
        /// </summary>
        public string CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }
        public bool AsCompanyRole
        {
            get => _asCompanyRole;
            set => SetProperty(ref _asCompanyRole, value);
        }
        /// <summary>
        /// QueryParameterVM - 현재 선택된 조회조건 그룹
        /// </summary>
        public QueryFilterGroupType QueryFilterGroup
        {
            get => _queryFilterGroup;
            set => SetProperty(ref _queryFilterGroup, value);
        }
        /// <summary>
        /// 화면에 표시되는 컬럼을 결정하는 VM
        /// </summary>
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }
        /// <summary>
        /// 화면에 표시되는 컬럼 선택지 표시/안보임을 설정
        /// </summary>
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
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
        /// <summary>
        /// Setting a non-empty add set opens the bookmark group popup, and a null or empty set
        /// closes it. IsNullOrEmpty enumerates the deferred query once at assignment time.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get { return _suyonggaInfoListToBookmarkAdd; }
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
        /// HasOnlyRemoveItems becomes true only when removals exist and the popup is closed, which
        /// means there are no adds. This depends on BookMarkStatusChanged assigning the add set
        /// first. For example, 0 adds and 2 removes gives popup false and HasOnlyRemoveItems true,
        /// which selects the direct delete path. 1 add and 2 removes gives popup true and
        /// HasOnlyRemoveItems false, which selects the group menu.
        /// </summary>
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
                        return;
                    }

                    HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                }
            }
        }
        /// <summary>
        /// 엑셀 내보내기
        /// </summary>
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
        /// <summary>
        /// 수용가 이력메모 등록
        /// </summary>
        public bool IsRegisterMemoEnabled
        {
            get => _isRegisterMemoEnabled;
            set => SetProperty(ref _isRegisterMemoEnabled, value);
        }
        /// <summary>
        /// 수용가 전일사용량 조회
        /// </summary>
        public bool IsMeterHistoryByDayEnabled
        {
            get => _isMeterHistoryByDayEnabled;
            set => SetProperty(ref _isMeterHistoryByDayEnabled, value);
        }
        /// <summary>
        /// AS 등록
        /// </summary>
        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled;
            set => SetProperty(ref _isRegisterASEnabled, value);
        }
        /// <summary>
        /// 설치완료관리
        /// </summary>
        public bool IsInstallDoneManagementEnabled
        {
            get => _isInstallDoneManagementEnabled;
            set => SetProperty(ref _isInstallDoneManagementEnabled, value);
        }
        /// <summary>
        /// 단말기교체관리
        /// </summary>
        public bool IsInstallChangeManagementEnabled
        {
            get => _isInstallChangeManagementEnabled;
            set => SetProperty(ref _isInstallChangeManagementEnabled, value);
        }
        /// <summary>
        /// 원격유닛폐기처리(불용)
        ///- 폐기처리(불용) 팝업
        /// </summary>
        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get => _isRemoteUnitDumpAsNotAvailableEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
        }
        /// <summary>
        /// 원격유닛폐기처리(분실)
        ///- 폐기처리(분실) 팝업
        /// </summary>
        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get => _isRemoteUnitDumpAsLostEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
        }
        /// <summary>
        /// 원격유닛설치취소(회수)
        /// </summary>
        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get => _isRemoteUnitInstallCancelRetrieveEnabled;
            set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
        }

        /// <summary>
        /// 수용가 정제 리스트ItemsControlViewModel
        /// </summary>
        public ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }
        /// <summary>
        /// 현재 수용가 정제 정보(SuyonggaInfo 포함)
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            // When the list holds exactly one item, the getter returns the first RawItems entry
            // and overwrites the backing field without raising a change notification. Otherwise it
            // returns the last value that was set.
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
                if (SetProperty(ref _selectedSuyongga, value))
                {
                    _ = _selectedSuyongga;
                }
            }
        }
        public bool HasSingleSuyongga
        {
            get
            {
                // Recomputed on every read from the current Items count, so it follows loads and
                // filtering without notifications.
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
                _ = _hasSingleSuyongga;

                return _hasSingleSuyongga;
            }
        }
        /// <summary>
        /// True when the list has no items. It is read live like HasSingleSuyongga.
        /// </summary>
        public bool HasNoSuyongga
        {
            get
            {
                // false == HasSuyongga
                return SuyonggaTotalInfoListVM.Items.Count <= 0;
            }
        }
        public PaginationQueryItemViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }
        /// <summary>
        /// Public access to the export row list. Assigning it raises a change notification, but
        /// adding rows to the list does not.
        /// </summary>
        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }

        /// <summary>
        /// 화면에 표시되는 컬럼을 결정 Command
        /// </summary>
        public ICommand SelectColumnCommand => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));
        private bool CanSelectColumn(object obj)
        {
            return true;
        }
        private void OnSelectColumn(object obj)
        {
            try
            {
                // 2. 대상 아이템의 접속 여부 결정
                if (!CanSelectColumn(obj)) return;

                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

                // Flips the column chooser open or closed. The chooser itself edits
                // DataGridColumnFilterListVM directly.
                ColumnSelectorVisible = !ColumnSelectorVisible;

                _ = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// 현재 체크된 수용가 정보(SuyonggaInfo 포함) 중에 즐겨찾기 정보의 상태값 갱신
        ///  즐겨찾기가 체크되어 있으면 → 즐겨찾기 계약 추가(On), 즐겨찾기가 체크해제 되어 있으면 → 즐겨찾기 계약 제거(Off)
        /// </summary>
        public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));
        private bool CanApplyInterestSuyongga(object obj)
        {
            if (IsDirty) return true;   // 즐겨찾기 변경여부

            return false;
        }
        /// <summary>
        /// There are two paths. When only removals are pending, the bookmarks are deleted here
        /// directly. When adds are pending, the combined targets are handed to the 관심그룹 menu, which
        /// handles the rest. Exceptions, including the zero-target case, are only logged.
        /// </summary>
        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                // 2. 대상 아이템의 접속 여부 결정
                if (!CanApplyInterestSuyongga(obj)) return;

                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                string errorLog = null;
                // The remove-only path needs no group choice, so it calls
                // FundamentalDataSaveInterestGroupItem with SetType.DELETE inside the parent's
                // progress overlay.
                if (HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);
                    await ((IOverlay)ParentViewModel).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

                        var apiResult = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove,
                                                                                SetType.DELETE, true, true, false);
                        var runResult = apiResult.QueryResult;

                        if (runResult.IsSuccess)
                        {
                            var successList = apiResult.ResultData.SuccessList;
                            var failList = apiResult.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            // A partial failure is still treated as success. It shows an alert
                            // with the success and fail counts, queued through BeginInvoke because
                            // this code runs inside the progress action.
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            // Asks both this screen and 관심그룹 to reload. This VM's own
                            // InitMessaging handler receives the message and re-runs the query,
                            // which clears the pending bookmark flags shown in the grid.
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>
                            {
                                MenuType.관리필요단말기현황_설치취소_회수_단말관리,
                                MenuType.관심그룹
                            }));
                        }
                        else
                        {
                            // Builds the message from the API error log, the result code with its
                            // display code, and the reason. It is logged and then shown in an
                            // alert.
                            errorLog = apiResult.ErrorLog;
                            errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);

                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, errorLog, null);
                            });
                        }


                        progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                    }, Res.common_BookmarkSuyongga);
                    // Returns so that the popup path below is not also taken for the same click.
                    return;
                }

                if (ShowBookMarkGroupPopup)
                {
                    // Union merges adds and removes and drops duplicates under the default
                    // equality. An empty result throws, and the catch below only logs it.
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    if (bookmarkTargetItems.Count() <= 0) throw new TargetParameterCountException("bookmarkTargetItems count is 0");


                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.DEBUG);

                    // The 관심그룹 menu receives the targets as loadParam, with this screen passed as
                    // fromMenu.
                    IOverlayExtension.RequestMenu(MainVM, MenuType.관심그룹, fromMenu: MenuType.관리필요단말기현황_설치취소_회수_단말관리, loadParam: bookmarkTargetItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// 다수의 수용가 이력 정보 보기
        /// 수용가 이력(여러수용가) Command
        /// </summary>
        public ICommand ShowMemoCommand => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));
        /// <summary>
        /// Accepts either a non-empty collection of rows or a single row. Anything else, including
        /// null, disables the command.
        /// </summary>
        private bool CanShowMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> models && !models.IsNullOrEmpty()) return true;
            else if (obj is SuyonggaTotalInfoDtoViewModel) return true;
            return false;
        }
        private async void OnShowMemo(object obj)
        {
            try
            {
                // 2. 대상 아이템의 접속 여부 결정
                if (!CanShowMemo(obj)) return;

                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

                // For a collection argument, the collection's contents are not used. The row comes
                // from the list's CheckedRawItems, and exactly one row must be checked. With 3
                // checked the user gets the single-item toast, and with none the no-selection
                // toast.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> models && !models.IsNullOrEmpty()) //해당수용가 여러개면, 복수 수용가 목록 보이기
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var selectedItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                    // The memo board opens only when the row has SuyonggaInfo and its memo reports
                    // IsValidSuyonggaMemo. A missing SuyonggaInfo falls to false through ?? and
                    // produces the no-memo toast.
                    if (selectedItem.SuyonggaInfo?.SuyonggaMemo.IsValidSuyonggaMemo ?? false)
                    {
                        await IOverlayExtension.RequestMenu(Overlay, MenuType.수용가메모게시판_상세보기, loadParam: selectedItem);
                    }
                    else
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync("등록된 메모가 없습니다!");
                    }
                    return;
                }
                else if (obj is SuyonggaTotalInfoDtoViewModel item)
                {
                    if (item.SuyonggaInfo?.SuyonggaMemo.IsValidSuyonggaMemo ?? false)
                    {
                        await IOverlayExtension.RequestMenu(Overlay, MenuType.수용가메모게시판_상세보기, loadParam: item);
                    }
                    else
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync("등록된 메모가 없습니다!");
                    }
                    return;
                }
                else
                {
                    (ParentViewModel as IOverlay)?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// Excel 내보내기 Command
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        private bool CanExcelExport(object obj)
        {
            return true;
        }
        /// <summary>
        /// Export to Excel. IsBusy is set before the dialog and cleared in finally on every exit,
        /// including cancel and failure.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                // 2. 대상 아이템의 접속 여부 결정
                if (!CanExcelExport(obj)) return;

                // Checks the displayed Items count, so an empty list or a filter that hides every
                // row stops the export before any dialog appears.
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    (ParentViewModel as IOverlay)?.ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");
                // A new list for each export, so rows from an earlier export are not carried over.
                dics = new List<Dictionary<string, string>>();
                IsBusy = true;

                //현재 / 전체 / 취소
                var dlgResult = DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" }, iconType: MessageBoxIconType.WARN);

                // The three buttons map as follows: "현재" comes back as OK and exports only the
                // rows now loaded in the list, and "전체" comes back as Apply and re-queries every
                // page from the server. Any other result, including "취소", ends the export with no
                // file written.
                if (dlgResult == DialogReturnType.OK)
                {
                    // An empty path means the save dialog was cancelled, and nothing is written.
                    var filepath = UtilExcel.OpenExcelSaveDialog("관리필요단말기현황_설치취소회수단말관리_현재");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await ((IOverlay)ParentViewModel).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                        // Builds rows on a pool thread from the rows currently loaded.
                        // FixColumnAdd adds the fixed columns for this screen's menu type, then
                        // each column checked in the selector adds the first entry
                        // CheckColumnByDic returns for that row.
                        await Task.Run(() =>
                        {
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                var dic = new Dictionary<string, string>();
                                ExcelConvertManager.FixColumnAdd(MenuType.관리필요단말기현황_설치취소_회수_단말관리, dic, row);

                                if (ColumnSelectorVM != null)
                                {
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                                                  .Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row)
                                                                  .FirstOrDefault()));
                                }
                                dics.Add(dic);
                            }
                        });
                        // Converts all collected dictionaries to one DataTable and writes it with
                        // PagingExcelExport to the chosen path and sheet name.
                        var dt = UtilExcel.ConvertToDataTable(dics);
                        UtilExcel.PagingExcelExport(filepath, "관리필요단말기현황_설치취소회수단말관리", null, dt);
                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    }, "");
                    return;
                }
                if (dlgResult == DialogReturnType.APPLY)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("관리필요단말기현황_설치취소회수단말관리_전체");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }
                    await ((IOverlay)ParentViewModel).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Begin}" ?? "");

                        // The page count comes from the server's total, not from the loaded rows.
                        // For example, 1,234 items gives ceil(1234 / 500) = 3, so pages 1, 2 and 3
                        // are requested. A total of 0 gives an empty range, and only an empty
                        // table is written.
                        var totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500d);
                        foreach (var page in Enumerable.Range(1, totalpage))
                        {
                            // Each request uses page size 500, the page number being fetched, and
                            // the current QueryParameterVM. AsAsync is true here, while QueryAsync
                            // uses false.
                            var param = new PaginationQueryItemViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, page, 500, QueryParameterVM) { AsAsync = true };
                            progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");
                            // Calls the query API directly rather than through the list VM, so the
                            // rows shown on screen and their paging stay unchanged during the
                            // export.
                            var apiResult = await MainVM.DataQueryInstallCancelAndRecallRmUnitManagement(param, false);
                            // A failed page stops the export with an alert, and no file is
                            // written.
                            if (apiResult.QueryResult.IsSuccess)
                            {
                                var result = apiResult.ResultData.Items;
                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);
                                // A page that succeeds with no rows adds nothing and the loop
                                // moves on to the next page.
                                if (!result.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in result)
                                        {
                                            var dic = new Dictionary<string, string>();
                                            ExcelConvertManager.FixColumnAdd(MenuType.관리필요단말기현황_설치취소_회수_단말관리, dic, row);
                                            if(ColumnSelectorVM != null)
                                            {
                                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                                        .Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row)
                                                      .FirstOrDefault()));
                                            }
                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                string errorLog = $"{apiResult.ErrorLog}\r\n- {apiResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {apiResult.QueryResult.ResultErrorCodeDisplay})\r\n- {apiResult.QueryResult.Reason}";
                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {page}/{totalpage}\r\n{errorLog}"));
                                return;
                            }

                            // Pauses 100 ms between page requests.
                            await Task.Delay(100);
                        }
                        progress?.Report($"엑셀파일로 저장중...");
                        await Task.Delay(10);
                        // Converts the rows collected from all pages asynchronously, then writes
                        // them with AllRowExcelExport, passing the file path, sheet name and the
                        // remaining arguments as shown.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "관리필요단말기현황_설치취소회수단말관리", null, 10000);
                    }, "");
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
        /// <summary>
        /// 조회 Command
        /// </summary>
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
        /// <summary>
        /// Query is always allowed. The real gate is the type check in QueryAsync.
        /// </summary>
        private bool CanQuery(object obj)
        {
            return true;
        }
        private async void OnQuery(object obj)
        {
            try
            {
                // 2. 대상 아이템의 접속 여부 결정
                if (!CanQuery(obj)) return;

                LogUtil.AddLog($"조회: obj={obj}");

                // Queries with the current panel parameters. Exceptions are logged here because an
                // async void handler has no caller to report to.
                await QueryAsync(QueryParameterVM);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 원격유닛설치취소
        /// </summary>
        public ICommand RemoteUnitInstallCancelRestoreCommand => _remoteUnitInstallCancelRestoreCommand ?? (_remoteUnitInstallCancelRestoreCommand = new RelayCommand<object>(OnRemoteUnitInstallCancelRestore, CanRemoteUnitInstallCancelRestore));
        /// <summary>
        /// Requires a non-empty collection of rows as the command parameter.
        /// </summary>
        private bool CanRemoteUnitInstallCancelRestore(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> models && !models.IsNullOrEmpty()) return true;

            return false;
        }
        private async void OnRemoteUnitInstallCancelRestore(object obj)
        {
            try
            {
                // 2. 대상 아이템의 접속 여부 결정
                if (!CanRemoteUnitDumpAsNotAvailable(obj)) return;

                LogUtil.AddLog($"설치취소 복구: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    // Confirmation, the server call and the follow-up reload all happen in
                    // InstallCancelRecoveryQueryAsync.
                    await InstallCancelRecoveryQueryAsync(suyonggaList);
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

        /// <summary>
        /// 원격유닛폐기처리(불용)
        ///- 폐기처리(불용) 팝업
        /// </summary>
        public ICommand RemoteUnitDumpAsNotAvailableCommand => _remoteUnitDumpAsNotAvailableCommand ?? (_remoteUnitDumpAsNotAvailableCommand = new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable));
        /// <summary>
        /// This and the next three commands only accept a non-empty collection of rows as their
        /// parameter.
        /// </summary>
        private bool CanRemoteUnitDumpAsNotAvailable(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> models && !models.IsNullOrEmpty()) return true;

            return false;
        }
        private async void OnRemoteUnitDumpAsNotAvailable(object obj)
        {
            try
            {
                // 2. 대상 아이템의 접속 여부 결정
                if (!CanRemoteUnitDumpAsNotAvailable(obj)) return;

                LogUtil.AddLog($"폐기처리(불용): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    // OkContents sets the confirm button text in the confirmation dialog. The
                    // dialog VM receives this VM as its parent.
                    var vm = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_RemoteUnitDumpAsNotAvailable ?? "",
                    };
                    // Opens the confirmation menu as a dialog with the rows as loadParam and waits
                    // for it to close. The processing, if any, happens inside that dialog's VM.
                    await IOverlayExtension.RequestMenu(Overlay, MenuType.폐기처리_불용_대상재확인, vm, asDialog: true, loadParam: suyonggaList);
                    // After the dialog closes, the outcome is only logged here: the exported
                    // target count when IsOk is set, otherwise SelectedRestult. No reload is
                    // requested from this method.
                    if (vm != null)
                    {
                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                            return;
                        }

                        LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                        return;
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

        /// <summary>
        /// 원격유닛폐기처리(분실)
        ///- 폐기처리(분실) 팝업
        /// </summary>
        public ICommand RemoteUnitDumpAsLostCommand => _remoteUnitDumpAsLostCommand ?? (_remoteUnitDumpAsLostCommand = new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost));
        private bool CanRemoteUnitDumpAsLost(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> models && !models.IsNullOrEmpty()) return true;

            return false;
        }
        private async void OnRemoteUnitDumpAsLost(object obj)
        {
            try
            {
                // 2. 대상 아이템의 접속 여부 결정
                if (!CanRemoteUnitDumpAsLost(obj)) return;

                LogUtil.AddLog($"폐기처리(분실): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    // Works the same way as the not-available disposal command above, with the
                    // lost-disposal dialog menu and button text.
                    var vm = new RemoteUnitDumpAsLostTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_RemoteUnitDumpAsLost ?? "",
                    };
                    // The rows are handed over unchanged as loadParam. Confirmation and processing
                    // are left to the dialog's VM.
                    await IOverlayExtension.RequestMenu(Overlay, MenuType.폐기처리_분실_대상재확인, vm, asDialog: true, loadParam: suyonggaList);
                    // Only the outcome is logged here. IsOk logs the count of
                    // ExportTargetSuyonggaList, and anything else logs SelectedRestult.
                    if (vm != null)
                    {
                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                            return;
                        }

                        LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                        return;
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

        /// <summary>
        /// 원격유닛설치취소(회수)
        /// </summary>
        public ICommand RemoteUnitInstallCancelRetrieveCommand => _remoteUnitInstallCancelRetrieveCommand ?? (_remoteUnitInstallCancelRetrieveCommand = new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve));
        private bool CanRemoteUnitInstallCancelRetrieve(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> models && !models.IsNullOrEmpty()) return true;

            return false;
        }
        private async void OnRemoteUnitInstallCancelRetrieve(object obj)
        {
            try
            {
                // 2. 대상 아이템의 접속 여부 결정
                if (!CanRemoteUnitInstallCancelRetrieve(obj)) return;

                LogUtil.AddLog($"설치취소(회수): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    #region [메세지 박스] 설치취소(회수) 별도 PopUP창으로 처리

                    // The button text is built from the cancel-install and retrieve resources, as
                    // "CancelInstall(Retrieve)".
                    var vm = new RemoteUnitInstallCancelTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_CancelInstall + "(" + Res.common_Retrieve + ")",
                    };
                    // Opens the install-cancel confirmation menu as a dialog with the selected
                    // rows and waits for it to close before the result is logged.
                    await IOverlayExtension.RequestMenu(Overlay, MenuType.설치취소_회수_대상재확인, vm, asDialog: true, loadParam: suyonggaList);
                    if (vm != null)
                    {
                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                            return;
                        }

                        LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                        return;
                    }
                    #endregion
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

        /// <summary>
        /// 회수등록
        /// </summary>
        public ICommand RemoteUnitRecallRegistCommand => _remoteUnitRecallRegistCommand ?? (_remoteUnitRecallRegistCommand = new RelayCommand<object>(OnRemoteUnitRecallRegist, CanRemoteUnitRecallRegist));
        /// <summary>
        /// CanExecute requires a non-empty collection, but the handler below uses the list's
        /// checked rows instead of the collection's contents.
        /// </summary>
        private bool CanRemoteUnitRecallRegist(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> models && !models.IsNullOrEmpty()) return true;

            return false;
        }
        private async void OnRemoteUnitRecallRegist(object obj)
        {
            try
            {
                // 2. 대상 아이템의 접속 여부 결정
                if (!CanRemoteUnitRecallRegist(obj)) return;
                LogUtil.AddLog($"회수등록 obj={obj}");

                // Exactly one checked row is required. Zero checked rows gives the no-selection
                // toast, and two or more gives the single-item toast. These toasts go through
                // MainVM, not the overlay.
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

                // Passes the list's SelectableItemViewModel wrapper, not its Payload, as the
                // dialog's loadParam.
                SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> param = SuyonggaTotalInfoListVM.CheckedItems.First();

                var vm = new RemoteUnitRecallRegisterViewModel(this)
                {
                    OkContents = Res.common_CancelInstall + "(" + Res.common_Retrieve + ")",
                };
                // Opens the recall registration menu as a modal dialog. Nothing further is done
                // after it closes, whether IsOk is set or not.
                await IOverlayExtension.RequestMenu(Overlay, MenuType.단말기_회수등록, vm, asDialog: true, loadParam: param);
                if (vm != null)
                {
                    if (vm.IsOk)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }
        /// <summary>
        /// Runs the base behaviour first, then opens the MANUAL_WEB menu with ManualLinkUrl as its
        /// load parameter.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            IOverlayExtension.RequestMenu(Overlay, MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

        }

        #region [주 프로세스]
        /// <summary>
        /// 주 프로세스
        ///  - 초기화
        ///  - 조회
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Clears the pending bookmark state and refreshes the apply button before querying, so
            // a fresh load never starts with a stale dirty flag.
            await base.LoadAsync(loadParam, caller);

            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            await QueryAsync(QueryParameterVM);
        }

        /// <summary>
        /// 주 프로세스(RE)
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Reloads through the base with its stored LoadParam, then re-runs the query with the
            // current panel parameters.
            await base.ReLoadAsync(LoadParam, caller);

            await QueryAsync(QueryParameterVM);
        }
        #endregion

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // The handler reloads for any non-null message of this type. The handler itself does
            // not read the message's target list.
            MessagingService = MessagingManager.Instance;
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                if (message != null)
                {
                    // ReLoadAsync re-runs QueryAsync, which resets LastPageQueryParam to the first
                    // page.
                    await ReLoadAsync(null);
                }

            });
        }

        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed, so the event handlers and message registrations
            // are removed first.
            Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            // Handler removal runs only while disposedValue is false and disposing is true. The
            // base Dispose call below runs in every case.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Mirrors the eight AddHandler calls in the constructor, using the same event
                    // names and handlers.
                    WeakEventManager<ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.RunCompleted), RunCompleted);
                    WeakEventManager<ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemsLoaded), ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemCollectionChanged), ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChanged), ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemCheckedChanged), ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClick), CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.BookMarkStatusChanged), BookMarkStatusChanged);
                    // Stops the reload handler registered in InitMessaging from firing on a
                    // disposed VM.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);

                }
            }
            base.Dispose(disposing);
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        /// <summary>
        /// 파라미터(Payload)에 대한 쿼리
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel queryParameterVm)
                {
                    // The parent must implement IOverlay, because the cast would throw otherwise.
                    // The catch block below logs that exception.
                    await ((IOverlay)ParentViewModel).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Begin}" ?? "");

                        if (SuyonggaTotalInfoListVM != null)
                        {
                            var currentPageIndex = SuyonggaTotalInfoListVM.CurrentPageIndex;
                            var totalPagesCount = SuyonggaTotalInfoListVM.TotalPagesCount;
                            var pageQueryDelegateParameter = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                        }

                        // The first page uses page index 1 and size 100. It is stored in
                        // LastPageQueryParam before execution because the command reads it from
                        // that property.
                        var firstPageQueryParam = new PaginationQueryItemViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, QueryParameterVM) { AsAsync = false };
                        LastPageQueryParam = firstPageQueryParam;

                        // Executes the list's page command on a pool thread. The list then calls
                        // its PageQueryDelegate and raises its events.
                        await Task.Run(() =>
                        {
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        progress?.Report($"{Res.common_End}" ?? "");
                    }, Res.common_OnQuery);
                }
                else
                {
                    // A wrong argument type is added to LogStr, with a separator line when text is
                    // already there. The check below turns it into an alert.
                    var newLog = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = $"{newLog}";
                    }
                    else
                    {
                        LogStr += $"\r\n---------------\r\n{newLog}";
                    }
                }

                // Any text in LogStr at this point is logged as an error and shown in an alert.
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
                // LogStr is cleared and IsBusy reset on every exit, so errors are not carried into
                // the next query.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Asks for a warning confirmation and calls DataQueryRemoteUnitInstallCancelRecovery for
        /// the rows only when the answer is YES. Other argument types and any other answer return
        /// without doing anything.
        /// </summary>
        public async Task InstallCancelRecoveryQueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    string msg = "설치취소 복구 확인" + "\r\n" + "선택 단말기를 '설치취소 복구' 합니다.";
                    var msgboxResult = DialogManager.Confirm(Overlay, msg, iconType: MessageBoxIconType.WARN);
                    Console.WriteLine($"확인메시지 결과={msgboxResult}");
                    if (msgboxResult.HasValue && msgboxResult.Value == DialogReturnType.YES)
                    {
                        string errorLog = null;

                        // Runs in this VM's own progress overlay, unlike the other flows in this
                        // class, which use the parent's overlay.
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                            progress?.Report("설치취소 복구 요청");

                            var apiResult2 = await MainVM.DataQueryRemoteUnitInstallCancelRecovery(suyonggaList, false);

                            var runResult = apiResult2.QueryResult;

                            if (runResult.IsSuccess)
                            {
                                var successList = apiResult2.ResultData.SuccessList;
                                var failList = apiResult2.ResultData.FailList;

                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                // A mixed result shows the counts, for example 5 rows with 1
                                // failure reports 1 failed and 4 succeeded. When nothing failed,
                                // the success message is shown.
                                DialogManager.Alert(Overlay, failList.Any() ? $"일부 처리 실패: {failList.Count()}건 (성공: {successList.Count()}건)" : "정상처리되었습니다.");

                            }
                            else
                            {
                                // The error text is kept in errorLog, which is captured by the
                                // lambda, and the code after the progress action reports it.
                                errorLog = apiResult2.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                            }

                            progress?.Report($"{Res.common_End}" ?? "");
                        }, Res.common_OnQuery);

                        // After a failure the error is logged and shown. Otherwise a reload is
                        // requested for 설치현황상세내역 and for this screen, including after partial
                        // failures.
                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            DialogManager.Alert(Overlay, errorLog);
                        }
                        else
                        {
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>
                            {
                                MenuType.설치현황상세내역, MenuType.관리필요단말기현황_설치취소_회수_단말관리
                            }));
                        }
                    }
                }

                return;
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

        #region [FilterColumn]        
        /// <summary>
        /// 화면에 표시할 항목 컬럼 VM 생성
        /// </summary>
        /// <param name="filterTarget"></param>
        /// <returns></returns>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                ItemsControlViewModel<object, DataColumnItem> listVM = null;

                // Item display text comes from ColumnName and its category from ColumnGroup.
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) => item.ColumnName,
                    GetItemCategoryDelegate = (item) => item.ColumnGroup
                };

                // Keeps columns whose lower-cased ColumnName contains the lower-cased search
                // keyword. A blank keyword keeps every column.
                listVM.Filter = new System.Predicate<DataColumnItem>(obj =>
                {
                    if (obj is DataColumnItem searchObj)
                    {
                        var serachKeyword = listVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(serachKeyword)) return true;

                        serachKeyword = serachKeyword.ToLower();
                        return searchObj.ColumnName.ToLower().Contains(serachKeyword);
                    }

                    return true;
                });
                listVM.InitiaizeVM(caller: "CreateDataGridColumnFilterListViewModel");

                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    // Collects the column types checked in the chooser, then writes the selection
                    // back to the shared AppConfig list for this filter target so it outlasts this
                    // VM.
                    CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

                    foreach (var item in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        // A fixed-selected column stays selected even when it is unchecked in the
                        // chooser.
                        if (item.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(item.ColumnType))
                        {
                            item.IsSelected = true;
                        }
                        else
                        {
                            item.IsSelected = false;
                        }
                    }
                    var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                    var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");

                    // Shows the names of the checked columns in the list's pagination text.
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
                };

                var previCheckedTypelist = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (!previCheckedTypelist.IsNullOrEmpty())
                {
                    // Loads the saved column items, then copies each saved IsSelected value onto
                    // the matching item by ColumnType, setting both the wrapper and its payload.
                    // Both loops run over every pair of items and saved entries.
                    listVM.LoadData(previCheckedTypelist);

                    foreach (var vm in listVM.Items)
                    {
                        foreach (var target in previCheckedTypelist)
                        {
                            if (target.ColumnType == vm.Payload.ColumnType)
                            {
                                vm.Payload.IsSelected = vm.IsSelected = target.IsSelected;
                            }
                        }
                    }
                }
                else
                    LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }
        #endregion

        #region [주 프로세스 EventHandler]
        /// <summary>
        /// Shows the failure reason from the list's run result in an alert, queued through
        /// BeginInvoke. A successful run does nothing here.
        /// </summary>
        void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");


            var result = e.RunResult;
            if (!result.IsSuccess)
            {
                string errLog = null;
                errLog = result.Reason;

                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }
        }

        /// <summary>
        /// Runs after the list loads a page. It hands the list's AttachedData to the query panel as
        /// ToggleFilterVM and updates the pagination text with the loaded count.
        /// </summary>
        void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM != null)
            {
                var currentTotalCount = SuyonggaTotalInfoListVM.Items.Count();

                var pageQueryDelegateParameter = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;

                // Uses a hard cast. A null AttachedData passes through as null, and an object of
                // any other type throws.
                QueryParameterVM.ToggleFilterVM = (InstallCancelAndRecallRmUnitManagementDtoViewModel)SuyonggaTotalInfoListVM.AttachedData;

                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {currentTotalCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }
        void ItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only logs the change. The view may be null before the list has one, and then nothing
            // is logged.
            var view = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (view != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {view.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }

        }
        /// <summary>
        ///  현재 SelectedValue 변경에 따른 UI 동기화
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Only the first selected item is used. Its remote unit ImeiUuid and AssetStatus are
            // shown in the list's pagination text, and it becomes SelectedSuyongga.
            var selectedItem = e.Items.FirstOrDefault();
            if (selectedItem != null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo = $"{selectedItem.Payload?.RemoteUnitInfo?.ImeiUuid}/{selectedItem.Payload?.RemoteUnitInfo?.AssetStatus}";
                SelectedSuyongga = selectedItem.Payload;
            }
        }
        /// <summary>
        ///  체크된 항목의 원격유닛 식별번호 표시
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ItemCheckedChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            // Joins the ImeiUuid values of checked rows that have RemoteUnitInfo into the list's
            // pagination text. Checked rows without remote unit info are left out.
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems
                                                        .Where(i => i.Payload?.RemoteUnitInfo != null)
                                                        .Select(i => i.Payload.RemoteUnitInfo.ImeiUuid)
                                                        .AggregatedPrint();
        }
        #endregion

        private void SelectedCellCollectionChanged(object sender, CellSelectionChangedEventArgs e)
        {
        }

        private async void CellDoubleClick(object sender, CellDoubleClickEventArgs e)
        {
        }

        #region [BookMark EventHandler]
        void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            // The selected row is read only for the log line below. The dirty state is computed
            // from every raw row.
            var row = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            var assignBookmarkGroup = e.AssignBookmarkGroup;

            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={row?.SuyonggaInfo.IsBookmarked} / BookMarkStat={row?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // A row counts as pending only when its flags equal NO|INTERIM_ADD or
            // YES|INTERIM_REMOVE exactly. A row carrying any other extra flag does not match.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)) || (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)));
            if (IsDirty)
            {
                var itemsCount = SuyonggaTotalInfoListVM.RawItems.Where(i => (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)) || (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE))).Count();

                // The add set is assigned before the remove set. The remove setter reads
                // ShowBookMarkGroupPopup, which the add setter has just updated.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)));
                var addItemsCount = SuyonggaInfoListToBookmarkAdd.Count();

                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => (i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)));
                var removeItemsCount = SuyonggaInfoListToBookmarkRemove.Count();

                // Builds one summary line. For example, 3 pending rows with 2 adds and 1 remove
                // reads "- {InterestGroup}({All}: 3 / {Add}: 2 / {Delete}: 1)", and a zero count
                // leaves out its part.
                var msgs = new List<string>();
                var interestGroupMsg = $"- {Res.common_InterestGroup}";
                var allItemsCountStr = $"{Res.common_All}: {itemsCount}";
                string addItemsCountStr = null;
                if (addItemsCount > 0) addItemsCountStr = $" / {Res.common_Add}: {addItemsCount}";
                string removeItemsCountStr = null;
                if (removeItemsCount > 0) removeItemsCountStr = $" / {Res.common_Delete}: {removeItemsCount}";
                interestGroupMsg += $"({allItemsCountStr}{addItemsCountStr}{removeItemsCountStr})";
                msgs.Add(interestGroupMsg);
                IsDirtyMessageList = msgs;
            }
            else
            {
                // When nothing is pending, only the message list is cleared. The add and remove
                // sets keep their last values, but the apply command is disabled because IsDirty
                // is false.
                IsDirtyMessageList = Enumerable.Empty<string>();
            }

            // Re-evaluates ApplyInterestSuyonggaCommand so its enabled state follows the new
            // IsDirty value.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }
        #endregion
    }
}
