/*
 * Backs a dialog that queries communication-status period analysis grouped by terminal company,
 * shows the result rows, and exports them to Excel. The constructor builds one date-range filter
 * item and hands this view model's query and export commands to the filter panel. LoadAsync and
 * OnQuery both run QueryAsync, which calls MainVM's data query inside the parent overlay's
 * progress wrapper and, on success, replaces AnalysisByCommStatusPeriodByCompanyDtoVM.
 * OnExcelExport reads that same DTO and the current filter item, so an export reflects the most
 * recent successful query. QueryAsync gathers error text in LogStr, shows it in an alert, and then
 * clears both LogStr and IsBusy.
 */
using System.Data;
using System.Timers;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using Google.Protobuf.WellKnownTypes;

namespace NorveVio;
/// 통신현황 - 기간별분석 단말기업체별 ViewModel
public class AnalysisByCommunicationStatusPeriodByCompanyViewModel : DialogViewModel
{
    #region <<<<<<<<<<[ Fields ]>>>>>>>>>>
    private QueryFilterViewModel _queryFilterVM;
    private IEnumerable<CommunicationHistoryTotalDtoViewModel> _filterDtoList; //단말기 이력정보
    private AnalysisByCommunicationStatusPeriodByCompanyDtoViewModel _analysisByCommStatusPeriodByCompanyDtoVM;
    private bool _isCommDetailViewChecked; // 상세정보 상단영역 Chart, Text 상세범위 보기 토글

    private RelayCommand<object> _excelExportCommand; // 엑셀 내보내기 커맨드
    private RelayCommand<object> _queryCommand; //조회 커맨드
    private RelayCommand<object> _selectionChangedCommand; // Row 선택 컨맨드
    #endregion

    /// Construction
    public AnalysisByCommunicationStatusPeriodByCompanyViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "통신현황 기간별분석 - 업체별 VM"; //개발자 Debuging 전용
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;

