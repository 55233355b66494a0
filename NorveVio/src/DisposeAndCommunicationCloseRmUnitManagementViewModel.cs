using LanvoRix;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using JalbeNex;
using AlraVio;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    public class DisposeAndCommunicationCloseRmUnitManagementViewModel : DialogViewModel
    {
        public DisposeAndCommunicationCloseRmUnitManagementViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = $"폐기처리/통신해지 단말관리 VM";
            MainVM = ViewModelMain.Instance;

            UserInfo = MainVM.AppConfig.UserInfo;

            QueryParameterVM = new DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };
            // The filters are reset to the customer group, before the extra filter panel height is
            // set.
            QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.수용가, false);

            QueryParameterVM.QueryFilterVM.MoreFilterHeight = 250D;

            SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900,

                IsSubPanelOn = false,
                IsSubPanelToggleVisible = true,
            };

            #region [필수사용자 Loading 관리 방법]
            if (SuyonggaTotalInfoListVM == null)
            {
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    ShowMessagePopup = false,
                    FrozenColumnCount = 0,

                    PageQueryDelegate = MainVM.DataQueryDisposeAndCommCloseRmUnitManagement,
                };
                // 검색대상을 결정할 필터
                SuyonggaTotalInfoListVM.Filter = new Predicate<SuyonggaTotalInfoDtoViewModel>(obj =>
                {
                    // Rows without customer info are always shown, so unit-only rows never drop
                    // out of the list.
                    if (obj != null)
                    {
                        if (obj.SuyonggaInfo == null)
                        {
                            return true;
                        }

                        var keyword = SuyonggaTotalInfoListVM.SearchKeyword;

                        // A blank or whitespace keyword shows every row.
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }
                        // Matching is a case-insensitive substring search on the customer title
                        // only.
                        keyword = keyword.ToLower();

                        return obj.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);
                    }
                    return true;
                });

                SuyonggaTotalInfoListVM.InitiaizeVM(); // LoadAsync() 전에 호출해 주십시오. Property Changed가 완료된 다음 바인딩이 이루어짐
                SuyonggaTotalInfoListVM.LoadAsync();
                // The memo command is attached after LoadAsync has started.
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

                // Weak handlers keep the list VM from holding this screen alive. They are still
                // removed explicitly in Dispose.
                WeakEventManager<ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);

                WeakEventManager<ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);

                // Takes whatever row the list already has selected when it is built.
                SelectedSuyongga = (SuyonggaTotalInfoListVM.SelectedItem?.Payload); // 최초 BookmarkVM.SelectedItem을 최초 세팅
            }
            #endregion

            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.관리필요단말기현황_폐기처리_통신해지_단말관리);
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = this.DataGridColumnFilterListVM,
                ColumnSelectorHeight = 400D
            };

            // Creates the per-menu settings dictionary if it is missing, so later lookups do not
            // hit null.
            if (MainVM.SettingByMenuDict == null)
            {
                MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
            }
        }

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        public SettingByMenu MenuSetting { get; set; }

        #region [DTO ViewModel Attached]

        public DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }
        private DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel _queryParameterVM;

        #endregion

        #region [SubPanelVM 관리]

        /// <summary>
        /// SubPanel Binding
        /// </summary>
        public SubPanelViewModel SubPanelVM
        {
            get => _subPanelVM;
            set => SetProperty(ref _subPanelVM, value);
        }
        private SubPanelViewModel _subPanelVM;

        #endregion

        #region [DataGridColumnFilterListVM 관리]

        /// <summary>
        /// DataGridColumnFilterList Binding
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;

        /// <summary>
        /// DataGridColumnFilterListVM에서 사용자가 체크한 아이템 리스트
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        #endregion

        #region [ColumnSelectorVM 관리]

        /// <summary>
        /// ColumnSelectorVM Binding
        /// </summary>
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }
        private ColumnSelectorViewModel _columnSelectorVM;

        /// <summary>
        /// ColumnSelectorVM 보이는 상태
        /// </summary>
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }
        private bool _columnSelectorVisible;

        #endregion

        #region [관심수용가 관리]

        /// <summary>
        /// 관심수용가 그룹 설정용 팝업 보이는 상태
        /// </summary>
        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }
        private bool _showBookMarkGroupPopup;

        /// <summary>
        /// 관심수용가 그룹 설정용 - 삭제만 할 것이냐 플래그 (true = 추가 대상 아이템 없이 삭제 대상만 있는 상태)
        /// </summary>
        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }
        private bool _hasOnlyRemoveItems;

        /// <summary>
        /// 관심 수용가 그룹 지정 대상 리스트 (Java Ver.에서는 수용가 상세정보에서 호출이 가능하여 SuyonggaTotalInfoDtoViewModel 형태로 관리됨)
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    // Assigning a null or empty add list hides the group popup, and any non-empty
                    // list shows it.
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
        /// 관심 수용가 그룹 해제 대상 리스트 (Java Ver.에서는 수용가 상세정보에서 호출이 가능하여 SuyonggaTotalInfoDtoViewModel 형태로 관리됨)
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
                        // This relies on the add list being assigned before the remove list, as
                        // BookMarkStatusChanged does. At that point ShowBookMarkGroupPopup already
                        // says whether any additions exist, so removals alone give true and
                        // removals mixed with additions give false. Reversing that assignment
                        // order would read a stale popup flag.
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                    }
                }
            }
        }
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        #endregion

        #region [ICommand Property]
        public bool IsExcelExportEnabled
        {
            get => _isExcelExportEnabled;
            set => SetProperty(ref _isExcelExportEnabled, value);
        }
        private bool _isExcelExportEnabled;

        public bool IsShowMemoEnabled
        {
            get => _isShowMemoEnabled;
            set => SetProperty(ref _isShowMemoEnabled, value);
        }
        private bool _isShowMemoEnabled;

        public bool IsRegisterMemoEnabled
        {
            get => _isRegisterMemoEnabled;
            set => SetProperty(ref _isRegisterMemoEnabled, value);
        }
        private bool _isRegisterMemoEnabled;

        public bool IsMeterHistoryByDayEnabled
        {
            get => _isMeterHistoryByDayEnabled;
            set => SetProperty(ref _isMeterHistoryByDayEnabled, value);
        }
        private bool _isMeterHistoryByDayEnabled;

        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled;
            set => SetProperty(ref _isRegisterASEnabled, value);
        }
        private bool _isRegisterASEnabled;

        public bool IsInstallDoneManagementEnabled
        {
            get => _isInstallDoneManagementEnabled;
            set => SetProperty(ref _isInstallDoneManagementEnabled, value);
        }
        private bool _isInstallDoneManagementEnabled;

        public bool IsInstallChangeManagementEnabled
        {
            get => _isInstallChangeManagementEnabled;
            set => SetProperty(ref _isInstallChangeManagementEnabled, value);
        }
        private bool _isInstallChangeManagementEnabled;

        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get => _isRemoteUnitDumpAsNotAvailableEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
        }
        private bool _isRemoteUnitDumpAsNotAvailableEnabled;

        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get => _isRemoteUnitDumpAsLostEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
        }
        private bool _isRemoteUnitDumpAsLostEnabled;

        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get => _isRemoteUnitInstallCancelRetrieveEnabled;
            set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
        }
        private bool _isRemoteUnitInstallCancelRetrieveEnabled;
        #endregion

        #region DataGrid Data & Selected Item Property
        /// <summary>
        /// 조회된 목록
        /// </summary>
        public ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }
        private ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;

        /// <summary>
        /// 선택된 수용가 항목
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                // When the list holds exactly one row, the getter replaces any stored selection
                // with the first raw item. The user does not have to click it first.
                if (HasSingleSuyongga)
                {
                    // 항목이 1개 인 경우, 굳이 선택하지 않아도 됩니다.
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set => SetProperty(ref _selectedSuyongga, value);
        }
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;

        /// <summary>
        /// 단일 항목만 존재하는지 여부
        /// </summary>
        public bool HasSingleSuyongga
        {
            get
            {
                // The count is taken from the Items collection on every read, so the cached field
                // only reflects the last read.
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
                return _hasSingleSuyongga;
            }
        }
        private bool _hasSingleSuyongga;

        /// <summary>
        /// 항목이 없는지 여부
        /// </summary>
        public bool HasNoSuyongga => SuyonggaTotalInfoListVM.Items.Count <= 0;

        /// <summary>
        /// 마지막 조회조건 조회시 조회조건
        /// </summary>
        public PaginationQueryItemViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }
        private PaginationQueryItemViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel> _lastPageQueryParam;

        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        #endregion

        #region ICommand Property
        public ICommand SelectColumnCommand => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));
        private RelayCommand<object> _selectColumnCommand;

        public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));
        private RelayCommand<object> _applyInterestSuyonggaCommand;

        public ICommand ShowMemoCommand => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));
        private RelayCommand<object> _showMemoCommand;

        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        private RelayCommand<object> _excelExportCommand;

        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
        private RelayCommand<object> _queryCommand;

        public ICommand RegisterMemoCommand => _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));
        private RelayCommand<object> _registerMemoCommand;

        public ICommand RegisterASCommand => _registerASCommand ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));
        private RelayCommand<object> _registerASCommand;

        public ICommand InstallDoneManagementCommand => _installDoneManagementCommand ?? (_installDoneManagementCommand = new RelayCommand<object>(OnInstallDoneManagement, CanInstallDoneManagement));
        private RelayCommand<object> _installDoneManagementCommand;

        public ICommand InstallChangeManagementCommand => _installChangeManagementCommand ?? (_installChangeManagementCommand = new RelayCommand<object>(OnInstallChangeManagement, CanInstallChangeManagement));
        private RelayCommand<object> _installChangeManagementCommand;

        public ICommand RemoteUnitDumpAsNotAvailableCommand => _remoteUnitDumpAsNotAvailableCommand ?? (_remoteUnitDumpAsNotAvailableCommand = new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable));
        private RelayCommand<object> _remoteUnitDumpAsNotAvailableCommand;

        public ICommand RemoteUnitDumpAsLostCommand => _remoteUnitDumpAsLostCommand ?? (_remoteUnitDumpAsLostCommand = new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost));
        private RelayCommand<object> _remoteUnitDumpAsLostCommand;

        public ICommand RemoteUnitInstallCancelRetrieveCommand => _remoteUnitInstallCancelRetrieveCommand ?? (_remoteUnitInstallCancelRetrieveCommand = new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve));
        private RelayCommand<object> _remoteUnitInstallCancelRetrieveCommand;

        public ICommand MeterHistoryByHourPerSuyonggaCommand => _meterHistoryByHourPerSuyonggaCommand ?? (_meterHistoryByHourPerSuyonggaCommand = new RelayCommand<object>(OnMeterHistoryByHourPerSuyongga, CanMeterHistoryByHourPerSuyongga));
        private RelayCommand<object> _meterHistoryByHourPerSuyonggaCommand;

        public ICommand RemoteUnitInfoChangeHistoryCommand => _remoteUnitInfoChangeHistoryCommand ?? (_remoteUnitInfoChangeHistoryCommand = new RelayCommand<object>(OnRemoteUnitInfoChangeHistory, CanRemoteUnitInfoChangeHistory));
        private RelayCommand<object> _remoteUnitInfoChangeHistoryCommand;

        public ICommand CommChargeReRegistCommand => _commChargeReRegistCommand ?? (_commChargeReRegistCommand = new RelayCommand<object>(OnCommChargeReRegist, CanCommChargeReRegist));
        private RelayCommand<object> _commChargeReRegistCommand;

        public ICommand CommChargeManagementCommand => _commChargeManagementCommand ?? (_commChargeManagementCommand = new RelayCommand<object>(OnCommChargeManagement, CanCommChargeManagement));
        private RelayCommand<object> _commChargeManagementCommand;

        public ICommand CommDisposeUnitExportHistoryCommand => _commDisposeUnitExportHistoryCommand ?? (_commDisposeUnitExportHistoryCommand = new RelayCommand<object>(OnCommDisposeUnitExportHistory, CanCommDisposeUnitExportHistory));
        private RelayCommand<object> _commDisposeUnitExportHistoryCommand;

        public ICommand DisposeAndCommCloseApplicationCancel => _disposeAndCommCloseApplicationCancel ?? (_disposeAndCommCloseApplicationCancel = new RelayCommand<object>(OnDisposeAndCommCloseApplicationCancel, CanDisposeAndCommCloseApplicationCancel));
        private RelayCommand<object> _disposeAndCommCloseApplicationCancel;

        public ICommand IspTypsByDisposeListExport => _ispTypsByDisposeListExport ?? (_ispTypsByDisposeListExport = new RelayCommand<object>(OnIspTypsByDisposeListExport, CanIspTypsByDisposeListExport));
        private RelayCommand<object> _ispTypsByDisposeListExport;

        #endregion

        #region ICommand Method

        #region 컬럼 선택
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

                var curColumnList = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region 관심수용가 등록
        private bool CanApplyInterestSuyongga(object obj)
        {
            // The apply command is enabled only while some row has a pending bookmark copy or
            // release. BookMarkStatusChanged sets IsDirty and re-evaluates this command.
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

                var addList = this.SuyonggaInfoListToBookmarkAdd;
                var removeList = this.SuyonggaInfoListToBookmarkRemove;

                string errorLog = null;

                if (HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {removeList.Count()}");
                    #region 삭제시
                    // Removal alone is saved directly on the server, without opening the group
                    // popup.
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

                        // 일괄 관심 수용가 설정/해지
                        var queryResult = await MainVM.FundamentalDataSaveInterestGroupItem(removeList, SetType.DELETE);
                        // The result is read after the await inside the progress action, so the
                        // alert below is dispatched through BeginInvoke instead of being shown
                        // directly.
                        var result = queryResult.QueryResult;

                        if (result.IsSuccess)
                        {
                            var success = queryResult.ResultData.SuccessList;
                            var fail = queryResult.ResultData.FailList;

                            LogUtil.AddLog($"successList={success.Count()} / failList={fail.Count()}");
                            if (fail.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {success.Count()} / 실패: {fail.Count()}"));
                            }

                            // 관심수용가 목록 갱신
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new[] { MenuType.관리필요단말기현황_폐기처리_통신해지_단말관리, MenuType.관심그룹 }));
                        }
                        else
                        {
                            // 실패인 경우
                            errorLog = $"{queryResult.ErrorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";

                            LogUtil.AddLog(errorLog, LogType.ERROR);

                            BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
                        }

                        progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                    }, message: Res.common_BookmarkSuyongga);
                    #endregion
                }
                else if (ShowBookMarkGroupPopup)
                {
                    // Additions and removals are sent together to the group setting screen, and
                    // Union drops items that appear in both lists.
                    var bookmarkTargetItems = addList.Union(removeList);
                    if (bookmarkTargetItems.Count() <= 0)
                    {
                        // An empty target set throws. The outer catch only logs it, so the user
                        // sees nothing.
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    }

                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}");

                    #region 추가/삭제
                    MainVM.RequestMenu(MenuType.관심그룹, fromMenu: MenuType.관리필요단말기현황_폐기처리_통신해지_단말관리, loadParam: bookmarkTargetItems);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region 상세정보/메모 표시
        private bool CanShowMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems1 && !selectedItems1.IsNullOrEmpty())
            {
                return true;
            }
            else if (obj is SuyonggaTotalInfoDtoViewModel)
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

                // The list form requires exactly one checked row. The checked rows are read from
                // the grid rather than from the command argument, and zero or several give a toast
                // instead.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems1 && !selectedItems1.IsNullOrEmpty())
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }
                    var item = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                    // A row with no customer info counts as having no memo.
                    if (item.SuyonggaInfo?.SuyonggaMemo.IsValidSuyonggaMemo ?? false)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: item);
                    }
                    else
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync("등록된 메모가 없습니다!");
                    }
                }
                else if (obj is SuyonggaTotalInfoDtoViewModel item)
                {
                    // A single row passed directly skips the checked-row count check.
                    if (item.SuyonggaInfo?.SuyonggaMemo.IsValidSuyonggaMemo ?? false)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: item);
                    }
                    else
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync("등록된 메모가 없습니다!");
                    }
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
        #endregion

        #region 엑셀 내보내기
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

                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    (ParentViewModel as IOverlay)?.ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                // The collected rows are reset on every export run, so a second export does not
                // append to the rows of the first.
                dics = new List<Dictionary<string, string>>();

                IsBusy = true;

                // The three custom captions map to dialog results. OK runs the current-page export
                // and Apply runs the full export. Any other result exports nothing.
                var result = DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" });

                if (result == DialogReturnType.OK)
                {
                    // An empty path means the save dialog was dismissed, and nothing is exported.
                    var filepath = UtilExcel.OpenExcelSaveDialog("관리필요단말기현황_폐기처리통신해지단말관리_현재", false);

                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    #region [현재]
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_Begin}");

                        await Task.Run(() =>
                        {
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> lsCvsDic = new Dictionary<string, string>();

                                // 고유 항목 먼저
                                ExcelConvertManager.FixColumnAdd(MenuType.관리필요단말기현황_폐기처리_통신해지_단말관리, lsCvsDic, row, null, false);

                                // 그리드에 설정해 놓은 항목
                                if (ColumnSelectorVM != null)
                                {
                                    // Only the first key/value produced for each checked column is
                                    // added to the row.
                                    lsCvsDic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                }

                                dics.Add(lsCvsDic);
                            }
                        });

                        DataTable totalExcelDataTable = UtilExcel.ConvertToDataTable(dics);
                        UtilExcel.PagingExcelExport(filepath, "관리필요단말기현황_폐기처리통신해지단말관리", null, totalExcelDataTable, true);

                        progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_End}");
                    });
                    #endregion
                }
                else if (result == DialogReturnType.APPLY)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("관리필요단말기현황_폐기처리통신해지단말관리_전체", false);

                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    #region [전체]
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report($"{Res.common_Begin}");

                        // The page count uses the same page size of 500 as the queries below. For
                        // example, 1,234 items gives Ceiling(2.468) = 3 pages, so pages 1 to 3 are
                        // requested. Zero items gives an empty range, and only the file save runs.
                        var totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500d);

                        // Page numbers start at 1, matching the first-page index used in
                        // QueryAsync.
                        var pageIndexList = Enumerable.Range(1, totalpage);

                        foreach (var pageIndex in pageIndexList)
                        {
                            // 서버에 요청할 실제 정보
                            var queryParam = new PaginationQueryItemViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, pageIndex, 500, QueryParameterVM)
                            {
                                AsAsync = true,
                            };

                            progress?.Report($"엑셀 출력자료 조회중 {pageIndex}/{totalpage}");

                            // 서버 조회
                            var queryResultOrg = await MainVM.DataQueryDisposeAndCommCloseRmUnitManagement(queryParam);

                            // A failed page stops the export with an alert, and no file is written.
                            if (!queryResultOrg.QueryResult.IsSuccess)
                            {
                                string errLog = $"{queryResultOrg.ErrorLog}\r\n- {queryResultOrg.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResultOrg.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResultOrg.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {pageIndex}/{totalpage}\r\n{errLog}"));
                                return;
                            }
                            if (queryResultOrg.QueryResult.IsSuccess)
                            {
                                var result = queryResultOrg.ResultData.Items;

                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                                if (!result.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in result)
                                        {
                                            Dictionary<string, string> lsCvsDic = new Dictionary<string, string>();

                                            // 고유 항목 먼저
                                            ExcelConvertManager.FixColumnAdd(MenuType.관리필요단말기현황_폐기처리_통신해지_단말관리, lsCvsDic, row, null, false);

                                            // 그리드에 설정해 놓은 항목
                                            if (ColumnSelectorVM != null)
                                            {
                                                lsCvsDic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                            }

                                            dics.Add(lsCvsDic);
                                        }
                                    });
                                }
                            }

                            // A short pause between page requests, so pages go to the server one
                            // after another with a gap.
                            await Task.Delay(100);
                        }

                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay(10);
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "관리필요단말기현황_폐기처리통신해지단말관리", null, 10000);
                    });
                    #endregion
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
        #endregion

        #region 조회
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
        #endregion

        #region 메모등록
        private bool CanRegisterMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems1 && !selectedItems1.IsNullOrEmpty())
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

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems1)
                {
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: selectedItems1);
                }
                else
                {
                    base.Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region AS 접수등록
        private bool CanRegisterAS(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems1 && !selectedItems1.IsNullOrEmpty())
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

                LogUtil.AddLog($"AS접수등록: obj={obj}");

                #region [단일 항목 가능 & 팝업호출]
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems1)
                {

                }
                else
                {
                    base.Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region 설치완료 관리
        private bool CanInstallDoneManagement(object obj)
        {
            return true;
        }

        private async void OnInstallDoneManagement(object obj)
        {
            try
            {
                if (!CanInstallDoneManagement(obj))
                {
                    return;
                }

                LogUtil.AddLog($"설치완료관리: obj={obj}");

                #region [단일 항목 가능 & 팝업호출]
                if (SelectedSuyongga == null)
                {
                    base.Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region 설치변경 관리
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

                #region [단일 항목 가능 & 팝업호출]
                if (SelectedSuyongga == null)
                {
                    base.Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region 폐기처리 (불용)
        private bool CanRemoteUnitDumpAsNotAvailable(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems1 && !selectedItems1.IsNullOrEmpty())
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

                #region [다중 항목 가능 & 팝업호출 - 수정 가능자를 체크하고 팝업 표시 합니다.]
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems1)
                {
                    var dlgVM = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this)
                    {
                        OkContents = $"{Res.common_CancelRegistered}({Res.common_Delete})"
                    };

                    // The confirmation screen receives the checked rows and reports back through
                    // dlgVM. The result is only logged here.
                    await Overlay.RequestMenu(MenuType.폐기처리_불용_대상재확인, dlgVM, true, loadParam: selectedItems1);

                    if (dlgVM != null)
                    {
                        if (dlgVM.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={dlgVM.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={dlgVM.SelectedRestult}");
                        }
                    }
                }
                else
                {
                    base.Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            #endregion
        }
        #endregion

        #region 폐기처리 (분실)
        private bool CanRemoteUnitDumpAsLost(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems1 && !selectedItems1.IsNullOrEmpty())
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

                #region [다중 항목 가능 & 팝업호출 - 수정 가능자를 체크하고 팝업 표시 합니다.]
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems1)
                {
                    var dlgVM = new RemoteUnitDumpAsLostTargetConfirmViewModel(this)
                    {
                        OkContents = $"{Res.common_CancelRegistered}({Res.common_Delete})"
                    };

                    // Same flow as disposal as unusable, using the lost-unit confirmation screen.
                    await Overlay.RequestMenu(MenuType.폐기처리_분실_대상재확인, dlgVM, true, loadParam: selectedItems1);

                    if (dlgVM != null)
                    {
                        if (dlgVM.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={dlgVM.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={dlgVM.SelectedRestult}");
                        }
                    }
                }
                else
                {
                    base.Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            #endregion
        }
        #endregion

        #region 설치취소 (회수)
        private bool CanRemoteUnitInstallCancelRetrieve(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems1 && !selectedItems1.IsNullOrEmpty())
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

                #region [다중 항목 가능 & 팝업호출 - 수정 가능자를 체크하고 팝업 표시 합니다.]
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems1)
                {
                    var dlgVM = new RemoteUnitInstallCancelTargetConfirmViewModel(this)
                    {
                        OkContents = $"{Res.common_CancelInstall}({Res.common_Retrieve})"
                    };

                    // Same flow, using the install-cancel (retrieve) confirmation screen.
                    await Overlay.RequestMenu(MenuType.설치취소_회수_대상재확인, dlgVM, true, loadParam: selectedItems1);

                    if (dlgVM != null)
                    {
                        if (dlgVM.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={dlgVM.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={dlgVM.SelectedRestult}");
                        }
                    }
                }
                else
                {
                    base.Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            #endregion
        }
        #endregion

        #region 수용가별 시간단위 수용가 검침이력
        private bool CanMeterHistoryByHourPerSuyongga(object obj)
        {
            return true;
        }

        private async void OnMeterHistoryByHourPerSuyongga(object obj)
        {
            try
            {
                if (!CanMeterHistoryByHourPerSuyongga(obj))
                {
                    return;
                }

                LogUtil.AddLog($" 시단위 수용가 검침이력: obj={obj}");

                // Opens hourly metering history for the selected customer, with the whole raw list
                // passed along. The date range is copied from the current query filter.
                if(SelectedSuyongga != null)
                {
                    var qvm = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                    {
                        SuyonggaTotalInfoList = this.SuyonggaTotalInfoListVM.RawItems,
                        SelectedSuyonggaInfo = SelectedSuyongga
                    };

                    var queryFilterVM = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;

                    // The constructor numbers are passed to QueryFilterBaseDtoViewModel as given;
                    // only StartDate and EndDate are taken from this screen.
                    qvm.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true)
                    {
                        StartDate = queryFilterVM.StartDate,
                        EndDate = queryFilterVM.EndDate,
                    };

                    #region [관리필요단말기 > 수용가별 시간단위 수용가 검침이력]

                    await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: qvm);

                    #endregion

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
        #endregion

        #region 단말기 변동 이력
        private bool CanRemoteUnitInfoChangeHistory(object obj)
        {
            return true;
        }

        private async void OnRemoteUnitInfoChangeHistory(object obj)
        {
            try
            {
                if (!CanRemoteUnitInfoChangeHistory(obj))
                {
                    return;
                }

                LogUtil.AddLog($" 단말기 변동이력: obj={obj}");

                // Change history opens for exactly one checked row. That row must also have a
                // remote unit with a non-blank key.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                var item = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                if (item.RemoteUnitInfo == null || string.IsNullOrWhiteSpace(item.RemoteUnitInfo.RemoteUnitKey))
                {
                    Overlay.ToastAsync("설치된 단말기 정보가 없습니다");
                    return;
                }

                #region [설치관리 > 단말기 변동이력]

                MaintenanceManagementChangeHistoryQueryParameterDtoViewModel maintenanceManagementChangeHistoryVM = new MaintenanceManagementChangeHistoryQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfo = item,
                };
                await Overlay.RequestMenu(MenuType.원격단말기_변동이력, loadParam: maintenanceManagementChangeHistoryVM);
                #endregion

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region 단가/약정 재등록 신청
        private bool CanCommChargeReRegist(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems1 && !selectedItems1.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        private async void OnCommChargeReRegist(object obj)
        {
            try
            {
                if (!CanCommChargeReRegist(obj))
                {
                    return;
                }

                LogUtil.AddLog($" 단가/약정 재등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems1)
                {
                    // 폐기/해지신청 취소 Query
                    await CloseCancelRecoveryQueryAsync(selectedItems1);
                }
                else
                {
                    base.Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region 단가관리
        private bool CanCommChargeManagement(object obj)
        {
            return true;
        }

        private async void OnCommChargeManagement(object obj)
        {
            try
            {
                if (!CanCommChargeManagement(obj))
                {
                    return;
                }

                LogUtil.AddLog($" 단가관리: obj={obj}");

                #region [단가 약정 관리]
                await Overlay.RequestMenu(MenuType.통신비단가관리);
                #endregion
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region 통신해지 목록 출력이력
        private bool CanCommDisposeUnitExportHistory(object obj)
        {
            return true;
        }

        private async void OnCommDisposeUnitExportHistory(object obj)
        {
            try
            {
                if (!CanCommDisposeUnitExportHistory(obj))
                {
                    return;
                }

                LogUtil.AddLog($" 통신해지 목록 출력이력: obj={obj}");

                #region [통신해지 목록 출력현황]
                await Overlay.RequestMenu(MenuType.통신해지_목록_출력이력);
                #endregion
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region 통신타입 별 해지 목록 출력
        private bool CanIspTypsByDisposeListExport(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems && !selectedItems.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        private async void OnIspTypsByDisposeListExport(object obj)
        {
            try
            {
                if (!CanIspTypsByDisposeListExport(obj))
                {
                    return;
                }

                LogUtil.AddLog($" 통신타입별 해지목록 출력: obj={obj}");

                #region [다중 항목 가능 & 팝업호출 - 관리자 그룹을 변경할 수 있도록 표시 합니다.]
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems)
                {
                    await Overlay.RequestMenu(MenuType.해지신청_출력방식_재확인, loadParam: selectedItems);
                }
                else
                {
                    base.Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region 폐기처리/해지신청 취소
        private bool CanDisposeAndCommCloseApplicationCancel(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems1 && !selectedItems1.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        private async void OnDisposeAndCommCloseApplicationCancel(object obj)
        {
            try
            {
                if (!CanDisposeAndCommCloseApplicationCancel(obj))
                {
                    return;
                }

                LogUtil.AddLog($" 폐기처리/해지신청 취소: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion
        #endregion

        #region override

        #region CanManualView
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }
        #endregion

        #region OnManualView
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            //엑세스할 메뉴얼 페이지 주소
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: base.ManualLinkUrl);
        }
        #endregion

        #region InitiaizeVM
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        #endregion

        #region LoadAsync
        public async override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // 아무 수정전/ 중 동작이 없음
            await base.LoadAsync(loadParam, caller);

            // Any pending bookmark changes are dropped on load, and the apply command is
            // re-evaluated so that it becomes disabled.
            this.IsDirtyMessageList = Enumerable.Empty<string>();
            this.IsDirty = false;

            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            // A bare MenuType means the menu is being entered for the first time. A (MenuType,
            // IspCommType) tuple first preselects that comm type. Every branch ends with a query.
            if (loadParam is MenuType _)
            {
                #region [해당 메뉴 최초 진입]
                MenuType openMenuType = (MenuType)loadParam;
                LogUtil.AddLog($"메뉴 초기 진입");

                // Basedata 조회 됨, 조회조건의 BaseDataVM 모두 Attached됨
                // 사용자 지정 검색조건 필터 'ApplyLastSearchDataQueryFilter' 저장조건 로딩됨 

                // 최초 진입 이므로 조회버튼 클릭 처럼 서비스 조회
                await this.QueryAsync(QueryParameterVM);
                #endregion
            }
            else if (loadParam is Tuple<MenuType, IspCommType> tp)
            {
                // The communication-type filter group is found by comparing display names, not
                // enum values. The same applies to the comm type on the next lookup.
                var qfvm = QueryParameterVM.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.원격단말기.GetDisplayAttributeInfo(DisplayAttrType.NAME)).FirstOrDefault();
                if (qfvm != null)
                {
                    var selCommType = qfvm.IspCommTypeList.Where(c => c.DisplayName == tp.Item2.GetDisplayAttributeInfo(DisplayAttrType.NAME)).FirstOrDefault();

                    if (selCommType != null)
                    {
                        selCommType.IsSelected = true;

                        // The passed comm type only becomes the selection when the current
                        // selection is the dummy entry. An existing real selection is kept,
                        // although the item is still marked selected.
                        if (qfvm.SelectedIspCommType.IsDummy)
                        {
                            qfvm.SelectedIspCommType = selCommType;
                            qfvm.SelectedIspCommTypeListCount = 1;
                        }
                    }
                }

                await QueryAsync(QueryParameterVM);
            }
            else
            {
                #region [기타 부모화면에서 조회 조건값을 넘겨준 경우]
                await QueryAsync(QueryParameterVM);
                #endregion
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                // 기초데이타 오류 처리 - 조회조건은 활성으로 두고 서버조회 버튼 클릭할 수 있도록 사용자 Modal
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        #endregion

        #region ReLoadAsync
        public async override Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // 아무 수정전/ 중 동작이 없음
            await base.ReLoadAsync(LoadParam, caller);

            await QueryAsync(QueryParameterVM);
        }
        #endregion

        #region InitMessaging
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            base.MessagingService = MessagingManager.Instance;

            // 다른 VM에서 ItemsControlViewModel.RawItems에 변경이 필요한 경우 메시징 사용
            // 이벤트수신 > RawItems값 설정 > OnPropertyChanged가 발생하여 DataGrid 로드됨
            // 관심수용가 변경, 주소변경등 데이터 변경건에 대해 해당 ItemsControlViewModel.RawItems에 Data Load
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                if (message is DataReloadRequestMessageWithTarget<MenuType> messageTarget)
                {
                    // Reloads only when this menu is among the targets. Messages meant for other
                    // menus are ignored.
                    if (messageTarget.TargetList.Contains(MenuType.관리필요단말기현황_폐기처리_통신해지_단말관리))
                    {
                        await ReLoadAsync();
                    }
                }
            });

            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                if (message is MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType> messageTarget)
                {
                    // Items are read but not used; the target menu list alone decides whether to
                    // reload.
                    var sender = messageTarget.TargetMenus; // MenuType에 매칭된 VM entity 찾아 값 할당
                    var list = messageTarget.Items; // 값 할당
                    if (sender.Contains(MenuType.관리필요단말기현황_폐기처리_통신해지_단말관리))
                    {
                        await ReLoadAsync();
                    }
                }
            });
        }
        #endregion

        #region Destroyed
        public override void Destroyed()
        {
            // ItemsControlViewModel 수동 Dispose
            Dispose();

            base.Destroyed();
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard makes a second Dispose call skip handler removal and only
            // reach the base call.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Each handler removed here pairs with an AddHandler in the constructor.
                    // Adding a new event there needs a matching removal here.
                    WeakEventManager<ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
                    WeakEventManager<ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);

                    // Unregistering here stops a disposed instance from reloading when another
                    // screen sends a reload message.
                    base.MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    base.MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region OnCloseRequested
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        #endregion

        #endregion

        #region [비동기 메서드 바인딩]
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel queryParamVM)
                {
                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report($"{Res.common_Begin}");

                        // The first query always starts at page 1 with 100 rows per page, using
                        // the current QueryParameterVM. It is kept as LastPageQueryParam for later
                        // paging.
                        LastPageQueryParam = new PaginationQueryItemViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false,
                        };

                        // 바인딩!! > 서버조회 개시!!!
                        await Task.Run(() => SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam));

                        progress?.Report($"{Res.common_End}");
                    }, message: Res.common_OnQuery);
                }
                else
                {
                    // A parameter of the wrong type is not queried. It is appended to LogStr,
                    // separated by a dashed line when LogStr already holds text, and then shown in
                    // the alert below.
                    var mismatchLog = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = mismatchLog;
                    }
                    else
                    {
                        LogStr += $"\r\n---------------\r\n{mismatchLog}";
                    }
                }

                #region [잘못된 상황에 대한 처리 사항]
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    // 기초데이타 오류 처리 - 조회조건은 활성으로 두고 서버조회 버튼 클릭할 수 있도록 사용자 Modal
                    DialogManager.Alert(Overlay, LogStr);
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // LogStr is cleared and IsBusy reset on every exit path, including after an
                // exception.
                LogStr = "";
                IsBusy = false;
            }

        }

        public async Task CloseCancelRecoveryQueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    #region [폐기/해지신청 취소 Query]

                    #region [확인 메서지]
                    var message = "폐기처리/해지신청 취소 확인\r\n" +
                        "선택 단말기를 '폐기처리/해지신청 취소' 합니다.";
                    // Nothing is sent unless the user answers Yes.
                    var pResult = DialogManager.Confirm(Overlay, message);
                    Console.WriteLine($"확인메시지 결과={pResult}");

                    if (pResult == DialogReturnType.YES)
                    #endregion
                    {
                        string errorLog = null;

                        await RunActionInProgressAsync(async progress =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                            progress?.Report($"폐기처리/해지신청 취소");

                            // 서버 조회
                            var queryResultOrg = await MainVM.DataQueryRemoteUnitCloseRegistCancel(suyonggaList);
                            var result = queryResultOrg.QueryResult;

                            // On success, the success and failure counts are logged, and the
                            // completion alert tells of any failed items.
                            if (result.IsSuccess)
                            {
                                var success = queryResultOrg.ResultData.SuccessList;
                                var fail = queryResultOrg.ResultData.FailList;

                                LogUtil.AddLog($"successList={success.Count()} / failList={fail.Count()}");

                                DialogManager.Alert(Overlay, fail.Any() ? $"일부 처리 실패: {fail.Count()}건 (성공: {success.Count()}건)" : "정상처리되었습니다.");
                            }
                            else
                            {
                                // 실패인 경우
                                errorLog = queryResultOrg.ErrorLog;

                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                                }
                            }

                            progress?.Report($"{Res.common_End}");
                        }, message: Res.common_OnQuery);

                        #region [잘못된 상황에 대한 처리 사항]
                        // On failure the method returns before the reload message, so the list is
                        // only refreshed after a successful cancel.
                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            // 기초데이타 오류 처리 - 조회조건은 활성으로 두고 서버조회 버튼 클릭할 수 있도록 사용자 Modal
                            DialogManager.Alert(Overlay, errorLog);
                            return;
                        }
                        #endregion

                        // The reload goes out as a message, which reaches this screen's own
                        // handler in InitMessaging.
                        MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new[] { MenuType.관리필요단말기현황_폐기처리_통신해지_단말관리 }));

                    }
                    #endregion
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
        #endregion

        #region [Population Methods]

        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                #region [컬럼 선택자]
                ItemsControlViewModel<object, DataColumnItem> listVM = null;
                listVM = new ItemsControlViewModel<object, DataColumnItem>(null);

                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = item => { return item.ColumnName; }
                    ,
                    GetItemCategoryDelegate = item => { return item.ColumnGroup; }
                };

                listVM.Filter = obj =>
                {
                    if (obj != null)
                    {

                        var keyword = listVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }
                        keyword = keyword.ToLower();

                        // The column search matches the keyword case-insensitively in either the
                        // column name or its group.
                        return obj.ColumnName.ToLower().Contains(keyword) || obj.ColumnGroup.ToLower().Contains(keyword);
                    }
                    return true;
                };

                listVM.InitiaizeVM();

                // 체크값이 변경되었음
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    // The checked column types are copied into a list, then written back to the
                    // shared app-config column list for this target.
                    CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

                    // 항목의 체크 여부를 설정함
                    foreach (var row in this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        // Fixed columns stay selected whether or not they are checked.
                        if (row.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(row.ColumnType))
                        {
                            row.IsSelected = true;
                        }
                        else
                        {
                            row.IsSelected = false;
                        }
                    }

                    var selItemsCount = listVM.Items.Where(i => i.IsSelected == true).Count();
                    var notSelItemsCount = listVM.Items.Where(i => i.IsSelected == false).Count();

                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");

                    // The footer lists the checked column names one per line.
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(displayItemCount: 1, unit: "항목");
                };
                #endregion

                #region [기타초기화]
                var lst = this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];

                if (!lst.IsNullOrEmpty())
                {
                    // After loading, each row's selection and its payload's selection are both set
                    // from the stored config entry with the same column type.
                    listVM.LoadData(lst, false, true);

                    foreach (var row in listVM.Items)
                    {
                        foreach (var col in lst)
                        {
                            if (col.ColumnType == row.Payload.ColumnType)
                            {
                                row.Payload.IsSelected = row.IsSelected = col.IsSelected;
                            }
                        }

                    }
                }
                else
                {
                    // With no stored columns, the selector is returned empty and only an error is
                    // logged.
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
                }
                #endregion

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // On any failure an empty, unparented list is returned, so the constructor always
                // gets a non-null selector.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }

        #endregion

        #region [Event Handler]

        #region [ItemsControlViewModel] :: RunCompleted
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            #region [오류 발생 확인]
            var result = e.RunResult;
            // Server query failures reach the user only through this alert, which is dispatched
            // with BeginInvoke.
            if (!result.IsSuccess)
            {
                string errLog = null;

                errLog = result.Reason;

                BeginInvoke(() => DialogManager.Alert(Overlay, errLog));
            }
            #endregion
        }
        #endregion

        #region [ItemsControlViewModel] :: ItemsLoaded
        // 서버조회종료
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM != null)
            {
                var rowCount = SuyonggaTotalInfoListVM.Items.Count();

                // The toggle filter is taken from the list's attached data, and is set to null
                // when that data is of another type.
                QueryParameterVM.ToggleFilterVM = SuyonggaTotalInfoListVM.AttachedData as DisposeAndCommCloseRmUnitManagementDtoViewModel;

                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {rowCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? $"AttachedData" : $"")} ";
            }
        }
        #endregion

        #region [ItemsControlViewModel] :: ItemCollectionChanged
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var view = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (view != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {view.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }
        #endregion

        #region [ItemsControlViewModel] :: ItemSelectionChanged
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var firstSelectedItem = e.Items.FirstOrDefault();

            if (firstSelectedItem != null)
            {
                // The footer shows the customer number when customer info exists. Otherwise it
                // shows the unit's IMEI/UUID and asset status.
                if (firstSelectedItem.Payload.SuyonggaInfo != null)
                {
                    SuyonggaTotalInfoListVM.PaginationInfo = firstSelectedItem.Payload?.SuyonggaInfo?.SuyonggaNumber ?? "";
                }
                else
                {
                    SuyonggaTotalInfoListVM.PaginationInfo = $"{firstSelectedItem.Payload?.RemoteUnitInfo?.ImeiUuid}/{firstSelectedItem.Payload?.RemoteUnitInfo?.AssetStatus}";
                }
                SelectedSuyongga = firstSelectedItem.Payload;
            }
            // 하단 상세정보 항목의 뷰에 Attached 해줌
            SubPanelVM.SuyonggaTotalInfo = SelectedSuyongga;
        }
        #endregion

        #region [ItemsControlViewModel] :: ItemCheckedChanged
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            var firstSelectedItem = e.Items.FirstOrDefault();
        }
        #endregion

        #region [ItemsControlViewModel] :: SelectedCellCollectionChanged
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }
        #endregion

        #region [ItemsControlViewModel] :: CellDoubleClick
        private async void CellDoubleClick(object sender, ItemsControlViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }
        #endregion

        #region [ItemsControlViewModel] :: BookMarkStatusChanged

        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            // This uses the grid's selected item, not the row that raised the event, and logs its
            // bookmark state.
            var selectedItem = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            bool isWithBookmarkGroup = e.AssignBookmarkGroup;

            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={selectedItem?.SuyonggaInfo.IsBookmarked} / BookMarkStat={selectedItem?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={isWithBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // IsDirty is recomputed over all raw rows on each status change, not only the row that
            // changed.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)
                                                                    || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            if (IsDirty)
            {
                #region [변경정보가 있는 경우]
                int updateCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)
                                                                                    || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                // 관심수용가 값 추가할 대상
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                var addedCount = SuyonggaInfoListToBookmarkAdd.Count();

                // 관심수용가 값 삭제할 대상
                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                var removedCount = SuyonggaInfoListToBookmarkRemove.Count();

                var messageList = new List<string>();
                var message_apply = $"- {Res.common_InterestGroup}";
                string allInfo;

                string addInfo = null;
                string removeInfo = null;

                // This builds the summary line; a zero count omits its part. For example, 2 copies
                // and 1 release give "- {group}({All}: 3 / {Add}: 2 / {Delete}: 1)", and 2 copies
                // with no release give "({All}: 2 / {Add}: 2)".
                allInfo = $"{Res.common_All}: {updateCount}";
                if (addedCount > 0)
                    addInfo = $" / {Res.common_Add}: {addedCount}";

                if (removedCount > 0)
                    removeInfo = $" / {Res.common_Delete}: {removedCount}";

                message_apply += $"({allInfo}{addInfo}{removeInfo})";

                messageList.Add(message_apply);

                IsDirtyMessageList = messageList;
                #endregion
            }
            else
            {
                IsDirtyMessageList = Enumerable.Empty<string>();
            }

            // Re-evaluates the apply command so its enabled state follows the new IsDirty.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

        }
        #endregion

        #endregion
    }
}
