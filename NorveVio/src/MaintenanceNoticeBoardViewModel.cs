using LanvoRix;
using FensaTia;
using EldaVio;
using ObvoTo;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DevExpress.Xpf.Map;
using System.Collections.Specialized;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using static NorveVio.Localization.Res;

using Res = FensaTia.Localization.Res;
namespace NorveVio
{
    /// <summary>
    /// 유지관리 종합정보 - 유지관리게시판
    /// </summary>
    public class MaintenanceNoticeBoardViewModel : DialogViewModel
    {

        #region constructors

        /// <summary>
        /// Builds the list, filter and column selector, and starts the first list load in the
        /// background without awaiting it.
        /// </summary>
        public MaintenanceNoticeBoardViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {

            WhoAmI = "유지관리 종합정보 유지관리게시판 게시판 VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            QueryParameterVM = new NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };

            QueryParameterVM.QueryFilterVM.MoreFilterHeight = 515;
            QueryParameterVM.QueryFilterVM.ResetFilter();

            IsRegisterMemoEnabled = true;
            IsShowMemoEnabled = true;
            IsRegisterASEnabled = true;
            IsExcelExportEnabled = false;

            if (SuyonggaTotalInfoListVM == null)
            {
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(MainVM)
                {
                    IsTitleVisible = false,

                    GetItemDisplayNameDelegate = (item) =>
                    {
                        return item.SuyonggaInfo.SuyonggaTitle;
                    },
                    GetItemCategoryDelegate = (item) =>
                    {
                        return item.HistoryBySuyonggaMaintenance.BaseDateTime.ToString();
                    },
                    PageQueryDelegate = MainVM.DataQueryMaintenanceManagementNoticeBoardByMaintenanceManagement,
                };

                SuyonggaTotalInfoListVM.Filter = (item) =>
                {
                    if (item != null)
                    {
                        var keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }

                        // Both sides are lowercased, so the title match ignores case. A blank
                        // keyword shows every row.
                        keyword = keyword.ToLower();

                        return (
                            item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword)
                            );
                    }

                    return true;
                };

                SuyonggaTotalInfoListVM.InitiaizeVM();

                SuyonggaTotalInfoListVM.LoadAsync();

                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

                // Weak handlers keep the list VM from holding this VM alive. Each one is removed
                // again in Dispose with the same event name and handler.
                WeakEventManager<ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);

