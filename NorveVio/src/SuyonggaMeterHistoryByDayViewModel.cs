/*
 * Backs a dialog that shows one Suyongga's metering history day by day, with a query panel, a
 * paged result grid, a usage and pattern trend chart and a side info panel. LoadAsync takes a
 * query parameter view model from the opening menu, copies its Suyongga and optional date window
 * into QueryParameterVM, and runs QueryAsync, which executes the grid's page query command on the
 * thread pool. When the grid raises ItemsLoaded, the handler stores the page parameter, rebuilds
 * the chart through SeriesDayChartInit and links chart axis clicks back to grid selection. Grid
 * events are attached through WeakEventManager in the constructor and detached in Dispose(bool);
 * they keep SelectedSuyonggaMeteringResultItem and the grid's PaginationInfo text in step. The
 * commands act on QueryParameterVM.SelectedSuyongga and hand the work to other menus through
 * Overlay.RequestMenu, and a reload message naming this menu type repeats the last load.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using AutoUpdaterDotNET;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using JalbeNex;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using Brush = System.Windows.Media.Brush;

namespace NorveVio
{
    // 검침이력조회  VM
    public class SuyonggaMeterHistoryByDayViewModel : DialogViewModel
    {
        #region [속성 Field]
        /// <summary>
        /// Side panel for the selected Suyongga's details. The constructor creates a
        /// SubPanelSuyonggaInfoViewModel, and LoadAsync hands it the incoming Suyongga.
        /// </summary>
        private SubPanelViewModel _subPanelVM;
        /// <summary>
        /// Query conditions bound to the filter controls. The page query reads its date window and
        /// Suyongga from this instance, so LoadAsync copies incoming values into it rather than
        /// replacing it.
        /// </summary>
        private MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// The constructor switches this to false. CanExcelExport does not read it, so it only
        /// affects whatever binds to IsExcelExportEnabled.
        /// </summary>
        private bool _isExcelExportEnabled = true;   // 엑셀내보내기 기능 활성화

        /// <summary>
        /// Bindable switches for menu actions. The constructor sets the memo, memo-view,
        /// alert-exclude, abnormal-exception and AS switches, and the alert-exclude and
        /// abnormal-exception switches depend on the user's role.
        /// </summary>
        private bool _isShowMemoEnabled;
        private bool _isRegisterAlertExcludeEnabled;
        private bool _isRegisterAbnormalExceptionEnabled;
        private bool _isRegisterMemoEnabled;
        private bool _isMeterHistoryByDayEnabled;   // 일별검침이력 기능 활성화

        /// <summary>
        /// The install and remote-unit switches below are never assigned in this class, so they
        /// keep their default false unless code outside sets them.
        /// </summary>
        private bool _isRegisterASEnabled;
        private bool _isInstallDoneManagementEnabled;
        private bool _isInstallChangeManagementEnabled;
        private bool _isRemoteUnitDumpAsNotAvailableEnabled;
        private bool _isRemoteUnitDumpAsLostEnabled;
        private bool _isRemoteUnitInstallCancelRetrieveEnabled;
        /// <summary>
        /// Paged grid of daily result rows. Its PageQueryDelegate fetches pages through the main
        /// view model, and its events drive selection, chart rebuilding and the status text.
        /// </summary>
        private ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel> _suyonggaMeteringResultItemListVM;
        /// <summary>
        /// Row payload currently in focus. Row selection sets it, the current cell sets it in
        /// cell-selection mode, and the constructor sets it once.
        /// </summary>
        private MeteringResultItemDtoViewModel _selectedSuyonggaMeteringResultItem;

        /// <summary>
        /// Last page request. QueryAsync writes a fresh first-page request, and ItemsLoaded
        /// overwrites it with the grid's own delegate parameter when one is present.
        /// </summary>
        private PaginationQueryItemViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel> _lastPageQueryParam;

        /// <summary>
        /// Header text. LoadAsync replaces it with the Suyongga title, which is null when the
        /// incoming parameter has no Suyongga.
        /// </summary>
        private string _selectedSuyonggaDisplayName = "";
        /// <summary>
        /// Trend chart. Every load that returns rows replaces it with a new instance; it is not
        /// updated in place.
        /// </summary>
        private SeriesChartViewModel _usageTrendByDayChartVM;
        //검침 주기에 따른 사용량패턴 정상범위 값
        private double? _patternValidRange = null;
        #endregion

        #region [생성자:SuyonggaMeterHistoryByDayViewModel]

        /// <summary>
        /// 검침이력조회 VM 생성자
        ///   ①주요 상태 초기화 : 초기화 순서 및 ViewModel의 의존성 고려
        /// </summary>
        public SuyonggaMeterHistoryByDayViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "수용가별일단위검침이력  VM";

            // UserInfo comes from the main view model's app config, so MainVM must be set before
            // the role check below reads UserInfo.
            this.MainVM = ViewModelMain.Instance;
            this.UserInfo = this.MainVM.AppConfig.UserInfo;


            // ①로드된 후 실행할 커맨드                 
            // 검침이력조회 조회조건
            QueryParameterVM = new MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel(this) { QueryCommand = this.QueryCommand, ExcelExportCommand = this.ExcelExportCommand };
            // Reading QueryCommand and ExcelExportCommand in the initializer above creates both
            // lazy commands at this point, so the filter panel receives working instances rather
            // than nulls.
            this.QueryParameterVM.QueryFilterVM.IsQueryButtonDefault = false;  // 조회버튼을 마지막에 활용하기 위함

            // nowTime is the single reference point for the default query window written below.
            var nowTime = DateTime.Now.StartOfDay();

            // 일단위 검침이력이므로 시간에 의한 조회를 설정하지 않음!

            this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.DayRangeMax = 372;
            // The chained assignment runs right to left. DayRangeMax is read and stored in
            // SelectableDayRangeMaxOrg, and the same value then goes to SelectableDayRangeMax, so
            // all three end at 372.
            this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.SelectableDayRangeMax =
                this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.SelectableDayRangeMaxOrg =
                this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.DayRangeMax;

            // StartDate is exactly seven days before nowTime, and EndDate is nowTime passed
            // through EndOfDay(). LoadAsync may later replace both with the window of a delivery
            // query.
            this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate = nowTime - TimeSpan.FromDays(7);
            this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate = nowTime.EndOfDay();
            this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.UseDateFixed = true;
            this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.DateTitle = Res.common_QueryPeriod;


            //검침이력조회 메뉴별 메뉴등록 사용유무 활성화 설정
            IsMeterHistoryByDayEnabled = true;
            // When AsCompanyRole is true, the alert-exclude and abnormal-exception actions are
            // switched off; every other user gets both. The memo, memo-view and AS switches are on
            // whatever the role.
            if (this.UserInfo.AsCompanyRole)
            {
                IsRegisterAlertExcludeEnabled = false;
                IsRegisterAbnormalExceptionEnabled = false;
            }
            else
            {
                IsRegisterAlertExcludeEnabled = true;
                IsRegisterAbnormalExceptionEnabled = true;
            }
            IsRegisterMemoEnabled = true;
            IsShowMemoEnabled = true;
            IsRegisterASEnabled = true;

            //엑셀 내보내기 비활성화
            IsExcelExportEnabled = false;

            // 결과테이블 아이템 뷰모델을 이니셜라이징 하지 않아서 화면에 출력되지 않는 문제로 수정

            if (this.SuyonggaMeteringResultItemListVM == null)
            {
                // 조회 결과 ListBox ViewModel
                SuyonggaMeteringResultItemListVM = new ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>
                (parentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.MeteringDateTime?.ToString("yyyy-MM-dd"),
                    GetItemCategoryDelegate = (item) => $"{item.MeteringDateTime}",

                    //Pagination 적용: 서버에서 데이터 조회
                    IsPaginationEnabled = true,
                    IsPaginationActionEnabled = false,
                    FrozenColumnCount = 1,
                    PageQueryDelegate = MainVM.DataQueryMaintenanceManagementMeterHistoryPerSuyonggaByDay,
                };
                // Filter for the grid's view. Objects that are not result rows always pass, and a
                // blank SearchKeyword lets every row pass. Otherwise the row's date, formatted as
                // yyyy-MM-dd and lowercased, must contain the lowercased keyword. For example, the
                // keyword "-03" keeps rows whose month or day is 03. The ! on MeteringDateTime
                // assumes every row carries a date.
                SuyonggaMeteringResultItemListVM.Filter = obj =>
                {
                    if (obj is MeteringResultItemDtoViewModel item)
                    {
                        var filter = SuyonggaMeteringResultItemListVM.SearchKeyword;
                        if (String.IsNullOrWhiteSpace(filter))
                            return true;

                        filter = filter.ToLower();

                        return item.MeteringDateTime!.Value.ToString("yyyy-MM-dd").ToLower().Contains(filter);
                    }

                    return true;
                };

                // InitiaizeVM runs before LoadAsync(null). The returned Task is not awaited
                // because a constructor cannot await, so the grid's load may still be running when
                // construction finishes.
                this.SuyonggaMeteringResultItemListVM.InitiaizeVM();
                this.SuyonggaMeteringResultItemListVM.LoadAsync(null);

                // The grid shares this view model's ShowMemoCommand, so its memo action runs
                // OnShowMemo against QueryParameterVM.SelectedSuyongga rather than against the
                // clicked row.
                this.SuyonggaMeteringResultItemListVM.ShowMemoCommand = this.ShowMemoCommand;

                // 조회 결과 목록 아이템에 대한 뷰모델에 대한 이벤트 핸들러
                WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, RunResultEventArgs>
                    .AddHandler(SuyonggaMeteringResultItemListVM, "RunCompleted", RunCompleted);
                // WeakEventManager holds this view model only weakly from the grid's side, so the
                // subscriptions do not keep it alive. Dispose(bool) removes each handler with the
                // same event name and method, so the two lists must stay in step.
                WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, EventArgs>
                    .AddHandler(SuyonggaMeteringResultItemListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, NotifyCollectionChangedEventArgs>
                    .AddHandler(SuyonggaMeteringResultItemListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(SuyonggaMeteringResultItemListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(SuyonggaMeteringResultItemListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellSelectionChangedEventArgs>
                    .AddHandler(SuyonggaMeteringResultItemListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellDoubleClickEventArgs>
                    .AddHandler(SuyonggaMeteringResultItemListVM, "CellDoubleClick", CellDoubleClick);

                // 조회 결과 수용가 정보 Tooltip을 얻기 위해 SelectedSuyonggaMeteringResultItem 속성에 설정
                SelectedSuyonggaMeteringResultItem = SuyonggaMeteringResultItemListVM.SelectedItem?.Payload;
            }

            // 상세 ViewModel (지도, 상세, 히스토리 등)  
            SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900,// 이력조회의 경우 수용가 정보의 높이를 키운다.
                IsSubPanelOn = true,
                IsSubPanelToggleVisible = false,
            };
        }

        #endregion

        #region [속성]

        /// <summary>
        ///  메인 ViewModel
        /// </summary>
        public ViewModelMain MainVM { get; set; }

        /// <summary>
        /// .사용자 정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        // Sub Panel
        public SubPanelViewModel SubPanelVM
        {
            get => this._subPanelVM;
            set => this.SetProperty(ref this._subPanelVM, value);
        }

        // 메뉴 설정
        //
        // Menu Type 별 테이블 Visible 정보를 얻어와 설정한다.
        public SettingByMenu MenuSetting { get; set; }

        // 조회 조건: 공급사 선택 colleciton Dialog의 BossVM의 AttachedData를 QueryParameterVM.SelectedSuyongga에 바인딩 시키기위해 필요
        public MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel QueryParameterVM
        {
            get => this._queryParameterVM;
            set => this.SetProperty(ref this._queryParameterVM, value);
        }

        /// <summary>
        ///  엑셀내보내기 기능 활성화 여부
        /// </summary>
        public bool IsExcelExportEnabled
        {
            get => this._isExcelExportEnabled;
            set => SetProperty(ref this._isExcelExportEnabled, value);
        }

        public bool IsShowMemoEnabled
        {
            get => this._isShowMemoEnabled;
            set => SetProperty(ref this._isShowMemoEnabled, value);
        }

        public bool IsRegisterAlertExcludeEnabled
        {
            get => this._isRegisterAlertExcludeEnabled;
            set => SetProperty(ref this._isRegisterAlertExcludeEnabled, value);
        }

        public bool IsRegisterAbnormalExceptionEnabled
        {
            get => this._isRegisterAbnormalExceptionEnabled;
            set => SetProperty(ref this._isRegisterAbnormalExceptionEnabled, value);
        }

        public bool IsRegisterMemoEnabled
        {
            get => this._isRegisterMemoEnabled;
            set => SetProperty(ref this._isRegisterMemoEnabled, value);
        }

        public bool IsMeterHistoryByDayEnabled
        {
            get => this._isMeterHistoryByDayEnabled;
            set => SetProperty(ref this._isMeterHistoryByDayEnabled, value);
        }

        public bool IsRegisterASEnabled
        {
            get => this._isRegisterASEnabled;
            set => SetProperty(ref this._isRegisterASEnabled, value);
        }

        public bool IsInstallDoneManagementEnabled
        {
            get => this._isInstallDoneManagementEnabled;
            set => SetProperty(ref this._isInstallDoneManagementEnabled, value);
        }

        public bool IsInstallChangeManagementEnabled
        {
            get => this._isInstallChangeManagementEnabled;
            set => SetProperty(ref this._isInstallChangeManagementEnabled, value);
        }

        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get => this._isRemoteUnitDumpAsNotAvailableEnabled;
            set => SetProperty(ref this._isRemoteUnitDumpAsNotAvailableEnabled, value);
        }

        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get => this._isRemoteUnitDumpAsLostEnabled;
            set => SetProperty(ref this._isRemoteUnitDumpAsLostEnabled, value);
        }

        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get => this._isRemoteUnitInstallCancelRetrieveEnabled;
            set => SetProperty(ref this._isRemoteUnitInstallCancelRetrieveEnabled, value);
        }

        // 조회 결과 아이템 컬렉션
        public ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel> SuyonggaMeteringResultItemListVM
        {
            get => this._suyonggaMeteringResultItemListVM;
            set => this.SetProperty(ref this._suyonggaMeteringResultItemListVM, value);
        }

        /// <summary>
        /// 조회 결과 아이템 컬렉션에서 선택된 아이템 또는 컬럼 정보
        /// </summary>
        public MeteringResultItemDtoViewModel SelectedSuyonggaMeteringResultItem
        {
            get
            {
                return _selectedSuyonggaMeteringResultItem;
            }

            set => this.SetProperty(ref this._selectedSuyonggaMeteringResultItem, value);
        }

        /// <summary>
        ///  최종 쿼리의 Param (헤더그룹)
        /// </summary>
        public PaginationQueryItemViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => this._lastPageQueryParam;
            set => this.SetProperty(ref this._lastPageQueryParam, value);
        }

        // SciChart
        public SeriesChartViewModel UsageTrendByDayChartVM
        {
            get => this._usageTrendByDayChartVM;
            set => this.SetProperty(ref this._usageTrendByDayChartVM, value);
        }

        /// <summary>
        /// 마지막 조회했던 수용가의 표시이름 
        /// </summary>
        public string SelectedSuyonggaDisplayName
        {
            get => this._selectedSuyonggaDisplayName;
            set => this.SetProperty(ref this._selectedSuyonggaDisplayName, value);
        }

        /// <summary>
        /// Pattern range taken from the loaded rows. ItemsLoaded leaves it at the value of the last
        /// row it iterates.
        /// </summary>
        public double? PatternValidRange
        {
            get => _patternValidRange;
            set => this.SetProperty(ref this._patternValidRange, value);
        }
        #endregion

        #region [커맨드:ICommand]

        /// <summary>
        /// Each command is created on first read and cached in its field, and later reads return
        /// the same instance. The constructor's reads of QueryCommand and ExcelExportCommand create
        /// those two first.
        /// </summary>
        private RelayCommand<object> _queryCommand;
        /// <summary>
        /// 조회 커맨드
        /// </summary>   
        public ICommand QueryCommand => this._queryCommand ?? (this._queryCommand = new RelayCommand<object>(this.OnQuery, this.CanQuery));

        /// <summary>
        /// Always true, so the guard inside OnQuery never returns early. It is also the command's
        /// CanExecute, so the query button is never disabled by the command.
        /// </summary>
        private bool CanQuery(object obj) => true;
        /// <summary>
        /// async void matches the command delegate, so this try/catch is the only place an
        /// exception from QueryAsync is seen; it is logged and then dropped. QueryAsync always
        /// receives QueryParameterVM and never the command argument.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                    return;

                LogUtil.AddLog($"조회: obj={obj}");

                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return;
            }
        }

        private RelayCommand<object> _excelExportCommand;
        /// <summary>
        /// Excel 내보내기 커맨드
        /// </summary> 
        public ICommand ExcelExportCommand { get => this._excelExportCommand ?? (this._excelExportCommand = new RelayCommand<object>(this.OnExcelExport, this.CanExcelExport)); }
        private bool CanExcelExport(object obj) => true;
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                    return;

                // An empty result list stops with a toast before the save dialog opens. The toast
                // Task is not awaited, and no toast appears when the parent is not an IOverlay.
                if (SuyonggaMeteringResultItemListVM.Items.Count == 0)
                {
                    (this.ParentViewModel as IOverlay)?.ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                var filepath = UtilExcel.OpenExcelSaveDialog("수용가별종합정보_검침이력_일");

                // A null or empty path from the save dialog ends the export without writing
                // anything.
                if (string.IsNullOrEmpty(filepath))
                    return;

                // Unlike the toast calls, this cast is not null-conditional, so a parent that is
                // not an IOverlay throws here and ends in the catch below. The third argument,
                // true, is passed through to RunActionInProgressAsync unchanged.
                await (this.ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                    var dics = new List<Dictionary<string, string>>();
                    // Row conversion runs on a thread-pool thread. Only that one task fills dics,
                    // and the list is read only after the await, so the additions do not overlap
                    // with the reads.
                    await Task.Run(() =>
                    {
                        foreach (var item in SuyonggaMeteringResultItemListVM.Items.Select(c => c.Payload))
                        {
                            var dic = new Dictionary<string, string>();
                            ExcelConvertManager.FixColumnAdd(MenuType.수용가별종합정보_검침이력_일, dic, item);
                            dics.Add(dic);
                        }
                    });
                    // Rows are ordered descending by the string value of the first entry each
                    // dictionary yields, compared as text. PagingExcelExport receives the table
                    // already in that order and does not sort it again.
                    var dt = UtilExcel.ConvertToDataTable(dics.OrderByDescending(c => c.FirstOrDefault().Value).ToList());      // Sorting [0] 검침일시기준 정렬

                    // 상위검색 수용가 - SuyonggaTotalInfoDtoViewModel
                    var suyonggaParamDic = new Dictionary<string, string>();
                    // Header values for the sheet. A missing name or number becomes an empty
                    // string, but SelectedSuyongga and its SuyonggaInfo must not be null at this
                    // point.
                    suyonggaParamDic.Add("수용가명",QueryParameterVM.SelectedSuyongga.SuyonggaInfo.SuyName ?? "");
                    suyonggaParamDic.Add("수용가번호",QueryParameterVM.SelectedSuyongga.SuyonggaInfo.SuyonggaNumber ?? "");

                    UtilExcel.PagingExcelExport(filepath, "수용가별종합정보_검침이력_일", suyonggaParamDic,dt); // 이미 정렬이 되어 있다.
                    progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                }, "", true);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return;
            }
        }

        private RelayCommand<object> _registerAlertExceptionCommand;
        public ICommand RegisterAlertExceptionCommand { get => this._registerAlertExceptionCommand ?? (this._registerAlertExceptionCommand = new RelayCommand<object>(this.OnRegisterAlertException, this.CanRegisterAlertException)); }
        /// <summary>
        /// Enabled only when the argument is a non-empty sequence of result rows. The argument
        /// gates the command, but the alarms themselves come from the grid's checked rows, not from
        /// the argument.
        /// </summary>
        private bool CanRegisterAlertException(object obj)
        {
            if (obj is IEnumerable<MeteringResultItemDtoViewModel> items &&
                !items.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }
        private async void OnRegisterAlertException(object obj)
        {
            try
            {
                if (!CanRegisterAlertException(obj))
                    return;

                LogUtil.AddLog($"{Res.common_RegisterAlertException}: obj={obj}");

                if (obj is IEnumerable<MeteringResultItemDtoViewModel> items &&
                    !items.IsNullOrEmpty())
                {
                    // 경보제외 등록 [화면에서 체크된 항목에 대해]
                    if (SuyonggaMeteringResultItemListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        (this.ParentViewModel as IOverlay)?.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // Flattens the DeviceAlarmList of every checked row. The query is lazy and is
                    // evaluated again each time it is enumerated. A checked row with a null
                    // DeviceAlarmList makes SelectMany throw, which lands in the catch.
                    var abnormalTypes = SuyonggaMeteringResultItemListVM.CheckedRawItems.SelectMany(i => i.DeviceAlarmList);

                    if (abnormalTypes.IsNullOrEmpty())
                    {
                        (this.ParentViewModel as IOverlay)?.ToastAsync("경보 항목이 없습니다!");
                        return;
                    }

                    // 검침이력조회  AlertExclude VM 호출 
                    // 실제 등록은 해당 ViewModel에서 진행됨
                    if (QueryParameterVM.SelectedSuyongga != null)
                    {
                        // Distinct removes alarms repeated across rows. For example, checked rows
                        // with alarms {A, B} and {B} flatten to A, B, B and become two pairs,
                        // (Suyongga, A) and (Suyongga, B). Each pair joins the one selected
                        // Suyongga with one alarm.
                        abnormalTypes = abnormalTypes.Distinct();


                        List<(SuyonggaTotalInfoDtoViewModel, DeviceAlarmStatus)> suyonggaAlarmValues = new List<(SuyonggaTotalInfoDtoViewModel, DeviceAlarmStatus)>();
                        foreach (var type in abnormalTypes)
                        {
                            var menuParam = (QueryParameterVM.SelectedSuyongga, type);
                            suyonggaAlarmValues.Add(menuParam);
                        }

                        // The exclusion menu receives the list of pairs as its load parameter and
                        // does the registration itself.
                        await this.Overlay.RequestMenu(
                            MenuType.경보감지_제외등록,
                            loadParam: suyonggaAlarmValues
                            );
                    }
                    else (ParentViewModel as IOverlay)?.ToastAsync("수용가 정보가 없습니다!");
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return;
            }
        }

        private RelayCommand<object> _registerAbnormalExceptionCommand;
        public ICommand RegisterAbnormalExceptionCommand { get => this._registerAbnormalExceptionCommand ?? (this._registerAbnormalExceptionCommand = new RelayCommand<object>(this.OnRegisterAbnormalException, this.CanRegisterAbnormalException)); }
        /// <summary>
        /// Always enabled. The selected-Suyongga check happens inside OnRegisterAbnormalException
        /// instead.
        /// </summary>
        private bool CanRegisterAbnormalException(object obj) => true;
        private async void OnRegisterAbnormalException(object obj)
        {
            try
            {
                if (!CanRegisterAbnormalException(obj))
                    return;

                LogUtil.AddLog($"{Res.common_RegisterAbnormalException}: obj={obj}");

                // 이상사용량제외 등록 [화면에서 선택된 수용가에 대해]
                if (QueryParameterVM.SelectedSuyongga != null)
                {
                    // The single selected Suyongga is wrapped in a list because the
                    // exception-register parameter takes a list. The ToList below gives that
                    // parameter its own copy of the one-element list.
                    var selectedSuygonngaList = new List<SuyonggaTotalInfoDtoViewModel> { QueryParameterVM.SelectedSuyongga };

                    // 이상사용량발생 VM 호출 
                    // 실제 등록은 해당 ViewModel에서 진행됨
                    var abnormalUsageMenu = new AbnormalUsagedDetectExceptionRegisterQueryParameterDtoViewModel(this)
                    {
                        SuyonggaTotalInfoList = selectedSuygonngaList.ToList()
                    }
                    ;

                    // The abnormal-usage menu is opened with a parameter view model built here,
                    // not with the Suyongga itself.
                    await this.Overlay.RequestMenu(
                        MenuType.이상사용량감지예외등록,
                        loadParam: abnormalUsageMenu
                        );
                }
                else (ParentViewModel as IOverlay)?.ToastAsync("수용가 정보가 없습니다!");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return;
            }
        }

        private RelayCommand<object> _registerMemoCommand;
        public ICommand RegisterMemoCommand { get => this._registerMemoCommand ?? (this._registerMemoCommand = new RelayCommand<object>(this.OnRegisterMemo, this.CanRegisterMemo)); }
        private bool CanRegisterMemo(object obj) => true;
        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (!CanRegisterMemo(obj))
                    return;

                LogUtil.AddLog($"메모등록: obj={obj}");

                // 화면에서 선택된 수용가  
                if (QueryParameterVM.SelectedSuyongga != null)
                {
                    // Memo registration receives a one-element list holding the selected Suyongga.
                    var param = new List<SuyonggaTotalInfoDtoViewModel> { QueryParameterVM.SelectedSuyongga };

                    // 메모 등록 VM 호출 
                    // 실제 등록은 해당 ViewModel에서 진행됨
                    await this.Overlay.RequestMenu(
                        MenuType.수용가메모게시판_등록,
                        loadParam: param
                        );
                }
                else (ParentViewModel as IOverlay)?.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return;
            }
        }

        private RelayCommand<object> _showMemoCommand;
        public ICommand ShowMemoCommand { get => this._showMemoCommand ?? (this._showMemoCommand = new RelayCommand<object>(this.OnShowMemo, this.CanShowMemo)); }
        private bool CanShowMemo(object obj) => true;
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj))
                    return;

                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

                // 등록된 메모 확인  
                if (QueryParameterVM.SelectedSuyongga != null)
                {
                    var param = QueryParameterVM.SelectedSuyongga;

                    // The memo detail opens only when the Suyongga's memo reports
                    // IsValidSuyonggaMemo; otherwise a toast says no memo is registered.
                    // SuyonggaInfo and SuyonggaMemo must not be null for this check.
                    if (param.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await this.Overlay.RequestMenu(
                            MenuType.수용가메모게시판_상세보기,
                            loadParam: param
                            );
                    }
                    else
                        (ParentViewModel as IOverlay)?.ToastAsync("등록된 메모가 없습니다!");
                }
                else (ParentViewModel as IOverlay)?.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return;
            }
        }

        private RelayCommand<object> _registerASCommand;
        public ICommand RegisterASCommand { get => this._registerASCommand ?? (this._registerASCommand = new RelayCommand<object>(this.OnRegisterAS, this.CanRegisterAS)); }
        private bool CanRegisterAS(object obj) => true;
        private async void OnRegisterAS(object obj)
        {
            try
            {
                if (!CanRegisterAS(obj))
                    return;

                LogUtil.AddLog($"AS접수: obj={obj}");

                // 화면에서 선택된 수용가  
                if (QueryParameterVM.SelectedSuyongga != null)
                {
                    // The AS menus take a list, so the single selected Suyongga is wrapped in one.
                    var param = new List<SuyonggaTotalInfoDtoViewModel> { QueryParameterVM.SelectedSuyongga };
                    // The AS registration menu receives the customer list together with create-new mode
                    // as a tuple.
                    await this.Overlay.RequestMenu(
                        MenuType.AS요청게시판_접수,
                        loadParam: (param, EditModeType.NEW)
                        );
                }
                else (ParentViewModel as IOverlay)?.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return;
            }
        }

        private RelayCommand<object> _registerASHistoryCommand;
        public ICommand RegisterASHistoryCommand { get => this._registerASHistoryCommand ?? (this._registerASHistoryCommand =
                new RelayCommand<object>(this.OnRegisterASHistory, this.CanRegisterASHistory)); }
        private bool CanRegisterASHistory(object obj) => true;
        private async void OnRegisterASHistory(object obj)
        {
            try
            {
                if (!CanRegisterASHistory(obj))
                    return;

                LogUtil.AddLog($"AS이력등록: obj={obj}");

                // 화면에서 선택된 수용가  
                if (QueryParameterVM.SelectedSuyongga != null)
                {
                    // Same argument shape as AS registration: a one-element list paired with
                    // EditModeType.NEW. Only the target menu type differs.
                    var param = new List<SuyonggaTotalInfoDtoViewModel> { QueryParameterVM.SelectedSuyongga };
                    await this.Overlay.RequestMenu(
                        MenuType.AS요청게시판_이력등록,
                        loadParam: (param, EditModeType.NEW)
                        );
                }
                else (ParentViewModel as IOverlay)?.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return;
            }
        }

        private RelayCommand<object> _originalCommunicationAnalysisCommand;
        public ICommand OriginalCommunicationAnalysisCommand
        { get => this._originalCommunicationAnalysisCommand ?? (this._originalCommunicationAnalysisCommand = new RelayCommand<object>(this.OnOriginalCommunicationAnalysis, this.CanOriginalCommunicationAnalysis)); }
        private bool CanOriginalCommunicationAnalysis(object obj) => true;
        private async void OnOriginalCommunicationAnalysis(object obj)
        {
            try
            {
                if (!CanOriginalCommunicationAnalysis(obj))
                    return;

                LogUtil.AddLog($"통신 원본 분석: obj={obj}");

                // 화면에서 선택된 수용가  
                if (QueryParameterVM.SelectedSuyongga != null)
                {
                    // Unlike the register commands, the analysis and test commands pass the
                    // Suyongga object itself and name this view model as targetViewModel.
                    var param = QueryParameterVM.SelectedSuyongga;
                    await this.Overlay.RequestMenu(
                        MenuType.통신원본분석,
                        targetViewModel: this,
                        loadParam: param
                        );
                }
                else (ParentViewModel as IOverlay)?.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return;
            }
        }

        private RelayCommand<object> _communicationTestCommand;
        public ICommand CommunicationTestCommand { get => this._communicationTestCommand ?? (this._communicationTestCommand = new RelayCommand<object>(this.OnCommunicationTest, this.CanCommunicationTest)); }
        private bool CanCommunicationTest(object obj) => true;
        private async void OnCommunicationTest(object obj)
        {
            try
            {
                if (!CanCommunicationTest(obj))
                    return;

                LogUtil.AddLog($"통신시험: obj={obj}");

                // 화면에서 선택된 수용가  
                if (QueryParameterVM.SelectedSuyongga != null)
                {
                    // Same pattern as the analysis command, sending the selected Suyongga and this
                    // view model to MenuType.통신시험.
                    var param = QueryParameterVM.SelectedSuyongga;
                    await this.Overlay.RequestMenu(
                        MenuType.통신시험,
                        targetViewModel: this,
                        loadParam: param
                        );
                }
                else (ParentViewModel as IOverlay)?.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return;
            }
        }

        #endregion

        #region [메서드:LoadAsync,Dispose]

        /// <summary>
        /// Expects a MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel from the opening
        /// menu. Any other argument, including null, only records a type-mismatch message, which is
        /// logged and alerted below.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            if (loadParam is MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel param)
            {
                // The incoming Suyongga is copied into the existing QueryParameterVM because the
                // page query reads QueryParameterVM, not the argument. QueryAsync then checks the
                // argument's Suyongga, which matches after this copy.
                QueryParameterVM.SelectedSuyongga = param.SelectedSuyongga;
                SelectedSuyonggaDisplayName = param.SelectedSuyongga?.SuyonggaInfo.SuyonggaTitle;

                SubPanelVM.SuyonggaTotalInfo = param.SelectedSuyongga;

                // 배포항목 상세조회부분 추가 작성
                //.1. 배포항목조회와 동일한 기간으로 조회되도록 설정
                if (param.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null)
                {
                    // Only the two dates come from the delivery query filter. The day-range limits
                    // set in the constructor stay as they are.
                    var currentQuery = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    currentQuery.StartDate = param.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartDate;
                    currentQuery.EndDate = param.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.EndDate;
                }

                // .2. 검침이력조회가 자동으로 조회되도록 함
                await this.QueryAsync(loadParam);
            }
            else
            {
                // Messages build up in LogStr with a dashed separator line between them, so a
                // mismatch message is appended to any text already there.
                var str = $"loadParam type mismatch: {loadParam}";
                if (String.IsNullOrWhiteSpace(LogStr))
                    LogStr = str ?? "";
                else LogStr += "\r\n---------------\r\n" + (str ?? "");
            }

            // In the matching branch, QueryAsync has already alerted its own errors and its
            // finally leaves LogStr empty. Errors it reported are therefore not alerted a second
            // time here.
            if (!String.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);

                DialogManager.Alert(Overlay, LogStr);
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // LoadParam here is the stored property, not the loadParam argument, so a reload
            // repeats the last load and ignores any new argument.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // MessagingService is assigned after the base call. Dispose(bool) unregisters both
            // message types registered here.
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;

            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                // Reloads only when the message's TargetList includes this menu's type.
                // ReLoadAsync then repeats the last load with the stored LoadParam.
                if (message is DataReloadRequestMessageWithTarget<MenuType> reloadMessage &&
                    reloadMessage.TargetList.Contains(MenuType.수용가별종합정보_검침이력_일))
                {
                    LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                    await ReLoadAsync();
                }
            });

            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                // Matching selection messages are only logged; the selected Suyonggas are not
                // applied to this view.
                if (message is MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType> reloadMessage &&
                    reloadMessage.TargetMenus.Contains(MenuType.수용가별종합정보_검침이력_일))
                {
                    LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                }
            });
        }

        public override void Destroyed()
        {
            // base.Dispose() runs before base.Destroyed(). Cleanup in Dispose(bool) below is
            // guarded by disposedValue, so reaching it again does no further work in this class.
            base.Dispose();
            base.Destroyed();
        }
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        /// <summary>
        /// Close/해제 등의 작업을 진행
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard makes a repeated call skip the cleanup here, while
            // base.Dispose(disposing) still runs on every call.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    // Each removal mirrors one AddHandler call in the constructor. The
                    // WeakEventManager matches handlers by event name and method.
                    WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, RunResultEventArgs>
                        .RemoveHandler(SuyonggaMeteringResultItemListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, EventArgs>
                        .RemoveHandler(SuyonggaMeteringResultItemListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, NotifyCollectionChangedEventArgs>
                        .RemoveHandler(SuyonggaMeteringResultItemListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaMeteringResultItemListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaMeteringResultItemListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaMeteringResultItemListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellDoubleClickEventArgs>
                        .RemoveHandler(SuyonggaMeteringResultItemListVM, "CellDoubleClick", CellDoubleClick);

                    // The grid is disposed and set to null only after its handlers are removed,
                    // because the removals read SuyonggaMeteringResultItemListVM. QueryParameterVM
                    // is also set to null, so commands or handlers that run later find null.
                    SuyonggaMeteringResultItemListVM?.Dispose();
                    SuyonggaMeteringResultItemListVM = null;

                    QueryParameterVM = null;

                    // 바인딩 해제
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region [메서드:InitMenu,QueryAsync]

        /// <summary>
        /// Checks the parameter, then runs the first-page query under a progress overlay. Errors
        /// collect in LogStr and are alerted once, and the finally clears LogStr and IsBusy
        /// whatever the outcome.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // LogStr is cleared first so that messages from an earlier load or query stay out
                // of this run's alert.
                this.LogStr = null;
                if (loadParam is MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel param)
                {
                    string str;
                    // A parameter with no selected Suyongga runs no query. Its message becomes the
                    // alert shown below.
                    if (param.SelectedSuyongga == null)
                    {
                        str = Res.common_NoSelectedSuyongga ?? "";
                        if (string.IsNullOrWhiteSpace(LogStr))
                            LogStr = str ?? "";
                        else LogStr += "\r\n---------------\r\n" + (str ?? "");
                    }
                    else
                    {
                        await RunActionInProgressAsync(async progress =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                            progress?.Report(Res.common_Begin ?? "");

                            // Each query starts over with a new first-page request built on
                            // QueryParameterVM, not on the argument, with AsAsync set to false.
                            // ItemsLoaded may later replace this request with the grid's own
                            // parameter.
                            LastPageQueryParam = new PaginationQueryItemViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100,
                                QueryParameterVM)
                            {
                                AsAsync = false,
                            };

                            // The page command runs on a thread-pool thread. Awaiting that task
                            // keeps the progress overlay up until Execute returns.
                            await Task.Run(() =>
                            {
                                SuyonggaMeteringResultItemListVM.PageQueryCommand.Execute(LastPageQueryParam);
                            });
                            progress?.Report(Res.common_End ?? "");
                        }, Res.common_OnQuery, true);
                    }

                }
                else
                {
                    var str = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                        LogStr = str ?? "";
                    else LogStr += "\r\n---------------\r\n" + (str ?? "");
                }

                if (!String.IsNullOrWhiteSpace(LogStr))
                {
                    // IsBusy is cleared here ahead of the alert, and the finally clears it again.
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
        /// 일단위 사용량 및 사용량패턴 차트 데이터 생성
        /// </summary>
        /// <param name="rowItem"></param>
        /// <returns></returns>
        public SeriesChartViewModel SeriesDayChartInit(IEnumerable<SelectableItemViewModel<MeteringResultItemDtoViewModel>> rowItem)
        {
            // The chart and its axes are set up before the try. Only data preparation and series
            // insertion are guarded, so a failure there still returns a chart holding whatever was
            // added before the failure.
            var parentGraph = new SeriesChartViewModel(this, SeriseChartDataType.USAGE_TREND_DAY, SeriseChartToolTipType.USAGE_TREND_DAY, true)
            {
                ChartTitle = "",
                ShowLegend = false,
                ShowCustomLegend = true,

            };

            // Axes 초기화
            parentGraph.ClearAxesX();
            // The axes are cleared before new ones are added, so the chart holds one DateTime X
            // axis labelled MM-dd and one numeric Y axis labelled ###0.
            parentGraph.ClearAxesY();

            // 시간 데이터를 가지고 있는 X축 정의
            parentGraph.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom
                , Visibility.Visible, "XDataDateTime",
                "", "MM-dd", "HH시mm분");

            parentGraph.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxMeterRate", "", "###0", "HH시mm분ss초");

            // Rows are plotted in ascending MeteringDateTime order whatever the grid's sort order.
            // The Select queries below are deferred and sort the rows again each time they are
            // enumerated.
            var sortedItems = rowItem.OrderBy(c => c.Payload.MeteringDateTime);

            // 데이터 전처리
            try
            {
                var date = sortedItems.Select(c => c.Payload.MeteringDateTime);
                // A missing usage or pattern becomes NaN inside a double?, not null, so every date
                // still has a value in both series. The tooltip metadata holds null when a row has
                // no abnormal-usage text.
                var usage = sortedItems.Select(c => { return (double?)(c.Payload.MeteringUsage ?? double.NaN); });
                var pattern = sortedItems.Select(c => { return (double?)(c.Payload.MeteringPattern ?? double.NaN); });

                var toolTipData = sortedItems.Select(c => new ToolTipMetadata(string.IsNullOrEmpty(c.Payload.AbnormalUsageListString) ? null : c.Payload.AbnormalUsageListString));

                // Markers go on rows that have the 계량기_누수이상 alarm or the ZERO_USE abnormal type;
                // the == true test counts a null list as no match. A marker sits at the row's
                // pattern value, or at 0 when the pattern is missing, so a ZERO_USE day without a
                // pattern is marked at y = 0.
                var abnormalType1 = sortedItems.Where(c => c.Payload.DeviceAlarmList?.Contains(DeviceAlarmStatus.계량기_누수이상) == true || c.Payload.AbnormalUsageList?.Contains(AbnormalUsedType.ZERO_USE) == true)
                                                    .Select(i => new MarkerAnnotation()
                                                    {
                                                        X1 = i.Payload.MeteringDateTime,
                                                        Y1 = i.Payload.MeteringPattern ?? 0,
                                                        Note = i.Payload.AbnormalUsageListString,
                                                    });

                // FindResource throws when a key is missing, and the cast throws for a brush that
                // is not a SolidColorBrush. Either failure lands in the catch and leaves the chart
                // with no series.
                var recieColor = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                var meterColor = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
                // Legend 그리기
                parentGraph.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "일단위 사용량", recieColor, false));
                // Four legend entries are added, including the Saturday and Sunday brushes, while
                // only the usage and pattern series are inserted below.
                parentGraph.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "일단위 사용량(토요일)", (Brush)App.Current.FindResource("SaturdayNormalBackgroundBrush"), false));
                parentGraph.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "일단위 사용량(일요일)", (Brush)App.Current.FindResource("SundayNormalBackgroundBrush"), false));
                parentGraph.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "사용량패턴", meterColor, false));
                // Data 그리기
                parentGraph.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, date, /* values */ usage, /* labels */ toolTipData,
                    ChartGraphType.Line, /* strokeBrush: */ recieColor, /* strokeColor: */ recieColor.Color, /*legend: */ "사용량");

                // Both series share the same date and tooltip sequences, so the i-th usage,
                // pattern and tooltip all belong to the same row.
                parentGraph.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, date, /* values */ pattern, /* labels */ toolTipData,
                    ChartGraphType.Line, /* strokeBrush: */ meterColor, /* strokeColor: */ meterColor.Color, /*legend: */ "사용량 패턴");

                // 미검침/무사용 Annotation 데이터
                parentGraph.InsertAnnotaionData(abnormalType1);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }

            return parentGraph;
        }
        #endregion

        #region [RunCompleted,ItemsLoaded]

        private void RunCompleted(Object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var result = e.RunResult;
            // A successful run does nothing here. On failure, the reason is copied to a local and
            // shown through BeginInvoke, since QueryAsync executes the page command from a
            // thread-pool task.
            if (!result.IsSuccess)
            {
                string errLog = result.Reason;

                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }
        }

        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {this.SuyonggaMeteringResultItemListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (this.SuyonggaMeteringResultItemListVM != null)
            {
                var totalCount = this.SuyonggaMeteringResultItemListVM.Items.Count();
                // Keeps LastPageQueryParam matched to the page the grid actually loaded, including
                // pages the grid requested itself.
                if (this.SuyonggaMeteringResultItemListVM.PageQueryDelegateParameter != null)
                {
                    // 조회 조건을 마지막 조회 조건에 셋팅함
                    LastPageQueryParam = this.SuyonggaMeteringResultItemListVM.PageQueryDelegateParameter;
                }

                if (!this.SuyonggaMeteringResultItemListVM.Items.IsNullOrEmpty())
                {
                    // Each row overwrites PatternValidRange, so the value left is the last row's,
                    // or null when that row has no payload.
                    foreach (var item in this.SuyonggaMeteringResultItemListVM.Items)
                    {
                        this.PatternValidRange = item.Payload?.PatternValidRange;
                    }
                    // A new chart is built from all loaded rows and replaces the old one, and the
                    // axis-click handler is attached to the new instance. A load that returns no
                    // rows keeps the previous chart.
                    UsageTrendByDayChartVM = SeriesDayChartInit(this.SuyonggaMeteringResultItemListVM.Items); //이상사용량 상단차트
                    UsageTrendByDayChartVM.YaxisVisibleRangeInitialize();//차트 그린 다음 y축 범위 초기화
                    UsageTrendByDayChartVM.ChartAxisClicked += OnChartAxisClicked;
                }

                // The status text shows the row count followed by an AttachedData marker that is
                // empty when no data is attached. For example, eight rows with no attached data
                // give a count of 8 and an empty tail.
                this.SuyonggaMeteringResultItemListVM.PaginationInfo = $"신규 데이터 로드: {totalCount}항목 / {(this.SuyonggaMeteringResultItemListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// Only logs the view's count and the sizes of the change. It does nothing when the
        /// collection view has not been created yet.
        /// </summary>
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var collectoinView = SuyonggaMeteringResultItemListVM.ItemCollectionView;
            if (collectoinView is not null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectoinView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        // 조회 결과 Collection에서 아이템 선택 이벤트 처리
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {this.SuyonggaMeteringResultItemListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Only the first changed row is used, and an empty change leaves both the selection
            // and the status text as they were. The status text is the row's yyyy-MM-dd date, a
            // slash and the display name of MeteringStatusByDay; MeteringDateTime must be present.
            var selectedRow = e.Items.FirstOrDefault();
            if (selectedRow is not null)
            {
                this.SuyonggaMeteringResultItemListVM.PaginationInfo = $"{selectedRow.Payload.MeteringDateTime.Value.ToString("yyyy-MM-dd")}/{selectedRow.Payload.MeteringStatusByDay.GetDisplayAttributeInfo(DisplayAttrType.NAME)}";

                this.SelectedSuyonggaMeteringResultItem = selectedRow.Payload;
            }
        }

        private void ItemCheckedChanged(object sender, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            // The status text lists the dates of every checked row in yyyy-MM-dd form, combined by
            // AggregatedPrint with a comma separator and the 항목 suffix.
            this.SuyonggaMeteringResultItemListVM.PaginationInfo = this.SuyonggaMeteringResultItemListVM.CheckedItems.Select(i => i.Payload.MeteringDateTime.Value.ToString("yyyy-MM-dd")).AggregatedPrint(false, ",", 1, "항목");
        }

        private void SelectedCellCollectionChanged(Object sender, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {this.SuyonggaMeteringResultItemListVM.SelectionMode} / {this.SuyonggaMeteringResultItemListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string displanName = null;
            SelectableItemViewModel<MeteringResultItemDtoViewModel> rowItem = null;


            // Reads the grid's current cell rather than the cells carried by the event. An invalid
            // current cell leaves rowItem null.
            var cell = SuyonggaMeteringResultItemListVM.CurrentCell;
            if (cell.IsValid is true)
            {
                var column = cell.Column;
                rowItem = cell.Item as SelectableItemViewModel<MeteringResultItemDtoViewModel>;

                isFrozen = column.IsFrozen;
                displayIndex = column.DisplayIndex;
                displanName = column.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }

            // The current cell drives SelectedSuyonggaMeteringResultItem only in Cell selection
            // mode, where an invalid cell clears it to null. In row modes, ItemSelectionChanged
            // sets it instead.
            if (this.SuyonggaMeteringResultItemListVM.SelectionUnit == System.Windows.Controls.DataGridSelectionUnit.Cell)
            {
                SelectedSuyonggaMeteringResultItem = rowItem?.Payload;
            }
            if ( !SuyonggaMeteringResultItemListVM.IsUseChartTrigger )
            {
                SuyonggaMeteringResultItemListVM.IsUseChartTrigger = false;
            }
        }

        private void CellDoubleClick(Object sender, ItemsControlViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellDoubleClickEventArgs e)
        {

            LogUtil.AddLog($"CellDoubleClick / {this.SuyonggaMeteringResultItemListVM.SelectionMode} / {this.SuyonggaMeteringResultItemListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Only logs the double-clicked cell and row; nothing else happens. The first cell is
            // used without a null check, so the event is expected to carry at least one cell.
            var rowItem = e.RowItem;
            var cell = e.Cells.FirstOrDefault();

            var column = cell.Column;

            var isFrozen = column.IsFrozen;
            var displayIndex = column.DisplayIndex;
            var displanName = column.Header?.ToString() ?? "TemplateCol";

            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");

            if (rowItem != null)
            {
                LogUtil.AddLog("Selected RowItem By DoubleClick:  SuyName=" + rowItem?.MeteringDateTime.Value.ToString("yyyy-MM-dd"));
            }
        }

        #endregion

        #region [SubPanel,SciChart]
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
        }

        private void OnChartAxisClicked(object s, ChartAxisClickEventArgs e)
        {
            // The chart-trigger flag is raised before the selection changes, marking the coming
            // selection as driven by the chart for any code that reads IsUseChartTrigger.
            SuyonggaMeteringResultItemListVM.IsUseChartTrigger = true;

            // A row matches only when its MeteringDateTime equals the clicked X value exactly.
            // When no row matches, the selection stays as it was.
            var targetItem = SuyonggaMeteringResultItemListVM.Items.Where(c => c.Payload.MeteringDateTime == e.XaxisDateTime).FirstOrDefault();
            if (targetItem != null)
            {
                SuyonggaMeteringResultItemListVM.SelectedItem = targetItem;
            }
        }
        #endregion
    }
}
