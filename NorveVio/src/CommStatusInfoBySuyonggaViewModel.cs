/*
 * Shows one customer's communication history as a paged grid and as a trend chart, and opens
 * related menus (alarm exclusion, abnormal-usage exception, memo, AS, raw analysis, communication
 * test) for that customer. LoadAsync copies the customer and optional date range from its load
 * parameter into QueryParameterVM and calls QueryAsync. QueryAsync builds a first-page request and
 * runs the list's PageQueryCommand on a worker task; the list then raises ItemsLoaded, which
 * refreshes FilterItems, rebuilds the chart and links chart axis clicks to row selection.
 * QueryParameterVM.SelectedSuyongga is the customer that every command acts on. LogStr collects
 * error text, which is shown in an alert and then cleared. Reload messages trigger ReLoadAsync,
 * and Dispose detaches the weak event handlers and message registrations that the constructor and
 * InitMessaging set up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using CommunityToolkit.Mvvm.Input;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using DorleZo;

using BelraRia;
using SciChart.Charting.Model.DataSeries;
using AlraVio;
using CommunityToolkit.Mvvm.Messaging;

namespace NorveVio
{
    /// <summary>
    /// Dialog view model for one customer's communication status; it needs a load parameter of type
    /// MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel before it has anything to show.
    /// </summary>
    public class CommStatusInfoBySuyonggaViewModel : DialogViewModel
    {
        #region members
        /// <summary>
        /// Backing field for SubPanelVM. The constructor fills it with a
        /// SubPanelSuyonggaInfoViewModel, and LoadAsync hands that panel the customer.
        /// </summary>
        SubPanelViewModel _subPanelVM;
        /// <summary>
        /// Backing field for QueryParameterVM. Its SelectedSuyongga is the customer that every
        /// command and query in this class reads.
        /// </summary>
        QueryFilterByCommStatusInfoBySuyonggaDtoViewModel _queryParameterVM;
        /// <summary>
        /// Backing field for FilterItems. ItemsLoaded replaces it on every load with the list's
        /// Items, or with a new empty collection when no rows came back.
        /// </summary>
        QuarelixObservableCollection<SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>> _filterItems;


        /// <summary>
        /// Starts true, but the constructor sets it to false, and no other code in this class
        /// changes it after that.
        /// </summary>
        bool _isExcelExportEnabled = true;
        
        /// <summary>
        /// 메모표기활성여부
        /// </summary>
        bool _isShowMemoEnabled;
        /// <summary>
        /// 경보제외등록활성여부
        /// </summary>
        bool _isRegisterAlertExcludeEnabled;
        /// <summary>
        /// 이상사용징후예외등록활성여부
        /// </summary>
        bool _isRegisterAbnormalExceptionEnabled;
        /// <summary>
        /// 메모등록활성여부
        /// </summary>
        bool _isRegisterMemoEnabled;
        /// <summary>
        /// 검침이력활성여부
        /// </summary>
        bool _isMeterHistoryByDayEnabled;
        /// <summary>
        /// AS접수활성여부
        /// </summary>
        bool _isRegisterASEnabled;
        /// <summary>
        /// 설치완료관리활성여부
        /// </summary>
        bool _isInstallDoneManagementEnabled;
        /// <summary>
        /// 설치변경관리활성여부
        /// </summary>
        bool _isInstallChangeManagementEnabled;
        /// <summary>
        /// 원격유닛덤프사용불가활성여부
        /// </summary>
        bool _isRemoteUnitDumpAsNotAvailableEnabled;
        /// <summary>
        /// 원격유닛덤프사용중지(분실)활성여부
        /// </summary>
        bool _isRemoteUnitDumpAsLostEnabled;
        /// <summary>
        /// 원격유닛설치취소회수활성여부
        /// </summary>
        bool _isRemoteUnitInstallCancelRetrieveEnabled;

        /// <summary>
        /// 통신현황 항목들 뷰모델
        /// </summary>
        ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaMeteringResultItemListVM;

        /// <summary>
        /// 항목 뷰모델 선택여부
        /// </summary>
        SuyonggaTotalInfoDtoViewModel _selectedSuyonggaMeteringResultItem;

        /// <summary>
        /// 마지막 페이지 쿼리조건
        /// </summary>
        private PaginationQueryItemViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel> _lastPageQueryParam;

        /// <summary>
        /// 현재 수용가의 통신상태 트랜드 차트
        /// </summary>
        private SeriesChartViewModel _commStatusTrendChartVM;


        /// <summary>
        /// 선택된 수용가 표시이름
        /// </summary>
        string _selectedSuyonggaDisplayName = "";
        #endregion // members

        #region constructor

        /// <summary>
        /// Builds the query panel, the paged result list and the side panel. No query runs here;
        /// the first query starts when LoadAsync receives a matching load parameter.
        /// </summary>
        public CommStatusInfoBySuyonggaViewModel(
            ViewModelBase parentViewModel = null
            ) : base(parentViewModel)
        {
            WhoAmI = "수용가별종합정보-통신현황 VM";

            // MainVM must be assigned before the list and side panel are created, because the
            // list's PageQueryDelegate and the side panel's CustomerSite both come from it.
            this.MainVM = ViewModelMain.Instance;
            this.UserInfo = this.MainVM.AppConfig.UserInfo;

            // Reading QueryCommand and ExcelExportCommand creates the lazy command instances here,
            // so the query panel and this view model hold the same command objects.
            QueryParameterVM = new(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };
            QueryParameterVM.QueryFilterVM.IsQueryButtonDefault = false;

            // Of the IsXxxEnabled flags, only memo registration, memo display and AS registration
            // start true here; the rest stay false unless something outside this class sets them.
            IsRegisterMemoEnabled = true;
            IsShowMemoEnabled = true;
            IsRegisterASEnabled = true;
            IsExcelExportEnabled = false;
            // A new instance has a null backing field at this point, so this block always runs
            // during construction.
            if (this.SuyonggaMeteringResultItemListVM == null)
            {
                // Rows are grouped by the text of CommHistory.BaseDateTime. Pagination is on, but
                // page actions are off here; pages are fetched through PageQueryDelegate when
                // PageQueryCommand is executed.
                SuyonggaMeteringResultItemListVM = new(this)
                {
                    IsTitleVisible = false,
                    GetItemCategoryDelegate = (item) => $"{item.CommHistory.BaseDateTime}",

                    IsPaginationEnabled = true,
                    IsPaginationActionEnabled = false,
                    PageQueryDelegate = MainVM.DataQueryMaintenanceManagementCommunicationStatusSuyongga
                };
                SuyonggaMeteringResultItemListVM.Filter = (obj) =>
                {
                    if (((obj != null)))
                    {
                        bool isContain = true;
                        string searchValue = SuyonggaMeteringResultItemListVM.SearchKeyword;
                        if (String.IsNullOrWhiteSpace(searchValue))
                        {
                            return true;
                        }

                        searchValue = searchValue.ToLower();
                        return isContain;
                    }
                    return true;
                };
                // The list is initialized before it is loaded. LoadAsync is started without being
                // awaited, so the constructor can return before that load finishes.
                SuyonggaMeteringResultItemListVM.InitiaizeVM();
                SuyonggaMeteringResultItemListVM.LoadAsync();
                // Rows in the list raise this view model's ShowMemoCommand, so memo display always
                // works on QueryParameterVM.SelectedSuyongga rather than on the clicked row.
                SuyonggaMeteringResultItemListVM.ShowMemoCommand = ShowMemoCommand;
                // These weak subscriptions go through WeakEventManager, so the list holds no
                // strong reference to this view model. The event name strings must match events
                // declared on the list type exactly, because WeakEventManager throws when it
                // cannot find the named event. Dispose removes the same seven handlers.
                WeakEventManager<ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaMeteringResultItemListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaMeteringResultItemListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaMeteringResultItemListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaMeteringResultItemListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaMeteringResultItemListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaMeteringResultItemListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaMeteringResultItemListVM, "CellDoubleClick", CellDoubleClick);

                SelectedSuyonggaMeteringResultItem = SuyonggaMeteringResultItemListVM.SelectedItem?.Payload;
            }

            // The side panel starts open with its toggle hidden and a fixed scroll-area height of
            // 900. LoadAsync later gives it the customer.
            SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900,
                IsSubPanelOn = true,
                IsSubPanelToggleVisible = false,
            };
        }
        #endregion //constructors

        #region properties

        /// <summary>
        /// 메인 뷰모델
        /// </summary>
        public ViewModelMain MainVM { get; set; }

        /// <summary>
        /// Taken once from MainVM.AppConfig at construction and not refreshed afterwards.
        /// </summary>
        public UserItemInfo? UserInfo { get; set; }


        public SubPanelViewModel SubPanelVM
        {
            get => _subPanelVM;
            set => SetProperty(ref _subPanelVM, value);
        }

        /// <summary>
        /// 메뉴별 설정 바로가기
        /// </summary>
        public SettingByMenu MenuSetting { get; set; }

        /// <summary>
        /// 쿼리파라메터
        /// </summary>
        public QueryFilterByCommStatusInfoBySuyonggaDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        /// <summary>
        /// After a non-empty load this holds the very same collection object as
        /// SuyonggaMeteringResultItemListVM.Items, because assigning a reference does not copy the
        /// collection.
        /// </summary>
        public QuarelixObservableCollection<SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>> FilterItems
        {
            get => _filterItems;
            set { SetProperty(ref _filterItems, value); }
        }

        /// <summary>
        /// 엑셀 내보내기 활성여부
        /// </summary>
        public bool IsExcelExportEnabled
        {
            get => _isExcelExportEnabled;
            set => SetProperty(ref _isExcelExportEnabled, value);
        }

        /// <summary>
        /// 메모표시활성여부
        /// </summary>
        public bool IsShowMemoEnabled
        {
            get => _isShowMemoEnabled;
            set => SetProperty(ref _isShowMemoEnabled, value);
        }

        /// <summary>
        /// 경보제외등록활성여부
        /// </summary>
        public bool IsRegisterAlertExcludeEnabled
        {
            get => _isRegisterAlertExcludeEnabled;
            set => SetProperty(ref _isRegisterAlertExcludeEnabled, value);
        }

        /// <summary>
        /// 이상사용징후예외등록활성여부
        /// </summary>
        public bool IsRegisterAbnormalExceptionEnabled
        {
            get => _isRegisterAbnormalExceptionEnabled;
            set => SetProperty(ref _isRegisterAbnormalExceptionEnabled, value);
        }


        /// <summary>
        /// 메모등록활성여부
        /// </summary>
        public bool IsRegisterMemoEnabled
        {
            get => _isRegisterMemoEnabled;
            set => SetProperty(ref _isRegisterMemoEnabled, value);
        }

        /// <summary>
        /// 검침이력활성여부
        /// </summary>
        public bool IsMeterHistoryByDayEnabled
        {
            get => _isMeterHistoryByDayEnabled;
            set => SetProperty(ref _isMeterHistoryByDayEnabled, value);
        }

        /// <summary>
        /// AS접수활성여부
        /// </summary>
        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled;
            set => SetProperty(ref _isRegisterASEnabled, value);
        }

        /// <summary>
        /// 설치완료관리활성여부
        /// </summary>
        public bool IsInstallDoneManagementEnabled
        {
            get => _isInstallDoneManagementEnabled;
            set => SetProperty(ref _isInstallDoneManagementEnabled, value);
        }
 
        /// <summary>
        /// 설치변경관리활성여부
        /// </summary>
        public bool IsInstallChangeManagementEnabled
        {
            get => _isInstallChangeManagementEnabled;
            set => SetProperty(ref _isInstallChangeManagementEnabled, value);
        }

        /// <summary>
        /// 원격유닛덤프사용불가활성여부
        /// </summary>
        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get => _isRemoteUnitDumpAsNotAvailableEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
        }

        /// <summary>
        /// 원격유닛덤프사용중지(분실)활성여부
        /// </summary>
        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get => _isRemoteUnitDumpAsLostEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
        }

        /// <summary>
        /// 원격유닛설치취소회수활성여부
        /// </summary>
        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get => _isRemoteUnitInstallCancelRetrieveEnabled;
            set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
        }



        /// <summary>
        /// 통신현황 항목들 뷰모델
        /// </summary>
        public ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaMeteringResultItemListVM
        {
            get => _suyonggaMeteringResultItemListVM;
            set => SetProperty(ref _suyonggaMeteringResultItemListVM, value);
        }
        /// <summary>
        /// 항목 뷰모델 선택여부
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyonggaMeteringResultItem
        {
            get
            {
                _selectedSuyonggaMeteringResultItem = SuyonggaMeteringResultItemListVM.RawItems.First();
                return _selectedSuyonggaMeteringResultItem;
            }
            set
            {
                SetProperty(ref _selectedSuyonggaMeteringResultItem, value);
            }
        }

        /// <summary>
        /// 마지막 페이지 쿼리조건
        /// </summary>
        public PaginationQueryItemViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel> LastPageQueryParam
        {
            // QueryAsync sets this to the first-page request. ItemsLoaded then overwrites it with
            // the list's PageQueryDelegateParameter whenever that is not null, so it follows the
            // page that was loaded last.
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }

        /// <summary>
        /// 현재 수용가의 통신상태 트랜드 차트
        /// </summary>
        public SeriesChartViewModel CommStatusTrendChartVM
        {
            // Replaced by a freshly built chart on each load that returns rows. A load with no
            // rows leaves the previous chart in place.
            get => _commStatusTrendChartVM;
            set => SetProperty(ref _commStatusTrendChartVM, value);
        }

        /// <summary>
        /// 선택된 수용가 표시이름
        /// </summary>
        public string SelectedSuyonggaDisplayName
        {
            // Filled from SuyonggaInfo.SuyonggaTitle in LoadAsync.
            get => _selectedSuyonggaDisplayName;
            set => SetProperty(ref _selectedSuyonggaDisplayName, value);
        }
        #endregion // proeprties

        #region commands

        /// <summary>
        /// 쿼리
        /// </summary>
        private ICommand? _queryCommand;
        /// <summary>
        /// The command is created on first access through ??= and reused after that. CanQuery
        /// returns true for every argument, so this view model never disables querying.
        /// </summary>
        public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
        private bool CanQuery(object obj)
        {
            return true;
        }
        /// <summary>
        /// Every On* handler here is async void and wraps its body in try/catch, because an
        /// exception escaping an async void method cannot be observed by whoever invoked the
        /// command; here it is logged as FATAL instead.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                // The guard is checked again here so that direct calls that bypass CanExecute
                // follow the same rule.
                if (!CanQuery(obj)) { return; }

                LogUtil.AddLog($"조회: obj={obj}", LogType.INFO);

                // Goes through the same path as LoadAsync, using whatever customer and dates
                // QueryParameterVM currently holds.
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.FATAL);
            }
        }

        /// <summary>
        /// 엑셀 내보내기 명령어
        /// </summary>
        private ICommand? _excelExportCommand;
        public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
        /// <summary>
        /// Export is allowed only when the list exists and has at least one row; a null list or
        /// zero items disables it.
        /// </summary>
        private bool CanExcelExport(object obj)
        {
            if ((SuyonggaMeteringResultItemListVM == null) || (SuyonggaMeteringResultItemListVM.Items.Count == 0))
            {
                return false;
            }
            return true;
        }
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) { return; }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.INFO);

                // A null or empty path from the save dialog ends the export before anything is
                // written.
                var filepath = UtilExcel.OpenExcelSaveDialog("수용가별종합정보_통신현황");
                if (string.IsNullOrEmpty(filepath))
                {
                    return;
                }
                // Runs the export inside this view model's progress wrapper, which reports a begin
                // message and an end message.
                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                    DataTable ds;
                    {
                        List<Dictionary<string, string>> dics = new List<Dictionary<string, string>>();
                        // Each row is turned into a column-name-to-value dictionary on a
                        // thread-pool thread. The list dics is used only inside that task and is
                        // read only after the await, so it is never accessed from two threads at
                        // once.
                        await Task.Run(() =>
                        {
                            foreach (var row in SuyonggaMeteringResultItemListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> dic = new();
                                ExcelConvertManager.FixColumnAdd(MenuType.수용가별종합정보_통신현황, dic, row);
                                dics.Add(dic);
                            }
                        });

                        var _tempList = dics.ToList();
                        // Rows are sorted in descending order by the value of the first entry in
                        // each dictionary, compared as strings. For example, first values "B", "A"
                        // and "C" are exported as C, B, A. A dictionary with no entries gives a
                        // null value, which the default comparer places last in descending order.
                        ds = UtilExcel.ConvertToDataTable(_tempList.OrderByDescending((c) => c.FirstOrDefault().Value).ToList());
                    }

                    // The customer name and number are passed to the export as header remarks; a
                    // null name or number is written as an empty string.
                    Dictionary<string, string> exportRemark = new Dictionary<string, string>();
                    exportRemark.Add("수용가명", QueryParameterVM.SelectedSuyongga.SuyonggaInfo.SuyName ?? "");
                    exportRemark.Add("수용가번호", QueryParameterVM.SelectedSuyongga.SuyonggaInfo.SuyonggaNumber ?? "");
                    UtilExcel.PagingExcelExport(filepath, "수용가별종합정보_통신현황", exportRemark, ds);

                    progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                });
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.FATAL);
            }
        }


        /// <summary>
        /// 경보제외 등록 명령어
        /// </summary>
        private ICommand? _registerAlertExceptionCommand;
        public ICommand RegisterAlertExceptionCommand => _registerAlertExceptionCommand ??= new RelayCommand<object>(OnRegisterAlertException, CanRegisterAlertException);
        /// <summary>
        /// Enabled only when the command parameter is a non-empty sequence of
        /// SuyonggaTotalInfoDtoViewModel; any other parameter, including null, disables the
        /// command.
        /// </summary>
        private bool CanRegisterAlertException(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> rows)
            {
                if (!rows.IsNullOrEmpty())
                {
                    return true;
                }
            }

            return false;
        }
        private async void OnRegisterAlertException(object obj)
        {
            try
            {
                if (!CanRegisterAlertException(obj)) { return; }

                LogUtil.AddLog($"{Res.common_RegisterAlertException}: obj={obj}", LogType.INFO);

                // The parameter only gates the command. The alarms come from the rows checked in
                // the list, and the customer comes from QueryParameterVM, not from the rows in the
                // parameter.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> rows && !rows.IsNullOrEmpty())
                {
                    var checkedItems = SuyonggaMeteringResultItemListVM.CheckedRawItems;
                    if (checkedItems.IsNullOrEmpty())
                    {
                        MainVM.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    // Flattens the DeviceAlarmList of every checked row. For example, checked rows
                    // holding [A, B] and [B] give A, B, B here, and after Distinct below they give
                    // A, B, using DeviceAlarmStatus's default equality.
                    var alarms = checkedItems.SelectMany(i =>
                    {
                        return i.CommHistory.DeviceAlarmList;
                    });
                    if (alarms.IsNullOrEmpty())
                    {
                        MainVM.ToastAsync($"경보 항목이 없습니다!");
                        return;
                    }

                    if (QueryParameterVM.SelectedSuyongga != null)
                    {
                        alarms = alarms.Distinct();

                        List<SuyonggaTotalInfoDtoViewModel> selectedInfo = new();
                        selectedInfo.Add(QueryParameterVM.SelectedSuyongga);

                        // Pairs each distinct alarm with the queried customer. For the A, B
                        // example above, the payload becomes [(customer, A), (customer, B)], and
                        // that list is passed to the 경보감지_제외등록 menu.
                        List<(SuyonggaTotalInfoDtoViewModel, DeviceAlarmStatus)> suyonggaAlarms = new();
                        foreach (var alarm in alarms)
                        {
                            var suyonggaAlarm = (QueryParameterVM.SelectedSuyongga, alarm);
                            suyonggaAlarms.Add(suyonggaAlarm);
                        }
                        await base.Overlay.RequestMenu(MenuType.경보감지_제외등록, null, false, null, default, suyonggaAlarms);
                    }
                    else
                    {
                        // When no customer is selected, the message is shown only if the parent
                        // view model is an IOverlay; otherwise the command ends silently. The
                        // later commands follow the same pattern.
                        if (this.ParentViewModel is not IOverlay overlay)
                        {
                            return;
                        }
                        overlay.ToastAsync($"수용가 정보가 없습니다!");
                    }
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.FATAL);
            }
        }


        /// <summary>
        /// 이상사용징후예외 등록 명령어
        /// </summary>
        private ICommand? _registerAbnormalExceptionCommand;
        public ICommand RegisterAbnormalExceptionCommand => _registerAbnormalExceptionCommand ??= new RelayCommand<object>(OnRegisterAbnormalException, CanRegisterAbnormalException);
        /// <summary>
        /// Returns true for every argument; the real precondition is the SelectedSuyongga null
        /// check inside OnRegisterAbnormalException.
        /// </summary>
        private bool CanRegisterAbnormalException(object obj)
        {
            return true;
        }
        private async void OnRegisterAbnormalException(object obj)
        {
            try
            {
                if (!CanRegisterAbnormalException(obj)) { return; }

                LogUtil.AddLog($"{Res.common_RegisterAbnormalException}: obj={obj}", LogType.INFO);

                if (QueryParameterVM.SelectedSuyongga != null)
                {
                    List<SuyonggaTotalInfoDtoViewModel> selectedInfo = new();
                    selectedInfo.Add(QueryParameterVM.SelectedSuyongga);

                    // The exception-registration menu receives a query-parameter view model whose
                    // SuyonggaTotalInfoList holds exactly one entry, the queried customer.
                    AbnormalUsagedDetectExceptionRegisterQueryParameterDtoViewModel qpVM = new(this)
                    {
                        SuyonggaTotalInfoList = selectedInfo.ToList(),
                    };
                    await base.Overlay.RequestMenu(MenuType.이상사용량감지예외등록, null, false, null, default, qpVM);
                }
                else
                {
                    if (this.ParentViewModel is not IOverlay overlay)
                    {
                        return;
                    }
                    overlay.ToastAsync($"수용가 정보가 없습니다!");
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.FATAL);
            }
        }

        /// <summary>
        /// 메모등록확성명령
        /// </summary>
        private ICommand? _registerMemoCommand;
        public ICommand RegisterMemoCommand => _registerMemoCommand ??= new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo);
        private bool CanRegisterMemo(object obj)
        {
            return true;
        }
        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (!CanRegisterMemo(obj)) { return; }

                LogUtil.AddLog($"메모등록: obj={obj}", LogType.INFO);

                if (QueryParameterVM.SelectedSuyongga != null)
                {
                    List<SuyonggaTotalInfoDtoViewModel> selectedInfo = new();
                    selectedInfo.Add(QueryParameterVM.SelectedSuyongga);

                    // The memo board register menu receives a one-element list holding the queried
                    // customer.
                    await base.Overlay.RequestMenu(MenuType.수용가메모게시판_등록, null, false, null, default, selectedInfo);
                }
                else
                {
                    if (this.ParentViewModel is not IOverlay overlay)
                    {
                        return;
                    }
                    overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.FATAL);
            }
        }

        /// <summary>
        /// 메모보기활성명령
        /// </summary>
        private ICommand? _showMemoCommand;
        public ICommand ShowMemoCommand => _showMemoCommand ??= new RelayCommand<object>(OnShowMemo, CanShowMemo);
        private bool CanShowMemo(object obj)
        {
            return true;
        }
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj)) { return; }

                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}", LogType.INFO);

                // A type pattern is used, so a null SelectedSuyongga falls through to the "no
                // selected items" toast.
                if (QueryParameterVM.SelectedSuyongga is SuyonggaTotalInfoDtoViewModel row)
                {
                    // The memo detail view opens only when the customer's memo reports
                    // IsValidSuyonggaMemo; otherwise the user gets a toast saying no memo is
                    // registered.
                    if (row.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await base.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, default, row);
                    }
                    else
                    {
                        if (this.ParentViewModel is not IOverlay overlay)
                        {
                            return;
                        }
                        overlay.ToastAsync("등록된 메모가 없습니다!");
                        return;
                    }
                }
                else
                {
                    if (this.ParentViewModel is not IOverlay overlay)
                    {
                        return;
                    }
                    overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.FATAL);
            }
        }

        /// <summary>
        /// AS접수 등록 명령어
        /// </summary>
        private ICommand? _registerASCommand;
        public ICommand RegisterASCommand => _registerASCommand ??= new RelayCommand<object>(OnRegisterAS, CanRegisterAS);
        private bool CanRegisterAS(object obj)
        {
            return true;
        }
        private async void OnRegisterAS(object obj)
        {
            try
            {
                if (!CanRegisterAS(obj)) { return; }

                LogUtil.AddLog($"AS접수: obj={obj}", LogType.INFO);

                if (QueryParameterVM.SelectedSuyongga != null)
                {
                    List< SuyonggaTotalInfoDtoViewModel> selectedItems = new();
                    selectedItems.Add(QueryParameterVM.SelectedSuyongga);
                    // The AS screen opens for a new request with a one-element list of the queried
                    // customer.
                    await base.Overlay.RequestMenu(MenuType.AS요청게시판_접수, null, false, null, default, (selectedItems, EditModeType.NEW));
                }
                else
                {
                    if (this.ParentViewModel is not IOverlay overlay)
                    {
                        return;
                    }
                    overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.FATAL);
            }
        }


        /// <summary>
        /// AS이력등록 명령어
        /// </summary>
        private ICommand? _registerASHistoryCommand;
        public ICommand RegisterASHistoryCommand => _registerASHistoryCommand ??= new RelayCommand<object>(OnRegisterASHistory, CanRegisterASHistory);
        private bool CanRegisterASHistory(object obj)
        {
            return true;
        }
        private async void OnRegisterASHistory(object obj)
        {
            try
            {
                if (!CanRegisterASHistory(obj)) { return; }

                LogUtil.AddLog($"AS이력등록: obj={obj}", LogType.INFO);

                if (QueryParameterVM.SelectedSuyongga != null)
                {
                    List<SuyonggaTotalInfoDtoViewModel> selectedItems = new();
                    selectedItems.Add(QueryParameterVM.SelectedSuyongga);
                    // Opens the AS history register screen for a new entry for the queried
                    // customer.
                    await base.Overlay.RequestMenu(MenuType.AS요청게시판_이력등록, null, false, null, default, (selectedItems, EditModeType.NEW));
                }
                else
                {
                    if (this.ParentViewModel is not IOverlay overlay)
                    {
                        return;
                    }
                    overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.FATAL);
            }
        }

        /// <summary>
        /// 통시 원본 분석 명령어
        /// </summary>
        private ICommand? _originalCommunicationAnalysisCommand;
        public ICommand OriginalCommunicationAnalysisCommand => _originalCommunicationAnalysisCommand ??= new RelayCommand<object>(OnOriginalCommunicationAnalysis, CanOriginalCommunicationAnalysis);
        private bool CanOriginalCommunicationAnalysis(object obj)
        {
            return true;
        }
        private async void OnOriginalCommunicationAnalysis(object obj)
        {
            try
            {
                if (!CanOriginalCommunicationAnalysis(obj)) { return; }

                LogUtil.AddLog($"통신 원본 분석: obj={obj}", LogType.INFO);

                if (QueryParameterVM.SelectedSuyongga is SuyonggaTotalInfoDtoViewModel selectedSuy)
                {
                    // Unlike the register commands, this one passes the view model itself as the
                    // second argument of RequestMenu; the payload is the queried customer.
                    await base.Overlay.RequestMenu(MenuType.통신원본분석, this, false, null, default, selectedSuy);
                }
                else
                {
                    if (this.ParentViewModel is not IOverlay overlay)
                    {
                        return;
                    }
                    overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.FATAL);
            }
        }

        /// <summary>
        /// 통신시험 명령어
        /// </summary>
        private ICommand? _communicationTestCommand;
        public ICommand CommunicationTestCommand => _communicationTestCommand ??= new RelayCommand<object>(OnCommunicationTest, CanCommunicationTest);
        private bool CanCommunicationTest(object obj)
        {
            return true;
        }
        private async void OnCommunicationTest(object obj)
        {
            try
            {
                if (!CanCommunicationTest(obj)) { return; }

                LogUtil.AddLog($"통신시험: obj={obj}", LogType.INFO);

                if (QueryParameterVM.SelectedSuyongga is SuyonggaTotalInfoDtoViewModel selectedSuy)
                {
                    // Uses the same argument pattern as the raw communication analysis command:
                    // this view model plus the queried customer.
                    await base.Overlay.RequestMenu(MenuType.통신시험, this, false, null, default, selectedSuy);
                }
                else
                {
                    if (this.ParentViewModel is not IOverlay overlay)
                    {
                        return;
                    }
                    overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.FATAL);
            }
        }

        #endregion // commands

        #region methods

        #region ViewModelBase

        /// <summary>
        /// 준비
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing to the base preparation; the list's own initialization happens in the
            // constructor.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 뷰모델 로드 및 실행
        /// </summary>
        /// <returns></returns>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // 베이스 기능 호출
            await base.LoadAsync(loadParam, caller);

            #region 화면 로드
            // Only this load parameter type starts a query. Any other value, including null, adds
            // a type-mismatch message to LogStr, which is then shown in an alert.
            if (loadParam is MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel loadParamVM)
            {
                QueryParameterVM.SelectedSuyongga = loadParamVM.SelectedSuyongga;


                // The header name, the side panel and the query parameter all take the same
                // customer object from the load parameter.
                SelectedSuyonggaDisplayName = loadParamVM.SelectedSuyongga?.SuyonggaInfo.SuyonggaTitle ?? null;
                SubPanelVM.SuyonggaTotalInfo = loadParamVM.SelectedSuyongga;

                // The date range is copied only when the caller supplied
                // ExtraInfoDeliveryQueryFilterItem; otherwise the current filter keeps the dates
                // it already had.
                if(loadParamVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null)
                {
                    var qf = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    qf.StartDate = loadParamVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartDate;
                    qf.EndDate = loadParamVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.EndDate;
                }


                // QueryAsync reports its own errors and resets LogStr to "" in its finally block,
                // so the check below does not report the same error a second time.
                await QueryAsync(QueryParameterVM);
            }
            else
            {
                var message = $"loadParam type mismatch: {loadParam}";
                if (String.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = message;
                }
                else
                {
                    // New messages are appended under a dashed separator line. For example, an
                    // existing "X" becomes "X", a newline, a row of dashes, another newline, then
                    // "loadParam type mismatch: …".
                    LogStr += Environment.NewLine + "---------------" + Environment.NewLine + message;
                }
            }

            // Whatever is left in LogStr after the load is logged as FATAL and shown in one alert.
            if (!String.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog($"{LogStr}", LogType.FATAL);
                DialogManager.Alert(Overlay, $"{LogStr}");
            }
            #endregion //화면 로드
        }

        /// <summary>
        /// 뷰모델 리 로드 및 실행
        /// </summary>
        /// <returns></returns>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // Reloads with the stored LoadParam, not the argument passed in.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // The base setup runs first, then MessagingManager.Instance is stored for the
            // registrations below and for the matching removals in Dispose.
            base.InitMessaging(caller);
            this.MessagingService = MessagingManager.Instance;

            #region 데이터 리로드
            // 중요 데이터 업데이트에 대한 신호를 수신
            this.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this,
                async (recipient, message) =>
                {
                    // 서버에 업데이트 확인 요청
                    if (message?.TargetList.Contains(MenuType.수용가별종합정보_통신현황) == true)
                    {
                        LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                        await ReLoadAsync();
                    }
                });
            #endregion

            #region 참여자 선택여부 확인
            // 메신저로부터 선택된 아이템 정보를 수신
            this.MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this,
                async (recipient, message) =>
                {
                    // This handler only logs the selection message; it does not change any state.
                    LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                });
            #endregion // 참여자 선택여부 확인
        }
        public override void Destroyed()
        {
            // Disposes this view model before calling the base teardown, so handlers and message
            // registrations are gone by the time the base runs.
            this.Dispose();
            base.Destroyed();
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        #region Dispose

        /// <summary>
        /// The disposedValue guard is read here and is not set in this override. The base Dispose
        /// is called on every path, including when this object was already disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Handlers are removed while the list reference is still set, because the list
                    // is disposed and set to null just below.
                    WeakEventManager<ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaMeteringResultItemListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaMeteringResultItemListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaMeteringResultItemListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaMeteringResultItemListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaMeteringResultItemListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaMeteringResultItemListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaMeteringResultItemListVM, "CellDoubleClick", CellDoubleClick);

                    if (SuyonggaMeteringResultItemListVM != null)
                    {
                        SuyonggaMeteringResultItemListVM.Dispose();
                        SuyonggaMeteringResultItemListVM = null;
                    }
                    if (QueryParameterVM != null)
                    {
                        QueryParameterVM = null;
                    }

                    // 모든 메시지 등록을 제거 / 해제
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        #endregion // Dispose
        #endregion // ViewModelBase

        #region public methods
        /// <summary>
        /// Runs a first-page query for the customer in the parameter, or records an error in LogStr
        /// when there is no customer or the parameter has the wrong type. Any recorded error is
        /// logged and alerted once, and on every path the finally block clears LogStr and sets
        /// IsBusy to false.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // Cleared at the start so that only errors from this call are reported.
                LogStr = null;

                if (loadParam is QueryFilterByCommStatusInfoBySuyonggaDtoViewModel qpVM)
                {
                    if (qpVM.SelectedSuyongga == null)
                    {
                        var message = Res.common_NoSelectedSuyongga;
                        if (String.IsNullOrWhiteSpace(LogStr))
                        {
                            LogStr = message;
                        }
                        else
                        {
                            LogStr += Environment.NewLine + "---------------" + Environment.NewLine + message;
                        }
                    }
                    else
                    {
                        // The progress overlay used here is the parent view model's, not the
                        // RunActionInProgressAsync that the export uses.
                        var parentVM = (this.ParentViewModel as IOverlay);
                        await parentVM.RunActionInProgressAsync(async progress =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                            progress?.Report($"{Res.common_Begin}");

                            // 조회
                            {
                                // The page request is built from QueryParameterVM rather than from
                                // qpVM; both callers in this class pass QueryParameterVM, so these
                                // are the same object.
                                PaginationQueryItemViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel>
                                    queryParameter = new PaginationQueryItemViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel>(
                                        PageMoveType.InitPage, 0, 1, 100, QueryParameterVM)
                                    {
                                        AsAsync = false,
                                    };
                                LastPageQueryParam = queryParameter;

                                // PageQueryCommand runs on a thread-pool thread while the progress
                                // overlay is displayed. The rows arrive through the list's
                                // ItemsLoaded event, not through a return value.
                                await Task.Run(() =>
                                {
                                SuyonggaMeteringResultItemListVM.PageQueryCommand.Execute(LastPageQueryParam);
                                });
                                progress?.Report($"{Res.common_End}");
                            }
                        }, Res.common_OnQuery);
                    }
                }
                else
                {
                    var message = $"loadParam type mismatch: {loadParam}";
                    if (String.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = message;
                    }
                    else
                    {
                        LogStr += Environment.NewLine + "---------------" + Environment.NewLine + message;
                    }
                }

                // Logs and alerts an accumulated error once. Success leaves LogStr empty, so
                // nothing is shown in that case.
                if (!String.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog($"{LogStr}", LogType.FATAL);
                    DialogManager.Alert(Overlay, $"{LogStr}");
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.FATAL);
                IsBusy = false;
                return;
            }
            finally
            {
                // The finally block also runs after the return in the catch block, so LogStr and
                // IsBusy are reset on every exit path.
                LogStr = "";
                IsBusy = false;
            }
        }



        /// <summary>
        /// 시계열 차트 초기화
        /// 시간단위
        /// SeriesViewModel
        /// </summary>
        /// <returns></returns>
        public SeriesChartViewModel SeriesHourChartInit(IEnumerable<SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>> rowItem)
        {
            // Builds one chart with a date-time X axis and a numeric Y axis, then adds three line
            // series that share the same X values. Any failure while adding the series is logged,
            // and the chart is returned with whatever it held at that point.
            var chart = new SeriesChartViewModel(this, SeriseChartDataType.COMM_STATUS_HOUR, SeriseChartToolTipType.COMM_STATUS_HOUR, true)
            {
                ChartTitle = "",
                ShowLegend = true,
                ShowCustomLegend = false,
            };

            chart.ClearAxesX();
            chart.ClearAxesY();

            // 확장 영역(축) 초기화
            string[] xAxisStringFormats = { "dd일", "dd일/HH시" };
            // The X axis binds "XDataDateTime" and is given the day format and the day/hour format
            // as its two format strings.
            chart.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", xAxisStringFormats[0], xAxisStringFormats[1]);

            string[] yAxisStringFormats = { "###0", "HH시mm분ss초" };
            // The Y axis binds "YDataRxMeterRate" and shows whole numbers through "###0".
            chart.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxMeterRate", "", yAxisStringFormats[0], yAxisStringFormats[1]);

            // 확장 영역(데이터 시리즈) 초기화
            try
            {
                {
                    // Rows are sorted in ascending order by BaseDateTime. Each Select below
                    // enumerates this same stable sort again, so all projections line up index by
                    // index. For example, rows at 10:00 and 09:00 give X values [09:00, 10:00],
                    // and each rate list follows that same order.
                    var orderbyList = rowItem.ToList().OrderBy((c) => c.Payload.CommHistory.BaseDateTime);

                    var data1 = orderbyList.Select((i) => i.Payload.CommHistory.BaseDateTime);
                    var data2 = orderbyList.Select(i => i.Payload.CommHistory.GumchimSuccessRate);
                    var data3 = orderbyList.Select(i => i.Payload.CommHistory.ReceiveSuccessRate);
                    var data4 = orderbyList.Select(i => i.Payload.CommHistory.CommunicationSuccessRate);
                    // One "%" metadata entry is created per point, so the metadata count always
                    // matches the number of points in each series.
                    var xMetaData = orderbyList.Select((i) => new ToolTipMetadata("%"));

                    {
                        // FindResource throws when a key is missing; the catch below logs that
                        // exception. successRateBackgroundColor draws the receive-rate series,
                        // failRateBackgroundColor the meter-rate series, and rateBackgroundColor
                        // the communication-rate series.
                        var successRateBackgroundColor = (App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush") as SolidColorBrush);
                        var failRateBackgroundColor = (App.Current.FindResource("MeterRateItemNormalBackgroundBrush") as SolidColorBrush);
                        var rateBackgroundColor = (App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush") as SolidColorBrush);

                        // The series are inserted in this order: receive rate
                        // (ReceiveSuccessRate), meter rate (GumchimSuccessRate), then
                        // communication rate (CommunicationSuccessRate).
                        chart.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, data1, data3, xMetaData,
                        ChartGraphType.Line, successRateBackgroundColor, successRateBackgroundColor.Color, Res.common_ReceiveRate);

                        chart.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, data1, data2, xMetaData,
                        ChartGraphType.Line, failRateBackgroundColor, failRateBackgroundColor.Color, Res.common_MeterRate);

                        chart.InsertXyDataSeries(SeriesChartDataType.DateTimePercent, data1, data4, xMetaData,
                        ChartGraphType.Line, rateBackgroundColor, rateBackgroundColor.Color, Res.common_CommunicationRate);
                    }
                }
            }
            catch(Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.FATAL);
            }
            return chart;
        }
        #endregion // public methods


        #region private methods

        /// <summary>
        /// Reports a failed page query by showing its Reason in an alert; a successful run only
        /// writes the log line.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var runResult = e.RunResult;

            if (!runResult.IsSuccess)
            {
                string? errLog = null;

                errLog = runResult.Reason;

                // UIThread
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, $"{errLog}");
                });
            }
        }

        /// <summary>
        /// Runs after each page load. It refreshes LastPageQueryParam, FilterItems and the trend
        /// chart, then writes a load summary into the list's PaginationInfo.
        /// </summary>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaMeteringResultItemListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // 항목 갯수 체크
            if (SuyonggaMeteringResultItemListVM != null)
            {
                // The row count is read here and used later in the PaginationInfo summary.
                int itemCount = SuyonggaMeteringResultItemListVM.Items.Count();

                if (SuyonggaMeteringResultItemListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = SuyonggaMeteringResultItemListVM.PageQueryDelegateParameter;
                }

                if (!SuyonggaMeteringResultItemListVM.Items.IsNullOrEmpty())
                {
                    FilterItems = SuyonggaMeteringResultItemListVM.Items;
                    // A new chart and a new axis-click handler are created on every non-empty
                    // load, and the handler is attached to that new chart.
                    CommStatusTrendChartVM = SeriesHourChartInit(SuyonggaMeteringResultItemListVM.Items);
                    CommStatusTrendChartVM.ChartAxisClicked += (s, e) =>
                    {
                        // The chart-trigger flag is set before changing the selection. The row
                        // lookup requires an exact BaseDateTime match: a click at a time equal to
                        // a row's time selects that row, and a click at any other time leaves the
                        // selection unchanged.
                        SuyonggaMeteringResultItemListVM.IsUseChartTrigger = true;
                        var targetItem = SuyonggaMeteringResultItemListVM.Items
                            .Where((c) => c.Payload.CommHistory.BaseDateTime == e.XaxisDateTime).FirstOrDefault();
                        if (targetItem != null) { SuyonggaMeteringResultItemListVM.SelectedItem = targetItem; }
                    };
                }
                else
                {
                    FilterItems = new ();
                }

                ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel> nowItemsVM = SuyonggaMeteringResultItemListVM;
                if (nowItemsVM != null)
                {
                    // The summary includes the loaded row count and shows "AttachedData" only when
                    // the list has attached data.
                    nowItemsVM.PaginationInfo = $"신규 데이터 로드: {itemCount}항목 / {(SuyonggaMeteringResultItemListVM.AttachedData != null ? "AttachedData" : null)} ";
                }
            }
        }
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var view = SuyonggaMeteringResultItemListVM.ItemCollectionView;
            if (view != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {view.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaMeteringResultItemListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (!SuyonggaMeteringResultItemListVM.IsUseChartTrigger)
            {
                SuyonggaMeteringResultItemListVM.IsUseChartTrigger = false;
            }
        }

        private void ItemCheckedChanged(object sender, ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            // Replaces the load summary written in ItemsLoaded with the checked rows' dates, each
            // formatted as yyyy-MM-dd and passed to AggregatedPrint.
            SuyonggaMeteringResultItemListVM.PaginationInfo = SuyonggaMeteringResultItemListVM.CheckedItems.Select((i) =>
                i.Payload.CommHistory.BaseDateTime.ToString("yyyy-MM-dd")
                ).AggregatedPrint(false, ",", 1, "항목");
        }

        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaMeteringResultItemListVM.SelectionMode} / {SuyonggaMeteringResultItemListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }

        private void CellDoubleClick(object sender, ItemsControlViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaMeteringResultItemListVM.SelectionMode} / {SuyonggaMeteringResultItemListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
        }
        #endregion // private methods

        #endregion // methods
    }
}