                WeakEventManager<ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Null until a row is selected. Items are still loading at this point, because
                // LoadAsync above is not awaited.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;

            }

            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.유지관리종합정보_유지관리게시판);
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
            };

            // 기본정보 메뉴 정보 기본 생성
            if (MainVM.SettingByMenuDict == null)
            {
                MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
            }
        }

        #endregion

        #region public properties

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }
        public SettingByMenu MenuSetting { get; set; }

        private string _description = "유지관리 종합정보 - 유지관리 게시판 화면 설명문";
        public string Description
        {
            get { return _description; }
            set { SetProperty(ref _description, value); }
        }

        private NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel _queryParameterVM;
        public NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get { return _queryParameterVM; }
            set { SetProperty(ref _queryParameterVM, value); }
        }

        private ColumnSelectorViewModel _columnSelectorVM;
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get { return _columnSelectorVM; }
            set { SetProperty(ref _columnSelectorVM, value); }
        }

        private bool _columnSelectorVisible;
        public bool ColumnSelectorVisible
        {
            get { return _columnSelectorVisible; }
            set { SetProperty(ref _columnSelectorVisible, value); }
        }

        private bool _showBookMarkGroupPopup;
        public bool ShowBookMarkGroupPopup
        {
            get { return _showBookMarkGroupPopup; }
            set { SetProperty(ref _showBookMarkGroupPopup, value); }
        }

        private bool _hasOnlyRemoveItems = false;
        public bool HasOnlyRemoveItems
        {
            get { return _hasOnlyRemoveItems; }
            set { SetProperty(ref _hasOnlyRemoveItems, value); }
        }

        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get { return _suyonggaInfoListToBookmarkAdd; }
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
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
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get { return _suyonggaInfoListToBookmarkRemove; }
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty() == true)
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else
                    {
                        // The remove list is assigned after the add list in BookMarkStatusChanged,
                        // so ShowBookMarkGroupPopup already reflects the add list here. This is
                        // true only when nothing is pending to be added, and that is the case that
                        // sends removals straight to the server.
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                    }
                }
            }
        }

        private bool _isExcelExportEnabled = true;
        public bool IsExcelExportEnabled
        {
            get { return _isExcelExportEnabled; }
            set { SetProperty(ref _isExcelExportEnabled, value); }
        }

        private bool _isShowMemoEnabled;
        public bool IsShowMemoEnabled
        {
            get { return _isShowMemoEnabled; }
            set { SetProperty(ref _isShowMemoEnabled, value); }
        }

        private bool _isRegisterMemoEnabled;
        public bool IsRegisterMemoEnabled
        {
            get { return _isRegisterMemoEnabled; }
            set { SetProperty(ref _isRegisterMemoEnabled, value); }
        }

        private bool _isRegisterASEnabled;
        public bool IsRegisterASEnabled
        {
            get { return _isRegisterASEnabled; }
            set { SetProperty(ref _isRegisterASEnabled, value); }
        }

        private bool _isInstallDoneManagementEnabled;
        public bool IsInstallDoneManagementEnabled
        {
            get { return _isInstallDoneManagementEnabled; }
            set { SetProperty(ref _isInstallDoneManagementEnabled, value); }
        }

        private bool _isInstallChangeManagementEnabled;
        public bool IsInstallChangeManagementEnabled
        {
            get { return _isInstallChangeManagementEnabled; }
            set { SetProperty(ref _isInstallChangeManagementEnabled, value); }
        }

        private bool _isRemoteUnitDumpAsNotAvailableEnabled;
        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get { return _isRemoteUnitDumpAsNotAvailableEnabled; }
            set { SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value); }
        }

        private bool _isRemoteUnitDumpAsLostEnabled;
        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get { return _isRemoteUnitDumpAsLostEnabled; }
            set { SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value); }
        }

        private bool _isRemoteUnitInstallCancelRetrieveEnabled;
        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get { return _isRemoteUnitInstallCancelRetrieveEnabled; }
            set { SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value); }
        }

        private ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        public ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get { return _suyonggaTotalInfoListVM; }
            set { SetProperty(ref _suyonggaTotalInfoListVM, value); }
        }

        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                if (HasSingleSuyongga == true)
                {
                    // This getter has a side effect. When the list holds exactly one item, that
                    // item replaces any stored selection.
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }

                return _selectedSuyongga;
            }
            set
            {
                if (SetProperty(ref _selectedSuyongga, value))
                {
                    MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
                }
            }
        }

        private bool _hasSingleSuyongga = false;
        public bool HasSingleSuyongga
        {
            get
            {
                // Recomputed on every read, so it always follows the current Items count rather
                // than a cached value.
                _hasSingleSuyongga = (SuyonggaTotalInfoListVM.Items.Count == 1);
                return _hasSingleSuyongga;
            }
        }

        public bool HasNoSuyongga
        {
            get { return SuyonggaTotalInfoListVM.Items.Count <= 0; }
        }

        private PaginationQueryItemViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel> _lastPageQueryParam = null;
        public PaginationQueryItemViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get { return _lastPageQueryParam; }
            set { SetProperty(ref _lastPageQueryParam, value); }
        }


        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get { return _dataGridColumnFilterListVM; }
            set { SetProperty(ref _dataGridColumnFilterListVM, value); }
        }

        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get { return _checkedDataGridColumnTypeList; }
            set { SetProperty(ref _checkedDataGridColumnTypeList, value); }
        }

        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();

        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }
            set { SetProperty(ref _dics, value); }
        }

        #endregion

        #region Command properties

        private RelayCommand<object> _selectColumnCommand;
        public ICommand SelectColumnCommand
        {
            get
            {
                return _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));
            }
        }

        private RelayCommand<object> _applyInterestSuyonggaCommand;
        public ICommand ApplyInterestSuyonggaCommand
        {
            get
            {
                return _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));
            }
        }

        private RelayCommand<object> _showMemoCommand;
        /// <summary>
        /// 메모 표시
        /// </summary>
        public ICommand ShowMemoCommand
        {
            get
            {
                return _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));
            }
        }

        private RelayCommand<object> _excelExportCommand;
        public ICommand ExcelExportCommand
        {
            get
            {
                return _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
            }
        }

        private RelayCommand<object> _queryCommand;
        /// <summary>
        /// 조회
        /// </summary>
        public ICommand QueryCommand
        {
            get
            {
                return _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
            }
        }

        private RelayCommand<object> _registerMemoCommand;
        /// <summary>
        /// 메모 등록
        /// </summary>
        public ICommand RegisterMemoCommand
        {
            get
            {
                return _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));
            }
        }

        private RelayCommand<object> _meterHistoryByDayPerSuyonggaCommand;
        /// <summary>
        /// 수용가 검침 이력 조회
        /// </summary>
        public ICommand MeterHistoryByDayPerSuyonggaCommand
        {
            get
            {
                return _meterHistoryByDayPerSuyonggaCommand ?? (_meterHistoryByDayPerSuyonggaCommand = new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga));
            }
        }

        private RelayCommand<object> _registerASCommand;
        public ICommand RegisterASCommand
        {
            get
            {
                return _registerASCommand ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));
            }
        }

        private RelayCommand<object> _registerASHistoryCommand;
        public ICommand RegisterASHistoryCommand
        {
            get
            {
                return _registerASHistoryCommand ?? (_registerASHistoryCommand = new RelayCommand<object>(OnRegisterASHistory, CanRegisterASHistory));
            }
        }

        private RelayCommand<object> _maintenanceHistoryBySuyonggaCommand;
        public ICommand MaintenanceHistoryBySuyonggaCommand
        {
            get
            {
                return _maintenanceHistoryBySuyonggaCommand ?? (_maintenanceHistoryBySuyonggaCommand = new RelayCommand<object>(OnMaintenanceHistoryBySuyongga, CanMaintenanceHistoryBySuyongga));
            }
        }

        private RelayCommand<object> _maintenanceManagementDetailViewCommand;
        public ICommand MaintenanceManagementDetailViewCommand
        {
            get
            {
                return _maintenanceManagementDetailViewCommand ?? (_maintenanceManagementDetailViewCommand = new RelayCommand<object>(OnMaintenanceManagementDetailView, CanMaintenanceManagementDetailView));
            }
        }

        private RelayCommand<object> _historyDetailViewCommand;
        public ICommand HistoryDetailViewCommand
        {
            get
            {
                return _historyDetailViewCommand ?? (_historyDetailViewCommand = new RelayCommand<object>(OnHistoryDetailView, CanHistoryDetailView));
            }
        }

        #endregion

        #region private methods



        private bool CanSelectColumn(object obj)
        {
            return true;
        }
        private void OnSelectColumn(object obj)
        {
            try
            {
                if (CanSelectColumn(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}", LogType.INFO);

                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}", LogType.INFO);
                ColumnSelectorVisible = !ColumnSelectorVisible;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }

        }

        private bool CanApplyInterestSuyongga(object obj)
        {
            if (this.IsDirty == true)
            {
                return true;
            }

            return false;
        }

        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (CanApplyInterestSuyongga(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}", LogType.INFO);

                string errorLog = null;

                // If only removals are pending, they are saved directly without the bookmark group
                // screen. When any additions exist, the combined set goes to the bookmark screen
                // instead.
                if (this.HasOnlyRemoveItems == true)
                {
                    // 순차처리
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {this.SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

                        var result = await MainVM.FundamentalDataSaveInterestGroupItem(this.SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true, true, false);
                        var queryResult = result.QueryResult;

                        if (queryResult.IsSuccess)
                        {
                            var successList = result.ResultData.SuccessList;
                            var failList = result.ResultData.FailList;

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.INFO);
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            // The reload goes to the current menu, the last accessed menu, this
                            // board and the interest group. Distinct drops duplicates, for example
                            // when the current menu is this board or two menus fall back to None.
                            var dataReloadRequestMessage
                                 = new DataReloadRequestMessageWithTarget<MenuType>(
                                     new List<MenuType>() {
                                         MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE,
                                         MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE,
                                         MenuType.유지관리종합정보_유지관리게시판,
                                         MenuType.관심그룹
                                     }.Distinct().ToList(),
                                     MenuType.유지관리종합정보_유지관리게시판
                                 );

                            this.MessagingService.SendMessage(dataReloadRequestMessage);
                        }
                        else
                        {
                            errorLog = $"{result.ErrorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);

                            // The alert is marshalled through BeginInvoke because this runs inside
                            // the progress action.
                            this.BeginInvoke(() =>
                            {
                                DialogManager.Alert(this.Overlay, errorLog);
                            });
                        }

                        progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                    }, Res.common_BookmarkSuyongga);

                    return;
                }

                if (ShowBookMarkGroupPopup == true)
                {
                    // Union also removes items that appear in both lists. If the result is empty,
                    // the exception below is caught and only logged.
                    var addRemoveItems = this.SuyonggaInfoListToBookmarkAdd.Union(this.SuyonggaInfoListToBookmarkRemove);

                    if (addRemoveItems.Count() <= 0)
                    {
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    }

                    // 즐겨찾기, 관심 그룹 추가/해제
                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {addRemoveItems.Count()}", LogType.DEBUG);

                    MainVM.RequestMenu(
                       MenuType.관심그룹,
                       fromMenu: MenuType.유지관리종합정보_유지관리게시판,
                       loadParam: addRemoveItems
                    );
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanShowMemo(object obj)
        {
            var targetItems = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetItems != null && !targetItems.IsNullOrEmpty())
            {
                return true;
            }

            var targetItem = obj as SuyonggaTotalInfoDtoViewModel;
            if (targetItem != null)
            {
                return true;
            }

            return false;
        }

        private async void OnShowMemo(object obj)
        {
            try
            {
                if (CanShowMemo(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}", LogType.INFO);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems && !targetItems.IsNullOrEmpty())
                {
                    // This checks the list's checked rows instead of obj, so one row must be
                    // checked even when obj holds other items.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                    {
                        MainVM.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var targetItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    if (targetItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo == true)
                    {
                        await this.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, targetItem);
                    }
                    else
                    {
                        MainVM.ToastAsync($"등록된 메모가 없습니다!");
                    }

                }
                else if (obj is SuyonggaTotalInfoDtoViewModel targetItem)
                {
                    if (targetItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo == true)
                    {
                        await this.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, targetItem);
                    }
                    else
                    {
                        MainVM.ToastAsync($"등록된 메모가 없습니다!");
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

        private async void OnExcelExport(object obj)
        {
            try
            {
                if (CanExcelExport(obj) == false)
                {
                    return;
                }

                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    this.ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.INFO);

                // Cleared before each export so that rows from an earlier export are not written
                // again.
                dics = new List<Dictionary<string, string>>();

                var retval = DialogManager.ConfirmAlt(Overlay, app_ExcelExportTypeQuestion, isDefault: false, altButtonTextList: new List<string>() { "현재", "전체", "취소" });

                // OK exports only the rows already loaded on screen. Apply queries every
                // page from the server again. Any other result, such as cancel, does nothing.
                if (retval == DialogReturnType.OK)
                {
                    string filepath = UtilExcel.OpenExcelSaveDialog("유지관리종합정보_유지관리게시판_현재", false);
                    if (filepath.IsNullOrEmpty())
                        return;


                    await MainVM.RunActionInProgressAsync(
                        async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                            progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                             await Task.Run(() =>
                              {
                                  // Only the rows of the currently loaded page are read. Each row
                                  // becomes a column-name to value dictionary made from the
                                  // checked columns plus the fixed columns.
                                  foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                                  {
                                      var dic = new Dictionary<string, string>();

                                      if (this.ColumnSelectorVM != null)
                                      {
                                          dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row, menu: null).FirstOrDefault()));
                                      }

                                      ExcelConvertManager.FixColumnAdd(MenuType.유지관리종합정보_유지관리게시판, dic, row);

                                      dics.Add(dic);
                                  }
                              });


                            // Rows are sorted descending by the value of each row's second column,
                            // compared as strings. FixColumnAdd and the checked columns decide
                            // which column is second.
                            DataTable excelDt = UtilExcel.ConvertToDataTable(this.dics.OrderByDescending(c => c.ToList()[1].Value).ToList());

                            Dictionary<string, string> addInfos = new Dictionary<string, string>();
                            addInfos.Add("조회기간", this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));

                            UtilExcel.PagingExcelExport(filepath, "유지관리종합정보_유지관리게시판", addInfos, excelDt, true, false);

                            progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                        }

                        );


                }
                else if (retval == DialogReturnType.APPLY)
                {
                    string filepath = UtilExcel.OpenExcelSaveDialog("유지관리종합정보_유지관리게시판_전체", false);
                    if (filepath.IsNullOrEmpty())
                        return;

                    await MainVM.RunActionInProgressAsync(
                        async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                            progress?.Report(Res.common_Begin);
                            // Pages of 500 rows are fetched. For example, TotalItemsCount 1234
                            // gives Ceiling(2.468) = 3 pages, and 0 gives no page, so the file
                            // holds only headers or nothing.
                            int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500.0);
                            var pageList = Enumerable.Range(1, totalpage);
                            foreach (var page in pageList)
                            {
                                PaginationQueryItemViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel> pageQueryParams =
                                    new PaginationQueryItemViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, page, 500, this.QueryParameterVM)
                                    {
                                        AsAsync = true
                                    };

                                progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");

                                var queryResult = await MainVM.DataQueryMaintenanceManagementNoticeBoardByMaintenanceManagement(pageQueryParams, false);
                                if (queryResult.QueryResult.IsSuccess)
                                {
                                    var result = queryResult.ResultData.Items;

                                    LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                                    if (!result.IsNullOrEmpty())
                                    {
                                        await Task.Run(() =>
                                        {
                                            foreach (var row in result)
                                            {
                                                var dic = new Dictionary<string, string>();

                                                if (this.ColumnSelectorVM != null)
                                                {
                                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row, menu: null).FirstOrDefault()));
                                                }

                                                ExcelConvertManager.FixColumnAdd(MenuType.유지관리종합정보_유지관리게시판, dic, row);

                                                dics.Add(dic);
                                            }
                                        });
                                    }
                                }
                                else
                                {
                                    string errorLog = $"{queryResult.ErrorLog}\r\n- {queryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                                    LogUtil.AddLog(errorLog, LogType.ERROR);
                                    this.BeginInvoke(() => DialogManager.Alert(this.Overlay, $"엑셀 출력자료 조회 실패 {page}/{totalpage}\r\n{errorLog}"));
                                    return;
                                }

                                // Short pause between page requests. Pages that come back empty
                                // are skipped without stopping the loop; a failed page stops the
                                // export with an alert, and no file is written.
                                await Task.Delay(100);
                            }

                            // 엑셀 작성
                            progress?.Report("엑셀파일로 저장중...");

                            await Task.Delay(10);

                            DataTable excelDt = await UtilExcel.ConvertToDataTableAsync(dics);

                            Dictionary<string, string> addInfos = new Dictionary<string, string>();
                            addInfos.Add("조회기간", this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));
                            // 10_000 is passed through to AllRowExcelExport unchanged.
                            await UtilExcel.AllRowExcelExport(excelDt, filepath, $"유지관리종합정보_유지관리게시판", addInfos, 10_000);

                        }

                        );


                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Exports a single page, given by loadParam's TargetPageIndex, to its own file. A
        /// loadParam of any other type does nothing, and the finally block still clears LogStr and
        /// IsBusy.
        /// </summary>
        public async Task ExcelQueryAsync(string path, object loadParam, ColumnSelectorViewModel colvm = null)
        {

            PaginationQueryItemViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel> param;
            try

            {
                param = loadParam as PaginationQueryItemViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel>;
                if (param != null)
                {

                    await MainVM.RunActionInProgressAsync(
                            async (progress) =>
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.ERROR);

                                progress?.Report(Res.common_Begin);
                                progress?.Report($"엑셀 {param.TargetPageIndex}페이지 출력");

                                LogUtil.AddLog($"Start Excel Export 서버조회시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                                /*서버통신*/
                                var queryResult = await MainVM.DataQueryMaintenanceManagementNoticeBoardByMaintenanceManagement(param, false);
                                if (queryResult.QueryResult.IsSuccess)
                                {

                                    var result = queryResult.ResultData.Items;

                                    LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                                    if (!result.IsNullOrEmpty())
                                    {
                                        // This local list shadows the dics property, so this
                                        // export does not touch the rows collected by
                                        // OnExcelExport.
                                        List<Dictionary<string, string>> dics = new List<Dictionary<string, string>>();

                                        await Task.Run(() =>
                                        {
                                            foreach (var row in result)
                                            {
                                                var dic = new Dictionary<string, string>();

                                                if (colvm != null)
                                                {
                                                    dic.AddRange(colvm.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row, menu: null).FirstOrDefault()));
                                                }

                                                ExcelConvertManager.FixColumnAdd(MenuType.유지관리종합정보_유지관리게시판, dic, row);

                                                dics.Add(dic);
                                            }
                                        });

                                        DataTable excelDt = UtilExcel.ConvertToDataTable(dics.OrderByDescending(c => c.ToList()[1].Value).ToList());

                                        // Removes the last 5 characters, the length of ".xlsx", so
                                        // the page index can be appended. For example,
                                        // "board.xlsx" with page 3 becomes "board_3.xlsx".
                                        string fileName = path.Substring(0, path.Length - 5);

                                        LogUtil.AddLog($"End Excel Export 가공종료/엑셀출력시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                                        Dictionary<string, string> addInfos = new Dictionary<string, string>();
                                        addInfos.Add("조회기간", this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));

                                        UtilExcel.PagingExcelExport($"{fileName}_{param.TargetPageIndex}.xlsx", $"유지관리게시판", addInfos, excelDt, false, false);

                                        LogUtil.AddLog($"End Excel Export 엑셀출력종료: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);
                                    }
                                    else
                                    {
                                        LogUtil.AddLog($"Excel Export 서버조회종료 RowCount = 0 ; {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);
                                    }
                                }
                            }
                            );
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

        private bool CanQuery(object obj)
        {
            return true;
        }

        private async void OnQuery(object obj)
        {
            try
            {
                if (CanQuery(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"조회: obj={obj}", LogType.INFO);

                await QueryAsync(QueryParameterVM);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanRegisterMemo(object obj)
        {
            var targetItem = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetItem != null && !targetItem.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }
        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (CanRegisterMemo(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"메모등록: obj={obj}", LogType.INFO);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItem)
                {
                    await this.Overlay.RequestMenu(MenuType.수용가메모게시판_등록, fromMenu: MenuType.NONE, loadParam: targetItem);
                }
                else
                {
                    this.Overlay.ToastAsync(Res.common_NoSelectedItems);
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanRegisterAS(object obj)
        {
            var targetItem = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetItem != null && !targetItem.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }
        private async void OnRegisterAS(object obj)
        {
            try
            {
                if (CanRegisterAS(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"AS접수: obj={obj}", LogType.INFO);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItem)
                {
                    if (targetItem.IsNullOrEmpty() == true)
                    {
                        this.Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // The payload is a tuple of the selected items and New mode, and all selected
                    // items are passed.
                    await this.Overlay.RequestMenu(MenuType.AS요청게시판_접수, fromMenu: MenuType.NONE, loadParam: (targetItem, EditModeType.NEW));
                }
                else
                {
                    this.Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanRegisterASHistory(object obj)
        {
            var targetItem = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetItem != null && !targetItem.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }
        private async void OnRegisterASHistory(object obj)
        {
            try
            {
                if (CanRegisterASHistory(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"AS이력등록: obj={obj}", LogType.INFO);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItem)
                {
                    if (targetItem.IsNullOrEmpty() == true)
                    {
                        this.Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // Exactly one customer is required. Multiple selections are rejected rather
                    // than using the first.
                    if (targetItem.Count() > 1)
                    {
                        MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    await this.Overlay.RequestMenu(targetMenu: MenuType.AS요청게시판_이력등록, fromMenu: MenuType.NONE, loadParam: (targetItem, EditModeType.NEW));
                }
                else
                {
                    this.Overlay.ToastAsync(Res.common_NoSelectedItems);
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanMeterHistoryByDayPerSuyongga(object obj)
        {
            var targetItems = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetItems != null && !targetItems.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private async void OnMeterHistoryByDayPerSuyongga(object obj)
        {
            try
            {
                if (CanMeterHistoryByDayPerSuyongga(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"일단위 수용가 검침이력: obj={obj}", LogType.INFO);

                // The target is the list's single checked row, not obj. obj only has to be
                // non-empty for the command to be enabled.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                var targetItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                var quuryParams = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = targetItem,
                };

                var sharedQueryFilter = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                // The meter history screen starts with this board's current date range.
                quuryParams.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(
                        2020, 2035,
                        1, 12,
                        true)
                { StartDate = sharedQueryFilter.StartDate, EndDate = sharedQueryFilter.EndDate };
                await this.Overlay.RequestMenu(
                    targetMenu: MenuType.수용가별종합정보,
                    fromMenu: MenuType.NONE, loadParam: quuryParams
                );
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanMaintenanceHistoryBySuyongga(object obj)
        {
            var targetItems = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetItems != null && !targetItems.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private async void OnMaintenanceHistoryBySuyongga(object obj)
        {
            try
            {
                if (CanMaintenanceHistoryBySuyongga(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"수용가별 유지관리이력: obj={obj}", LogType.INFO);

                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                var targetItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                var queryParams = new MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel(null)
                {
                    SelectedSuyongga = targetItem,
                };

                await this.Overlay.RequestMenu(
                    targetMenu: MenuType.수용가별유지관리이력,
                    fromMenu: MenuType.NONE, loadParam: queryParams
                );

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanMaintenanceManagementDetailView(object obj)
        {
            var targetItems = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetItems != null && !targetItems.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private async void OnMaintenanceManagementDetailView(object obj)
        {
            try
            {
                if (CanMaintenanceManagementDetailView(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"유지관리게시판 상세보기: obj={obj}", LogType.INFO);

                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                var targetItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                if (targetItem?.HistoryBySuyonggaMaintenance != null)
                {
                    var maintenanceKey = targetItem.HistoryBySuyonggaMaintenance.MaintenanceKey;
                    var mngType = targetItem.HistoryBySuyonggaMaintenance.MngType;

                    // The work type picks the detail screen. These five types open the
                    // after-service view, meter function check and repeater install open the
                    // facility work view, and every other type opens the board detail view.
                    if (
                        mngType == MngType.AS요청 || mngType == MngType.AS승인 || mngType == MngType.AS거절
                        || mngType == MngType.AS처리 || mngType == MngType.AS이력
                        )
                    {
                        var list = new List<SuyonggaTotalInfoDtoViewModel>() { targetItem };

                        var menuParams = new AfterServiceItemDetailViewQueryParameterDtoViewModel(null)
                        {
                            TargetSuyonggaInfoList = list,
                            TargetSuyonggaInfo = targetItem,
                            MaintenanceKey = maintenanceKey,
                        };

                        await this.Overlay.RequestMenu(MenuType.AS요청게시판_상세, fromMenu: MenuType.NONE, loadParam: menuParams);
                    }
                    else if (mngType == MngType.설비_함_교체 || mngType == MngType.설비_밸브_교체)
                    {
                        // The parts are deep-copied so that the facility view, opened in View
                        // mode, works on its own copy rather than on the list row. CityCdInfo is
                        // assigned as-is.
                        var targetSuyonggaInfo = new SuyonggaTotalInfoDtoViewModel()
                        {
                            CityCdInfo = targetItem.CityCdInfo,
                            SuyonggaInfo = targetItem.SuyonggaInfo?.DeepCopy(),
                            HistoryBySuyonggaMaintenance = targetItem.HistoryBySuyonggaMaintenance?.DeepCopy(),
                            MeterUnitInfo = targetItem.MeterUnitInfo?.DeepCopy(),
                            MeterModelInfo = targetItem.MeterModelInfo?.DeepCopy(),
                            MeterManInfo = targetItem.MeterManInfo?.DeepCopy(),
                            MeterCaliberInfo = targetItem.MeterCaliberInfo?.DeepCopy(),
                            ProjectCompanyInfoByMeterUnit = targetItem.ProjectCompanyInfoByMeterUnit?.DeepCopy(),
                            HistoryByMeterUnitMaintenance = targetItem.HistoryByMeterUnitMaintenance?.DeepCopy(),
                            SuyonggaPhotoOutputItem = targetItem.SuyonggaPhotoOutputItem?.DeepCopy(),
                            SuyonggaPhotoOutputItem2 = targetItem.SuyonggaPhotoOutputItem2?.DeepCopy(),
                        };

                        // A missing photo item or any status other than SUCCESSFUL counts as not
                        // exported.
                        bool isDataOutSucceeded = targetSuyonggaInfo.SuyonggaPhotoOutputItem2?.SaveStatus switch
                        {
                            ImgOutStatus.완료 => true,
                            _ => false
                        };

                        var queryParams = new MeterUnitFacilityWorkQueryParameterDtoViewModel(null)
                        {
                            SuyonggaTotalInfo = targetSuyonggaInfo,
                            FacilityType = targetSuyonggaInfo.HistoryBySuyonggaMaintenance?.MngType,
                            IsDataOut = isDataOutSucceeded,
                            Memo = targetItem.HistoryBySuyonggaMaintenance?.MngNote,
                            EditMode = EditModeType.VIEW
                        };

                        await this.Overlay.RequestMenu(
                            targetMenu: MenuType.계량기_설비작업_등록,
                            fromMenu: MenuType.NONE, loadParam: queryParams
                        );

                    }
                    else
                    {
                        var menuParams = new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel(null)
                        {
                            SuyonggaTotalInfo = targetItem,
                            MaintenanceKey = maintenanceKey,
                            MngType = mngType
                        };

                        await this.Overlay.RequestMenu(MenuType.유지관리게시판_상세보기, fromMenu: MenuType.NONE, loadParam: menuParams);
                    }
                }
                else
                {
                    MainVM.ToastAsync("이력정보가 없습니다! HistoryBySuyonggaMaintenance is NULL!");
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        public bool CanHistoryDetailView(object obj)
        {
            var targetItems = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetItems != null && !targetItems.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        public async void OnHistoryDetailView(object obj)
        {
            try
            {
                if (CanHistoryDetailView(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"계량기 작업결과 등록 - 상세보기: obj={obj}", LogType.INFO);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems)
                {
                    if (targetItems.IsNullOrEmpty() == true)
                    {
                        this.Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    else if (targetItems.Count() > 1)
                    {
                        this.Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var targetItem = targetItems.FirstOrDefault();
                    var suyPkMain = targetItem?.ReRegistSiteInfo?.SuyPkMain;
                    var reRegistKey = targetItem?.ReRegistSiteInfo?.ReRegistKey;
                    // Only a warning is shown. The detail screen still opens with the blank key.
                    if (string.IsNullOrWhiteSpace(suyPkMain))
                    {
                        this.Overlay.ToastAsync("수용가 키가 유효하지 않습니다! " + suyPkMain);
                    }

                    var queryParam = new ReRegistSiteInfoQueryParameterDtoViewModel(null)
                    {
                        EditMode = EditModeType.MODIFY,
                        TargetSuyonggaInfo = targetItem,
                        SuyPkMain = suyPkMain,
                        ReRegistKey = reRegistKey,
                        IsForRegist = false
                    };

                    await this.Overlay.RequestMenu(
                        targetMenu: MenuType.현장정보_재등록_상세보기,
                        fromMenu: MenuType.NONE, loadParam: queryParam
                    );

                }
                else
                {
                    this.Overlay.ToastAsync(Res.common_NoSelectedItems);
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region abstract methods

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // Any pending bookmark changes are discarded on every load, so the apply command
            // becomes disabled.
            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;

            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            if (MenuSetting == null)
            {
                MenuSetting = new SettingByMenu();
            }

            // A MenuType parameter means the menu was opened for the first time, so the screen's
            // own query parameters are used. Any other non-null value must be the query parameter
            // VM type, or QueryAsync records a type-mismatch error.
            if (loadParam is MenuType menuType)
            {
                // 초기 진입

                LogUtil.AddLog($"메뉴 초기 진입", LogType.INFO);

                await QueryAsync(QueryParameterVM);
            }
            else
            {
                if (loadParam != null)
                {
                    await QueryAsync(loadParam);
                }
            }

            // QueryAsync clears LogStr in its finally block, so this only shows errors added after
            // the query.
            if (!string.IsNullOrWhiteSpace(this.LogStr))
            {
                LogUtil.AddLog(this.LogStr, LogType.ERROR);
                DialogManager.Alert(this.Overlay, this.LogStr);
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(loadParam: this.LoadParam, caller: caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            this.MessagingService = MessagingManager.Instance;

            // 메시지 수신 처리 ...
            this.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}", LogType.INFO);

                // Reloads only when this board is in the target list. Messages aimed at other
                // menus are ignored.
                if (message != null && message.TargetList.Contains(MenuType.유지관리종합정보_유지관리게시판))
                {
                    await this.ReLoadAsync();
                }
            });

            // 멀티 선택 메시지
            this.MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}", LogType.INFO);
            });
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed, so the weak handlers and message registrations
            // are gone before the base teardown.
            this.Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (SuyonggaTotalInfoListVM != null)
                    {
                        WeakEventManager<ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                        WeakEventManager<ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                        WeakEventManager<ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                        WeakEventManager<ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                        WeakEventManager<ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                        WeakEventManager<ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                        WeakEventManager<ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                        WeakEventManager<ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                        SuyonggaTotalInfoListVM?.ClearData();
                    }

                    this.MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    this.MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);

                }
            }
            base.Dispose(disposing);
        }
        #endregion


        /// <summary>
        /// Runs the first-page query inside the progress overlay. IsBusy and LogStr are always
        /// reset on exit, whether it succeeds or fails.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel)
                {
                    await this.RunActionInProgressAsync(
                        async (progress) =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                            progress?.Report(Res.common_Begin);

                            // Every query starts again from page 1 with 100 rows per page.
                            // LastPageQueryParam remembers it so that later paging reuses the same
                            // filter.
                            PaginationQueryItemViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel> pageQueryParams =
                                new PaginationQueryItemViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, this.QueryParameterVM)
                                {
                                    AsAsync = false
                                };

                            LastPageQueryParam = pageQueryParams;

                            // 조회
                            await Task.Run(() =>
                            {
                                SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                            });

                            progress?.Report(Res.common_End);

                        },
                        Res.common_OnQuery
                    );
                }
                else
                {
                    var err = $"loadParam type mismatch: {loadParam}";
                    // Errors pile up in LogStr, separated by a dashed line, until they are shown
                    // once and cleared in finally.
                    LogStr = string.IsNullOrWhiteSpace(LogStr) ? err : (LogStr + "\r\n---------------\r\n" + err);
                }

                if (!string.IsNullOrWhiteSpace(this.LogStr))
                {
                    // IsBusy is cleared before the alert so the dialog is not covered by the busy
                    // overlay.
                    IsBusy = false;
                    LogUtil.AddLog(this.LogStr, LogType.ERROR);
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


        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                var listVM = new ItemsControlViewModel<object, LanvoRix.DataColumnItem>(null);
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) =>
                    {
                        return item.ColumnName;
                    },
                    GetItemCategoryDelegate = (item) =>
                    {
                        return item.ColumnGroup;
                    }
                };

                listVM.Filter = (obj) =>
                {
                    if (obj is DataColumnItem item)
                    {
                        var keyword = listVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }

                        keyword = keyword.ToLower();

                        return (item.ColumnName.ToLower().Contains(keyword));
                    }

                    return true;
                };

                listVM.InitiaizeVM(caller: "CreateDataGridColumnFilterListViewModel");

                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

                    foreach (var item in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        // Fixed columns stay selected even when they are unchecked in the
                        // selector.
                        if (item.IsFixedSelected == true || CheckedDataGridColumnTypeList.Contains(item.ColumnType))
                        {
                            item.IsSelected = true;
                        }
                        else
                        {
                            item.IsSelected = false;
                        }
                    }

                    var selItems = listVM.Items.Where(i => i.IsSelected == true);
                    var selItemsCount = selItems.Count();

                    var notSelItems = listVM.Items.Where(i => i.IsSelected == false);
                    var notSelItemsCount = notSelItems.Count();

                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}", LogType.INFO);
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(false, ",", 1, unit: Res.common_Item);
                };

                var loadData = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (!loadData.IsNullOrEmpty())
                {
                    listVM.LoadData(loadData);

                    foreach (var item in listVM.Items)
                    {
                        foreach (var loadItem in loadData)
                        {
                            if (loadItem.ColumnType == item.Payload.ColumnType)
                            {
                                // The payload's flag and the list item's flag are both taken from
                                // the saved configuration, so the selector opens with the last
                                // saved choice. Saved entries whose ColumnType matches no loaded
                                // item are ignored.
                                item.Payload.IsSelected = item.IsSelected = loadItem.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
                }

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // On failure an empty selector is returned, so the constructor still gets a
                // non-null list.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }


        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

            var calcRunResult = e.RunResult;
            if (calcRunResult.IsSuccess == false)
            {
                string? errLog = null;

                errLog = calcRunResult.Reason;

                BeginInvoke(() =>
                {
                    DialogManager.Alert(this.Overlay, errLog);
                });
            }
        }

        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

            if (SuyonggaTotalInfoListVM != null)
            {
                var rootItemCount = SuyonggaTotalInfoListVM.Items.Count();

                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    // 마지막으로 호출된 동일한 쿼리 파라미터 호출 방식 저장
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }

                // The status line shows the loaded row count and notes when AttachedData is
                // present.
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {rootItemCount}항목 / {(this.SuyonggaTotalInfoListVM?.AttachedData != null ? "AttachedData" : null)} ";
            }

        }

        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var collectionView = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (collectionView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
            }
        }

        private void ItemSelectionChanged(object sender, ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

            var item = e.Items.FirstOrDefault();
            if (item != null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo = $"{item.Payload.SuyonggaInfo.SuyonggaTitle}/{item.Payload.SuyonggaInfo.MeterManId}";
                SelectedSuyongga = item.Payload;
            }
        }

        private void ItemCheckedChanged(object sender, ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint(false, ",", 1, "항목");
        }

        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

            var displayIndex = -1;
            bool isFrozen = false;
            string displanName = null;
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> rowItem = null;

            var currentCell = SuyonggaTotalInfoListVM.CurrentCell;
            if (currentCell.IsValid)
            {
                var currentCol = currentCell.Column;
                rowItem = currentCell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                isFrozen = currentCol.IsFrozen;
                displayIndex = currentCol.DisplayIndex;
                displanName = currentCol.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}", LogType.INFO);
            }

            // The selected customer follows the current cell only in cell selection mode. In row
            // mode ItemSelectionChanged sets it.
            if (SuyonggaTotalInfoListVM.SelectionUnit == System.Windows.Controls.DataGridSelectionUnit.Cell)
            {
                this.SelectedSuyongga = rowItem?.Payload;
            }
        }

        private async void CellDoubleClick(object sender, ItemsControlViewModel<NoticeBoardByMaintenanceManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

            var rowItem = e.RowItem;
            var currentCell = e.Cells.FirstOrDefault();


            if (currentCell.IsValid)
            {
                var currentCol = currentCell.Column;

                var isFrozen = currentCol.IsFrozen;
                var displayIndex = currentCol.DisplayIndex;
                var displanName = currentCol.Header ?? "TemplateCol";

                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}", LogType.INFO);
            }

            if (rowItem != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem?.SuyonggaInfo.SuyName}", LogType.INFO);

                var suyonggaTotalInfo = rowItem;
                if (suyonggaTotalInfo?.HistoryBySuyonggaMaintenance != null)
                {
                    var maintenanceKey = suyonggaTotalInfo.HistoryBySuyonggaMaintenance.MaintenanceKey;
                    var mngType = suyonggaTotalInfo.HistoryBySuyonggaMaintenance.MngType;

                    // This is the same routing by work type as in
                    // OnMaintenanceManagementDetailView. A change there needs the same change
                    // here.
                    if (
                        mngType == MngType.AS요청 || mngType == MngType.AS승인 || mngType == MngType.AS거절
                        || mngType == MngType.AS처리 || mngType == MngType.AS이력
                        )
                    {
                        var list = new List<SuyonggaTotalInfoDtoViewModel>() { suyonggaTotalInfo };

                        var menuParams = new AfterServiceItemDetailViewQueryParameterDtoViewModel(null)
                        {
                            TargetSuyonggaInfoList = list,
                            TargetSuyonggaInfo = suyonggaTotalInfo,
                            MaintenanceKey = maintenanceKey,
                        };

                        await this.Overlay.RequestMenu(MenuType.AS요청게시판_상세, fromMenu: MenuType.NONE, loadParam: menuParams);
                    }
                    else if (mngType == MngType.설비_함_교체 || mngType == MngType.설비_밸브_교체)
                    {
                        // This is the same copy rule as in OnMaintenanceManagementDetailView. Keep
                        // the two branches in step.
                        var targetSuyonggaInfo = new SuyonggaTotalInfoDtoViewModel()
                        {
                            CityCdInfo = suyonggaTotalInfo.CityCdInfo,
                            SuyonggaInfo = suyonggaTotalInfo.SuyonggaInfo?.DeepCopy(),
                            HistoryBySuyonggaMaintenance = suyonggaTotalInfo.HistoryBySuyonggaMaintenance?.DeepCopy(),
                            MeterUnitInfo = suyonggaTotalInfo.MeterUnitInfo?.DeepCopy(),
                            MeterModelInfo = suyonggaTotalInfo.MeterModelInfo?.DeepCopy(),
                            MeterManInfo = suyonggaTotalInfo.MeterManInfo?.DeepCopy(),
                            MeterCaliberInfo = suyonggaTotalInfo.MeterCaliberInfo?.DeepCopy(),
                            ProjectCompanyInfoByMeterUnit = suyonggaTotalInfo.ProjectCompanyInfoByMeterUnit?.DeepCopy(),
                            HistoryByMeterUnitMaintenance = suyonggaTotalInfo.HistoryByMeterUnitMaintenance?.DeepCopy(),
                            SuyonggaPhotoOutputItem = suyonggaTotalInfo.SuyonggaPhotoOutputItem?.DeepCopy(),
                            SuyonggaPhotoOutputItem2 = suyonggaTotalInfo.SuyonggaPhotoOutputItem2?.DeepCopy(),
                        };

                        bool isDataOutSucceeded = targetSuyonggaInfo.SuyonggaPhotoOutputItem2?.SaveStatus switch
                        {
                            ImgOutStatus.완료 => true,
                            _ => false
                        };

                        var queryParams = new MeterUnitFacilityWorkQueryParameterDtoViewModel(null)
                        {
                            SuyonggaTotalInfo = targetSuyonggaInfo,
                            FacilityType = targetSuyonggaInfo.HistoryBySuyonggaMaintenance?.MngType,
                            IsDataOut = isDataOutSucceeded,
                            Memo = suyonggaTotalInfo.HistoryBySuyonggaMaintenance?.MngNote,
                            EditMode = EditModeType.VIEW
                        };

                        await this.Overlay.RequestMenu(
                            targetMenu: MenuType.계량기_설비작업_등록,
                            fromMenu: MenuType.NONE, loadParam: queryParams
                        );
                    }
                    else
                    {
                        var menuParams = new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel(null)
                        {
                            SuyonggaTotalInfo = suyonggaTotalInfo,
                            MaintenanceKey = maintenanceKey,
                            MngType = mngType
                        };

                        await this.Overlay.RequestMenu(MenuType.유지관리게시판_상세보기, fromMenu: MenuType.NONE, loadParam: menuParams);
                    }
                }
                else
                {
                    MainVM.ToastAsync("이력정보가 없습니다! HistoryBySuyonggaMaintenance is NULL!");
                }
            }
        }

        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            // Reads SelectedItem.Payload only for the log line; it may be null when the toggled
            // row was not selected first.
            var selectedItem = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            var assignBookmarkGroup = e.AssignBookmarkGroup;
            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={selectedItem?.SuyonggaInfo.IsBookmarked} / BookMarkStat={selectedItem?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

            // IsDirty is the only input to CanApplyInterestSuyongga, so the apply command is
            // enabled only while at least one row is marked ADD or DELETE.
            this.IsDirty = (SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)));

            if (this.IsDirty == true)
            {
                var totalChangeCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                // These Where queries are lazy. Every Count(), Union or save call re-reads the
                // current BookMarkStat of RawItems instead of using a snapshot.
                this.SuyonggaInfoListToBookmarkAdd = this.SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                var addCount = this.SuyonggaInfoListToBookmarkAdd.Count();

                // This must stay after the add-list assignment, because the remove setter reads
                // ShowBookMarkGroupPopup, and the add setter sets it.
                this.SuyonggaInfoListToBookmarkRemove = this.SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                var removeCount = this.SuyonggaInfoListToBookmarkRemove.Count();

                var messages = new List<string>();

                var totalChangeCountMsg = $"- " + Res.common_InterestGroup;
                var addCountMsg = $"{Res.common_All}: {totalChangeCount}";
                string? removeCountMsg = null;
                string? removeCountMg = null;

                if (addCount > 0)
                {
                    removeCountMsg = $" / {Res.common_Add}: {addCount}";
                }
                if (removeCount > 0)
                {
                    removeCountMg = $" / {Res.common_Delete}: {removeCount}";
                }

                // The summary reads like "- group(All: 3 / Add: 2 / Delete: 1)". The Add and
                // Delete parts are left out when their count is zero.
                totalChangeCountMsg += $"({addCountMsg}{removeCountMsg}{removeCountMg})";

                messages.Add(totalChangeCountMsg);

                this.IsDirtyMessageList = messages;
            }
            else
            {
                this.IsDirtyMessageList = Enumerable.Empty<string>();
            }

            // CanExecute depends on IsDirty, which changed above, so the command must be
            // re-queried.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }
    }
}
