/*
 * This view model backs a dialog that queries communication-status figures for a date period,
 * grouped by ISP type, shows the returned rows and exports them to a multi-sheet Excel file. The
 * constructor builds a query filter that defaults to the 93 days ending yesterday and hands it
 * this view model's query and export commands. LoadAsync and the query command both end in
 * QueryAsync. QueryAsync fetches data through MainVM inside the parent's progress overlay and, on
 * success, replaces the whole result view model. Errors are gathered in LogStr, logged and shown
 * in an alert, and the finally block resets LogStr and IsBusy. Export reads whatever result view
 * model and filter dates are current when it runs.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using SciChart.Charting.Visuals.RenderableSeries;

namespace NorveVio
{
    public class AnalysisByCommunicationStatusPeriodByIspTypeViewModel : DialogViewModel
    {
        /// <summary>
        /// Backing field for QueryFilterVM. SetProperty raises change notification, so a replaced
        /// filter is picked up by bindings.
        /// </summary>
        private QueryFilterViewModel _queryFilterVM;

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        /// <summary>
        /// Holds the displayed result. QueryAsync swaps this whole object rather than editing it,
        /// so bindings rely on the notification from SetProperty.
        /// </summary>
        private AnalysisByCommunicationStatusPeriodByIspTypeDtoViewModel _analysisByCommStatusPeriodByIspTypeDtoVM;

        public AnalysisByCommunicationStatusPeriodByIspTypeDtoViewModel AnalysisByCommStatusPeriodByIspTypeDtoVM
        {
            get => _analysisByCommStatusPeriodByIspTypeDtoVM;
            set => SetProperty(ref _analysisByCommStatusPeriodByIspTypeDtoVM, value);
        }

        private bool _isCommDetailViewChecked = false;

        public bool IsCommDetailViewChecked
        {
            get => _isCommDetailViewChecked;
            set => SetProperty(ref _isCommDetailViewChecked, value);
        }

        public AnalysisByCommunicationStatusPeriodByIspTypeViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "통신현황 기간별분석 - 통신타입별 VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // Starts as an empty result object, so export and bindings have something to read
            // before the first query.
            AnalysisByCommStatusPeriodByIspTypeDtoVM = new AnalysisByCommunicationStatusPeriodByIspTypeDtoViewModel(this);

            if (QueryFilterVM == null)
            {
                QueryFilterVM = new QueryFilterViewModel(this);
                // Worked range: today is midnight of day 0, StartDate is midnight of day -93 and
                // EndDate is the end of day -1. That covers the 93 days -93 through -1.
                // DayRangeMax caps later picks at that span.
                var today = DateTime.Now.StartOfDay();
                var daysrange = 93;
                QueryFilterByCommunicationStatusPeriodDtoViewModel filterItemDto = new(this)
                {
                    DayRangeMax = daysrange,
                    StartDate = today - TimeSpan.FromDays(daysrange),
                    EndDate = today.AddDays(-1).EndOfDay(),
                    DateTimeRangeEnd = today.AddDays(-1).EndOfDay(), // 날짜 Picker에서 사용.
                    DateTitle = Res.common_RegisterStartEndDate,
                    QueryFilterGroupTitle = Res.common_QueryFilter,
                };
                QueryFilterVM.QueryFilterItems.Add(filterItemDto);
                QueryFilterVM.CurrentQueryFilterItem = filterItemDto;
                QueryFilterVM.HasMoreFilters = false;
                // Reading these properties creates the lazily built commands, so the filter
                // panel's buttons run this view model's handlers.
                QueryFilterVM.QueryCommand = QueryCommand;
                QueryFilterVM.ExcelExportCommand = ExcelExportCommand;

            }
        }

        #region
        private RelayCommand<object> _excelExportCommand;
        public ICommand ExcelExportCommand
        {
            // Created once on first read. CanExcelExport always returns true, so the command is
            // always enabled.
            get => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
        }

        private bool CanExcelExport(object obj)
        {
            return true;
        }


        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) return;

                // An empty result stops the export with a toast before any save dialog opens.
                if (AnalysisByCommStatusPeriodByIspTypeDtoVM?.CommunicationStatusPeriodRowData.Count() == 0)
                {
                    (ParentViewModel as IOverlay).ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"엑셀 내보내기: obj={obj}");

                // 엑셀저장
                var filepath = UtilExcel.OpenExcelSaveDialog($"통신현황기간별분석_통신타입별");
                // A cancelled save dialog gives an empty path, and the export ends without a
                // message.
                if (string.IsNullOrEmpty(filepath)) return;

                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                    Dictionary<string, DataTable> sheetdic = new();
                    // Each name becomes one worksheet and a dictionary key. The same name is also
                    // passed to FixColumnAdd, which fills the columns for that sheet.
                    var sheettype = new List<string> { "수신율", "검침율", "통신율", "운영수량" };
                    // Builds the tables on a thread-pool thread, so the progress overlay stays
                    // responsive. Every sheet gets one row per result row.
                    await Task.Run(() =>
                    {
                        foreach (string type in sheettype)
                        {
                            var exceldtos = new List<Dictionary<string, string>>();
                            foreach (var data in AnalysisByCommStatusPeriodByIspTypeDtoVM.CommunicationStatusPeriodRowData)
                            {
                                var exceldto = new Dictionary<string, string>();
                                ExcelConvertManager.FixColumnAdd(MenuType.통신현황기간별분석_통신타입별, AnalysisByCommStatusPeriodByIspTypeDtoVM.TrendType, exceldto, data, type);
                                exceldtos.Add(exceldto);
                            }
                            // Each dictionary produced by FixColumnAdd becomes one row of the
                            // table.
                            DataTable dt = UtilExcel.ConvertToDataTable(exceldtos);
                            sheetdic.Add(type, dt);
                        }
                    });

                    // Header info for the workbook: the result's TrendType and the period as
                    // start-end in yyyy-MM-dd. The dates come from the current filter item at
                    // export time and are not stored with the result.
                    Dictionary<string, string> dicinfo = new();
                    dicinfo.Add("조회타입", $"{AnalysisByCommStatusPeriodByIspTypeDtoVM.TrendType}");
                    dicinfo.Add("조회기간", $"{QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd")}-{QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd")}");
                    UtilExcel.PagingExcelExport(filepath, "통신현황기간별분석_통신타입별", dicinfo, sheetdic);

                    progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                });

            }
            catch (Exception ex)
            {
                // Failures from the dialog, conversion or file writing are only logged; the user
                // sees no alert.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region 조회
        private RelayCommand<object> _queryCommand;

        public ICommand QueryCommand
        {
            get => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
        }

        public bool CanQuery(object obj)
        {
            return true;
        }

        /// <summary>
        /// async void fits the RelayCommand handler signature. QueryAsync catches its own
        /// exceptions, so none escape here.
        /// </summary>
        public async void OnQuery(object obj)
        {
            await QueryAsync(QueryFilterVM.CurrentQueryFilterItem);
        }

        private RelayCommand<object> _selectionChangedCommand;
        public ICommand SelectionChangedCommand
        {
            get => _selectionChangedCommand ??= new RelayCommand<object>(OnSelectionChanged);
        }

        /// <summary>
        /// Logs the row object the view passes when the grid selection changes.
        /// </summary>
        private async void OnSelectionChanged(object obj)
        {
            try
            {
                LogUtil.AddLog($"Row 선택: obj={obj}");
                var selectitem = obj as CommunicationStatusPeriodRowData;

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region 추가 기능 개체
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            // Base handling runs first. Then the manual opens as a web menu at ManualLinkUrl.
            base.OnManualView(obj);
            // 매뉴얼 요청.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }
        #endregion

        #region 초기화 영역

        // 초기화 순서 보장 - 1. 생성자 > 2. InitMessaging > 3. InitiaizeVM > 4. LoadAsync
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        // ReLoadAsync 를 통해서 조회
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base load runs first, and then a query always follows.
            await base.LoadAsync(loadParam, caller);

            // When the load parameter is a filter DTO, the current filter item is reset, not the
            // parameter itself. Example: the range becomes midnight seven days ago through the end
            // of today, which covers days -7 to 0, eight calendar days. Otherwise the query uses
            // the filter as it stands, at first the 93-day default from the constructor.
            if(loadParam is QueryFilterByCommunicationStatusPeriodDtoViewModel)
            {
                QueryFilterVM.CurrentQueryFilterItem.StartDate = DateTime.Today.AddDays(-7);
                QueryFilterVM.CurrentQueryFilterItem.EndDate = DateTime.Today.EndOfDay();
                await QueryAsync(QueryFilterVM.CurrentQueryFilterItem);
            }
            else
            {
                await QueryAsync(QueryFilterVM.CurrentQueryFilterItem);
            }


        }


        // ReLoadAsync 를 통해서 조회
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // With no argument, the stored LoadParam is passed on, so a reload repeats the last
            // load.
            await base.ReLoadAsync(loadParam ?? LoadParam, caller);
        }

        // 화면 메시지 사용시 
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // The messaging service is assigned after the base initialisation.
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            base.Destroyed();
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        #endregion


        #region 조회 Task
        /// <summary>
        /// Only a QueryFilterByCommunicationStatusPeriodDtoViewModel starts a query. Any other
        /// argument, including null, skips the data call.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            string errorLog = null;
            string errorLog2 = null;
            try
            {
                var queryParam = loadParam as QueryFilterByCommunicationStatusPeriodDtoViewModel;
                if (queryParam != null)
                {
                    // The query runs inside the parent's progress overlay with the querying
                    // caption. The parent must implement IOverlay.
                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"통신현황 기간별분석");           //부모 로딩창 텍스트용

                        var data1 = await MainVM.DataQueryAnalysisByCommunicationStatusPeriodByIspType(queryParam, false);
                        var result = data1.QueryResult;
                        #region 조회결과
                        if (result.IsSuccess)
                        {
                            // On success the new result object replaces the old one wholesale.
                            AnalysisByCommStatusPeriodByIspTypeDtoVM = data1.ResultData;
                            // The flag is inverted rather than set, so its value differs after
                            // every successful query for anything that watches it.
                            AnalysisByCommStatusPeriodByIspTypeDtoVM.DynamicColumnNoti = !AnalysisByCommStatusPeriodByIspTypeDtoVM.DynamicColumnNoti;
                            if(AnalysisByCommStatusPeriodByIspTypeDtoVM.CommunicationStatusPeriodRowData.IsNullOrEmpty() == false)
                            {
                                // Pre-selects the first row when rows came back; an empty result
                                // leaves the selection untouched.
                                AnalysisByCommStatusPeriodByIspTypeDtoVM.SelectedItem = AnalysisByCommStatusPeriodByIspTypeDtoVM.CommunicationStatusPeriodRowData.First();
                            }
                        }
                        else
                        {
                            // The failure message starts from the call's ErrorLog and adds the
                            // result code, the displayed error code and the reason. When ErrorLog
                            // is blank, the message starts with a line break.
                            errorLog = data1.ErrorLog;
                            if(string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                            else
                            {
                                errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                            
                        }
                        #endregion

                        // 결과가 있으면 안내메시지 표시
                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            // LogStr is overwritten only when this run produced an error text.
                            LogStr = errorLog ?? "";
                        }
                        // errorLog2 is appended after a line break when LogStr has text; otherwise
                        // LogStr becomes errorLog2 or empty.
                        if (!string.IsNullOrWhiteSpace(LogStr))
                        {
                            LogStr = LogStr + "\r\n" + errorLog2;
                        }
                        else
                        {
                            LogStr = errorLog2 ?? "";
                        }
                        // LogStr is cleared after the alert, so the check after the overlay does
                        // not log or alert the same text again.
                        if (!string.IsNullOrWhiteSpace(LogStr))
                        {
                            LogUtil.AddLog(LogStr, LogType.ERROR);
                            DialogManager.Alert(Overlay, LogStr);
                            LogStr = "";
                        }

                        progress?.Report(Res.common_End ?? "");       //부모 로딩창 텍스트용
                    
                    }, Res.common_OnQuery);
                }
                else
                {
                    // errorLog is still null on this path, so this branch sets LogStr to empty.
                    if(string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogStr = errorLog ?? "";
                    }
                    else
                    {
                        LogStr = LogStr + "\r\n---------------\r\n" + errorLog;
                    }
                }

                // Alerts about any text left in LogStr once the overlay work is done.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged only. IsBusy is cleared so the view does not stay busy.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // Runs on every path: clears LogStr for the next query and resets IsBusy.
                LogStr = "";
                IsBusy = false;
            }
        }
        #endregion
    }
}
