/*
 * Queries communication-trend figures for each project and company over a date range, holds the
 * result for the dialog, and exports it to Excel or opens related menus for a chosen row. The
 * constructor builds a query filter with one filter item and hands it this view model's query and
 * export commands. LoadAsync and the query command both run QueryAsync, which fetches data through
 * MainVM inside the parent's progress overlay. On success it sets each row's count basis and
 * replaces the result view model. It also sets IsOperation, which the Excel export later reads to
 * choose which trend series to write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using ObvoTo;
using static LanvoRix.LogUtil;
using FensaTia.Localization;
using PellaRen;
using static LanvoRix.UtilExtensions;
using DorleZo;

namespace NorveVio
{
    public class AnalysisByCommunicationStatusPeriodByProjectAndCompanyViewModel : DialogViewModel
    {
        #region 내부변수
        /// <summary>
        /// Both start as null! and are assigned in the constructor, so bindings and commands find
        /// them non-null once construction ends.
        /// </summary>
        private QueryFilterViewModel _queryFilterVM = null!;
        private AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoViewModel _analysisByCommunicationStatusPeriodByProjectAndCompanyDtoVM = null!;
        /// <summary>
        /// Holds the count basis of the last successful query; OnExcelExport reads it to choose
        /// between CommunicationTrendData and CommunicationTrendDataByComplete.
        /// </summary>
        private Boolean _isOperation = false;

        /// <summary>
        /// Backing fields for the commands below, created on first read through ??=, so each
        /// property returns the same instance on every read.
        /// </summary>
        private RelayCommand<Object>? _excelExportCommand;
        private RelayCommand<Object>? _queryCommand;
        private RelayCommand<Object>? _projectDetailInfoCommand;
        private RelayCommand<Object>? _workBoardViewCommand;
        private RelayCommand<Object>? _graphViewCommand;
        #endregion


        // ※ init; 로 설정하는 것은 생성자에서 new 로 실체화 and no null check
        public ViewModelMain MainVM { get; init; }
        /// <summary>
        /// Taken from MainVM.AppConfig in the constructor.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        public AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoViewModel AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoVM
        {
            get => _analysisByCommunicationStatusPeriodByProjectAndCompanyDtoVM;
            set => SetProperty(ref _analysisByCommunicationStatusPeriodByProjectAndCompanyDtoVM, value);
        }


        public Boolean IsOperation
        {
            get => _isOperation;
            set => SetProperty(ref _isOperation, value);
        }



        #region Command
        public ICommand ExcelExportCommand =>
            _excelExportCommand ??= new RelayCommand<Object>(OnExcelExport, CanExcelExport);


        public ICommand QueryCommand =>
            _queryCommand ??= new RelayCommand<Object>(OnQuery, CanQuery);


        public ICommand ProjectDetailInfoCommand =>
            _projectDetailInfoCommand ??= new RelayCommand<Object>(OnProjectDetailInfo);


        public ICommand WorkBoardViewCommand =>
            _workBoardViewCommand ??= new RelayCommand<Object>(OnWorkBoardView);


        public ICommand GraphViewCommand =>
            _graphViewCommand ??= new RelayCommand<Object>(OnGraphViewCommand);
        #endregion


        #region 생성자
        /// <summary>
        /// Construction order matters: the result view model is created first, then the filter,
        /// whose buttons are bound to this class's own commands.
        /// </summary>
        public AnalysisByCommunicationStatusPeriodByProjectAndCompanyViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "통신현황 기간별분석 - 사업/업체별 VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // Gives the bound result property an object before the first query replaces it in
            // QueryAsync.
            AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoVM = new(this);

            // The backing field starts as null, so this block runs during construction and builds
            // the filter exactly once.
            if (QueryFilterVM is null)
            {
                QueryFilterVM = new(this);


                // A single filter item is used; with HasMoreFilters false the filter view has no
                // other items to switch to, so CurrentQueryFilterItem stays this object.
                var queryFilterVM = new QueryFilterByCommunicationStatusPeriodAnalyzeByProjectCompanyDtoViewModel(this);
                queryFilterVM.QueryFilterGroupTitle = Res.common_QueryFilter;

                QueryFilterVM.QueryFilterItems.Add(queryFilterVM);
                QueryFilterVM.CurrentQueryFilterItem = queryFilterVM;
                QueryFilterVM.HasMoreFilters = false;


                // Reading QueryCommand and ExcelExportCommand here creates them, so the filter's
                // buttons and this view model share the same command instances.
                QueryFilterVM.QueryCommand = QueryCommand;
                QueryFilterVM.ExcelExportCommand = ExcelExportCommand;
            }
        }
        #endregion 생성자


        #region 기본 command
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // Opens the manual web menu for ManualLinkUrl; the returned task is discarded, so the
            // base call above is not blocked.
            _ = Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }
        #endregion 기본 command



        // ※ Command : XXXXXXCommand <= RelayCommand 를 생성하는 객체,    On/Can.. 함수를 별도로 설정해 주어야 함
        // ※ XXXXXX Property → 별도로 만들어줌,
        // ※ let _xxxxxx 식으로 내부 _변수를 두고 xxxxxx Proptery를 세팅 주는 방식으로 하였음

        #region Command - ExcelExport, ExportXML
        private Boolean CanExcelExport(Object? obj)
        {
            return true;
        }

        /// <summary>
        /// Runs as async void from the command, so every exception is caught here and only logged,
        /// with no alert to the user.
        /// </summary>
        private async void OnExcelExport(Object? obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                    return;

                // An empty result list shows a toast through the parent overlay and stops before
                // the save dialog opens.
                if (AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoVM?.CommunicationTrendByProjectCompany.Count() == 0)
                {
                    ((ParentViewModel as IOverlay)!).ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"엑셀 내보내기: {nameof(obj)}={obj}");

                // An empty or null path from the save dialog ends the export without writing
                // anything.
                String? filepath = UtilExcel.OpenExcelSaveDialog("통신현황기간별분석_사업_단말기업체별", false);

                if (string.IsNullOrEmpty(filepath))
                    return;

                // Runs under this view model's own progress overlay, unlike QueryAsync, which uses
                // the parent's.
                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"{nameof(RunActionInProgressAsync)}: " +
                        $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");


                    Dictionary<String, DataTable> dataTableDictionary = new();

                    // Each project/company pair becomes one named table. The name is built from
                    // project, company, completion date and completion count, so two entries with
                    // identical text make Dictionary.Add throw. The catch below then logs that and
                    // the export stops.
                    foreach (PellaRen.CommunicationTrendByProjectCompany targetVM in this.AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoVM.CommunicationTrendByProjectCompany)
                    {
                        List<Dictionary<string, string>> tmpList = new();

                        // IsOperation picks the series; either way rows are written newest date
                        // first.
                        if (IsOperation == true)
                        {
                            /// 운영수량기준
                            foreach (CommunicationTrendData trenddata in targetVM.CommunicationTrendData.OrderByDescending(c => c.Date))
                            {
                                Dictionary<string, string> tmpdic = new();

                                // Each dictionary is one row. Dates are formatted as yyyy-MM-dd
                                // and rates with N1 to one decimal place, so a rate of 97.26 is
                                // written as "97.3".
                                tmpdic.Add("일시", trenddata.Date.ToString("yyyy-MM-dd") ?? "");                        // 일시
                                tmpdic.Add("수신율", trenddata.ReceiveRate.ToString("N1") ?? "");                  // 수신율
                                tmpdic.Add("검침율", trenddata.GumchimRate.ToString("N1") ?? "");        // 검침율
                                tmpdic.Add("통신율", trenddata.CommunicationRate.ToString("N1") ?? "");      // 통신율

                                tmpList.Add(tmpdic);
                            }
                        }
                        else
                        {
                            /// 준공수량기준
                            foreach (CommunicationTrendData trenddata in targetVM.CommunicationTrendDataByComplete.OrderByDescending(c => c.Date))
                            {
                                Dictionary<string, string> tmpdic = new();

                                tmpdic.Add("일시", trenddata.Date.ToString("yyyy-MM-dd") ?? ""); 	  	  // 일시
                                tmpdic.Add("수신율", trenddata.ReceiveRate.ToString("N1") ?? "");      // 수신율
                                tmpdic.Add("검침율", trenddata.GumchimRate.ToString("N1") ?? "");        // 검침율
                                tmpdic.Add("통신율", trenddata.CommunicationRate.ToString("N1") ?? "");          // 통신율

                                tmpList.Add(tmpdic);
                            }
                        }

                        // Converts the row dictionaries for this pair into the DataTable stored
                        // under the pair's name.
                        DataTable dt = UtilExcel.ConvertToDataTable(tmpList);
                        dataTableDictionary.Add($"{targetVM.ProjectName} / {targetVM.CompanyName} ( 준공일:{targetVM.CompleteDateTime.ToString("yyyy-MM-dd")} / 준공수량:{targetVM.CompleteCount}전 )", dt);
                    }

                    // The count-basis label goes into etcInfo, so the workbook records which
                    // series was exported.
                    string CountTypeStr = IsOperation == true ? "운영수량 기준" : "준공수량 기준";
                    Dictionary<string, string> etcInfo = new Dictionary<string, string>()
                    {
                        { "조회조건",  CountTypeStr    },
                    };

                    // All tables are written in a single call after the loop, so a failure inside
                    // the loop writes no file.
                    UtilExcel.ProjectByCompanyExcelExport(filepath, "통신현황기간별분석_사업_단말기업체별", etcInfo, dataTableDictionary, true);

                    progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                });
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }
        }
        #endregion



        #region Command - Query
        public bool CanQuery(object? obj)
        {
            return true;
        }

        /// <summary>
        /// Always queries with the filter's current item; QueryAsync does nothing unless that item
        /// has the expected filter type.
        /// </summary>
        public async void OnQuery(Object obj)
        {
            await QueryAsync(QueryFilterVM.CurrentQueryFilterItem);
        }

        /// <summary>
        /// Logs the selected row and leaves when it is not a CommunicationStatusPeriodRowData; any
        /// exception is only logged.
        /// </summary>
        private async void OnSelectionChanged(object? obj)
        {
            try
            {
                LogUtil.AddLog($"Row 선택: {nameof(obj)}={obj}");

                if (obj is not CommunicationStatusPeriodRowData data) return;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }
        }

        /// <summary>
        /// Acts only when the parameter is a CommunicationTrendByProjectCompanyViewModel, opening
        /// the project detail menu with its ProjectId; other parameter types are ignored without a
        /// message.
        /// </summary>
        private async void OnProjectDetailInfo(object? obj)
        {
            try
            {
                if (obj is CommunicationTrendByProjectCompanyViewModel target)
                {
                    LogUtil.AddLog($"사업정보 상세: ProjectID ={obj}");
                    await Overlay.RequestMenu(MenuType.사업정보등록관리_상세보기, null, false, null, MenuType.NONE, target.ProjectId);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }
        }

        /// <summary>
        /// Same pattern as OnProjectDetailInfo, but it opens the project work-board menu for the
        /// row's ProjectId.
        /// </summary>
        private async void OnWorkBoardView(object? obj)
        {
            try
            {
                if (obj is CommunicationTrendByProjectCompanyViewModel target)
                {
                    LogUtil.AddLog($"업무게시판: ProjectID ={obj}");
                    await Overlay.RequestMenu(MenuType.사업관리업무게시판, null, false, null, MenuType.NONE, target.ProjectId);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }
        }

        /// <summary>
        /// Opens the grid-view menu with a new filter object preset to the clicked row's project
        /// and company, so the grid starts on that pair.
        /// </summary>
        private async void OnGraphViewCommand(object? obj)
        {
            try
            {
                LogUtil.AddLog($"표보기: {nameof(obj)}={obj}");

                if (obj is CommunicationTrendByProjectCompanyViewModel dto)
                {
                    LogUtil.AddLog($"업무게시판: ProjectID ={obj}");

                    var parameter = new QueryFilterByAnalysisByCommunicationStatusPeriodGridWindowDtoViewModel(null);
                    // Matching is by ProjectId and CompanyId on each list item's Payload;
                    // FirstOrDefault leaves the selection null when no item matches.
                    parameter.SelectedTargetProject = parameter.TargetProjectList.Where(c => c.Payload.ProjectId == dto.ProjectId).FirstOrDefault();
                    parameter.SelectedCompany = parameter.CompanyList.Where(c => c.Payload.CompanyId == dto.CompanyId).FirstOrDefault();

                    await Overlay.RequestMenu(MenuType.통신현황기간별분석_표보기, null, false, null, MenuType.NONE, parameter);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
            }
        }
        #endregion 메뉴별 정의 Command



        #region 메서드
        // protected 로 하면 외부에서는 사용이 불가함. public으로 해야 됨

        // UI 가 화면에 Render 되기 전에 호출됨, ★ ctor 호출 → InitiaizeVM() → XAML Render → Load() → Loaded
        public override void InitiaizeVM([CallerMemberName] String? caller = "") // 현재함수의 호출명 : UI Thread(STA)
        {
            base.InitiaizeVM(caller);
        }

        // UI 가 화면에 Render 된 후에 호출됨,   ★ ctor 호출 → InitiaizeVM() → XAML Render → Load() → Loaded
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] String? caller = "") // 부모 메서드에서 주입받은 파라메터(object)
        {
            // Runs after render. When loadParam is a
            // QueryFilterByCommunicationStatusPeriodDtoViewModel, the range is first reset to the
            // last seven days. For example, if today is day 10, StartDate becomes day 3 at
            // midnight and EndDate the end of day 10 via EndOfDay. Either way one query runs with
            // the current filter item.
            await base.LoadAsync(loadParam, caller);

            if (loadParam is QueryFilterByCommunicationStatusPeriodDtoViewModel)
            {
                QueryFilterVM.CurrentQueryFilterItem.StartDate = DateTime.Today.AddDays(-7);  // (UI Thread(STA))
                QueryFilterVM.CurrentQueryFilterItem.EndDate = DateTime.Today.EndOfDay();      // (UI Thread(STA))
                await QueryAsync(QueryFilterVM.CurrentQueryFilterItem);
            }
            else
            {
                await QueryAsync(QueryFilterVM.CurrentQueryFilterItem);
            }
        }

        /// <summary>
        /// 다시 로드
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] String? caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] String? caller = "") // 현재함수의 호출명 : UI Thread(STA)
        {
            base.InitMessaging(caller);
            // Assigned after the base setup, so this view model uses the shared MessagingManager
            // instance.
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


        /// <summary>
        /// Casts loadParam to the project/company filter type; any other type or null skips the
        /// query. A successful query that returns data replaces the result view model and
        /// IsOperation. A failed one builds errorLog from the query's ErrorLog, result code,
        /// error-code display and reason. The finally block clears LogStr and IsBusy, so each call
        /// starts with no leftover message.
        /// </summary>
        public async Task QueryAsync(object? loadParam)
        {
            QueryFilterByCommunicationStatusPeriodAnalyzeByProjectCompanyDtoViewModel? queryParam = default;
            String? errorLog = null;
            String? errorLog2 = null;

            try
            {
                queryParam = loadParam as QueryFilterByCommunicationStatusPeriodAnalyzeByProjectCompanyDtoViewModel;
                if (queryParam is not null)
                {
                    // The query runs inside the parent's progress overlay and is awaited, so the
                    // checks on LogStr below see what the action wrote.
                    await (ParentViewModel as IOverlay)!.RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"{nameof(RunActionInProgressAsync)}: " +
                            $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report("통신현황 기간별분석");

                        // 통신현황 기간별분석 목록 조회 쿼리 수행 
                        DataQueryResult<AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoViewModel> queryResult =
                             await MainVM!.DataQueryAnalysisByCommunicationStatusPeriodByProjectCompany(queryParam);


                        RunResult runResult = queryResult.QueryResult;
                        if (runResult.IsSuccess)
                        {
                            AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoViewModel? vm = queryResult.ResultData;

                            if (vm is not null)
                            {
                                // The count basis is applied to every row before the result is
                                // assigned, so bound views never see rows with the basis still
                                // unset.
                                foreach (CommunicationTrendByProjectCompanyViewModel dto in vm.CommTrendByProjectCompanyVMList)
                                {
                                    dto.CountTypeSet(queryParam.IsOperationCountChecked);
                                }

                                this.AnalysisByCommunicationStatusPeriodByProjectAndCompanyDtoVM = vm;
                                // Set together with the new result so that a later Excel export
                                // writes the same series the rows were given.
                                this.IsOperation = queryParam.IsOperationCountChecked;
                            }
                        }
                        else
                        {
                            errorLog = queryResult.ErrorLog;
                            if (String.IsNullOrWhiteSpace(errorLog))
                            {
                                // The message lines are joined with CRLF and each detail starts
                                // with "- ", which is how the alert shows them.
                                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                            else
                            {
                                errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                        }



                        // Errors are gathered in LogStr and shown once after the progress action.
                        if (!string.IsNullOrWhiteSpace(errorLog)) LogStr = errorLog ?? "";
                        if (!string.IsNullOrWhiteSpace(LogStr)) LogStr += "\r\n" + errorLog2;
                        else LogStr = errorLog2 ?? "";

                        // Marks the end of the progress action; the alert below is shown after the
                        // overlay's action has finished.
                        progress?.Report(Res.common_End ?? "");
                    }, message: Res.common_OnQuery);
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(errorLog)) LogStr = errorLog ?? "";
                    else LogStr += $"\r\n---------------\r\n{errorLog}";
                }

                // Reached after a query as well, so a failed query's message is shown here.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // IsBusy is cleared before the message is logged and shown through
                    // DialogManager.Alert on this dialog's Overlay.
                    IsBusy = false;
                    LogUtil.AddLog(LogStr);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
                // An exception is logged but not shown to the user; the finally block still resets
                // the shared state.
                IsBusy = false;
            }
            finally
            {
                // Cleared on every exit, success, failure or exception, so a message from one
                // query is never shown again by the next.
                LogStr = "";
                IsBusy = false;
            }
        }
    }
}
