/*
 * A dialog view model for the work-progress trend screen: it holds a single trend query filter and
 * the grid data that the filter's query fills. The query and Excel commands are handed to the
 * filter view model, so the filter's buttons run the handlers here. The other commands open
 * related menus and pass along the current project and company. LoadAsync reads the navigation
 * parameter, preselects the project, company and dates, and then runs QueryAsync. A reload message
 * naming this menu type makes the screen re-query with the last load parameter until Destroyed
 * unregisters it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;

namespace NorveVio;

public class WorkProgressTrendViewModel : DialogViewModel
{
    #region Backing Fields

    // QueryFilterVM
    private QueryFilterViewModel _queryFilterVM;

    // WorkProgressTrendDtoVM
    private WorkProgressTrendDtoViewModel _workProgressTrendDtoVM;

    #endregion

    #region Commands (RelayCommand 필드)

    /// <summary>
    /// Each command is created on first access of its ICommand property and cached in these fields,
    /// so bindings and the filter view model get the same instance.
    /// </summary>
    private RelayCommand<object> _queryCommand;
    private RelayCommand<object> _excelExportCommand;
    private RelayCommand<object> _gisStatusBoardCommand;
    private RelayCommand<object> _installStatusCommand;
    private RelayCommand<object> _workBoardCommand;
    private RelayCommand<object> _workInquiryRegistCommand;

    #endregion


    #region Constructor

    public WorkProgressTrendViewModel(ViewModelBase parentViewModel = null!) : base(parentViewModel)
    {
        this.WhoAmI = "작업진행트랜드 VM";
        this.MainVM = ViewModelMain.Instance;
        this.UserInfo = this.MainVM.AppConfig.UserInfo;

        // The grid data view model exists before any query runs, so bindings and the Excel export
        // never see it unset; QueryAsync later replaces the whole object.
        this.WorkProgressTrendDtoVM = new WorkProgressTrendDtoViewModel(this);

        this.QueryFilterVM = new QueryFilterViewModel(this);
        // This is the only filter item added, so QueryFilterItems.First() and
        // CurrentQueryFilterItem refer to the same object in the handlers below.
        var qfArea = new QueryFilterByProgressTrendDtoViewModel(this) { UseDateFixed = false };
        this.QueryFilterVM.QueryFilterItems.Add(qfArea);
        this.QueryFilterVM.HasMoreFilters = false;
        this.QueryFilterVM.CurrentQueryFilterItem = qfArea;
        // Reading QueryCommand and ExcelExportCommand here creates the cached commands, so the
        // filter view model's buttons invoke OnQuery and OnExcelExport on this instance.
        this.QueryFilterVM.QueryCommand = this.QueryCommand;
        this.QueryFilterVM.ExcelExportCommand = this.ExcelExportCommand;
    }

    #endregion


    #region Binding Properties


    public ViewModelMain MainVM { get; init; }
    public UserItemInfo UserInfo { get; set; }


    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }

    public WorkProgressTrendDtoViewModel WorkProgressTrendDtoVM
    {
        get => _workProgressTrendDtoVM;
        set => SetProperty(ref _workProgressTrendDtoVM, value);
    }


    // Command getters
    public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
    /// <summary>
    /// CommunityToolkit's RelayCommand asks the Can* method before running the On* method; every
    /// Can* method here returns true or defers to the base.
    /// </summary>
    public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
    public ICommand GisStatusBoardCommand => _gisStatusBoardCommand ??= new RelayCommand<object>(OnGisStatusBoard, CanGisStatusBoard);
    public ICommand InstallStatusCommand => _installStatusCommand ??= new RelayCommand<object>(OnInstallStatus, CanInstallStatus);
    public ICommand WorkBoardCommand => _workBoardCommand ??= new RelayCommand<object>(OnWorkBoard, CanWorkBoard);
    public ICommand WorkInquiryRegistCommand => _workInquiryRegistCommand ??= new RelayCommand<object>(OnWorkInquiryRegist, CanWorkInquiryRegist);

    #endregion


    #region Action Methods

    #region ManualView (도움말)

    public override bool CanManualView(object obj)
    {
        // 상시 실행 가능
        return base.CanManualView(obj);
    }

    /// <summary>
    /// After the base handling runs, the manual page opens in the overlay through the MANUAL_WEB
    /// menu, with the base ManualLinkUrl as its load parameter.
    /// </summary>
    public override void OnManualView(object obj)
    {
        base.OnManualView(obj);

        this.Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: base.ManualLinkUrl);
    }

    #endregion


    #region ExcelExport (엑셀내보내기)

    private bool CanExcelExport(object obj)
    {
        // 상시 실행 가능
        return true;
    }

    /// <summary>
    /// The method is async void because it is a command handler, so the catch at the end is what
    /// keeps an exception from escaping to the caller.
    /// </summary>
    private async void OnExcelExport(object obj)
    {
        try
        {
            if (!CanExcelExport(obj))
            {
                return;
            }

            // An empty grid shows a toast and stops before the save dialog opens.
            if (this.WorkProgressTrendDtoVM?.InstallProgressTrendByGridData.Count == 0)
            {
                this.ToastAsync("조회된 이력정보가 없습니다.");
                return;
            }

            LogUtil.AddLog($"엑셀 내보내기: obj={obj}", LogType.DEBUG);

            // Save
            var filepath = UtilExcel.OpenExcelSaveDialog("작업진행트랜드", false);
            // An empty or null path means the save dialog was cancelled, and nothing is written.
            if (string.IsNullOrEmpty(filepath))
            {
                return;
            }

            // RunActionInProgressAsync runs the export with a progress reporter, and the Begin and
            // End messages below are sent through that reporter.
            await RunActionInProgressAsync(
                async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                    // Each grid row becomes a dictionary of header text to cell text, and
                    // ConvertToDataTable turns the list into table columns.
                    List<Dictionary<string, string>> tempList = new();

                    foreach (var item in this.WorkProgressTrendDtoVM.InstallProgressTrendByGridData)
                    {
                        var excelRow = new Dictionary<string, string>();

                        // The base date is written as yyyy-MM-dd, and the count columns are stored
                        // as text with a unit suffix appended.
                        excelRow.Add("작업일", item.BaseDate.ToString("yyyy-MM-dd"));
                        excelRow.Add("[누적] 설치완료(%)", item.InstallCompleteByStack);
                        excelRow.Add("[일별] 설치완료(통신타입)", item.InstallCompleteByDay);
                        excelRow.Add("[일별] 설치가능", item.InstallPossibleCount + "전");
                        excelRow.Add("[일별] 설치보류", item.InstallHoldCount + "전");
                        excelRow.Add("[일별] 작업자수", item.HeadCount + "명");

                        tempList.Add(excelRow);
                    }

                    DataTable excelData = UtilExcel.ConvertToDataTable(tempList);

                    // Params
                    Dictionary<string, string> exportParam = new()
                    {
                        {"사업명", this.WorkProgressTrendDtoVM?.ProjectName ?? "" },
                    };

                    UtilExcel.PagingExcelExport(filepath, "작업진행트랜드", exportParam, excelData);

                    progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                });
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    #endregion


    #region Query (조회)

    private bool CanQuery(object obj)
    {
        // 상시 실행 가능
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

            LogUtil.AddLog($"조회: obj={obj}", LogType.DEBUG);

            // 조회조건
            var queryParam = this.QueryFilterVM.QueryFilterItems.First() as QueryFilterByProgressTrendDtoViewModel;

            // Without a selected project and company the query is skipped without any message.
            if (queryParam?.SelectedTargetProject == null || queryParam.SelectedCompany == null)
            {

                return;
            }

            // 조회
            await QueryAsync(queryParam);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    #endregion

    #region GisStatusBoard (GIS 상황판)

    private bool CanGisStatusBoard(object obj)
    {
        // 상시 실행 가능
        return true;
    }

    private async void OnGisStatusBoard(object obj)
    {
        try
        {
            if (!CanGisStatusBoard(obj))
            {
                return;
            }

            LogUtil.AddLog($"GIS 상황판: obj={obj}", LogType.DEBUG);

            // 조회조건
            var queryParam = this.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByProgressTrendDtoViewModel;

            int projectId = 0;
            int projectCompanyMapId = 0;
            if (queryParam != null)
            {
                projectId = queryParam.SelectedTargetProject?.Payload?.ProjectId ?? 0;
                projectCompanyMapId = queryParam.SelectedCompany?.Payload?.ProjectCompanyMapId ?? 0;
            }

            var project = new QueryFilterByWorkProgressGisBoardViewModel(parentViewModel: default)
            {
                ProjectId = projectId,
                ProjectCompanyMapId = projectCompanyMapId,
            };

            // 이동            
            await this.MainVM.RequestMenu(MenuType.단말기작업진행GIS상황판, loadParam: project);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    #endregion

    #region InstallStatus (설치현황)

    private bool CanInstallStatus(object obj)
    {
        // 상시 실행 가능
        return true;
    }

    private async void OnInstallStatus(object obj)
    {
        try
        {
            if (!CanInstallStatus(obj))
            {
                return;
            }

            LogUtil.AddLog($"설치현황: obj={obj}", LogType.DEBUG);

            // 조회조건
            var queryParam = new InstallStatusDetailHistoryQueryParameterDtoViewModel(null!)
            {
                SelectedProjectId = this.QueryFilterVM.CurrentQueryFilterItem.SelectedTargetProject.Payload.ProjectId,
                SelectedProjectCompanyMapId = this.QueryFilterVM.CurrentQueryFilterItem.SelectedCompany.Payload.ProjectCompanyMapId,
            };

            // 이동            
            await this.Overlay.RequestMenu(MenuType.설치현황상세내역, loadParam: queryParam);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    #endregion


    #region WorkBoard (업무게시판)

    private bool CanWorkBoard(object obj)
    {
        // 상시 실행 가능
        return true;
    }

    private async void OnWorkBoard(object obj)
    {
        try
        {
            if (!CanWorkBoard(obj))
            {
                return;
            }

            LogUtil.AddLog($"업무게시판: obj={obj}", LogType.DEBUG);

            // 조회조건
            var queryParam = this.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByProgressTrendDtoViewModel;

            int projectId = 0;
            int projectCompanyMapId = 0;
            if (queryParam != null)
            {
                projectId = queryParam.SelectedTargetProject?.Payload?.ProjectId ?? 0;
                projectCompanyMapId = queryParam.SelectedCompany?.Payload?.ProjectCompanyMapId ?? 0;
            }

            // 이동            
            await this.Overlay.RequestMenu(MenuType.사업관리업무게시판, loadParam: projectId);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    #endregion


    #region WorkInquiryRegist (업무문의 등록)

    private bool CanWorkInquiryRegist(object obj)
    {
        // 상시 실행 가능
        return true;
    }

    private async void OnWorkInquiryRegist(object obj)
    {
        try
        {
            if (!CanWorkInquiryRegist(obj))
            {
                return;
            }

            LogUtil.AddLog($"업무문의 등록: obj={obj}", LogType.DEBUG);

            // Opens the inquiry registration menu in the overlay with no load parameter; the third
            // argument is passed as true.
            await this.Overlay.RequestMenu(MenuType.업무관리게시판_문의_요청등록, null, true);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    #endregion


    #endregion


    #region Lifecycle

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// Three load cases: a GIS board filter, a trend filter, or no parameter, which re-queries with
    /// the current filter item.
    /// </summary>
    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);

        if (loadParam != null)
        {
            if (loadParam is QueryFilterByWorkProgressGisBoardViewModel param)
            {
                var queryParam = this.QueryFilterVM.QueryFilterItems.First() as QueryFilterByProgressTrendDtoViewModel;

                // The incoming project and company are matched by id against this filter's own
                // lists, so the selection uses this screen's item instances; a missing match ends
                // the load with no query.
                var tVM = queryParam.TargetProjectList.Where(c => c.Payload.ProjectId == param.SelectedTargetProject.Payload.ProjectId).FirstOrDefault();
                if (tVM == null) return;

                queryParam.SelectedTargetProject = tVM;

                var companyVM = queryParam.CompanyList.Where(c => c.Payload.ProjectCompanyMapId == param.SelectedCompany.Payload.ProjectCompanyMapId).FirstOrDefault();
                if (companyVM == null) return;

                queryParam.SelectedCompany = companyVM;

                // When the worker selection is the dummy entry, the range becomes the seven days
                // ending on the incoming StartDate, so a StartDate of the 10th gives the 3rd
                // through the 10th; otherwise both dates are copied.
                if (param.SelectedRemoteUnitWorker.IsDummy)
                {
                    queryParam.StartDate = param.StartDate.AddDays(-7);
                    queryParam.EndDate = param.StartDate;
                }
                else
                {
                    queryParam.StartDate = param.StartDate;
                    queryParam.EndDate = param.EndDate;
                }

                await this.QueryAsync(queryParam);

                if (!string.IsNullOrWhiteSpace(this.LogStr))
                {
                    LogUtil.AddLog(this.LogStr, LogType.ERROR);
                    DialogManager.Alert(this.Overlay, this.LogStr);
                }
            }
            else if (loadParam is QueryFilterByProgressTrendDtoViewModel param2)
            {
                var selectedProjectId = param2.ProjectId;
                var selectedProjectCompanyMapId = param2.ProjectCompanyMapId;

                var queryParam = this.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByProgressTrendDtoViewModel;
                if (queryParam != null)
                {
                    // An unmatched project id falls back to the project with the latest StartDate,
                    // and an unmatched company falls back to the first one in CompanyList.
                    var tVM = queryParam.TargetProjectList.Where(c => c.Payload.ProjectId == selectedProjectId).FirstOrDefault();
                    if (tVM == null)
                    {
                        tVM = queryParam.TargetProjectList.OrderByDescending(c => c.Payload.StartDate).FirstOrDefault();
                    }

                    queryParam.SelectedTargetProject = tVM;
                    // The id properties are updated along with the selections, so the filter
                    // object carries both when it is handed to QueryAsync.
                    queryParam.ProjectId = tVM.Payload.ProjectId;

                    var companyVM = queryParam.CompanyList.Where(c => c.Payload.ProjectCompanyMapId == selectedProjectCompanyMapId).FirstOrDefault();
                    if (companyVM == null)
                    {
                        companyVM = queryParam.CompanyList.FirstOrDefault();
                    }

                    queryParam.SelectedCompany = companyVM;
                    queryParam.ProjectCompanyMapId = companyVM.Payload.ProjectCompanyMapId;

                    await this.QueryAsync(queryParam);
                }

                if (!string.IsNullOrWhiteSpace(this.LogStr))
                {
                    LogUtil.AddLog(this.LogStr, LogType.ERROR);
                    DialogManager.Alert(this.Overlay, this.LogStr);
                }
            }
        }
        else
        {
            // 조회
            await this.QueryAsync(this.QueryFilterVM.CurrentQueryFilterItem);
        }
    }

    public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        // The base reload is given the stored LoadParam rather than the argument, so a refresh
        // repeats the last navigation's selection.
        await base.ReLoadAsync(this.LoadParam, caller);
    }

    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);

        this.MessagingService = MessagingManager.Instance;

        // Each reload message is checked for this screen's menu type in its target list, so
        // messages meant for other menus are ignored.
        this.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>
        (
            recipient: this,
            handler: async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}", LogType.DEBUG);

                if (message != null && message.TargetList.Contains(MenuType.작업진행트렌드))
                {
                    await this.ReLoadAsync();
                }

            }
        );
    }

    public override void Destroyed()
    {
        base.Destroyed();

        // Unregistering the handler registered in InitMessaging stops reload messages from
        // reaching this instance after it is destroyed.
        this.MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
    }

    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }

    #endregion


    #region Data Query Methods

    /// <summary>
    /// Takes the load parameter as an object and only queries when it is a trend filter view model.
    /// Any other type adds a type-mismatch line to LogStr. Errors are shown in an alert, and the
    /// finally block always clears LogStr and IsBusy.
    /// </summary>
    public async Task QueryAsync(object loadParam)
    {
        try
        {
            QueryFilterByProgressTrendDtoViewModel queryParam;

            if (loadParam is QueryFilterByProgressTrendDtoViewModel param)
            {
                queryParam = param;

                // errorLog is captured by the lambda and read after RunActionInProgressAsync
                // returns, which passes the failure text out of the progress action.
                string? errorLog = null;

                await RunActionInProgressAsync
                (
                    asyncAction: async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report("원격단말기 자산현황 조회");

                        // The query result carries both a QueryResult status and ResultData; only
                        // a success status puts the data into the grid.
                        var result = await this.MainVM.DataQueryWorkProgressTrend(queryParam);

                        var runResult = result.QueryResult;
                        if (runResult.IsSuccess == true)
                        {
                            // 데이터 할당
                            this.WorkProgressTrendDtoVM = result.ResultData;
                        }
                        else
                        {
                            errorLog = result.ErrorLog;
                            // The message gets the result code, the displayed error code and the
                            // reason appended, each on its own line.
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }

                            // On failure the grid gets a new, empty view model, so rows from the
                            // previous query are no longer shown.
                            this.WorkProgressTrendDtoVM = new WorkProgressTrendDtoViewModel(this);
                        }
                    },
                    // 진행률 메시지
                    message: Res.common_OnQuery);

                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    this.LogStr = errorLog;
                }
            }
            else
            {
                var tempLog = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(this.LogStr))
                {
                    this.LogStr = tempLog ?? "";
                }
                else
                {
                    // An existing LogStr is kept, and the new line is joined to it with a dashed
                    // separator line.
                    this.LogStr = $"{this.LogStr}\r\n---------------\r\n{tempLog}";
                }
            }

            if (!string.IsNullOrWhiteSpace(this.LogStr))
            {
                // IsBusy is cleared before the alert opens, so the alert is not shown while the
                // screen is still marked busy.
                this.IsBusy = false;

                LogUtil.AddLog(this.LogStr, LogType.ERROR);
                DialogManager.Alert(this.Overlay, this.LogStr);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            this.IsBusy = false;
        }
        finally
        {
            // LogStr is emptied on every exit, so one query's errors are not shown again by the
            // next call.
            this.LogStr = "";

            this.IsBusy = false;
        }
    }

    #endregion
}
