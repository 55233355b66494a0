/*
 * Dialog view model that lets the user pick a project, company and date range, fetches a
 * day-by-day meter-unit work progress trend through MainVM, and can export the result to Excel.
 * The constructor builds a QueryFilterVM holding one filter item and gives it this view model's
 * query and export commands. OnQuery and LoadAsync both end in QueryAsync, which runs the fetch
 * inside RunActionInProgressAsync and replaces MeterUnitWorkProgressTrendDtoVM with the result, or
 * with an empty instance on failure. Errors collect in the inherited LogStr, which is logged,
 * shown in an alert and then cleared. Other commands open related menus through
 * Overlay.RequestMenu.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;


namespace NorveVio
{

    public class MeterUnitWorkProgressTrendViewModel : DialogViewModel
    {

        #region Constructors

        public MeterUnitWorkProgressTrendViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {

            WhoAmI = "계량기 작업진행트랜드 VM";

            TitleText = MenuType.계량기작업진행트랜드.GetDisplayAttributeInfo(DisplayAttrType.NAME);

            //  ViewModel 설정
            MainVM = ViewModelMain.Instance;

            //  로그인 정보
            UserInfo = MainVM.AppConfig.UserInfo;

            // Starts with an empty data view model so the grid and ProjectName bindings have an
            // object before the first query.
            MeterUnitWorkProgressTrendDtoVM = new(this);
            QueryFilterVM = new(this);

            // QueryFilter 콤보 리스트 추가
            QueryFilterByMeterUnitProgressTrendDtoViewModel qpMeterUnitJobProgressTrendDto = new(this) { MainVM = MainVM };
            // The trend filter is the only item added, so later code reads it with First().
            // OnQuery and LoadAsync depend on it staying the first item.
            QueryFilterVM.QueryFilterItems.Add(qpMeterUnitJobProgressTrendDto);
            QueryFilterVM.HasMoreFilters = false;
            QueryFilterVM.CurrentQueryFilterItem = qpMeterUnitJobProgressTrendDto;

            // The filter panel runs this view model's handlers, so its query and export buttons
            // act on this dialog's data.
            QueryFilterVM.QueryCommand = QueryCommand;
            QueryFilterVM.ExcelExportCommand = ExcelExportCommand;

        }

        #endregion

        #region Properties

        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 로그인 정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        
        private QueryFilterViewModel _queryFilterVM;
        /// <summary>
        /// 조회조건 VM
        /// </summary>
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        /// <summary>
        /// 데이터DTO VM
        /// </summary>
        private MeterUnitWorkProgressTrendDtoViewModel _meterUnitWorkProgressTrendDtoVM;
        public MeterUnitWorkProgressTrendDtoViewModel MeterUnitWorkProgressTrendDtoVM
        {
            get => _meterUnitWorkProgressTrendDtoVM;
            set => SetProperty(ref _meterUnitWorkProgressTrendDtoVM, value);
        }

        /// <summary>
        /// 조회 커맨드
        /// </summary>
        private RelayCommand<object>? _queryCommand;
        /// <summary>
        /// The ??= creates each command the first time it is read and returns that same instance
        /// after that. Every Can* predicate here returns true, so these commands are always
        /// enabled.
        /// </summary>
        public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);

        /// <summary>
        /// 엑셀내보내기 커맨드
        /// </summary>
        private RelayCommand<object>? _excelExportCommand;
        public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);

        /// <summary>
        /// 계량기 작업결과이력 커맨드
        /// </summary>
        private RelayCommand<object>? _meterUnitWorkResultHistoryCommand;
        /// <summary>
        /// Opens the work result history menu with the current filter's project, company and dates
        /// copied into it.
        /// </summary>
        public ICommand MeterUnitWorkResultHistoryCommand => _meterUnitWorkResultHistoryCommand ??= new RelayCommand<object>(OnMeterUnitWorkResultHistory, CanMeterUnitWorkResultHistory);

        /// <summary>
        /// 업무게시판 이동 커맨드
        /// </summary>
        private RelayCommand<object>? _workBoardCommand;
        public ICommand WorkBoardCommand => _workBoardCommand ??= new RelayCommand<object>(OnWorkBoard, CanWorkBoard);

        /// <summary>
        /// 업무문의 등록화면 이동 커맨드
        /// </summary>
        private RelayCommand<object>? _workInquiryRegistCommand;
        public ICommand WorkInquiryRegistCommand => _workInquiryRegistCommand ??= new RelayCommand<object>(OnWorkInquiryRegist, CanWorkInquiryRegist);

        #endregion

        #region Commands

        /// <summary>
        /// 엑셀내보내기
        /// </summary>
        /// <param name="obj"></param>
        private bool CanExcelExport(object obj) => true;
        private async void OnExcelExport(object obj)
        {
            try
            {
                // The handler checks the predicate again because it can also be called directly,
                // not only through the command.
                if (!CanExcelExport(obj))
                    return;

                LogUtil.AddLog($"엑셀 내보내기: obj={obj}");

                // 그리드 데이터가 존재하는지 확인
                if (MeterUnitWorkProgressTrendDtoVM?.MeterUnitJobProgressTrendByGridData.Count == 0)
                {
                    ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }
                else
                {
                    LogUtil.AddLog($"엑셀 내보내기: obj={obj}");

                }

                // 파일 저장
                var filepath = UtilExcel.OpenExcelSaveDialog("계량기작업진행트랜드", false);
                // A cancelled save dialog returns an empty path, and the export stops without any
                // message.
                if (string.IsNullOrEmpty(filepath))
                    return;

                // The grid rows are read and the file is written inside the progress wrapper,
                // which reports a begin message and an end message.
                await RunActionInProgressAsync(
                    async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);


                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                        var jobProgressTrendGridDatas = MeterUnitWorkProgressTrendDtoVM?.MeterUnitJobProgressTrendByGridData;

                        // Each row becomes a dictionary whose keys are the column headers.
                        // ConvertToDataTable then turns the dictionaries into table columns.
                        var gridDataList = new List<Dictionary<string, string>>();

                        foreach (var jobProgressTrend in jobProgressTrendGridDatas)
                        {
                            var dict = new Dictionary<string, string>();

                            // Dates are written as yyyy-MM-dd text so the column does not depend
                            // on the culture's date format.
                            dict.Add("작업일", jobProgressTrend.BaseDate.ToString("yyyy-MM-dd"));
                            dict.Add("[누적] 작업수량(%)", jobProgressTrend.JobCompleteByStack);
                            dict.Add("[일별] 작업수량(작업사유)", jobProgressTrend.WorkCountNote);
                            // Counts get a unit suffix, so a CompleteCnt of 12 is written as "12전"
                            // and a HeadCnt of 3 as "3명".
                            dict.Add("[일별] 완료", $"{jobProgressTrend.CompleteCnt}전");
                            dict.Add("[일별] 작업불가", $"{jobProgressTrend.ImPossibleCnt}전");
                            dict.Add("[일별] 작업자수", $"{jobProgressTrend.HeadCnt}명");

                            gridDataList.Add(dict);
                        }

                        var dt = UtilExcel.ConvertToDataTable(gridDataList);

                        // The project name goes into the sheet's header information. When the data
                        // view model or its name is null, an empty string is used.
                        var dictInfo = new Dictionary<string, string>()
                        {
                            ["사업명"] = MeterUnitWorkProgressTrendDtoVM?.ProjectName ?? "",
                        };

                        // 페이징 export
                        UtilExcel.PagingExcelExport(filepath, "계량기작업진행트랜드", dictInfo, dt);

                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    }
                );
            }
            catch (Exception ex)
            {
                // Exceptions are only logged here. An async void handler has no caller that could
                // observe them.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 조회
        /// </summary>
        /// <param name="obj"></param>
        private bool CanQuery(object obj) => true;
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                    return;

                LogUtil.AddLog($"조회: obj={obj}");

                // The query runs only when the first filter item is the trend filter and both a
                // project and a company are selected. Otherwise the handler returns without any
                // message. First() throws if the list is empty, and that exception is caught and
                // logged below.
                if (QueryFilterVM.QueryFilterItems.First() is not QueryFilterByMeterUnitProgressTrendDtoViewModel param || param.SelectedTargetProject == null || param.SelectedCompany == null)
                    return;
                
                await QueryAsync(param);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 계량기 작업결과이력 화면으로 이동
        /// </summary>
        /// <param name="obj"></param>
        private bool CanMeterUnitWorkResultHistory(object obj) => true;
        private async void OnMeterUnitWorkResultHistory(object obj)
        {
            try
            {
                if (!CanMeterUnitWorkResultHistory(obj))
                    return;
                                
                LogUtil.AddLog($"결과이력: obj={obj}");
                
                var queryParameter = QueryFilterVM.QueryFilterItems.First();
                
                // This reads CurrentQueryFilterItem, which the constructor set to the same object
                // as the first list item.
                if (QueryFilterVM.CurrentQueryFilterItem is QueryFilterByMeterUnitProgressTrendDtoViewModel param)
                {

                    // A new result-history parameter view model is created with a null parent. Its
                    // filter is filled in only when its current item has the expected type, and
                    // otherwise nothing is opened.
                    var meterWorkHistoryParam = new MeterUnitWorkResultHistoryQueryParameterDtoViewModel(null);
                    if (meterWorkHistoryParam.QueryFilterVM.CurrentQueryFilterItem is QueryFilterByMeterUnitWorkResultHistoryDtoViewModel fParam)
                    {
                        fParam.SelectedTargetProject = param.SelectedTargetProject;
                        fParam.SelectedCompany = param.SelectedCompany;
                        // The dates are passed through unchanged, so the history screen covers the
                        // same period as this trend.
                        fParam.StartDate = param.StartDate;
                        fParam.EndDate = param.EndDate;

                        await Overlay.RequestMenu(targetMenu: MenuType.계량기작업결과이력, loadParam: meterWorkHistoryParam);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 업무게시판 화면으로 이동
        /// </summary>
        /// <param name="obj"></param>
        private bool CanWorkBoard(object obj) => true;
        private async void OnWorkBoard(object obj)
        {
            try
            {
                if (!CanWorkBoard(obj))
                    return;

                LogUtil.AddLog($"업무게시판: obj={obj}");

                await Overlay.RequestMenu(targetMenu: MenuType.유지관리종합정보_업무관리게시판);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 업무문의 등록 화면으로 이동
        /// </summary>
        /// <param name="obj"></param>
        private bool CanWorkInquiryRegist(object obj) => true;
        private async void OnWorkInquiryRegist(object obj)
        {
            try
            {
                if (!CanWorkInquiryRegist(obj))
                    return;

                LogUtil.AddLog($"업무문의 등록: obj={obj}");

                await Overlay.RequestMenu(targetMenu: MenuType.업무관리게시판_문의_요청등록);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // Opens the manual web menu with ManualLinkUrl as its load parameter. The call is not
            // awaited.
            Overlay.RequestMenu(targetMenu: MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }

        public override async void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs the base load first. When another screen passes its GIS board filter in, this
        /// method maps that filter onto this dialog's combo boxes and queries at once.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
            
            if (loadParam is not null)
            {
                
                if (loadParam is QueryFilterByMeterUnitWorkProgressGisBoardViewModel param)
                {

                    var innerParam = QueryFilterVM.QueryFilterItems.First() as QueryFilterByMeterUnitProgressTrendDtoViewModel;
                    
                    // target project
                    var comboBoxTargetProjectItem = innerParam.TargetProjectList.Where(p => p.Payload.ProjectId == param.SelectedTargetProject.Payload.ProjectId).FirstOrDefault();

                    // If the project or company is missing from this screen's lists, the method
                    // returns before any query, leaving the earlier selections as they were.
                    if (comboBoxTargetProjectItem == null) return;

                    innerParam.SelectedTargetProject = comboBoxTargetProjectItem;

                    // target project company (집계층)
                    var comboBoxCompanyItem = innerParam.CompanyList.Where(p => p.Payload.ProjectCompanyMapId == param.SelectedCompany.Payload.ProjectCompanyMapId).FirstOrDefault();

                    if (comboBoxCompanyItem == null) return;

                    innerParam.SelectedCompany = comboBoxCompanyItem;

                    // 기간
                    // 작업자정보가 없을경우는 기준일자(param.StartDate) 기준 1주일 전체 작업진행 트랜드 조회
                    if (param.SelectedMeterUnitWorker.IsDummy)
                    {
                        // With no worker chosen, the range ends on the base day and starts seven
                        // days earlier. A base day D gives StartDate D minus 7 days and EndDate D.
                        innerParam.StartDate = param.StartDate.AddDays(-7);
                        innerParam.EndDate = param.StartDate;
                    }
                    else // 작업자정보가 있을경우 해당작업자의 기준일자(param.StartDate, param.EndDate) 기준 작업자 작업진행 트랜드 조회
                    {
                        // With a real worker chosen, the caller's own start and end dates are used
                        // unchanged.
                        innerParam.StartDate = param.StartDate;
                        innerParam.EndDate = param.EndDate;
                    }
                    
                    await QueryAsync(innerParam);

                    if (!String.IsNullOrWhiteSpace(LogStr))
                    {
                        LogUtil.AddLog(LogStr, LogType.ERROR);

                        DialogManager.Alert(Overlay, LogStr);
                    }
                }
            }
        }

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // Reloads through the base class using the LoadParam property.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // Sets the messaging service after the base messaging setup.
            MessagingService = MessagingManager.Instance;
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        public override void Destroyed()
        {

            // Disposes this view model's resources before the base teardown runs.
            Dispose();

            base.Destroyed();
            
        }

        #endregion

        #region Deintializers

        /// <summary>
        /// The disposedValue guard keeps the filter view model from being disposed twice. The
        /// reference is set to null so nothing uses it after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    (QueryFilterVM as ViewModelBase)?.Dispose();
                    QueryFilterVM = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Etcs

        /// <summary>
        /// 데이터 조회 (메인 데이터 조회 처리)
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task QueryAsync(object loadParam)
        {

            // Main query: it checks the parameter type, fetches the trend, stores the result or an
            // empty view model, adds any error to LogStr, and alerts and clears it.
            QueryFilterByMeterUnitProgressTrendDtoViewModel queryParam;

            // errorLog is declared outside the lambda. The lambda captures it, so a value set
            // during the fetch can be read after the await.
            string errorLog = null;

            try
            {
                // 조회
                if (loadParam is QueryFilterByMeterUnitProgressTrendDtoViewModel)
                {
                    queryParam = loadParam as QueryFilterByMeterUnitProgressTrendDtoViewModel;
                    errorLog = null;

                    await RunActionInProgressAsync(
                        async (progress) =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                            progress?.Report($"계량기 작업진행트랜드 조회");

                            // The fetch itself is done by MainVM. The returned wrapper carries the
                            // status, the data and an error text.
                            var dqr = await MainVM.DataQueryMeterUnitWorkProgressTrend(queryParam);

                            var qr = dqr.QueryResult;
                            if (qr.IsSuccess)
                            {
                                // On success the whole data view model is replaced, and the
                                // setter's change notification updates the bound grid.
                                MeterUnitWorkProgressTrendDtoVM = dqr.ResultData;
                            }
                            else
                            {
                                errorLog = dqr.ErrorLog;

                                // The error text ends with the result code, the displayed error
                                // code and the reason, on separate lines.
                                if (string.IsNullOrWhiteSpace(errorLog))
                                    errorLog = $"{errorLog}\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";
                                else
                                    errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";

                                // On failure the grid gets a new empty view model, so rows from an
                                // earlier query do not stay on screen.
                                MeterUnitWorkProgressTrendDtoVM = new(this);
                            }
                        }, Res.common_OnQuery
                    );

                    // New errors are appended to any existing LogStr, separated by a dashed line.
                    // For example, "A" plus "B" becomes "A", a dashed line, then "B".
                    if (!String.IsNullOrWhiteSpace(errorLog))
                        LogStr = String.IsNullOrWhiteSpace(LogStr) ? errorLog : $"{LogStr}\r\n---------------\r\n{errorLog}";
                }
                else
                {
                    // A parameter of the wrong type is not fetched. It only adds a message that
                    // goes through the same alert path.
                    string logStr = $"loadParam type mismatch: {loadParam}";
                    
                    if (String.IsNullOrWhiteSpace(LogStr))
                        LogStr = $"{logStr}";
                    else
                        LogStr += $"\r\n---------------\r\n{logStr}";
                }

                if (!String.IsNullOrWhiteSpace(LogStr))
                {
                    // IsBusy is set to false before the alert so the busy indicator does not stay
                    // over the dialog.
                    IsBusy = false;

                    LogUtil.AddLog(LogStr, LogType.ERROR);

                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including failures inside the progress action, are logged rather
                // than shown in an alert.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                IsBusy = false;
            }
            finally
            {
                // 출력 로그 구성 초기화
                LogStr = "";

                // LogStr is cleared and IsBusy reset on every path, so each query reports only its
                // own messages and the busy indicator is always turned off.
                IsBusy = false;
            }

        }

        #endregion
    }

}
