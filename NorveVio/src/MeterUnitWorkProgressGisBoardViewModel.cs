/*
 * Builds and drives a GIS board of meter-unit work progress: a query filter panel, a map and a
 * result view model. A query reads the single filter entry, fetches board data through the main
 * view model, puts the result's install-progress markers on the map, and starts a five-minute
 * timer that repeats the same query. Manual queries, trend requests and marker-driven requery stop
 * that timer first, and only a successful query starts it again. Map events either narrow the
 * filter and requery or open a per-worker status screen. Disposal unhooks the map event, stops the
 * timer and releases the filter and map.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using Microsoft.VisualBasic.Logging;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using Timer = System.Timers.Timer;


namespace NorveVio
{
    // 작업진행 GIS상황판
    public class MeterUnitWorkProgressGisBoardViewModel : DialogViewModel
    {
        #region Constructor
        /// <summary>
        /// Builds the filter, map and result view models in this order, because the filter and the
        /// map are used by every later query and event handler.
        /// </summary>
        public MeterUnitWorkProgressGisBoardViewModel(ViewModelBase parentViewModel = null!) : base(parentViewModel)
        {
            WhoAmI = $"계량기 작업진행 GIS상황판 VM";

            // 타이틀
            TitleText = MenuType.계량기작업진행GIS상황판.GetDisplayAttributeInfo();
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // Gives the screen an empty result object before the first query replaces it.
            MeterUnitWorkProgressGisBoardDtoVM = new MeterUnitWorkProgressGisBoardDtoViewModel(this);

            QueryFilterVM = new QueryFilterViewModel(this);

            // Only one filter entry is ever added, so every later QueryFilterItems.First() call
            // gets this instance.
            QueryFilterByMeterUnitWorkProgressGisBoardViewModel queryfilter = new QueryFilterByMeterUnitWorkProgressGisBoardViewModel(this) { MainVM = MainVM };
            QueryFilterVM.QueryFilterItems.Add(queryfilter);
            QueryFilterVM.CurrentQueryFilterItem = queryfilter;
            // Wiring the filter panel's query action to QueryCommand makes its query button run
            // OnQuery.
            QueryFilterVM.QueryCommand = QueryCommand;
            QueryFilterVM.HasMoreFilters = false;

            MapVM = new QuarelixMapViewModel(this, MainVM.CustomerSite, "");
            // Sets the map up with no base function and the remote-unit work-board legend, the
            // mode in which it raises InstallProgressMarkerFilterChanged.
            MapVM.MapFunctionInit(MapBaseFunction.None, MapLayerLegendType.REMOTEUNIT_WORK_BOARD, false);

            //이벤트 핸들러 등록
            WeakEventManager<QuarelixMapViewModel, InstallProgressMarkerFilterChangedEventArgs>.AddHandler(
             MapVM, nameof(QuarelixMapViewModel.InstallProgressMarkerFilterChanged), InstallProgressMarkerFilterChanged);
        }
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// Opens the user manual page through the overlay after the base handling.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // 메뉴 유저 메뉴얼 문서
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }
        #endregion


        #region vairable member

        private QueryFilterViewModel _queryFilterVM;
        private QuarelixMapViewModel _mapVM;
        private MeterUnitWorkProgressGisBoardDtoViewModel _meterUnitWorkProgressGisBoardDtoVM;

        /// <summary>
        /// Auto-refresh timer; null whenever no refresh is scheduled, which StartTimer and
        /// StopTimer use as their on/off flag.
        /// </summary>
        private Timer _timer;

        #endregion

        #region Property

        // 메인 ViewModel
        public ViewModelMain MainVM { get; init; }

        // 사용자 정보
        public UserItemInfo UserInfo { get; set; }

        // 조회필터 ViewModel
        public QueryFilterViewModel QueryFilterVM
        {
            get { return _queryFilterVM; }
            set { SetProperty(ref _queryFilterVM, value); }
        }

        // 맵 ViewModel
        public QuarelixMapViewModel MapVM
        {
            get { return _mapVM; }
            set { SetProperty(ref _mapVM, value); }
        }

        // 계량기 작업진행 GIS상황판 데이터 ViewModel
        public MeterUnitWorkProgressGisBoardDtoViewModel MeterUnitWorkProgressGisBoardDtoVM
        {
            get { return _meterUnitWorkProgressGisBoardDtoVM; }
            set { SetProperty(ref _meterUnitWorkProgressGisBoardDtoVM, value); }
        }
        #endregion

        #region COMMAND

        private RelayCommand<object>? _queryCommand;
        private RelayCommand<object>? _workProgressTrend;


        // 조회 커맨드
        public ICommand QueryCommand
        {
            get
            {
                // Created lazily once, so the filter panel and the view share one command
                // instance.
                _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
                return _queryCommand;
            }
        }

        // 작업진행 상황판 드랜드 보기 커맨드
        public ICommand WorkProgressTrendCommand
        {
            get
            {
                _workProgressTrend ??= new RelayCommand<object>(OnWorkProgressTrend, CanWorkProgressTrend);
                return _workProgressTrend;
            }
        }

        private bool CanQuery(object obj)
        {
            return true;
        }

        // 조회
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                {
                    return;
                }

                // Stopping the refresh first keeps an old timer from requerying while the new
                // query runs. It also means that an incomplete filter, which returns below, leaves
                // auto-refresh off.
                StopTimer();

                LogUtil.AddLog($"조회: obj={obj}");

                var queryfilter = QueryFilterVM.QueryFilterItems.First() as QueryFilterByMeterUnitWorkProgressGisBoardViewModel;

                // Both a target project and a company must be chosen; without them the query is
                // skipped silently.
                if (queryfilter?.SelectedTargetProject == null
                    || queryfilter?.SelectedCompany == null)
                {
                    return;
                }

                await QueryAsync(queryfilter);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

            }
        }

        private bool CanWorkProgressTrend(object obj)
        {
            return true;
        }
        /// <summary>
        /// Stops auto-refresh and opens the trend screen, passing the live filter object, so the
        /// trend view starts from the same selections.
        /// </summary>
        private async void OnWorkProgressTrend(object obj)
        {
            try
            {
                if (!CanWorkProgressTrend(obj))
                {
                    return;
                }

                StopTimer();

                LogUtil.AddLog($"작업진행 드랜드: obj={obj}");

                var queryfilter = QueryFilterVM.QueryFilterItems.First() as QueryFilterByMeterUnitWorkProgressGisBoardViewModel;

                if (queryfilter != null)
                {
                    await Overlay.RequestMenu(
                        MenuType.계량기작업진행트랜드,
                        loadParam: queryfilter);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

            }
        }
        #endregion COMMAND
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// After base loading, queries at once if the filter already has a project and company;
        /// otherwise the screen waits for a manual query.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);



            var queryfilter = QueryFilterVM.QueryFilterItems.First() as QueryFilterByMeterUnitWorkProgressGisBoardViewModel;
            if (queryfilter?.SelectedTargetProject == null
               || queryfilter?.SelectedCompany == null)
            {
                return;
            }
            await QueryAsync(queryfilter);
        }

        /// <summary>
        /// Reloads with the stored LoadParam instead of the loadParam argument, so the previous
        /// query conditions are reused.
        /// </summary>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // 이전 조회조건으로 재조회
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void Destroyed()
        {
            // Releases this view model's resources before the base teardown runs.
            Dispose();

            base.Destroyed();
        }



        /// <summary>
        /// The disposedValue guard makes repeated calls harmless. Only on disposing does it remove
        /// the map handler, stop the timer, and dispose and clear the filter and map view models.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Event 해제
                    WeakEventManager<QuarelixMapViewModel, InstallProgressMarkerFilterChangedEventArgs>.RemoveHandler(
                    MapVM, nameof(QuarelixMapViewModel.InstallProgressMarkerFilterChanged), InstallProgressMarkerFilterChanged);

                    // 타이머 종료
                    StopTimer();

                    if (QueryFilterVM != null)
                    {
                        QueryFilterVM.Dispose();
                        QueryFilterVM = null;
                    }

                    MapVM?.Dispose();
                    MapVM = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fetches and shows board data for a filter. The work runs inside
        /// RunActionInProgressAsync, which shows progress text; errors collect in LogStr and appear
        /// in one alert at the end. The finally block always clears LogStr and IsBusy, so each call
        /// starts with an empty error log.
        /// </summary>
        public async Task QueryAsync(object? loadParam)
        {
            try
            {

                DataQueryResult<MeterUnitWorkProgressGisBoardDtoViewModel> queryResult;
                string errorLog;

                // Only the GIS-board filter type is accepted. Any other object, including null,
                // becomes a type-mismatch message in LogStr.
                if (loadParam is QueryFilterByMeterUnitWorkProgressGisBoardViewModel queryParam)
                {
                    // Reset before the run so that only errors from this call are appended to
                    // LogStr afterwards.
                    errorLog = null;

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        // 미터인포에 조회요청하여 그 기록이 미터유닛 자산 정보 쿼리결과가 있으면
                        // 그 정보를 화면에 표시

                        progress?.Report($"계량기 작업진행 GIS상황판");

                        queryResult = await MainVM.DataQueryMeterUnitWorkProgressGisBoard(queryParam);
                        var queryfilter = queryResult.QueryResult;

                        if (queryfilter.IsSuccess)
                        {
                            MeterUnitWorkProgressGisBoardDtoVM = queryResult.ResultData;

                            // The dummy entry in the worker list means "all workers", so the
                            // result is flagged as covering all workers exactly when that entry is
                            // selected.
                            if (queryParam.SelectedMeterUnitWorker.IsDummy)
                            {
                                MeterUnitWorkProgressGisBoardDtoVM.IsAllWorkerSelect = true;
                            }
                            else
                            {
                                MeterUnitWorkProgressGisBoardDtoVM.IsAllWorkerSelect = false;
                            }

                            // Replaces the map's install-progress markers with the ones from the
                            // new result.
                            MapVM.RmUnitInstallProcessMarkerInit(MeterUnitWorkProgressGisBoardDtoVM.InstallProgressMarkerInfo);

                            // Creates the refresh timer only if none exists, so timer-driven
                            // queries that succeed do not stack extra timers.
                            StartTimer();

                        }
                        else
                        {
                            // On failure, the result code, error code and reason are appended to
                            // the server's error text, which is added to LogStr after the run.
                            errorLog = queryResult.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {queryfilter.ResultCode}({Res.common_ErrorCode}: {queryfilter.ResultErrorCodeDisplay})\r\n- {queryfilter.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryfilter.ResultCode}({Res.common_ErrorCode}: {queryfilter.ResultErrorCodeDisplay})\r\n- {queryfilter.Reason}";
                            }
                        }
                        // Leaves only the lambda; the errorLog check after the run still executes.
                        return;
                    }, Res.common_OnQuery);

                    if (!string.IsNullOrWhiteSpace(errorLog))
                        LogStr = string.IsNullOrWhiteSpace(LogStr) ? errorLog : $"{LogStr}\r\n---------------\r\n{errorLog}";
                }
                else
                {
                    string str = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = str ?? "";
                    }
                    else
                    {
                        LogStr += $"\r\n---------------\r\n" + str;
                    }
                }

                // Any text in LogStr, from a server failure or a type mismatch, is logged as an
                // error and shown in an alert before being cleared.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }

                return;
            }

            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // The finally block below clears IsBusy again, so it is reset on every path.
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Schedules the repeating refresh, but only when no timer exists and the filter has a
        /// project and company.
        /// </summary>
        private void StartTimer()
        {
            try
            {
                if (_timer == null)
                {
                    var queryfilter = QueryFilterVM.QueryFilterItems.First() as QueryFilterByMeterUnitWorkProgressGisBoardViewModel;

                    if (queryfilter?.SelectedTargetProject == null
                        || queryfilter?.SelectedCompany == null)
                    {
                        return;
                    }

                    _timer =
                        new Timer(300 * 1000);
                    // The handler captures this filter instance and runs QueryAsync on a
                    // thread-pool task; later edits to the same filter object are seen by each
                    // tick.
                    _timer.Elapsed += async (sender, e) => await Task.Run(() => QueryAsync(queryfilter));
                    // AutoReset keeps the timer firing every interval until StopTimer disposes it.
                    _timer.AutoReset = true;
                    _timer.Start();
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private void StopTimer()
        {
            try
            {
                // Stop, Dispose and then null, so the next StartTimer call builds a fresh timer.
                if (_timer != null)
                {
                    _timer.Stop();
                    _timer.Dispose();
                    _timer = null;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Handles map marker events. A non-detail event changes the query period, and possibly the
        /// worker, then requeries. A detail event opens the per-worker status screen with the
        /// current filter.
        /// </summary>
        private async void InstallProgressMarkerFilterChanged(object? sender, InstallProgressMarkerFilterChangedEventArgs e)
        {
            var queryfilter = QueryFilterVM.QueryFilterItems.First() as QueryFilterByMeterUnitWorkProgressGisBoardViewModel;

            if (!e.IsDatailPopup) //조회요인변경
            {
                try 
                { 
                    // With "all workers" selected, the event's worker id picks a real worker from
                    // the list. If no non-dummy worker has that UserSeqId, nothing changes and no
                    // query runs.
                    if (queryfilter.SelectedMeterUnitWorker.IsDummy)
                    {
                        var workerinfo = queryfilter.MeterUnitWorkerList
                            .Where(c => !c.IsDummy)
                            .Where(c => c.Payload.UserSeqId == e.WorkerSeqID)
                            .FirstOrDefault();

                        if (workerinfo != null)
                        {
                            queryfilter.SelectedMeterUnitWorker = workerinfo;
                            queryfilter.StartDate = e.StartDate;
                            queryfilter.EndDate = e.EndDate;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        // With a single worker already chosen, only the date range from the event
                        // is applied.
                        queryfilter.StartDate = e.StartDate;
                        queryfilter.EndDate = e.EndDate;
                    }

                    // Calls the command handler directly, passing the filter, so the timer is
                    // stopped and the usual project and company check applies.
                    OnQuery(queryfilter);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                }

            }
            else
            {
                // Opens the per-worker status screen, passing the shared filter object as its load
                // parameter.
                await Overlay.RequestMenu(MenuType.계량기작업자별작업현황조회, loadParam: queryfilter);
            }
        }
    }

}
