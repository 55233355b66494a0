using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace NorveVio
{
    public class MeterByUsageComparisonViewModel : DialogViewModel
    {
        // ##### Field Implementation ##### [S]
        private MeterHistoryByDayHourQueryParameterDtoViewModel _queryParameterVM;
        private ColumnSelectorViewModel _columnSelectorVM;
        private bool _columnSelectorVisible;
        private bool _showBookMarkGroupPopup;
        private bool _hasOnlyRemoveItems;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        private bool _isExcelExportEnabled = true;

        //검침이력
        private bool _isShowMemoEnabled;

        private bool _isRegisterMemoEnabled;
        private bool _isMeterHistoryByDayEnabled;
        private bool _isRegisterASEnabled;

        //AS관리
        private bool _isInstallDoneManagementEnabled;

        private bool _isInstallChangeManagementEnabled;
        private bool _isRemoteUnitDumpAsNotAvailableEnabled;
        private bool _isRemoteUnitDumpAsLostEnabled;
        private bool _isRemoteUnitInstallCancelRetrieveEnabled;
        private ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        private bool _hasSingleSuyongga;
        private string _selectedSuyonggaDisplayName = "";
        private PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> _lastPageQueryParam;
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        private DateTime? _selectedDateColumnDisplayName;
        private UsageByPeriodExtraItemDtoViewModel _usageByPeriodExtraInfo;
        private SeriesChartViewModel _progressTrendByPeriodChartVM;
        private bool _isChartAreaVisible = true;
        private List<Dictionary<string, string>> _dics = new();

        public MeterByUsageComparisonViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "기간별 사용량비교 VM";

            // 메인 VM
            MainVM = ViewModelMain.Instance;
            // 로그인 사용자 정보
            UserInfo = MainVM.AppConfig.UserInfo;


            // 쿼리 파라미터 초기화
            QueryParameterVM = new MeterHistoryByDayHourQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };

            //기본 필터 재현
            QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE, false);

            //기본 조회날짜 선정
            DateTime end = DateTime.Now.StartOfDay();
            // T is the maximum query span in days. The allowed range runs from T days before
            // today's midnight to that midnight.
            int T = 31;
            QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.DayRangeMax = T;
            QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.DateTimeRangeStart = end.AddDays(-T);
            QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.DateTimeRangeEnd = end;

            // The default query covers the 8 days before today through the end of today. If the
            // time is 10:00 now, end is 00:00 today and the start is 00:00 eight days earlier.
            QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate = end.AddDays(-8);
            QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate = end.EndOfDay();

            IsMeterHistoryByDayEnabled = true;
            IsRegisterMemoEnabled = true;
            IsShowMemoEnabled = true;
            IsRegisterASEnabled = true;

            IsExcelExportEnabled = false;


            // The list VM is created once. Any property or handler below that touches
            // SuyonggaTotalInfoListVM assumes it is not null.
            if (SuyonggaTotalInfoListVM == null)
            {
                //수용가(DataGridEx)
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(MainVM)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.SuyonggaInfo.SuyonggaTitle,
                    PageQueryDelegate = (queryParam, useLoadingOverlay) => MainVM.DataQueryMeterHistoryByUsageByPeriod(queryParam, useLoadingOverlay),
                };
                // Search is a case-insensitive substring match on the customer title. A blank
                // keyword shows every row.
                SuyonggaTotalInfoListVM.Filter = new Predicate<SuyonggaTotalInfoDtoViewModel>((obj) =>
                {
                    if (obj is SuyonggaTotalInfoDtoViewModel item)
                    {
                        string keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }


                        keyword = keyword.ToLower();
                        return (item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword));
                    }
                    return true;
                });
                SuyonggaTotalInfoListVM.InitiaizeVM();
                _ = SuyonggaTotalInfoListVM.LoadAsync();
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;
                // Weak handlers keep the list VM from holding this screen alive. Dispose removes
                // the same set.
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
                // The list has just started loading, so this is usually null.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.검침관리종합정보_기간별사용량비교);
            ColumnSelectorVM = new ColumnSelectorViewModel(this) { DataGridColumnFilterListVM = DataGridColumnFilterListVM, ColumnSelectorHeight = 500, };

            IsChartAreaVisible = MainVM.AppConfig.IsChartAreaVisible;

            // Creates the per-menu settings dictionary on first use so later lookups have a
            // container.
            if (MainVM.SettingByMenuDict is null)
            {
                MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
            }
        }

        // ##### Public Property Implementation(MVVM) ##### [S]
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public SettingByMenu MenuSetting { get; set; }

        public MeterHistoryByDayHourQueryParameterDtoViewModel QueryParameterVM
        {
            get { return _queryParameterVM; }
            set { SetProperty(ref _queryParameterVM, value, nameof(QueryParameterVM)); }
        }

        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get { return _columnSelectorVM; }
            set { SetProperty(ref _columnSelectorVM, value, nameof(ColumnSelectorVM)); }
        }

        public bool ColumnSelectorVisible
        {
            get { return _columnSelectorVisible; }
            set { SetProperty(ref _columnSelectorVisible, value, nameof(ColumnSelectorVisible)); }
        }

        public bool ShowBookMarkGroupPopup
        {
            get { return _showBookMarkGroupPopup; }
            set { SetProperty(ref _showBookMarkGroupPopup, value, nameof(ShowBookMarkGroupPopup)); }
        }

        public bool HasOnlyRemoveItems
        {
            get { return _hasOnlyRemoveItems; }
            set { SetProperty(ref _hasOnlyRemoveItems, value, nameof(HasOnlyRemoveItems)); }
        }

        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get { return _suyonggaInfoListToBookmarkAdd; }
            set
            {
                // SetProperty returns true only when the reference changes, so the popup flag is
                // recomputed only for a new list. An empty or null list hides the group popup; any
                // item shows it.
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value, nameof(SuyonggaInfoListToBookmarkAdd)))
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

        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get { return _suyonggaInfoListToBookmarkRemove; }
            set
            {
                // This reads ShowBookMarkGroupPopup, so SuyonggaInfoListToBookmarkAdd must be
                // assigned first. BookMarkStatusChanged keeps that order. HasOnlyRemoveItems is
                // true only when there are deletions and no additions.
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value, nameof(SuyonggaInfoListToBookmarkRemove)))
                {
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty() == true)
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

        public bool IsExcelExportEnabled
        {
            get { return _isExcelExportEnabled; }
            set { SetProperty(ref _isExcelExportEnabled, value, nameof(IsExcelExportEnabled)); }
        }

        //검침이력

        public bool IsShowMemoEnabled
        {
            get { return _isShowMemoEnabled; }
            set { SetProperty(ref _isShowMemoEnabled, value, nameof(IsShowMemoEnabled)); }
        }

        public bool IsRegisterMemoEnabled
        {
            get { return _isRegisterMemoEnabled; }
            set { SetProperty(ref _isRegisterMemoEnabled, value, nameof(IsRegisterMemoEnabled)); }
        }

        public bool IsMeterHistoryByDayEnabled
        {
            get { return _isMeterHistoryByDayEnabled; }
            set { SetProperty(ref _isMeterHistoryByDayEnabled, value, nameof(IsMeterHistoryByDayEnabled)); }
        }

        public bool IsRegisterASEnabled
        {
            get { return _isRegisterASEnabled; }
            set { SetProperty(ref _isRegisterASEnabled, value, nameof(IsRegisterASEnabled)); }
        }

        //AS관리
        public bool IsInstallDoneManagementEnabled
        {
            get { return _isInstallDoneManagementEnabled; }
            set { SetProperty(ref _isInstallDoneManagementEnabled, value, nameof(IsInstallDoneManagementEnabled)); }
        }

        public bool IsInstallChangeManagementEnabled
        {
            get { return _isInstallChangeManagementEnabled; }
            set { SetProperty(ref _isInstallChangeManagementEnabled, value, nameof(IsInstallChangeManagementEnabled)); }
        }

        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get { return _isRemoteUnitDumpAsNotAvailableEnabled; }
            set { SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value, nameof(IsRemoteUnitDumpAsNotAvailableEnabled)); }
        }

        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get { return _isRemoteUnitDumpAsLostEnabled; }
            set { SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value, nameof(IsRemoteUnitDumpAsLostEnabled)); }
        }

        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get { return _isRemoteUnitInstallCancelRetrieveEnabled; }
            set { SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value, nameof(IsRemoteUnitInstallCancelRetrieveEnabled)); }
        }

        public ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get { return _suyonggaTotalInfoListVM; }
            set { SetProperty(ref _suyonggaTotalInfoListVM, value, nameof(SuyonggaTotalInfoListVM)); }
        }

        /// <summary>
        /// When exactly one row is listed, the selection is always that row, whatever was set.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                if (HasSingleSuyongga == true)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set
            {
                // The display name and the main window's side panel follow the selection only when
                // it actually changes.
                if (SetProperty(ref _selectedSuyongga, value, nameof(SelectedSuyongga)))
                {
                    SelectedSuyonggaDisplayName = _selectedSuyongga?.SuyonggaInfo.SuyonggaTitle;
                    MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
                }
            }
        }

        /// <summary>
        /// Reading this also forces the selection to the only row when there is exactly one.
        /// </summary>
        public bool HasSingleSuyongga
        {
            get
            {
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
                if (_hasSingleSuyongga == true)
                {
                    SelectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }

                return _hasSingleSuyongga;
            }
        }

        public bool HasNoSuyongga
        {
            get
            {
                // Zero or fewer items counts as empty.
                return SuyonggaTotalInfoListVM.Items.Count <= 0;
            }
        }

        public PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> LastPageQueryParam
        {
            get { return _lastPageQueryParam; }
            set { SetProperty(ref _lastPageQueryParam, value, nameof(LastPageQueryParam)); }
        }

        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get { return _dataGridColumnFilterListVM; }
            set { SetProperty(ref _dataGridColumnFilterListVM, value, nameof(DataGridColumnFilterListVM)); }
        }

        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get { return _checkedDataGridColumnTypeList; }
            set { SetProperty(ref _checkedDataGridColumnTypeList, value, nameof(CheckedDataGridColumnTypeList)); }
        }
        public string SelectedSuyonggaDisplayName
        {
            get { return _selectedSuyonggaDisplayName; }
            set { SetProperty(ref _selectedSuyonggaDisplayName, value, nameof(SelectedSuyonggaDisplayName)); }
        }

        public DateTime? SelectedDateColumnDisplayName
        {
            get { return _selectedDateColumnDisplayName; }
            set { SetProperty(ref _selectedDateColumnDisplayName, value, nameof(SelectedDateColumnDisplayName)); }
        }

        public UsageByPeriodExtraItemDtoViewModel UsageByPeriodExtraInfo
        {
            get { return _usageByPeriodExtraInfo; }
            set { SetProperty(ref _usageByPeriodExtraInfo, value, nameof(UsageByPeriodExtraInfo)); }
        }

        public SeriesChartViewModel ProgressTrendByPeriodChartVM
        {
            get { return _progressTrendByPeriodChartVM; }
            set { SetProperty(ref _progressTrendByPeriodChartVM, value, nameof(ProgressTrendByPeriodChartVM)); }
        }

        public bool IsChartAreaVisible
        {
            get { return _isChartAreaVisible; }
            set
            {
                // The chart visibility choice is saved to app config only when it changes, so the
                // next screen opens with it.
                if (SetProperty(ref _isChartAreaVisible, value, nameof(IsChartAreaVisible)) == true)
                {
                    MainVM.AppConfig.IsChartAreaVisible = _isChartAreaVisible;
                }
            }
        }

        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }
            set { SetProperty(ref _dics, value, nameof(dics)); }
        }
        // ##### Public Property Implementation(MVVM) ##### [E]


        // ##### Public Command Implementation(MVVM) ##### [S]
        private RelayCommand<object> _selectColumnCommand;
        public ICommand SelectColumnCommand { get { return _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn)); } }

        private RelayCommand<object> _applyInterestSuyonggaCommand;
        public ICommand ApplyInterestSuyonggaCommand { get { return _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga)); } }

        private RelayCommand<object> _showMemoCommand;
        public ICommand ShowMemoCommand { get { return _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo)); } }

        private RelayCommand<object> _excelExportCommand;
        public ICommand ExcelExportCommand { get { return _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport)); } }

        private RelayCommand<object> _queryCommand;
        public ICommand QueryCommand { get { return _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery)); } }

        private RelayCommand<object> _registerMemoCommand;
        public ICommand RegisterMemoCommand { get { return _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo)); } }

        private RelayCommand<object> _registerASCommand;
        public ICommand RegisterASCommand { get { return _registerASCommand ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS)); } }

        private RelayCommand<object> _registerASHistoryCommand;
        public ICommand RegisterASHistoryCommand { get { return _registerASHistoryCommand ?? (_registerASHistoryCommand = new RelayCommand<object>(OnRegisterASHistory, CanRegisterASHistory)); } }

        private RelayCommand<object> _installDoneManagementCommand;
        public ICommand InstallDoneManagementCommand { get { return _installDoneManagementCommand ?? (_installDoneManagementCommand = new RelayCommand<object>(OnInstallDoneManagement, CanInstallDoneManagement)); } }

        private RelayCommand<object> _installChangeManagementCommand;
        public ICommand InstallChangeManagementCommand { get { return _installChangeManagementCommand ?? (_installChangeManagementCommand = new RelayCommand<object>(OnInstallChangeManagement, CanInstallChangeManagement)); } }

        private RelayCommand<object> _remoteUnitDumpAsNotAvailableCommand;
        public ICommand RemoteUnitDumpAsNotAvailableCommand { get { return _remoteUnitDumpAsNotAvailableCommand ?? (_remoteUnitDumpAsNotAvailableCommand = new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable)); } }

        private RelayCommand<object> _remoteUnitDumpAsLostCommand;
        public ICommand RemoteUnitDumpAsLostCommand { get { return _remoteUnitDumpAsLostCommand ?? (_remoteUnitDumpAsLostCommand = new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost)); } }

        private RelayCommand<object> _remoteUnitInstallCancelRetrieveCommand;
        public ICommand RemoteUnitInstallCancelRetrieveCommand { get { return _remoteUnitInstallCancelRetrieveCommand ?? (_remoteUnitInstallCancelRetrieveCommand = new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve)); } }

        private RelayCommand<object> _meterHistoryByDayPerSuyonggaCommand;
        public ICommand MeterHistoryByDayPerSuyonggaCommand { get { return _meterHistoryByDayPerSuyonggaCommand ?? (_meterHistoryByDayPerSuyonggaCommand = new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga)); } }
        #region OnSelectColumn - 데이터그리드 컬럼 선택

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

                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
                ColumnSelectorVisible = !ColumnSelectorVisible;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region OnApplyInterestSuyongga - 관심수용가 등록

        /// <summary>
        /// Enabled only while there are pending bookmark changes, as set by BookMarkStatusChanged
        /// and cleared in LoadAsync.
        /// </summary>
        private bool CanApplyInterestSuyongga(object obj)
        {
            if (IsDirty == true)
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

                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");
                string errorLog = null;

                //북마크 삭제
                if (HasOnlyRemoveItems == true)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

                        // SetType.DELETE sends the pending rows as deletions.
                        var responseData = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true, true);

                        var queryResult = responseData.QueryResult;
                        if (queryResult.IsSuccess == true)
                        {
                            var successList = responseData.ResultData.SuccessList;
                            var failList = responseData.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }
                            // Requests a reload of the current menu, the last accessed menu, this
                            // screen and bookmark management. Distinct keeps each target once even
                            // when the current and last menus coincide or are None.
                            DataReloadRequestMessageWithTarget<MenuType> message = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE, MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE, MenuType.검침관리종합정보_기간별사용량비교, MenuType.관심그룹 }.Distinct().ToList(), MenuType.검침관리종합정보_기간별사용량비교);
                            MessagingService.SendMessage(message);
                        }
                        else
                        {
                            errorLog = $"{responseData.ErrorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            // The alert is marshalled with BeginInvoke because this callback may
                            // not run on the UI thread.
                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, errorLog, null, false, false);
                            });
                        }

                        progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                    }, Res.common_BookmarkSuyongga);

                    // Return here so the add/group branch below does not also run.
                    return;
                }

                //북마크 저장
                if (ShowBookMarkGroupPopup == true)
                {
                    IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    // An empty target set throws, and the outer catch logs it.
                    if (targetList.Count() <= 0)
                    {
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    }
                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {targetList.Count()}", LogType.DEBUG);

                    IOverlayExtension.RequestMenu(MainVM, MenuType.관심그룹, null, false, null, MenuType.검침관리종합정보_기간별사용량비교, targetList);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region OnShowMemo - 메모표시

        /// <summary>
        /// Accepts either a non-empty list or a single row.
        /// </summary>
        private bool CanShowMemo(object obj)
        {
            var targetList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetList != null && targetList.IsNullOrEmpty() == false)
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
                if (CanShowMemo(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

                var targetList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;

                // For the list form, the rows checked in the grid decide the target, not the
                // passed list. Exactly one row must be checked.
                if (targetList != null && targetList.IsNullOrEmpty() == false)
                {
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
                    else
                    {
                        SuyonggaTotalInfoDtoViewModel selectedItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                        var result = selectedItem.SuyonggaInfo.SuyonggaMemo;
                        // A memo is opened only when the row has a valid memo; otherwise a toast
                        // is shown.
                        if (result.IsValidSuyonggaMemo == false)
                        {
                            MainVM.ToastAsync($"등록된 메모가 없습니다!");
                            return;
                        }
                        _ = await this.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, selectedItem);
                        return;
                    }
                }
                else if (obj is SuyonggaTotalInfoDtoViewModel selectedItem)
                {
                    var result = selectedItem.SuyonggaInfo.SuyonggaMemo;
                    if (result.IsValidSuyonggaMemo == false)
                    {
                        MainVM.ToastAsync($"등록된 메모가 없습니다!");
                        return;
                    }
                    _ = await this.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, selectedItem);
                    return;
                }
                MainVM.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region OnExcelExport - 엑셀로 내보내기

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

                // Nothing loaded means nothing to export. This also keeps the full export from
                // running with zero pages.
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    this.ToastAsync($"조회된 이력정보가 없습니다.");
                    return;
                }

                string filterfix = "";

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                // Three buttons: OK exports the rows currently loaded, Apply re-queries and exports
                // every page, and the third cancels and falls through.
                var result = DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string> { "현재", "전체", "취소" });
                // The row buffer is replaced on every export so earlier runs do not leak rows.
                dics = new List<Dictionary<string, string>>();

                if (result == DialogReturnType.OK)
                {
                    //엑셀 출력물
                    var filepath = UtilExcel.OpenExcelSaveDialog($"검침관리종합정보_기간별사용량비교_" + "현재", false);
                    if (string.IsNullOrEmpty(filepath) == true)
                    {
                        return;
                    }
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                        await Task.Run(() =>
                        {
                            // Exports only the rows already in the list, as shown on screen.
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                var dic = new Dictionary<string, string>();
                                if (ColumnSelectorVM is not null)
                                {
                                    // Checked columns go first. FixColumnAdd then appends the
                                    // columns that are always exported for this menu.
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                }
                                ExcelConvertManager.FixColumnAdd(MenuType.검침관리종합정보_기간별사용량비교, dic, row);
                                dics.Add(dic);
                            }
                        });
                        DataTable dt = UtilExcel.ConvertToDataTable(dics);
                        Dictionary<string, string> headerInfo = new Dictionary<string, string>();
                        // The header records the query period as yyyy-MM-dd-yyyy-MM-dd from the
                        // current filter.
                        headerInfo.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));
                        UtilExcel.PagingExcelExport(filepath, $"검침관리종합정보_기간별사용량비교", headerInfo, dt, true, false, false, filterfix);
                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    });
                }
                else if (result == DialogReturnType.APPLY)
                {
                    //엑셀 출력물
                    var filepath = UtilExcel.OpenExcelSaveDialog($"검침관리종합정보_기간별사용량비교_" + "전체", false);
                    if (string.IsNullOrEmpty(filepath) == true)
                    {
                        return;
                    }

                    await MainVM.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Begin}");
                        // Full export pages at 500 rows. For example, TotalItemsCount 1234 gives
                        // Ceiling(2.468) = 3 pages, numbered from 1.
                        int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / (double)500);
                        foreach (var pageIndex in Enumerable.Range(1, totalpage))
                        {
                            // Page indexes are absolute, so each request fetches its own page with
                            // the current query parameters.
                            var queryparam = new PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, pageIndex, 500, QueryParameterVM)
                            {
                                AsAsync = true
                            };
                            progress?.Report($"엑셀 출력자료 조회중 {pageIndex}/{totalpage}");
                            var qr = await MainVM.DataQueryMeterHistoryByUsageByPeriod(queryparam);
                            // A page whose query fails stops the export with an alert, and no file
                            // is written.
                            if (qr.QueryResult.IsSuccess == false)
                            {
                                string errLog = $"{qr.ErrorLog}\r\n- {qr.QueryResult.ResultCode}({Res.common_ErrorCode}: {qr.QueryResult.ResultErrorCodeDisplay})\r\n- {qr.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {pageIndex}/{totalpage}\r\n{errLog}", null, false, false));
                                return;
                            }
                            if (qr.QueryResult.IsSuccess == true)
                            {
                                var items = qr.ResultData.Items;
                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);
                                if (items.IsNullOrEmpty() == false)
                                {
                                    await Task.Run(() =>
                                    {
                                        //루프 내에서 Ui스레드 엑세스 하지 않기.

                                        foreach (var row in items)
                                        {
                                            var dic = new Dictionary<string, string>();
                                            if (ColumnSelectorVM is not null)
                                            {
                                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                            }
                                            ExcelConvertManager.FixColumnAdd(MenuType.검침관리종합정보_기간별사용량비교, dic, row);
                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }
                            // Requests are spaced 100 ms apart.
                            await Task.Delay(100);
                        }

                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay(10);
                        // All collected rows are written in one pass after every page has been
                        // fetched.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, $"검침관리종합정보_기간별사용량비교");
                    });
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region OnQuery - 조회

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

                LogUtil.AddLog($"조회: obj={obj}");

                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region OnRegisterMemo - 메모등록

        private bool CanRegisterMemo(object obj)
        {
            var targetList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetList != null && targetList.IsNullOrEmpty() == false)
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

                LogUtil.AddLog($"메모등록: obj={obj}");


                var targetList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;

                if (targetList != null)
                {
                    _ = await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, null, false, null, MenuType.NONE, targetList);
                    return;
                }
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region OnRegisterAS - AS접수

        private bool CanRegisterAS(object obj)
        {

            var targetList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetList != null && targetList.IsNullOrEmpty() == false)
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

                LogUtil.AddLog($"AS접수: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList)
                {
                    if (targetList.IsNullOrEmpty() == true)
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    _ = await Overlay.RequestMenu(MenuType.AS요청게시판_접수, null, false, null, MenuType.NONE, (targetList, EditModeType.NEW));
                    return;
                }
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region OnRegisterASHistory - AS이력등록

        private bool CanRegisterASHistory(object obj)
        {

            var targetList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetList != null && targetList.IsNullOrEmpty() == false)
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

                LogUtil.AddLog($"AS이력등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList)
                {
                    if (targetList.IsNullOrEmpty() == true)
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // A repair history is registered for one row at a time.
                    if (targetList.Count() > 1)
                    {
                        MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    _ = await Overlay.RequestMenu(MenuType.AS요청게시판_이력등록, null, false, null, MenuType.NONE, (targetList, EditModeType.NEW));

                    return;
                }
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region OnInstallDoneManagement - 설치완료관리

        private bool CanInstallDoneManagement(object obj)
        {
            return true;
        }

        private async void OnInstallDoneManagement(object obj)
        {
            try
            {
                if (CanInstallDoneManagement(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"설치완료관리: obj={obj}");
                // Both management commands act on the current selection, not on checked rows.
                if (SelectedSuyongga != null)
                {
                    IOverlayExtension.RequestMenu(base.Overlay, MenuType.단말기설치정보, null, false, null, MenuType.NONE, new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel { SuyonggaTotalInfo = SelectedSuyongga, MngType = MngType.원격단말기_신규설치 });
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

        #region OnInstallChangeManagement - 설치변경관리

        private bool CanInstallChangeManagement(object obj)
        {
            return true;
        }

        private async void OnInstallChangeManagement(object obj)
        {
            try
            {
                if (CanInstallChangeManagement(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"설치변경관리: obj={obj}");
                if (SelectedSuyongga != null)
                {

                    IOverlayExtension.RequestMenu(base.Overlay, MenuType.단말기설치정보, null, false, null, MenuType.NONE, new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel { SuyonggaTotalInfo = SelectedSuyongga, MngType = MngType.원격단말기_정보변경 });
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

        #region OnRemoteUnitDumpAsNotAvailable - 폐기처리(불용)
        private bool CanRemoteUnitDumpAsNotAvailable(object obj)
        {
            var targetList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetList != null && targetList.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }

        private async void OnRemoteUnitDumpAsNotAvailable(object obj)
        {
            try
            {
                if (CanRemoteUnitDumpAsNotAvailable(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"폐기처리(불용): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList)
                {
                    RemoteUnitDumpAsNotAvailableTargetConfirmViewModel vm = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")"
                    };

                    // Opens modally. The popup's confirm result is only logged here; no reload is
                    // triggered from this screen.
                    _ = await Overlay.RequestMenu(MenuType.폐기처리_불용_대상재확인, vm, asDialog: true, null, MenuType.NONE, targetList);


                    if (vm != null)
                    {
                        if (vm.IsOk == true)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");

                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                        }
                    }

                    return;
                }
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region OnRemoteUnitDumpAsLost - 폐기처리(분실)
        private bool CanRemoteUnitDumpAsLost(object obj)
        {
            var targetList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetList != null && targetList.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }

        private async void OnRemoteUnitDumpAsLost(object obj)
        {
            try
            {
                if (CanRemoteUnitDumpAsLost(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"폐기처리(분실): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList)
                {

                    RemoteUnitDumpAsLostTargetConfirmViewModel vm = new RemoteUnitDumpAsLostTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")"
                    };

                    _ = await Overlay.RequestMenu(MenuType.폐기처리_분실_대상재확인, vm, asDialog: true, null, MenuType.NONE, targetList);


                    if (vm != null)
                    {
                        if (vm.IsOk == true)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");

                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                        }
                    }

                    return;
                }
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region OnRemoteUnitInstallCancelRetrieve - 설치취소(회수)
        private bool CanRemoteUnitInstallCancelRetrieve(object obj)
        {
            var targetList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetList != null && targetList.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }

        private async void OnRemoteUnitInstallCancelRetrieve(object obj)
        {
            try
            {
                if (CanRemoteUnitInstallCancelRetrieve(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"설치취소(회수): obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList)
                {

                    RemoteUnitInstallCancelTargetConfirmViewModel vm = new RemoteUnitInstallCancelTargetConfirmViewModel(this)
                    {
                        OkContents = Res.common_CancelInstall + "(" + Res.common_Retrieve + ")"
                    };

                    _ = await Overlay.RequestMenu(MenuType.설치취소_회수_대상재확인, vm, asDialog: true, null, MenuType.NONE, targetList);


                    if (vm != null)
                    {
                        if (vm.IsOk == true)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");

                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                        }
                    }

                    return;
                }
                Overlay.ToastAsync(Res.common_NoSelectedItems);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region OnMeterHistoryByDayPerSuyongga - 일단위 검침이력 - 수용가단위

        private bool CanMeterHistoryByDayPerSuyongga(object obj)
        {
            var targetList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (targetList != null && targetList.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Like OnShowMemo, this works on the checked rows rather than the passed list, and needs
        /// exactly one.
        /// </summary>
        private async void OnMeterHistoryByDayPerSuyongga(object obj)
        {
            try
            {
                if (CanMeterHistoryByDayPerSuyongga(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($" 일단위 수용가 검침이력: obj={obj}");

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
                SuyonggaTotalInfoDtoViewModel selectedItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                OverallBySuyonggaQueryParameterDtoViewModel vm = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = selectedItem,
                };
                var tempfilterbase = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                vm.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12)
                {
                    StartDate = tempfilterbase.StartDate,
                    EndDate = tempfilterbase.EndDate
                };
                _ = await Overlay.RequestMenu(MenuType.수용가별종합정보, null, false, null, MenuType.NONE, vm);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion
        // ##### Public Command Implementation(MVVM) ##### [E]
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Opening the screen clears pending bookmark state before querying.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            //IsDirty 플래그 제거 및 변경 사항 메시지 초기화
            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;

            if (_applyInterestSuyonggaCommand is not null)
            {
                _applyInterestSuyonggaCommand.NotifyCanExecuteChanged();
            }

            // A MenuType parameter means entry from the menu and queries with the screen's own
            // parameters. Any other non-null value is handed to QueryAsync, which accepts only the
            // query parameter DTO.
            if (loadParam is MenuType)
            {
                LogUtil.AddLog($"메뉴 초기 진입");

                await QueryAsync(QueryParameterVM);
            }
            else if (loadParam != null)
            {
                await QueryAsync(loadParam);
            }

            // LogStr is cleared in QueryAsync's finally, so this shows only messages set outside a
            // query.
            if (string.IsNullOrWhiteSpace(LogStr) == false)
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(this.Overlay, LogStr, null, false, false);
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;
            // A reload request is acted on only when this screen is among its targets.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                if (message is not null)
                {
                    if (message.TargetList.Contains(MenuType.검침관리종합정보_기간별사용량비교) == true)
                    {
                        // Reloads this screen after the bookmark save above or a matching request
                        // from elsewhere.
                        await ReLoadAsync();
                    }
                }
            });

            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                await Task.CompletedTask;
            });
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        /// <summary>
        /// Teardown goes through Dispose so the weak handlers and message registrations are always
        /// released.
        /// </summary>
        public override void Destroyed()
        {
            // Handlers and messages are released before the base teardown.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposedValue == false)
            {
                if (disposing)
                {
                    //이벤트 해제
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);

                    WeakEventManager<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    //Messenger 해제
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs the first page of a query. Any other parameter type is recorded in LogStr as a type
        /// mismatch. Errors are alerted once, and LogStr and IsBusy are always reset in finally.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is MeterHistoryByDayHourQueryParameterDtoViewModel queryParam)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report($"{Res.common_Begin}");

                        PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> lastPageQueryParam;

                        // The first page is absolute page 1 with 100 rows, built from
                        // QueryParameterVM rather than the passed object.
                        lastPageQueryParam = new PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM);
                        lastPageQueryParam.AsAsync = false;
                        LastPageQueryParam = lastPageQueryParam;
                        // The page query command is executed off the UI thread while the progress
                        // overlay is shown.
                        await Task.Run(() =>
                        {
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        progress?.Report($"{Res.common_End}");
                    }, Res.common_OnQuery);
                }
                else
                {
                    var errorLog = $"loadParam type mismatch: {loadParam}";
                    // Errors accumulate with a separator line so that several can be shown in one
                    // alert.
                    LogStr = string.IsNullOrWhiteSpace(LogStr) ? (errorLog) : (LogStr + "\r\n---------------\r\n" + errorLog);
                }

                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(this.Overlay, LogStr, null, false, false);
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
        /// Creates an empty chart with a date X axis and two Y axes that both start at 0. It
        /// returns null if construction throws.
        /// </summary>
        public SeriesChartViewModel InitChartVM()
        {
            SeriesChartViewModel result = null;
            try
            {
                result = new SeriesChartViewModel(this, SeriseChartDataType.USAGE_TREND_PERIOD, SeriseChartToolTipType.USAGE_TREND_PERIOD)
                {
                    ChartTitle = "",
                };

                result.ShowLegend = true;
                result.ShowCustomLegend = false;

                result.ClearAxesX();
                result.ClearAxesY();

                result.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", "MM-dd", "HH시mm분");

                result.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxMeterRate", "", "###0", "HH시mm분ss초", Visibility.Visible);
                result.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Right, "YDataRxUsage", "", "###0.0", "HH시mm분ss초", Visibility.Visible);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            return result;
        }
        /// <summary>
        /// Builds the chart for one row. On any exception the error is logged and the result is
        /// whatever was built so far, possibly null.
        /// </summary>
        public SeriesChartViewModel SeriesPeriodChartInit(SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> rowItem)
        {
            SeriesChartViewModel result = null;
            try
            {
                result = InitChartVM();

                // The item list holds three equal periods back to back. After sorting by time, the
                // oldest third is comparison period 2, the middle third is comparison period 1 and
                // the newest third is the current period. For example, 24 items give itemCount 8:
                // current is 16..23, comp1 is 8..15 and comp2 is 0..7. Integer division drops any
                // remainder, so with 25 items the last item is not charted.
                var itemCount = rowItem.Payload.MeteringResultInfo.MeteringResultItemListCount / 3;
                var ordered = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.OrderBy(c => c.MeteringDateTime).ToList();

                // GetRange takes (start, count), so each period is a block of itemCount items
                // starting at a multiple of itemCount.
                var currentRange = ordered.GetRange((itemCount) * 2, itemCount);
                var comp1Range = ordered.GetRange((itemCount) * 1, itemCount);
                var comp2Range = ordered.GetRange((itemCount) * 0, itemCount);

                // All series share the current period's timestamps, so the two earlier periods are
                // overlaid on the same X positions as the current one.
                var currentXData = currentRange.Select(c => c.MeteringDateTime);
                // A missing usage becomes NaN, which leaves a gap in the series instead of
                // plotting zero.
                var currentYData = currentRange.Select(c => c.MeteringUsage.HasValue ? c.MeteringUsage : double.NaN);
                var comp1YData = comp1Range.Select(c => c.MeteringUsage.HasValue ? c.MeteringUsage : double.NaN);
                var comp2YData = comp2Range.Select(c => c.MeteringUsage.HasValue ? c.MeteringUsage : double.NaN);

                var currentP = currentRange.Select(c => c.MeteringPattern.HasValue ? c.MeteringPattern : double.NaN);
                // Tooltips always describe the current period, whichever series is hovered.
                var toolTipData = currentRange.Select(c =>
                {
                    var abnormaltext = c.AbnormalUsageList.Count() == 0 ? null : c.AbnormalUsageListString;
                    var m = c.MeteringUsage.HasValue ? c.MeteringUsage : null;
                    var i = c.MeteringPattern.HasValue ? c.MeteringPattern : null;
                    return new ToolTipMetadata(abnormaltext, m, i);
                });

                // Each current-period point that has abnormal usage gets a marker on the usage
                // axis at Y = 0.
                var abnormalUsageMarkers = currentRange.Where(c => c.AbnormalUsageList.Count() != 0).Select(i =>
                {
                    MarkerAnnotation annotation = new MarkerAnnotation();
                    annotation.X1 = i.MeteringDateTime;
                    annotation.Y1 = 0;
                    annotation.YAxisId = "YDataRxMeterRate";

                    return annotation;
                });

                var fillBrush1 = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                var fillBrush2 = (SolidColorBrush)App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush");
                var fillBrush3 = (SolidColorBrush)App.Current.FindResource("SaturdayNormalBackgroundBrush");
                var fillBrush4 = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
                // The three column series use the left axis and the pattern line uses the right
                // axis. The axis ids must match the property names given to AddYAxis in
                // InitChartVM.
                result.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, currentXData, currentYData, toolTipData, ChartGraphType.Bar, fillBrush1, fillBrush1.Color, "기준검침", axisid: "YDataRxMeterRate");
                result.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, currentXData, comp1YData, toolTipData, ChartGraphType.Bar, fillBrush2, fillBrush2.Color, "비교1주기", axisid: "YDataRxMeterRate");
                result.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, currentXData, comp2YData, toolTipData, ChartGraphType.Bar, fillBrush3, fillBrush3.Color, "비교2주기", axisid: "YDataRxMeterRate");
                result.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, currentXData, currentP, toolTipData, ChartGraphType.Line, fillBrush4, fillBrush4.Color, "사용량 패턴", axisid: "YDataRxUsage");
                result.InsertAnnotaionData(abnormalUsageMarkers);

                return result;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            return result;
        }

        /// <summary>
        /// Builds the column chooser from the saved column list for filterTarget. If the target has
        /// no entry, the indexer throws and an empty list VM is returned.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                ItemsControlViewModel<object, DataColumnItem> listVM = new ItemsControlViewModel<object, DataColumnItem>(null);
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) => item.ColumnName,
                    GetItemCategoryDelegate = (item) => item.ColumnGroup,
                };
                listVM.Filter = new Predicate<DataColumnItem>((obj) =>
                {
                    if (obj is DataColumnItem item)
                    {
                        string keyword = listVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }

                        keyword = keyword.ToLower();
                        return item.ColumnName.ToLower().Contains(keyword);
                    }
                    return true;
                });
                listVM.InitiaizeVM();
                // Every check change writes back to the saved config. Fixed columns always stay
                // selected, and the rest follow the checked set.
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    CheckedDataGridColumnTypeList = listVM.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();
                    foreach (var item in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        if (item.IsFixedSelected == true || CheckedDataGridColumnTypeList.Contains(item.ColumnType) == true)
                        {
                            item.IsSelected = true;
                        }
                        else
                        {
                            item.IsSelected = false;
                        }
                    }
                    var selItemsCount = listVM.Items.Where(i => i.IsSelected == true).Count();
                    var notSelItemsCount = listVM.Items.Where(i => i.IsSelected == false).Count();
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(false, ",", 1, "항목");
                };
                var templist = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (templist.IsNullOrEmpty() == false)
                {
                    // After loading, each row copies the saved selection by column type so the
                    // chooser opens as last left.
                    listVM.LoadData(templist, false, true);
                    foreach (var i in listVM.Items)
                    {
                        foreach (var n in templist)
                        {
                            if (n.ColumnType == i.Payload.ColumnType)
                            {
                                i.Payload.IsSelected = i.IsSelected = n.IsSelected;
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
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }

        /// <summary>
        /// A failed run is alerted on the UI thread and clears the selected date column.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var runResult = e.RunResult;
            if (runResult.IsSuccess == false)
            {
                var errorLog = runResult.Reason;
                BeginInvoke(() =>
                {
                    DialogManager.Alert(this.Overlay, errorLog, null, false, false);
                });
                SelectedDateColumnDisplayName = null;
            }
        }

        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            if (SuyonggaTotalInfoListVM != null)
            {
                var itemslength = SuyonggaTotalInfoListVM.Items.Count();
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }


                // An empty result resets the chart to blank axes and clears the selection, which
                // also clears the side panel.
                if (SuyonggaTotalInfoListVM.Items.IsNullOrEmpty() == true)
                {

                    ProgressTrendByPeriodChartVM = InitChartVM();

                    SelectedSuyongga = null;
                }
                else
                {
                    var firstRow = SuyonggaTotalInfoListVM.RawItems.FirstOrDefault();
                    if (firstRow != null)
                    {
                        // Period extra info is taken from the first row, as shared by the whole
                        // result.
                        UsageByPeriodExtraInfo = firstRow.UsageByPeriodExtraInfo;
                    }
                }
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {itemslength}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        private void ItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            ListCollectionView coll = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (coll != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {coll.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        private void ItemSelectionChanged(object sender, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Only the first selected row drives the side panel and the chart.
            var selItem = e.Items.FirstOrDefault();
            if (selItem != null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo = $"{selItem.Payload.SuyonggaInfo.SuyonggaTitle}/{selItem.Payload.SuyonggaInfo.MeterManId}";
                SelectedSuyongga = selItem.Payload;
                ProgressTrendByPeriodChartVM = SeriesPeriodChartInit(selItem);
            }
        }

        private void ItemCheckedChanged(object sender, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint(false, ",", 1, "항목");
        }

        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string displayName = null;
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> rowItem = null;
            DataGridCellInfo curCell = SuyonggaTotalInfoListVM.CurrentCell;
            if (curCell.IsValid == true)
            {
                DataGridColumn column = curCell.Column;
                rowItem = curCell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                isFrozen = column.IsFrozen;
                displayIndex = column.DisplayIndex;
                displayName = column.Header?.ToString() ?? "TemplateCol";
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
            }
            // The current cell sets the selection only in cell selection mode. An invalid cell
            // clears it.
            if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedSuyongga = rowItem?.Payload;
            }
        }

        private async void CellDoubleClick(object sender, ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            SuyonggaTotalInfoDtoViewModel selItem = e.RowItem;

            DataGridCellInfo curCell = e.Cells.FirstOrDefault();
            DataGridColumn column = curCell.Column;
            bool isFrozen = column.IsFrozen;
            int displayIndex = column.DisplayIndex;
            object displayNameObj = column.Header ?? "TemplateCol";
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayNameObj} / isFrozen={isFrozen}");

            MeteringResultItemDtoViewModel valueAndPropName = null;
            // A dynamically generated column resolves the clicked metering item from the cell's
            // binding target. Any other column opens the customer's total info with the current
            // date range.
            if (column is DataGridBindingTemplateColumn dataGridBindTemplColumn)
            {
                if (AttachedProperties.GetIsDynamicallyGenerated(dataGridBindTemplColumn) == true) //동적 생성 컬럼
                {
                    LogUtil.AddLog($"동적생성컬럼: {displayNameObj}");

                    var bindingExp = dataGridBindTemplColumn.BindingExp as BindingExpression;
                    if (bindingExp is not null)
                    {
                        var dep = bindingExp.Target;
                        if (dep is FrameworkElement el)
                        {
                            valueAndPropName = el.DataContext as MeteringResultItemDtoViewModel;
                        }
                    }
                }
            }
            else if (selItem != null)
            {
                OverallBySuyonggaQueryParameterDtoViewModel vm = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = selItem
                };
                var tempfilterbase = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                vm.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12)
                {
                    StartDate = tempfilterbase.StartDate,
                    EndDate = tempfilterbase.EndDate
                };
                _ = await Overlay.RequestMenu(MenuType.수용가별종합정보, null, false, null, MenuType.NONE, vm);
            }
            if (selItem != null)
            {
                LogUtil.AddLog("Selected RowItem By DoubleClick:  SuyName=" + selItem?.SuyonggaInfo.SuyName);
            }
        }

        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {

            // Reads the list's current selection only for the log line.
            var selectedSuynggaInfo = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            bool offerBookMarkGroup = e.AssignBookmarkGroup;
            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={selectedSuynggaInfo?.SuyonggaInfo.IsBookmarked} / BookMarkStat={selectedSuynggaInfo?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={offerBookMarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");



            // Dirty means at least one row has a pending bookmark add or delete. The flag is
            // recomputed from every row, not just the changed one.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            if (IsDirty == true)
            {
                int bookMarkingCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                // Both lists are deferred Where queries over RawItems. They are re-evaluated on
                // every enumeration, so later counts reflect the current bookmark status of the
                // rows.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                int addingCount = SuyonggaInfoListToBookmarkAdd.Count();

                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                int removingCount = SuyonggaInfoListToBookmarkRemove.Count();

                // Example: with 2 pending adds and 1 pending delete, the message is "- group(All:
                // 3 / Add: 2 / Delete: 1)". A zero add or delete count omits that part.
                List<string> list = new List<string>();
                string text = $"- {Res.common_InterestGroup}";
                string allCountMessage = $"{Res.common_All}: {bookMarkingCount}";
                string addCountMessage = null;
                string removeCountMessage = null;
                if (addingCount > 0)
                {
                    addCountMessage = $" / {Res.common_Add}: {addingCount}";
                }
                if (removingCount > 0)
                {
                    removeCountMessage = $" / {Res.common_Delete}: {removingCount}";
                }
                text += $"({allCountMessage}{addCountMessage}{removeCountMessage})";
                list.Add(text);
                IsDirtyMessageList = list;
            }
            else
            {
                IsDirtyMessageList = Enumerable.Empty<string>();
            }

            // The apply command's CanExecute depends on IsDirty, so the button is re-evaluated
            // after every change.
            if (_applyInterestSuyonggaCommand is not null)
            {
                _applyInterestSuyonggaCommand.NotifyCanExecuteChanged();
            }
        }
    }
}