        AnalysisByCommStatusPeriodByCompanyDtoVM = new AnalysisByCommunicationStatusPeriodByCompanyDtoViewModel(this);
        if (QueryFilterVM is null)
        {
            // today is midnight of the current day. StartDate is 93 days before that midnight,
            // while EndDate and DateTimeRangeEnd stop at the end of yesterday, so today's data is
            // left out of the default range.
            DateTime today = DateTime.Now.StartOfDay();
            var filterItem = new QueryFilterByCommunicationStatusPeriodDtoViewModel(this)
                             {
                                 DayRangeMax = 93,
                                 StartDate = today - TimeSpan.FromDays(93),
                                 EndDate = today.AddDays(-1).EndOfDay(),
                                 DateTimeRangeEnd = today.AddDays(-1).EndOfDay(),
                                 // 전체 필터레이블 영역 : 등록일시
                                 DateTitle = Res.common_RegisterStartEndDate,
                                 QueryFilterGroupTitle = Res.common_QueryFilter
                             };
            // QueryFilterItems = { filterItem } is a collection initializer. It calls Add on the
            // collection the QueryFilterViewModel already holds and does not assign a new
            // collection.
            QueryFilterVM = new QueryFilterViewModel(this)
                            {
                                QueryFilterItems = { filterItem },
                                HasMoreFilters = false // 더보기 조회조건 사용여부
                            };
            // CurrentQueryFilterItem is the item that OnQuery, LoadAsync and the Excel export all
            // read.
            QueryFilterVM.CurrentQueryFilterItem = filterItem;
            // QueryCommand 초기화
            QueryFilterVM.QueryCommand = QueryCommand;
            QueryFilterVM.ExcelExportCommand = ExcelExportCommand;
        }
    }
    #region <<<<<<<<<<[ Property ]>>>>>>>>>>
    public ViewModelMain MainVM { get; init; }
    public UserItemInfo UserInfo { get; set; }
    public QueryFilterViewModel QueryFilterVM { get => _queryFilterVM; set => SetProperty(ref _queryFilterVM, value); }
    public IEnumerable<CommunicationHistoryTotalDtoViewModel> FilterDtoList { get => _filterDtoList; set => SetProperty(ref _filterDtoList, value); }
    public AnalysisByCommunicationStatusPeriodByCompanyDtoViewModel AnalysisByCommStatusPeriodByCompanyDtoVM { get => _analysisByCommStatusPeriodByCompanyDtoVM; set => SetProperty(ref _analysisByCommStatusPeriodByCompanyDtoVM, value); }

    public bool IsCommDetailViewChecked { get => _isCommDetailViewChecked; set => SetProperty(ref _isCommDetailViewChecked, value); }

    #endregion

    #region <<<<<<<<<<[ Command Property ]>>>>>>>>>>
    /// <summary>
    /// ??= creates each command on first access and reuses the same instance afterwards.
    /// </summary>
    public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(obj => OnExcelExport(obj), obj => CanExcelExport(obj));
    public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
    public ICommand SelectionChangedCommand => _selectionChangedCommand ??= new RelayCommand<object>(OnSelectionChanged);

    #endregion

    #region <<<<<<<<<<[ About View & Manual ]>>>>>>>>>>
    // 수동조작 Abstract 메소드 사용 가능 여부
    public override bool CanManualView(object obj)	{ return base.CanManualView(obj); }

    // 수동조작 실행
    public override void OnManualView(object obj)
    {
        base.OnManualView(obj);
        // Runs the base handling first, then asks the overlay to open the web manual menu at
        // ManualLinkUrl.
        Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, default, ManualLinkUrl);
    }
    #endregion

    #region <<<<<<<<<<[ Excel 내보내기 & Row 선택 Command 관련 ]>>>>>>>>>>
    // 엑셀내보내기
    private bool CanExcelExport(object obj) { return true; }
    /// <summary>
    /// This is async void, so callers cannot await it. Any exception is caught below and only
    /// written to the log.
    /// </summary>
    private async void OnExcelExport(object obj)
    {
        try
        {
            if (!CanExcelExport(obj)) return;

            // With a loaded DTO that has zero rows, this shows a toast and stops before the save
            // dialog opens. The toast is not awaited.
            if (AnalysisByCommStatusPeriodByCompanyDtoVM?.CommunicationStatusPeriodRowData.Count() == 0) { (ParentViewModel as IOverlay).ToastAsync("조회된 이력정보가 없습니다."); return; }

            LogUtil.AddLog($"엑셀 내보내기: obj={obj}", LogType.INFO);

            // A null or empty path from the save dialog ends the export before any conversion work
            // starts.
            string filepath = UtilExcel.OpenExcelSaveDialog("통신현황기간별분석_단말기업체제조사별");
            if(string.IsNullOrEmpty(filepath)) return;

            await RunActionInProgressAsync(async (IProgress<string> progress) =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                // These condition entries (trend type and the yyyy-MM-dd start-end range) are
                // passed to PagingExcelExport together with the sheets.
                Dictionary<string, string> conditionmemo = new()
                    {
                        { "조회타입", $"{AnalysisByCommStatusPeriodByCompanyDtoVM.TrendType}" },
                        { "조회기간", $"{QueryFilterVM.CurrentQueryFilterItem.StartDate:yyyy-MM-dd}-{QueryFilterVM.CurrentQueryFilterItem.EndDate:yyyy-MM-dd}" }
                    };

                Dictionary<string, DataTable> sheetdic = [];
                // Each name is used as a sheet key and is also passed to FixColumnAdd as the type
                // for every row. The names must stay distinct, because Dictionary.Add throws on a
                // duplicate key.
                List<string> sheettype =
                [
                    "수신율", "검침율", "통신율", "운영수량"
                ];

                // 시트별 데이터 변환
                await Task.Run(() =>
                {
                    // The conversion runs on a thread-pool thread through Task.Run, away from the
                    // calling thread.
                    foreach (var type in sheettype)
                    {
                        var dtmsgList = new List<Dictionary<string, string>>();
                        foreach (var d in AnalysisByCommStatusPeriodByCompanyDtoVM.CommunicationStatusPeriodRowData.Select(c => c))
                        {
                            var result = new Dictionary<string, string>();
                            // FixColumnAdd fills one dictionary per source row. Each sheet's
                            // DataTable therefore gets one row per data row, built for the current
                            // sheet type.
                            ExcelConvertManager.FixColumnAdd(MenuType.통신현황기간별분석_단말기업체제조사별, AnalysisByCommStatusPeriodByCompanyDtoVM.TrendType, result, d, type);
                            dtmsgList.Add(result);
                        }
                        DataTable dt = UtilExcel.ConvertToDataTable(dtmsgList);
                        sheetdic.Add(type, dt);
                    }
                }
                );
                // The file is written only after all four sheets have been converted.
                UtilExcel.PagingExcelExport(filepath, $"통신현황기간별분석_단말기업체제조사별", conditionmemo, sheetdic);
                progress?.Report($"{Res.common_Excel}: {Res.common_End}");
            }
            );
        }
        catch (Exception exp)
        {
            LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR);
        }
    }
    // 조회
    public bool CanQuery(object obj) { return true; }
    /// <summary>
    /// obj is ignored. The query always uses the filter panel's current item.
    /// </summary>
    public async void OnQuery(object obj) { await QueryAsync(QueryFilterVM.CurrentQueryFilterItem); }
    // Row 선택
    private async void OnSelectionChanged(object obj) {
        try
        {
            LogUtil.AddLog($"Row 선택: obj={obj}", LogType.INFO);
            if (obj is not CommunicationStatusPeriodRowData seleted) return;
        }
        catch (Exception exp)	{ LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR);}
    }

    #endregion
    #region <<<<<<<<<<[ OnLoaded Control Method ]>>>>>>>>>>
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")	{ base.InitiaizeVM(caller);}

    public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);

        // Here loadParam only acts as a signal and its own values are not read. Instead the
        // current item is reset to the seven days before today through the end of today, which
        // includes today, unlike the constructor default that ends yesterday.
        if (loadParam is QueryFilterByCommunicationStatusPeriodDtoViewModel)
        {
            QueryFilterVM.CurrentQueryFilterItem.StartDate = DateTime.Today.AddDays(-7);
            QueryFilterVM.CurrentQueryFilterItem.EndDate = DateTime.Today.EndOfDay();
            await QueryAsync(QueryFilterVM.CurrentQueryFilterItem);
        }
        else
        {
            // Any other loadParam queries with whatever range the current item already holds, such
            // as the constructor's 93-day default.
            await QueryAsync(QueryFilterVM.CurrentQueryFilterItem);
        }
    }
    public override async Task ReLoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        await base.ReLoadAsync(LoadParam, caller);
    }
    #endregion

    #region <<<<<<<<<<[ Event / Method ]>>>>>>>>>>
    // Messaging 을 통한 메시지 처리 IMessagingService instance 생성 및 Message 수신을 위한 등록
    public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);
        // Assigns the shared MessagingManager instance after the base registration has run.
        MessagingService = MessagingManager.Instance;
    }
    public override void Destroyed() { base.Destroyed(); }
    protected override void OnCloseRequested() { base.OnCloseRequested(); }
    #endregion

    #region <<<<<<<<<<[ Task ]>>>>>>>>>>
    /// 통신현황 - 업체별 조회
    public async Task QueryAsync(object loadParam)
    {
        QueryFilterByCommunicationStatusPeriodDtoViewModel queryParam;
        string errorLog = null;
        string errorLog2 = null;
        try
        {
            // The as-cast turns any other type, or null, into null, so no query runs in that case.
            queryParam = loadParam as QueryFilterByCommunicationStatusPeriodDtoViewModel;
            if (queryParam is not null)
            {
                // ParentViewModel must implement IOverlay, because the query runs inside that
                // overlay's progress wrapper under the Res.common_OnQuery title.
                await (ParentViewModel as IOverlay).RunActionInProgressAsync(async (IProgress<string> progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report($"통신현황 기간별분석");

                    // DataROW 데이터 조회
                    var AnalysisByCommunicationStatusPeriodByCompanyDataResult = await MainVM.DataQueryAnalysisByCommunicationStatusPeriodByCompany(queryParam);
                    var queryResult = AnalysisByCommunicationStatusPeriodByCompanyDataResult.QueryResult;
                    if (queryResult.IsSuccess is true)
                    {
                        // 분석결과 ViewModel 생성
                        AnalysisByCommStatusPeriodByCompanyDtoVM = AnalysisByCommunicationStatusPeriodByCompanyDataResult.ResultData;
                        // DynamicColumnNoti is inverted on every successful query, so its value
                        // changes each time no matter what it was before.
                        AnalysisByCommStatusPeriodByCompanyDtoVM.DynamicColumnNoti = !AnalysisByCommStatusPeriodByCompanyDtoVM.DynamicColumnNoti;
                        // BaseCommunicationStatusPeriodRowData is pointed at the same row sequence
                        // the query returned.
                        AnalysisByCommStatusPeriodByCompanyDtoVM.BaseCommunicationStatusPeriodRowData = AnalysisByCommStatusPeriodByCompanyDtoVM.CommunicationStatusPeriodRowData;

                        // When rows exist, the first row becomes SelectedItem. An empty or null
                        // sequence leaves SelectedItem as the result object delivered it.
                        if (!AnalysisByCommStatusPeriodByCompanyDtoVM.CommunicationStatusPeriodRowData.IsNullOrEmpty())
                            AnalysisByCommStatusPeriodByCompanyDtoVM.SelectedItem = AnalysisByCommStatusPeriodByCompanyDtoVM.CommunicationStatusPeriodRowData.First();
                    }
                    else
                    {
                        // On failure, the error text is built from ErrorLog plus the result code,
                        // the display form of the error code, and the reason, each on its own
                        // line.
                        errorLog = AnalysisByCommunicationStatusPeriodByCompanyDataResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog)) errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                        else errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                    }

                    // LogStr collects the error text that the alert further down shows.
                    if (!string.IsNullOrWhiteSpace(errorLog)) LogStr = errorLog ?? "";
                    if (!string.IsNullOrWhiteSpace(LogStr)) LogStr += $"\r\n" + errorLog2;
                    else LogStr = errorLog2 ?? "";

                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery);
            }
            else
            {
                if (string.IsNullOrWhiteSpace(errorLog)) LogStr = errorLog ?? "";
                else LogStr += $"\r\n---------------\r\n" + errorLog;
            }

            // 복수 조회로 인해 조회 오류 발생시 Alert 처리
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        catch (Exception exp) { LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR); IsBusy = false; }
        finally { LogStr = ""; IsBusy = false; }
    }
    #endregion
}
