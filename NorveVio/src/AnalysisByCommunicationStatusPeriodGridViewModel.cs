/*
 * Queries a communication-status analysis by period through the main view model, keeps the result
 * for a grid view, and exports it to Excel or opens related menus. The constructor builds a single
 * query filter item and hands this view model's query and export commands to the filter view.
 * LoadAsync either copies the project and company chosen in a passed filter into the current
 * filter or reuses the current filter, then calls QueryAsync. A successful query replaces
 * AnalysisByCommunicationStatusPeriodGridDtoVM and points FilterDtoList at its rows, which
 * OnExcelExport later reads. A failed query shows an alert instead.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System;
using System.Data;
using System.Linq;
using DorleZo;
using ObvoTo;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.Input;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio;

public class AnalysisByCommunicationStatusPeriodGridViewModel : DialogViewModel
{
    #region 필드

    private QueryFilterViewModel _queryFilterVM;

    private AnalysisByCommunicationStatusPeriodGridDtoViewModel _analysisByCommunicationStatusPeriodGridDtoVM;

    /// <summary>
    /// Backs FilterDtoList; after a successful query it holds the same collection reference as the
    /// result's CommunicationHistoryTotalDtoVM.
    /// </summary>
    IEnumerable<CommunicationHistoryTotalDtoViewModel> _filterDtoList;

    /// <summary>
    /// Each command is created on first read of its property and then reused.
    /// </summary>
    private RelayCommand<object> _queryCommand;
    private RelayCommand<object> _excelExportCommand;
    private RelayCommand<object> _projectDetailInfoCommand;
    private RelayCommand<object> _workBoardViewCommand;

    #endregion 필드

    #region 생성자

    public AnalysisByCommunicationStatusPeriodGridViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "통신현황 기간별분석 - 표보기 VM";
        TitleText = MenuType.통신현황기간별분석_표보기.GetDisplayAttributeInfo(DisplayAttrType.NAME);
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;

        // Starts with an empty result object so bindings and the export check have something to
        // read before the first query.
        AnalysisByCommunicationStatusPeriodGridDtoVM = new AnalysisByCommunicationStatusPeriodGridDtoViewModel(this);

        // Sets up one filter item and makes it current, with extra filters hidden. Reading
        // QueryCommand and ExcelExportCommand here creates them, so the filter view's buttons run
        // OnQuery and OnExcelExport.
        if (QueryFilterVM == null)
        {
            QueryFilterVM = new QueryFilterViewModel(this);
            var curQueryFilter = new QueryFilterByAnalysisByCommunicationStatusPeriodGridWindowDtoViewModel(this)
            {
                QueryFilterGroupTitle = Res.common_QueryFilter
            };
            QueryFilterVM.QueryFilterItems.Add(curQueryFilter);
            QueryFilterVM.CurrentQueryFilterItem = curQueryFilter;
            QueryFilterVM.HasMoreFilters = false;
            QueryFilterVM.QueryCommand = QueryCommand;
            QueryFilterVM.ExcelExportCommand = ExcelExportCommand;
        }
    }
    #endregion 생성자

    #region 속성
    public ViewModelMain MainVM { get; init; }

    public UserItemInfo? UserInfo { get; set; }


    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }

    public AnalysisByCommunicationStatusPeriodGridDtoViewModel AnalysisByCommunicationStatusPeriodGridDtoVM
    {
        get => _analysisByCommunicationStatusPeriodGridDtoVM;
        set
        {
            SetProperty(ref _analysisByCommunicationStatusPeriodGridDtoVM, value);
        }
    }

    public IEnumerable<CommunicationHistoryTotalDtoViewModel> FilterDtoList
    {
        get => _filterDtoList;
        set
        {
            SetProperty(ref _filterDtoList, value);
        }
    }

    /// <summary>
    /// CanQuery always returns true, so querying is never disabled.
    /// </summary>
    public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);

    public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);

    public ICommand ProjectDetailInfoCommand => _projectDetailInfoCommand ??= new RelayCommand<object>(OnProjectDetailInfo);

    public ICommand WorkBoardViewCommand => _workBoardViewCommand ??= new RelayCommand<object>(OnWorkBoardView);

    #endregion 속성

    #region Command

    public bool CanQuery(object obj)
    {
        return true;
    }
    /// <summary>
    /// Runs as async void, so any exception is caught and logged here rather than leaving the
    /// handler. It always queries with the filter item that is current at the time of the click.
    /// </summary>
    public async void OnQuery(object obj)
    {
        try
        {
            await QueryAsync(QueryFilterVM.CurrentQueryFilterItem, nameof(OnQuery));
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            IsBusy = false;
        }
    }

    private bool CanExcelExport(object obj)
    {
        return true;
    }
    /// <summary>
    /// Exports the rows of the last query result: check for rows, pick a file, build rows off the
    /// UI thread, then write the workbook inside a progress wrapper.
    /// </summary>
    private async void OnExcelExport(object obj)
    {
        try
        {
            if (!CanExcelExport(obj)) return;

            // Stops with a toast when the last result has zero rows. The toast is not awaited, so
            // the method returns at once.
            if (AnalysisByCommunicationStatusPeriodGridDtoVM?.CommunicationHistoryTotalDtoVM.Count() == 0)
            {
                ToastAsync("조회된 이력정보가 없습니다.");
                return;
            }
            LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

            string filepath = UtilExcel.OpenExcelSaveDialog($"통신현황기간별분석_표보기");
            // An empty path means no file was chosen, so nothing is written.
            if (string.IsNullOrEmpty(filepath)) { return; }

            await RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                // Each dictionary becomes one sheet row. FixColumnAdd fills its columns for this
                // menu type, and rows are added in result order on a thread-pool thread.
                List<Dictionary<string, string>> dics = new List<Dictionary<string, string>>();
                await Task.Run(() =>
                {
                    foreach (var v in AnalysisByCommunicationStatusPeriodGridDtoVM.CommunicationHistoryTotalDtoVM.Select(c => c))
                    {
                        Dictionary<string, string> dic = new Dictionary<string, string>();

                        ExcelConvertManager.FixColumnAdd(MenuType.통신현황기간별분석_표보기, dic, v);
                        dics.Add(dic);
                    }
                });

                // The two entries added below carry the subtitle and the count-basis title into
                // the exported file next to the data.
                var dt = UtilExcel.ConvertToDataTable(dics);
                Dictionary<string, string> subConditionDic = new Dictionary<string, string>();
                subConditionDic.Add("사업정보", $"{AnalysisByCommunicationStatusPeriodGridDtoVM.DisplaySubTitle}");
                subConditionDic.Add("기준", $"{AnalysisByCommunicationStatusPeriodGridDtoVM.DisplayMainTitleType}");

                UtilExcel.PagingExcelExport(filepath, "통신현황기간별분석_표보기", subConditionDic, dt, true);

            }, "");
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
        }
    }


    /// <summary>
    /// Acts only when the parameter is an AnalysisByCommunicationStatusPeriodGridDtoViewModel and
    /// ignores anything else. Its ProjectId is passed as the load parameter of the project detail
    /// menu. The log line prints the object itself, not the id.
    /// </summary>
    private async void OnProjectDetailInfo(object obj)
    {
        try
        {
            if (obj is AnalysisByCommunicationStatusPeriodGridDtoViewModel Item)
            {
                LogUtil.AddLog($"사업정보 상세: ProjectID ={obj}");
                await IOverlayExtension.RequestMenu(Overlay, MenuType.사업정보등록관리_상세보기, loadParam: Item.ProjectId);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
        }
    }

    /// <summary>
    /// Same pattern as OnProjectDetailInfo, but opens the work board menu for the item's ProjectId.
    /// </summary>
    private async void OnWorkBoardView(object obj)
    {
        try
        {
            if (obj is AnalysisByCommunicationStatusPeriodGridDtoViewModel Item)
            {
                LogUtil.AddLog($"업무게시판: ProjectID ={obj}");
                await IOverlayExtension.RequestMenu(Overlay, MenuType.사업관리업무게시판, loadParam: Item.ProjectId);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
        }
    }

    public override bool CanManualView(object obj)
    {
        return base.CanManualView(obj);
    }

    /// <summary>
    /// After the base handling, opens the web manual menu with ManualLinkUrl. The RequestMenu call
    /// is not awaited.
    /// </summary>
    public override void OnManualView(object obj)
    {
        base.OnManualView(obj);
        IOverlayExtension.RequestMenu(Overlay, MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
    }
    #endregion Command

    #region 메서드

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);
        // 조회 파라메터
        if (loadParam is QueryFilterByAnalysisByCommunicationStatusPeriodGridWindowDtoViewModel curQueryFilterWindowViewModel)
        {
            // If the current item is of another type, this branch runs no query at all.
            if (QueryFilterVM.CurrentQueryFilterItem is QueryFilterByAnalysisByCommunicationStatusPeriodGridWindowDtoViewModel curQueryFilter)
            {
                curQueryFilter.SelectedTargetProject = curQueryFilterWindowViewModel.SelectedTargetProject;
                curQueryFilter.SelectedCompany = curQueryFilterWindowViewModel.SelectedCompany;
                await QueryAsync(curQueryFilter, nameof(LoadAsync));
            }
        }
        else
        {
            await QueryAsync(QueryFilterVM.CurrentQueryFilterItem, nameof(LoadAsync));
        }
    }

    public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        // Forwards the LoadParam property to the base reload, not the loadParam argument.
        await base.ReLoadAsync(LoadParam, caller);
    }

    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);
        // The messaging service is assigned after the base setup has run.
        MessagingService = MessagingManager.Instance;
    }
    public override void Destroyed()
    {
        base.Destroyed();
    }
    /// <summary>
    /// Only a QueryFilterByAnalysisByCommunicationStatusPeriodGridWindowDtoViewModel parameter
    /// triggers a query. Any other value, including null, just sets IsBusy and clears it again in
    /// finally.
    /// </summary>
    public async Task QueryAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        string? errorLog = null;
        string? errorLog2 = null;
        try
        {
            IsBusy = true;
            if (loadParam is QueryFilterByAnalysisByCommunicationStatusPeriodGridWindowDtoViewModel queryParam)
            {
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    // 사전 체크
                    if (queryParam.SelectedTargetProject == null || queryParam.SelectedCompany == null)
                    {
                        errorLog = "사업이나 단말기업체가 미선택되었습니다.";
                    }

                    progress?.Report($"{Res.common_Begin}");

                    progress?.Report($"통신현황 기간별분석 표보기");
                    var dbQueryResult = await MainVM.DataQueryAnalysisByCommunicationStatusPeriodGrid(queryParam);

                    // 조회 결과 처리
                    RunResult queryResult = dbQueryResult.QueryResult;
                    // On success the whole result object is replaced, the count type is set from
                    // IsOperationCountChecked, and FilterDtoList is pointed at the new rows.
                    if (queryResult.IsSuccess)
                    {
                        AnalysisByCommunicationStatusPeriodGridDtoVM = dbQueryResult.ResultData;
                        AnalysisByCommunicationStatusPeriodGridDtoVM.CountTypeSet(queryParam.IsOperationCountChecked);
                        FilterDtoList = AnalysisByCommunicationStatusPeriodGridDtoVM.CommunicationHistoryTotalDtoVM;
                    }
                    else
                    {
                        errorLog = dbQueryResult.ErrorLog;
                        // When the returned ErrorLog is blank, the message is built from the
                        // result code, the display error code and the reason. Because the blank
                        // text comes first, it starts with a line break.
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                        }
                        else
                        {
                            // When ErrorLog has text, it is followed by a dashed separator, the
                            // same text again, and then the code and reason lines.
                            errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogStr = errorLog ?? "";
                    }

                    // errorLog2 is only ever null here. So LogStr ends as the error text followed
                    // by a line break, or as an empty string when there is no error.
                    if (!string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = LogStr + "\r\n" + errorLog2;
                    }
                    else
                    {
                        LogStr = errorLog2 ?? "";
                    }
                    // The alert appears only when some error text exists. A clean successful query
                    // shows nothing.
                    if (!string.IsNullOrWhiteSpace(LogStr))
                    {
                        DialogManager.Alert(Overlay, LogStr);
                    }
                    progress?.Report($"{Res.common_End}");
                }, Res.common_OnQuery);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            IsBusy = false;
        }
        finally
        {
            // Runs on every path, so LogStr never carries text into the next query and the busy
            // state is always cleared.
            LogStr = "";
            IsBusy = false;
        }
    }

    #endregion
}
