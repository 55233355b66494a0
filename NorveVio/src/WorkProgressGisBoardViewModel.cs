/*
 * Drives a dialog that queries work progress for a chosen project and company, shows the result as
 * install-progress markers on a map, and re-runs the same query every five minutes. The filter's
 * query command, the load path and the map's marker filter events all lead into QueryAsync. On
 * success, QueryAsync stores the returned DTO, rebuilds the map markers and starts the refresh
 * timer. Failure text gathers in the inherited LogStr, is logged and alerted, then cleared. A
 * reload message aimed at this board's menu type triggers a reload, and Dispose detaches the map
 * handler, stops the timer and disposes the child view models.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Text.Json;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using DateTime = System.DateTime;

namespace NorveVio;

public class WorkProgressGisBoardViewModel : DialogViewModel
{

    /// <summary>
    /// Periodic refresh timer; null whenever no refresh is scheduled, which is how StartTimer and
    /// StopTimer tell whether one exists.
    /// </summary>
    private System.Timers.Timer _timer;

    #region [Constructor Region] =====================================================================================   

    public WorkProgressGisBoardViewModel(ViewModelBase parentViewModel = null)
        : base(parentViewModel)
    {
        WhoAmI = "단말기 작업진행 GIS상황판 VM";

        MainVM = ViewModelMain.Instance;

        UserInfo = MainVM.AppConfig.UserInfo;

        WorkProgressGisBoardDtoVM = new WorkProgressGisBoardDtoViewModel(this);

        // 쿼리필터 생성
        QueryFilterVM = new QueryFilterViewModel(this);
        // The filter holds exactly one item of this type, and the command handlers rely on that by
        // reading QueryFilterItems.First() and casting it.
        var queryFilterModel = new QueryFilterByWorkProgressGisBoardViewModel(this);
        QueryFilterVM.QueryFilterItems.Add(queryFilterModel);
        QueryFilterVM.CurrentQueryFilterItem = queryFilterModel;
        // Routes the filter panel's query button to OnQuery on this view model.
        QueryFilterVM.QueryCommand = this.QueryCommand;
        QueryFilterVM.HasMoreFilters = false;
        MapVM = new QuarelixMapViewModel(this, MainVM.CustomerSite, "");
        MapVM.MapFunctionInit(MapBaseFunction.All, MapLayerLegendType.INSTALLSTATUS);

        // The weak subscription keeps the map view model from holding this dialog alive; Dispose
        // removes it explicitly as well.
        WeakEventManager<QuarelixMapViewModel, InstallProgressMarkerFilterChangedEventArgs>.AddHandler(
            MapVM,
            "InstallProgressMarkerFilterChanged",
            InstallProgressMarkerFilterChanged);
    }
    #endregion

    #region [Properties Region] =======================================================

    /// <summary>
    /// 공용 메인 뷰모델
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// 사용자 정보
    /// </summary>
    public UserItemInfo UserInfo { get; set; }

    private QueryFilterViewModel _queryFilterVM;
    /// <summary>
    /// 쿼리필터 뷰모델
    /// </summary>
    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }

    private QuarelixMapViewModel _mapVM;
    /// <summary>
    /// 지도 뷰모델
    /// </summary>
    public QuarelixMapViewModel MapVM
    {
        get => _mapVM;
        set => SetProperty(ref _mapVM, value);
    }

    private WorkProgressGisBoardDtoViewModel _workProgressGisBoardDtoVM;
    /// <summary>
    /// 작업진행 GIS 상황판 조회 결과
    /// </summary>
    public WorkProgressGisBoardDtoViewModel WorkProgressGisBoardDtoVM
    {
        get => _workProgressGisBoardDtoVM;
        set => SetProperty(ref _workProgressGisBoardDtoVM, value);
    }

    private RelayCommand<object> _queryCommand;
    /// <summary>
    /// 쿼리 명령 
    /// </summary>
    public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);

    private RelayCommand<object> _workProgressTrend;
    /// <summary>
    /// 작업진행 트렌드 명령
    /// </summary>
    public ICommand WorkProgressTrendCommand => _workProgressTrend ??= new RelayCommand<object>(OnWorkProgressTrend, CanWorkProgressTrend);
    #endregion

    #region [Command Implements Region] ==============================================================================
    public override bool CanManualView(object obj)
    {
        return base.CanManualView(obj);
    }

    public override void OnManualView(object obj)
    {
        base.OnManualView(obj);
        // Opens the manual page in the web manual menu after the base handling.
        Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
    }

    #region [OnQueryFilter Region] ================
    private bool CanQuery(object obj) => true;

    /// <summary>
    /// Declared async void because it is a command callback; every exception is caught and logged
    /// so none escapes to the dispatcher.
    /// </summary>
    private async void OnQuery(object obj)
    {
        try
        {
            if (!CanQuery(obj)) { return; }

            // Stops any running refresh so a user query replaces it; QueryAsync starts a fresh
            // timer on success.
            StopTimer();

            LogUtil.AddLog($"조회: obj={obj}");

            // 쿼리 실행
            var query = QueryFilterVM.QueryFilterItems.First() as QueryFilterByWorkProgressGisBoardViewModel;

            // Without both a project and a company there is nothing to query, so the call quietly
            // does nothing.
            if (query?.SelectedTargetProject == null || query.SelectedCompany == null)
            {
                return;
            }

            await QueryAsync(query);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    #endregion [End OnQueryFilter Region]
    #region [OnWorkProgressTrend Region] ================
    private bool CanWorkProgressTrend(object obj) => true;

    private async void OnWorkProgressTrend(object obj)
    {
        try
        {
            if (!CanWorkProgressTrend(obj)) { return; }

            // The refresh timer is stopped before opening the trend menu, and it does not restart
            // until the next successful query.
            StopTimer();

            LogUtil.AddLog($"작업진행 드랜드: obj={obj}");

            var query = QueryFilterVM.QueryFilterItems.First() as QueryFilterByWorkProgressGisBoardViewModel;

            // Passes the live filter item itself to the trend menu, so that menu starts from the
            // same project, company and dates.
            await Overlay.RequestMenu(MenuType.작업진행트렌드, loadParam: query);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    #endregion [End OnWorkProgressTrend Region]

    #endregion [End Command Implements Region]

    #region [Methods Region] =========================================================================================


    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);

        // Only a filter item passed as the load parameter triggers the initial query; any other
        // parameter just runs the base load.
        if (loadParam is QueryFilterByWorkProgressGisBoardViewModel queryfilter)
        {
            var selectedProjectId = queryfilter.ProjectId;
            var selectedProjectCompanyMapId = queryfilter.ProjectCompanyMapId;

            if (QueryFilterVM.CurrentQueryFilterItem is QueryFilterByWorkProgressGisBoardViewModel queryFilterMapSearchViewModel)
            {
                // Matches the project by the passed ProjectId; if nothing matches, the project
                // with the latest StartDate is used instead.
                var selectedProject = queryFilterMapSearchViewModel.TargetProjectList.Where(c => c.Payload.ProjectId == selectedProjectId).FirstOrDefault();
                if (selectedProject == null)
                {
                    selectedProject = queryFilterMapSearchViewModel.TargetProjectList.OrderByDescending(c => c.Payload.StartDate).FirstOrDefault();
                }

                queryFilterMapSearchViewModel.SelectedTargetProject = selectedProject;
                // If TargetProjectList is empty, selectedProject stays null and this dereference
                // throws.
                queryFilterMapSearchViewModel.ProjectId = selectedProject.Payload.ProjectId;

                // The company follows the same rule: match on ProjectCompanyMapId, else take the
                // first company in the list.
                var selectedCompany = queryFilterMapSearchViewModel.CompanyList.Where(c => c.Payload.ProjectCompanyMapId == selectedProjectCompanyMapId).FirstOrDefault();
                if (selectedCompany == null)
                {
                    selectedCompany = queryFilterMapSearchViewModel.CompanyList.FirstOrDefault();
                }

                queryFilterMapSearchViewModel.SelectedCompany = selectedCompany;
                queryFilterMapSearchViewModel.ProjectCompanyMapId = selectedCompany.Payload.ProjectCompanyMapId;

                await QueryAsync(queryFilterMapSearchViewModel);
            }

            // Reports any error text still in LogStr after the load.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
    }

    public override async Task ReLoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        // The loadParam argument is not forwarded; the LoadParam property is passed to the base
        // reload instead.
        await base.ReLoadAsync(LoadParam, caller);
    }

    public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);
        MessagingService = MessagingManager.Instance;

        // Reload requests are broadcast with a list of target menus; this board reacts only when
        // its own menu type is in that list.
        this.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
        {
            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

            if (message != null
            && message.TargetList.Contains(MenuType.단말기작업진행GIS상황판))
            {
                // Called with null, so the reload depends on the LoadParam property rather than on
                // the message.
                await this.ReLoadAsync(null);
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

    protected override void Dispose(bool disposing)
    {
        // disposedValue guards against a second disposal repeating the detach and dispose steps.
        if (!disposedValue)
        {
            if (disposing)
            {
                WeakEventManager<QuarelixMapViewModel, InstallProgressMarkerFilterChangedEventArgs>.RemoveHandler(
                MapVM,
                "InstallProgressMarkerFilterChanged",
                InstallProgressMarkerFilterChanged);

                // Stopping the timer here ends the periodic re-queries, which would otherwise keep
                // calling into MapVM and the DTO after they are disposed.
                StopTimer();

                WorkProgressGisBoardDtoVM?.Dispose();
                WorkProgressGisBoardDtoVM = null;

                if (QueryFilterVM != null)
                {
                    QueryFilterVM.Dispose();
                    QueryFilterVM = null;
                }

                MapVM?.Dispose();
                MapVM = null;

                // Removes the reload-message registration made in InitMessaging so the messaging
                // service no longer calls into this instance.
                MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
            }
        }
        base.Dispose(disposing);
    }
    #endregion

    #region [Method Implements Region] ==============================================================================
    /// <summary>
    /// 화면 조회
    /// </summary>
    /// <param name="loadParam"></param>
    public async Task QueryAsync(object loadParam)
    {
        QueryFilterByWorkProgressGisBoardViewModel queryParam;
        string errorLog;

        try
        {
            // Any other argument type is an abnormal call; it is reported through LogStr rather
            // than thrown.
            queryParam = loadParam as QueryFilterByWorkProgressGisBoardViewModel;

            if (queryParam != null)
            {
                errorLog = null;

                // The query runs inside the base progress wrapper; errorLog is captured by the
                // lambda and read only after the wrapper completes.
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report("작업진행 조회");

                    DataQueryResult<WorkProgressGisBoardDtoViewModel> result = await MainVM.DataQueryWorkProgressGisBoard(queryParam);

                    var queryResult = result.QueryResult;
                    if (queryResult.IsSuccess)
                    {
                        WorkProgressGisBoardDtoVM = result.ResultData;

                        // The dummy entry in the worker list stands for all workers, so selecting
                        // it sets IsAllWorkerSelect.
                        if (queryParam.SelectedRemoteUnitWorker.IsDummy)
                        {
                            WorkProgressGisBoardDtoVM.IsAllWorkerSelect = true;
                        }
                        else
                        {
                            WorkProgressGisBoardDtoVM.IsAllWorkerSelect = false;
                        }

                        // Markers are rebuilt from the new result each time, so the map always
                        // reflects the latest query.
                        MapVM.RmUnitInstallProcessMarkerInit(WorkProgressGisBoardDtoVM.InstallProgressMarkerInfo);

                        // Creates a timer only if none exists, so queries fired by the timer
                        // itself leave the current one running.
                        StartTimer();
                    }
                    else
                    {
                        // Errors collected here are added to LogStr after the run, which drives
                        // the alert below.
                        errorLog = result.ErrorLog;

                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                        }
                        else
                        {
                            errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                        }
                    }
                }, Res.common_OnQuery);

                // Joins this run's error onto any earlier LogStr text, with a dashed separator
                // line between the two.
                if (!string.IsNullOrWhiteSpace(errorLog))
                    LogStr = string.IsNullOrWhiteSpace(LogStr) ? errorLog : $"{LogStr}\r\n---------------\r\n{errorLog}";
            }
            else // QueryFilterByWorkProgressGisBoardViewModel loadParam 파라미터타입 불일치(비정상 호출)
            {
                string msg = $"loadParam type mismatch: {loadParam}";

                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = msg ?? "";
                }
                else
                {
                    LogStr += "\r\n" + "---------------" + "\r\n" + msg;
                }

            }

            // A type-mismatch or failed-query message is logged and shown to the user before
            // LogStr is cleared in finally.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                // IsBusy is cleared before the alert so the busy indicator does not stay over the
                // alert dialog.
                IsBusy = false;

                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }

            return;
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            IsBusy = false;
        }
        finally
        {
            // LogStr is emptied on every exit path, so each query reports only its own errors.
            LogStr = "";
            IsBusy = false;
        }
    }

    private void StartTimer()
    {
        try
        {
            if (_timer == null)
            {
                // The filter item is captured once; later changes to its selections and dates are
                // seen by each refresh, since the item itself is reused.
                var queryfilter = QueryFilterVM.QueryFilterItems.First() as QueryFilterByWorkProgressGisBoardViewModel;
                if (queryfilter?.SelectedTargetProject == null || queryfilter.SelectedCompany == null)
                {
                    return;
                }

                // 300000 ms is a five-minute interval, and with AutoReset set to true it fires
                // repeatedly until StopTimer runs.
                _timer = new System.Timers.Timer(300000);
                // Elapsed is raised on a thread-pool thread; the handler re-runs QueryAsync for
                // the captured filter item each time it fires.
                _timer.Elapsed += async (sender, e) => await Task.Run(() => QueryAsync(queryfilter));
                _timer.AutoReset = true;
                _timer.Start();
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    private void StopTimer()
    {
        try
        {
            // Safe to call repeatedly: when no timer exists, nothing happens.
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// Handles marker filter changes raised by the map; a detail request opens the history menu,
    /// and any other change narrows the filter and re-queries.
    /// </summary>
    private async void InstallProgressMarkerFilterChanged(object sender, InstallProgressMarkerFilterChangedEventArgs e)
    {
        var queryfilter = QueryFilterVM.QueryFilterItems.First() as QueryFilterByWorkProgressGisBoardViewModel;

        if (e.IsDatailPopup == false)
        {
            // With all workers selected, the event's worker id picks one specific non-dummy
            // worker; if no such worker is found, the event is ignored and no query runs.
            if (queryfilter.SelectedRemoteUnitWorker.IsDummy)
            {
                var worker = queryfilter.RemoteUnitWorkerList.Where(c => !c.IsDummy && c.Payload.UserSeqId == e.WorkerSeqID).FirstOrDefault();
                if (worker != null)
                {
                    queryfilter.SelectedRemoteUnitWorker = worker;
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
                // A specific worker is already selected, so only the date range is taken from the
                // event.
                queryfilter.StartDate = e.StartDate;
                queryfilter.EndDate = e.EndDate;
            }

            // Calls the handler directly rather than through the command, so the timer is stopped
            // and the query re-run with the updated filter.
            OnQuery(queryfilter);
        }
        else
        {
            // The detail history menu receives only the currently selected project and company
            // ids, not the dates or worker.
            var parameterVM = new InstallStatusDetailHistoryQueryParameterDtoViewModel()
            {
                SelectedProjectId = queryfilter.SelectedTargetProject.Payload.ProjectId,
                SelectedProjectCompanyMapId = queryfilter.SelectedCompany.Payload.ProjectCompanyMapId
            };

            await Overlay.RequestMenu(MenuType.설치현황상세내역, loadParam: parameterVM);
        }
    }
    #endregion [End Method Implements Region]
}
