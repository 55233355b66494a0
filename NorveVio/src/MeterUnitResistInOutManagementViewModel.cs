/*
 * Drives a screen that lists meter register (반입) and export (반출) records, exports them to Excel
 * and submits new entries. QueryAsync pages the record list through SuyonggaTotalInfoListVM, and
 * its ItemsLoaded handler copies the list's AttachedData into MeterUnitResistInOutManagementDtoVM
 * for the summary counts. LoadAsync runs that query and then RegistTimingQueryAsync, which picks a
 * half-year option and calls ExportCountQueryAsync to fill the export form's IsUseExportCnt.
 * RegistQueryAsync checks that count before an export, and on success broadcasts a reload message
 * that the InitMessaging handler answers by querying again. Dispose removes the event and message
 * registrations.
 */
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;
using DorleZo;
using System.Windows.Data;
using EldaVio;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using static DorleZo.DialogManager;
using System.Windows.Controls;
using static FensaTia.Localization.Res;
using static NorveVio.Localization.Res;
using System.Data;
using ObvoTo;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using System.Windows;


namespace NorveVio;

/// <summary>
/// Usable once its constructor has built every child view model and wired the list events;
/// LoadAsync must then run for the first query and the export-timing lookup, and Destroyed releases
/// what the constructor registered.
/// </summary>
public class MeterUnitResistInOutManagementViewModel : DialogViewModel
{
    #region 속성

    /// <summary>
    /// 메인 VM
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// 사용자 정보
    /// </summary>
    public UserItemInfo UserInfo { get; set; }


    // 조회 - 시작

    /// <summary>
    /// 쿼리 필터 
    /// </summary>
    private QueryFilterViewModel _queryFilterVM = null;
    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }

    /// <summary>
    /// 계량기 등록반출 쿼리         
    /// </summary>
    private MeterUnitResistInOutManagementQueryParameterDtoViewModel _queryParameterVM = null;
    /// <summary>
    /// Filter values shared by every list query: QueryAsync wraps it in a first-page request, and
    /// the all-pages Excel export wraps it in 500-row page requests. The constructor gives it this
    /// class's Query and ExcelExport commands so its view can trigger them. Dispose disposes it and
    /// sets it to null.
    /// </summary>
    public MeterUnitResistInOutManagementQueryParameterDtoViewModel QueryParameterVM
    {
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value);
    }

    /// <summary>
    /// 계량기 등록반출정보 
    /// </summary>
    private MeterUnitResistInOutManagementDtoViewModel _meterUnitResistInOutManagementDtoVM = null;
    /// <summary>
    /// Summary counts for the current result set; ItemsLoaded replaces it with the list's
    /// AttachedData after each load, so the total-count export and the checked-row sums in
    /// ItemCheckedChanged read the counts of the latest load. It becomes null when a load attaches
    /// no data.
    /// </summary>
    public MeterUnitResistInOutManagementDtoViewModel MeterUnitResistInOutManagementDtoVM
    {
        get => _meterUnitResistInOutManagementDtoVM;
        set => SetProperty(ref _meterUnitResistInOutManagementDtoVM, value);
    }

    /// <summary>
    /// 수용가 리스트
    /// </summary>
    private ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM = null;
    /// <summary>
    /// Paged grid of records; its PageQueryDelegate is
    /// MainVM.DataQueryMeterUnitResistInOutManagement, so executing its PageQueryCommand fetches a
    /// page from the server and raises the events this class handles.
    /// </summary>
    public ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
    {
        get => _suyonggaTotalInfoListVM;
        set => SetProperty(ref _suyonggaTotalInfoListVM, value);
    }

    /// <summary>
    /// 선택한 수용가 정보
    /// </summary>
    private SuyonggaTotalInfoDtoViewModel? _selectedSuyongga = null;
    public SuyonggaTotalInfoDtoViewModel? SelectedSuyongga
    {
        get
        {
            // When exactly one row is shown, the getter overwrites the stored selection with that
            // row without raising a change notification, so a lone result counts as selected even
            // if the setter stored null or another row.
            if(HasSingleSuyongga)
            {                
                _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();                
            }
            return _selectedSuyongga;
        }
        set => SetProperty(ref _selectedSuyongga, value);
    }

    /// <summary>
    /// 수용가 조회 결과가 1개 이하인지
    /// </summary>
    private bool _hasSingleSuyongga = false;
    /// <summary>
    /// Recomputed from the list on every read, so SuyonggaTotalInfoListVM must already be assigned;
    /// the backing field only caches the last answer. An Items count of 1 gives true, while 0 or 2
    /// gives false.
    /// </summary>
    public bool HasSingleSuyongga
    {
        get
        {
            _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;           

            return _hasSingleSuyongga;
        }
    }

    /// <summary>
    /// 수용가 조회 결과가 존재 하는지
    /// </summary>
    public bool HasNoSuyongga => SuyonggaTotalInfoListVM.Items.Count <= 0;

    /// <summary>
    /// 이전 페이지 조회시 파라메터
    /// </summary>
    private PaginationQueryItemViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel> _lastPageQueryParam = null;
    /// <summary>
    /// Page request last issued by QueryAsync: target page 1 with 100 rows, built from
    /// QueryParameterVM.
    /// </summary>
    public PaginationQueryItemViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel> LastPageQueryParam
    {
        get => _lastPageQueryParam;
        set => SetProperty(ref _lastPageQueryParam, value);
    }

    /// <summary>
    /// 계량기 반입등록 
    /// </summary>
    private MeterUnitResistAndExportViewModel _meterUnitResistViewModel = null;
    /// <summary>
    /// Entry form for incoming meters; RegistQueryAsync replaces it with a fresh instance after a
    /// successful submission, which clears what the user entered.
    /// </summary>
    public MeterUnitResistAndExportViewModel MeterUnitResistViewModel
    {
        get => _meterUnitResistViewModel;
        set => SetProperty(ref _meterUnitResistViewModel, value);
    }

    /// <summary>
    /// 계량기 반출등록 
    /// </summary>
    private MeterUnitResistAndExportViewModel _meterUnitExportViewModel = null;
    /// <summary>
    /// Entry form for outgoing meters; its IsUseExportCnt, half-year list and half-year selection
    /// are written by ExportCountQueryAsync and RegistTimingQueryAsync, and it is replaced with a
    /// fresh instance after each successful submission.
    /// </summary>
    public MeterUnitResistAndExportViewModel MeterUnitExportViewModel
    {
        get => _meterUnitExportViewModel;
        set => SetProperty(ref _meterUnitExportViewModel, value);
    }

    /// <summary>
    /// 검침자 리스트를 저장할 리스트
    /// </summary>
    private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
    /// <summary>
    /// Row buffer for the list export: OnExcelExport starts each run with a new empty list, each
    /// grid row becomes one dictionary of column name to cell text, and UtilExcel turns the whole
    /// list into a DataTable.
    /// </summary>
    public List<Dictionary<string, string>> dics
    {
        get => _dics;
        set => SetProperty(ref _dics, value);
    }

    // 조회 - 끝

    #endregion

    #region Command

    // 조회 - 시작
    /// <summary>
    /// 조회 명령
    /// </summary>
    private RelayCommand<object>? _queryCommand = null;
    /// <summary>
    /// Created on first read; the constructor reads it to hand the instance to QueryParameterVM, so
    /// every later read returns that same instance.
    /// </summary>
    public ICommand QueryCommand =>
        _queryCommand ?? (_queryCommand = new RelayCommand<object>(
            OnQuery,
            CanQuery
        ));

    /// <summary>
    /// 엑셀 내보내기 명령
    /// </summary>
    private RelayCommand<object>? _excelExportCommand = null;
    /// <summary>
    /// Also handed to QueryParameterVM in the constructor; runs OnExcelExport, which offers a
    /// current-page or an all-pages export.
    /// </summary>
    public ICommand ExcelExportCommand =>
        _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(
            OnExcelExport,
            CanExcelExport
        ));

    /// <summary>
    /// 재고현황 엑셀 내보내기 명령
    /// </summary>
    private RelayCommand<object>? _totalCountExcelExportCommand = null;
    /// <summary>
    /// Runs OnTotalCountExcelExport, which writes the summary counts held in
    /// MeterUnitResistInOutManagementDtoVM rather than grid rows.
    /// </summary>
    public ICommand TotalCountExcelExportCommand =>
        _totalCountExcelExportCommand ?? (_totalCountExcelExportCommand = new RelayCommand<object>(
            OnTotalCountExcelExport,
            CanTotalCountExcelExport
        ));

    /// <summary>
    /// 계량기 반입등록 명령
    /// </summary>
    private RelayCommand<object>? _meterUnitResistCommand = null;
    /// <summary>
    /// The command parameter is expected to be a MeterUnitResistAndExportViewModel;
    /// OnMeterUnitResist does nothing with any other value.
    /// </summary>
    public ICommand MeterUnitResistCommand =>
        _meterUnitResistCommand ?? (_meterUnitResistCommand = new RelayCommand<object>(
            OnMeterUnitResist,
            CanMeterUnitResist
        ));

    /// <summary>
    /// 계량기 반출등록 명령
    /// </summary>
    private RelayCommand<object>? _meterUnitExportCommand = null;
    /// <summary>
    /// Same parameter contract as MeterUnitResistCommand; OnMeterUnitExport leaves the quantity to
    /// the available-count comparison in RegistQueryAsync.
    /// </summary>
    public ICommand MeterUnitExportCommand =>
        _meterUnitExportCommand ?? (_meterUnitExportCommand = new RelayCommand<object>(
            OnMeterUnitExport,
            CanMeterUnitExport
        ));

    /// <summary>
    /// 엑셀 전체 내보내기 명령
    /// 엑셀 실행 가능 여부
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanTotalCountExcelExport(object obj)
    {
        return true;
    }
    /// <summary>
    /// 엑셀 출력
    /// </summary>
    /// <param name="obj"></param>
    private async void OnTotalCountExcelExport(object obj)
    {
        try
        {
            // CanTotalCountExcelExport returns true for every input, so this guard never returns
            // early as written.
            if (!CanTotalCountExcelExport(obj)) { return; }
            // IsBusy is raised before the save dialog opens; returning after a cancelled dialog
            // still passes through finally, which lowers it again.
            IsBusy = true;
            LogUtil.AddLog($"{common_Excel} 내보내기: obj={obj}");
            string filepath = UtilExcel.OpenExcelSaveDialog("계량기등록반출관리_재고현황");

            // A null or empty path ends the method before any data is built.
            if (string.IsNullOrEmpty(filepath))
            {
                return;
            }


            await RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");
                // Model counts are kept as an ordered list of name-count pairs, while type,
                // caliber and half-year counts go into dictionaries keyed by ItemName; a repeated
                // ItemName in any of those three makes ToDictionary throw ArgumentException before
                // the workbook call is reached.
                progress?.Report(common_Excel + ": " + common_Begin);


                #region 수용가목록
                // 데이터 구성                 
                List<Tuple<string, int>> cntModelList = MeterUnitResistInOutManagementDtoVM.ModelList.Select(c => new Tuple<string, int>(c.Payload.ItemName, c.Payload.Cnt1)).ToList();
                // 타입별
                Dictionary<string, int> cntMeterTypeList =
                    MeterUnitResistInOutManagementDtoVM.MeterTypeList.ToDictionary(c => c.Payload.ItemName, c => c.Payload.Cnt1);
                // 구경별
                Dictionary<string, int> cntMeterGuList =
                    MeterUnitResistInOutManagementDtoVM.MeterGuList.ToDictionary(c => c.Payload.ItemName, c => c.Payload.Cnt1);
                // 반기별
                Dictionary<string, int> cntHalfYearList =
                    MeterUnitResistInOutManagementDtoVM.HalfYearList.ToDictionary(c => c.Payload.ItemName, c => c.Payload.Cnt1);


                // 조회일시 및 총 재고수량 데이터 세팅 
                Dictionary<string, string> dateTime = new Dictionary<string, string>();
                // Query time at hour resolution: the yyyy-MM-dd HH pattern followed by the 시
                // suffix, with a leading space.
                dateTime.Add("조회일시", " " + DateTime.Now.ToString("yyyy-MM-dd HH") + "시");

                // Total stock line, e.g. a TotalMeterUnitCount of 120 gives " 120 ea".
                dateTime.Add("총 재고수량", $" {MeterUnitResistInOutManagementDtoVM?.TotalMeterUnitCount} ea");
                // 데이터 보내기 및 엑셀 생성
                UtilExcel.MeterUnitTotalCountExcelExport(filepath, "계량기등록반출관리_재고현황", dateTime, cntModelList, cntMeterTypeList, cntMeterGuList, cntHalfYearList);


                #endregion
                progress?.Report(common_Excel + ": " + common_End);
            });            
        }
        catch (Exception ex)
        {
            // Exceptions that reach this catch are only logged; no alert is shown to the user.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
        finally
        {
            IsBusy = false;
        }

    }
    private bool CanExcelExport(object obj)
    {
        return true;
    }
    /// <summary>
    /// 엑셀 출력
    /// </summary>
    /// <param name="obj"></param>
    private async void OnExcelExport(object obj)
    {
        try
        {
            if (!CanExcelExport(obj)) { return; }



            // 현재 페이지 엑셀 출력 시
            // 조회된 데이터가 없을 때
            if (SuyonggaTotalInfoListVM.Items.Count == 0)
            {
                // With no rows loaded a toast is shown and the method ends; IsBusy has not been
                // raised yet at this point.
                ToastAsync("조회된 이력정보가 없습니다.");
                return;
            }
            LogUtil.AddLog($"{common_Excel} 내보내기: obj={obj}");
            // 엑셀 데이터 구조체
            dics = new List<Dictionary<string, string>>();


            // dics was just replaced with an empty list, so neither branch below carries rows over
            // from an earlier export.
            IsBusy = true;
            // Only OK and APPLY are acted on; any other result leaves both branches untaken and
            // the method ends through finally.
            var result = Overlay.ConfirmAlt(NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, ["현재", "전체", "취소"]);


            // OK exports only the rows already loaded in the grid, with no further server
            // calls.
            if (result.Value == DialogReturnType.OK)
            {


                string filepath = UtilExcel.OpenExcelSaveDialog("계량기등록반출관리_현재");

                if (string.IsNullOrEmpty(filepath))
                {
                    return;
                }

                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");
                    progress?.Report(common_Excel + ": " + common_Begin);
                    // 엑셀 가공
                    await Task.Run(() =>
                    {
                        // 열 이름 정리
                        foreach (var rawData in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                        {
                            Dictionary<string, string> DictionaryFixColumn = new Dictionary<string, string>();
                            // FixColumnAdd fills the columns every export of this menu carries, so
                            // they come first in each row.
                            ExcelConvertManager.FixColumnAdd(MenuType.계량기등록반출관리, DictionaryFixColumn, rawData);
                            // Then one entry per column marked IsSelected in the saved grid-column
                            // settings for this menu, in settings order; CheckColumnByDic yields
                            // entries for a column and the first one it yields is kept.
                            DictionaryFixColumn.AddRange(MainVM.AppConfig.DataGridColumnFilteListDict[DataGridColumnFilterTarget.계량기등록반출관리].Where(i => i.IsSelected).Select(i => ExcelConvertManager.CheckColumnByDic(i, rawData, MenuType.계량기등록반출관리).FirstOrDefault()));
                            dics.Add(DictionaryFixColumn);
                        }
                    });

                    // 테이블 생성
                    DataTable dataTable = UtilExcel.ConvertToDataTable(dics);

                    // 조회기간 데이터 세팅
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    // Period label: asset type display name, two spaces, then start and end dates
                    // as yyyy-MM-dd joined by a hyphen. The as cast gives null when the current
                    // filter item is another type, and the member access that follows then throws
                    // NullReferenceException.
                    data.Add("조회기간", $" {(QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByMeterUnitRegistAndExportManagementDtoViewModel).SelectedMeterUnitAssetType.GetDisplayAttributeInfo(DisplayAttrType.NAME)}  {QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd")}-{QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd")}");
                    // The current-page path writes through PagingExcelExport; the all-pages path
                    // below uses AllRowExcelExport with the same kind of period label.
                    UtilExcel.PagingExcelExport(filepath, "계량기등록반출관리", data, dataTable, true, false, false);

                    progress?.Report(common_Excel + ": " + common_End);
                });

            }

            else if (result.Value == DialogReturnType.APPLY)     // 전체 페이지 출력
            {

                string filepath = UtilExcel.OpenExcelSaveDialog("계량기등록반출관리_전체");

                if (string.IsNullOrEmpty(filepath))
                {
                    return;
                }


                // All pages are fetched again from the server rather than read from the grid, so
                // the export covers TotalItemsCount rows, not just the loaded page.
                await Overlay.RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");
                    progress?.Report(common_Begin);

                    // 페이지 단위 조회
                    int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500.0d);
                    // Page numbers are 1-based: totalpage is TotalItemsCount divided by 500 and
                    // rounded up, e.g. 1,234 rows give 2.468, so pages 1, 2 and 3 are requested; 0
                    // rows give an empty range and no request at all.
                    var range = Enumerable.Range(1, totalpage);
                    foreach (var it in range)
                    {
                        // The 500 rows per page here must stay equal to the divisor used for
                        // totalpage; with a larger divisor fewer pages would be counted and the
                        // later rows would never be requested.
                        var queryParam = new PaginationQueryItemViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel>(PageMoveType.InitPage, currentPageIndex: 0, targetPageIndex: it, itemsPerPageCount: 500, payload: QueryParameterVM)
                        {
                            AsAsync = true
                        };

                        // Progress text shows the page being fetched out of the total, e.g. 2/3.
                        progress?.Report($"엑셀 출력자료 조회중 {it}/{totalpage}");
                        var dataResult = await MainVM.DataQueryMeterUnitResistInOutManagement(queryParam);
                        // A failed page stops the export with an alert, and no file is written.
                        // Rows keep server page order because the pages are awaited one after
                        // another.
                        if (dataResult.QueryResult.IsSuccess)
                        {
                            var result = dataResult.ResultData.Items;
                            LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                            // A null or empty page adds no rows and the loop moves on to the next
                            // page.
                            if (!result.IsNullOrEmpty())
                            {
                                // Rows are converted exactly as in the current-page branch, so
                                // both export modes produce the same columns for a given row.
                                await Task.Run(() =>
                                {
                                    // 열 이름 정리
                                    foreach (var rawData in result)
                                    {

                                        Dictionary<string, string> DictionaryFixColumn = new Dictionary<string, string>();
                                        ExcelConvertManager.FixColumnAdd(MenuType.계량기등록반출관리, DictionaryFixColumn, rawData);
                                        DictionaryFixColumn.AddRange(MainVM.AppConfig.DataGridColumnFilteListDict[DataGridColumnFilterTarget.계량기등록반출관리].Where(i => i.IsSelected).Select(i => ExcelConvertManager.CheckColumnByDic(i, rawData, MenuType.계량기등록반출관리).FirstOrDefault()));
                                        dics.Add(DictionaryFixColumn);
                                    }
                                });

                            }
                        }
                        else
                        {
                            // Alert text combines the query's ErrorLog, then ResultCode with its
                            // display error code, then Reason, each on its own line.
                            string errorLog = $"{dataResult.ErrorLog}\r\n- {dataResult.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {dataResult.QueryResult.ResultErrorCodeDisplay})\r\n- {dataResult.QueryResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            // BeginInvoke queues the alert rather than showing it inline from the
                            // progress action; the return leaves only this lambda, so rows already
                            // added to dics stay in the list until the next export replaces it.
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {it}/{totalpage}\r\n{errorLog}"));
                            return;
                        }
                        // A 100 ms pause follows every successful page, the last one included,
                        // e.g. 3 pages add about 0.3 s.
                        await Task.Delay(100);
                    }

                    progress?.Report("엑셀파일로 저장중...");
                    await Task.Delay(10);
                    // The async conversion handles the whole accumulated list, up to 500 rows for
                    // each fetched page.
                    DataTable dataTable = await UtilExcel.ConvertToDataTableAsync(dics);
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    data.Add("조회기간", $" {(QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByMeterUnitRegistAndExportManagementDtoViewModel).SelectedMeterUnitAssetType.GetDisplayAttributeInfo(DisplayAttrType.NAME)}  {QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd")}-{QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd")}");
                    // 데이터 보내기 및 엑셀 생성
                    await UtilExcel.AllRowExcelExport(dataTable, filepath, $"계량기등록반출관리", data);
                });
            }

        }
        catch (Exception ex)
        {
            // Within this method only a failed page fetch shows an alert; other exceptions that
            // reach this catch are only logged.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
        finally
        {
            // Runs for cancel, empty-grid and error exits alike, so the busy flag ends lowered on
            // every path.
            IsBusy = false;
        }
    }

    /// <summary>
    /// 조회 가능 여부
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanQuery(object obj) => true;

    /// <summary>
    /// 조회
    /// </summary>
    /// <param name="obj"></param>
    private async void OnQuery(object obj)
    {
        try
        {
            if (!CanQuery(obj))
            {
                return;
            }

            LogUtil.AddLog($"조회: obj={obj}");
            // The argument is always QueryParameterVM, which passes the type check in QueryAsync
            // unless Dispose has already set it to null.
            await QueryAsync(QueryParameterVM);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }

    }

    /// <summary>
    /// 계량기 등록 실행 가능 여부
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanMeterUnitResist(object obj) => true;

    /// <summary>
    /// 계량기 등록
    /// </summary>
    /// <param name="obj"></param>
    private async void OnMeterUnitResist(object obj)
    {
        try
        {
            if (!CanMeterUnitResist(obj)) { return; }

            LogUtil.AddLog($"반입등록: obj={obj}");
            //등록할 아이템 확인
            if (obj is MeterUnitResistAndExportViewModel queryParam)
            {
                //제조사 정보
                if (queryParam.SelectedMeterUnitModelInfo == null)
                {
                    // Checks run in a fixed order and stop at the first missing value, so only one
                    // toast appears per attempt, e.g. with no manufacturer and no caliber selected
                    // only the manufacturer message is shown.
                    Overlay.ToastAsync("선택한 제조사가 없습니다.");
                    return;
                }

                //계량기 타입
                if (queryParam.SelectedCommonCodeByMeterUnitType == null)
                {
                    Overlay.ToastAsync("선택한 계량기타입이 없습니다.");
                    return;
                }

                //구경정보
                if (queryParam.SelectedMeterCaliberInfo == null)
                {
                    Overlay.ToastAsync("선택한 구경정보가 없습니다.");
                    return;
                }

                //수량
                if (queryParam.Cnt == 0)
                {
                    // A quantity of zero stops a register submission here; register requests get
                    // no other quantity check in this class.
                    Overlay.ToastAsync("수량정보가 없습니다.");
                    return;
                }

                // Shared with the export path; RegistQueryAsync tells the two apart by
                // queryParam.MeterUnitAssetType.
                await RegistQueryAsync(queryParam);
            }

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 계량기 반출 실행 가능 여부
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanMeterUnitExport(object obj) => true;

    /// <summary>
    /// 계량기 반출 등록
    /// </summary>
    /// <param name="obj"></param>
    private async void OnMeterUnitExport(object obj)
    {
        try
        {
            if (!CanMeterUnitExport(obj)) { return; }

            LogUtil.AddLog($"반출등록: obj={obj}");
            //등록할 아이템 확인 
            if (obj is MeterUnitResistAndExportViewModel queryParam)
            {
                //제조사 정보
                if (queryParam.SelectedMeterUnitModelInfo == null)
                {
                    // Same three selection checks as OnMeterUnitResist but without the
                    // zero-quantity check; for exports the amount is compared with IsUseExportCnt
                    // in RegistQueryAsync.
                    Overlay.ToastAsync("선택한 제조사가 없습니다.");
                    return;
                }

                //계량기 타입
                if (queryParam.SelectedCommonCodeByMeterUnitType == null)
                {
                    Overlay.ToastAsync("선택한 계량기타입이 없습니다.");
                    return;
                }

                //구경정보
                if (queryParam.SelectedMeterCaliberInfo == null)
                {
                    Overlay.ToastAsync("선택한 구경정보가 없습니다.");
                    return;
                }

                await RegistQueryAsync(queryParam);
            }

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 반출등록 - 데이터그리드 상단 버튼영역에 노출될 버튼 클릭 시
    /// </summary>
    /// <param name="obj"></param>
    public async void OnTotalExportPossibleReqeust(object obj)
    {
        try
        {
            //반출등록 아이템 확인
            if (obj is MeterUnitResistAndExportViewModel queryParam)
            {
                // Clearing IsUseExportCnt first means RegistQueryAsync rejects any export from
                // this form until ExportCountQueryAsync stores a fresh value; if the timing lookup
                // fails or selects no half-year, it stays null.
                queryParam.IsUseExportCnt = null;
                await RegistTimingQueryAsync(queryParam);
            }

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 메뉴얼 보기 가능 여부
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool CanManualView(object obj)
    {
        return base.CanManualView(obj);
    }


    /// <summary>
    /// 메뉴얼 보기
    /// </summary>
    /// <param name="obj"></param>
    public override void OnManualView(object obj)
    {
        base.OnManualView(obj);
        // After the base handling, the manual is opened as a web menu with ManualLinkUrl as its
        // load parameter and no originating menu.
        Overlay.RequestMenu(LanvoRix.MenuType.MANUAL_WEB, fromMenu: LanvoRix.MenuType.NONE, loadParam: ManualLinkUrl);
    }


    #endregion

    /// <summary>
    /// Builds everything the handlers later read: MainVM and UserInfo from the application
    /// singleton, the query parameters holding this instance's commands, the summary DTO and both
    /// entry forms, then the record list with its filter, initial load and event wiring.
    /// </summary>
    public MeterUnitResistInOutManagementViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {

        WhoAmI = "계량기 등록반출관리 VM";
        TitleText = MenuType.계량기등록반출관리.GetDisplayAttributeInfo();
        // MainVM must be set before SuyonggaTotalInfoListVM is built, because the list's
        // PageQueryDelegate is taken from it.
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;
        // Reading QueryCommand and ExcelExportCommand here creates them, so the view bound to
        // QueryParameterVM and this class share the same command instances.
        QueryParameterVM = new MeterUnitResistInOutManagementQueryParameterDtoViewModel(null)
        {
            ExcelExportCommand = ExcelExportCommand,
            QueryCommand = QueryCommand
        };
        MeterUnitResistInOutManagementDtoVM = new MeterUnitResistInOutManagementDtoViewModel(null);
        // Both entry forms get this instance as their parent; RegistQueryAsync later creates
        // replacements the same way.
        MeterUnitResistViewModel = new MeterUnitResistAndExportViewModel(MeterUnitAssetType.반입, this);
        MeterUnitExportViewModel = new MeterUnitResistAndExportViewModel(MeterUnitAssetType.반출, this);
        #region 수용가목록

        // The backing field starts as null, so this branch runs on every construction.
        if (SuyonggaTotalInfoListVM == null)
        {
            // Display name comes from SuyonggaTitle and the category from SuyonggaNumber, with an
            // empty string when SuyonggaInfo is null.
            SuyonggaTotalInfoListVM = new ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = item => item.SuyonggaInfo?.SuyonggaTitle,
                GetItemCategoryDelegate = item => item.SuyonggaInfo?.SuyonggaNumber ?? "",
                PageQueryDelegate = MainVM.DataQueryMeterUnitResistInOutManagement
            };
            // Client-side filter over loaded rows: a blank SearchKeyword keeps every row;
            // otherwise both sides are lowercased and the title must contain the keyword, e.g.
            // keyword "ab" keeps a title "xABy" and drops "xy".
            SuyonggaTotalInfoListVM.Filter = new Predicate<SuyonggaTotalInfoDtoViewModel>((obj) =>
            {
                if (obj is SuyonggaTotalInfoDtoViewModel model)
                {
                    var keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(keyword))
                        return true;

                    keyword = keyword.ToLower();
                    return model.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);
                }
                // Reached only for a null entry, since the predicate's parameter is already typed;
                // such an entry is kept.
                return true;
            });

            // VM 초기화
            SuyonggaTotalInfoListVM.InitiaizeVM();
            // 수용가 목록 조회
            _ = SuyonggaTotalInfoListVM.LoadAsync();
            // - 이벤트 핸들링
            WeakEventManager<ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
            // These subscriptions go through WeakEventManager, so the list VM holds only weak
            // references to the handlers; each event name string must match an event on the list
            // type, and Dispose removes the same eight event and handler pairs.
            WeakEventManager<ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
            WeakEventManager<ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
            WeakEventManager<ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
            WeakEventManager<ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
            WeakEventManager<ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
            WeakEventManager<ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
            WeakEventManager<ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
            // Starts from whichever row the list already reports as selected, or null.
            SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            // No grid columns are frozen.
            SuyonggaTotalInfoListVM.FrozenColumnCount = 0; //테이블 고정열
        }
        #endregion
    }



    /// <summary>
    /// 정보 초기화        
    /// </summary>
    /// <param name="caller"></param>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// 정보 로드
    /// </summary>
    /// <param name="loadParam"></param>
    /// <param name="caller"></param>
    /// <returns></returns>
    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        // base 에서 LoadParam 설정.
        await base.LoadAsync(loadParam, caller);


        // The record query finishes before the export-timing lookup starts, because each call is
        // awaited in turn; the timing lookup runs against MeterUnitExportViewModel.
        await QueryAsync(QueryParameterVM);
        // 반출 시기 조회
        await RegistTimingQueryAsync(MeterUnitExportViewModel);
    }

    /// <summary>
    ///정보 다시 로드
    /// </summary>
    /// <param name="loadParam"></param>
    /// <returns></returns>
    public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        // Passes the stored LoadParam set by LoadAsync, not the loadParam argument, to the base
        // reload.
        await base.ReLoadAsync(LoadParam, caller);        
    }

    /// <summary>
    /// Any DataReloadRequestMessageWithTarget&lt;MenuType&gt; reaches the handler below, whatever
    /// menus it targets, and triggers a new QueryAsync; RegistQueryAsync sends one after each
    /// successful submission, so this instance refreshes its own list that way.
    /// </summary>
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);

        MessagingService = MessagingManager.Instance;

        // 메시지 핸들러 정의 
        MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
        {
            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

            if (message != null)
            {
                await QueryAsync(QueryParameterVM);
            }
        });

    }



    public override void Destroyed()
    {
        // Dispose runs before the base teardown, so the event handlers and the message
        // registration are gone before base.Destroyed.
        Dispose();
        base.Destroyed();
    }
    /// <param name="disposing">관리자원을 해제 할 때 true 입니다. 비관리자원만 해제할 때 false 입니다.</param>
    protected override void Dispose(bool disposing)
    {
        // disposedValue guards the release block so repeated calls release nothing twice;
        // base.Dispose still runs on every call.
        if (!disposedValue)
        {
            if (disposing)
            {
                #region 수용가조회

                // - 이벤트 핸들러 제거
                WeakEventManager<ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                // Same event names and handlers as the constructor's AddHandler calls; a pair that
                // differs from its AddHandler counterpart leaves that subscription in place.
                WeakEventManager<ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                #endregion

                // After this QueryParameterVM is null, so a later QueryAsync(QueryParameterVM)
                // lands in the type-mismatch branch.
                QueryParameterVM?.Dispose();
                QueryParameterVM = null;

                // Ends the reload subscription made in InitMessaging.
                MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);

            }


        }
        base.Dispose(disposing);

    }

    #region Menu별 메서드
    /// <summary>
    /// 조회 요청
    /// </summary>
    /// <param name="loadParam"></param>
    /// <returns></returns>
    public async Task QueryAsync(object loadParam)
    {
        try
        {
            // Only the argument's type is checked; the request itself always uses
            // QueryParameterVM.
            if (loadParam is MeterUnitResistInOutManagementQueryParameterDtoViewModel)
            {
                await Overlay.RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");
                    progress?.Report(common_Begin);

                    #region 수용가조회 

                    // Requests target page 1 with 100 rows per page, using InitPage and a current
                    // index of 0.
                    PaginationQueryItemViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel>? queryParam = new PaginationQueryItemViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM);
                    queryParam.AsAsync = false;

                    LastPageQueryParam = queryParam;

                    // PageQueryCommand.Execute is called from a thread-pool thread; list handlers
                    // such as RunCompleted log their thread and queue alerts with BeginInvoke.
                    await Task.Run(() => { SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam); });

                    #endregion

                    progress?.Report(common_End);

                }, common_OnQuery);

            }
            else
            {
                // A wrong argument type is reported through the shared LogStr, joined to any
                // earlier text by a dashed separator line.
                var log = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = $"{log}";
                }
                else
                {
                    LogStr = LogStr + "\r\n---------------\r\n" + log;
                }
            }
            // 에러가 있으면 화면에 표시
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                // Whatever LogStr holds at this point is logged and shown in one alert, and
                // finally then clears it.
                IsBusy = false;
                LogUtil.AddLog($"{LogStr}", LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            this.IsBusy = false;
        }
        finally
        {
            // Clearing LogStr here keeps one call's messages out of the next call's alert.
            LogStr = "";
            IsBusy = false;
        }
    }

    /// <summary>
    /// 계량기 반입등록 실행
    /// </summary>
    /// <param name="loadParam">계량기 반입등록 정보</param>
    /// <returns></returns>
    public async Task RegistQueryAsync(object loadParam)
    {

        try
        {
            if (loadParam is MeterUnitResistAndExportViewModel queryParam)
            {
                // 실제 반출등록시 반출가능수량 체크

                if (queryParam.MeterUnitAssetType == MeterUnitAssetType.반출 && (queryParam.IsUseExportCnt is null || queryParam.IsUseExportCnt < queryParam.Cnt))
                {
                    // Export check: IsUseExportCnt must be known and at least Cnt. The explicit
                    // null test is needed because a lifted comparison with null is false and would
                    // let an unknown count pass; e.g. available 5 with Cnt 7 is rejected, while
                    // Cnt 5 is accepted.
                    DialogManager.Alert(Overlay, $"반출가능한 수량이 맞지 않습니다. \n반출가능한 수량: {queryParam.IsUseExportCnt}ea");
                    return;
                }



                #region 등록실행        
                // Captured by the progress lambda; it stays null on success, and that is what
                // selects the reload message below.
                string? errorLog = null;
                await Overlay.RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");
                    progress?.Report(common_Begin);
                    progress?.Report("계량기 등록/반출 요청");
                    // Submits the form as it stands; the same request serves both asset types.
                    var dataResult = await MainVM.DataQueryMeterUnitResistInOutSet(queryParam);

                    RunResult result = dataResult.QueryResult;
                    if (result.IsSuccess)
                    {
                        // The message names the asset type, e.g. 반입 or 반출.
                        DialogManager.Alert(Overlay, $"{queryParam.MeterUnitAssetType} 처리되었습니다.");

                        // Replacing both forms with fresh instances clears the user's entries;
                        // PeriodRequest then runs on the new export form.
                        MeterUnitResistViewModel = new MeterUnitResistAndExportViewModel(MeterUnitAssetType.반입, this);
                        MeterUnitExportViewModel = new MeterUnitResistAndExportViewModel(MeterUnitAssetType.반출, this);
                        // 반출시 남은 반출가능 수량 확인 
                        MeterUnitExportViewModel.PeriodRequest();
                    }
                    else
                    {
                        // The alert text starts from ErrorLog and gains ResultCode, the display
                        // error code and Reason on separate lines.
                        errorLog = dataResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = errorLog + $"\r\n- {result.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                        }
                        else
                        {
                            errorLog = errorLog + $"\r\n---------------\r\n{errorLog}\r\n- {result.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                        }
                    }



                    // On success errorLog is still null, so the reload message is sent; the
                    // InitMessaging handler receives it and reruns QueryAsync.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        DialogManager.Alert(Overlay, errorLog);

                    }
                    else
                    {
                        // 조회 메뉴 리로드
                        MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.계량기등록반출관리 }));
                    }

                    progress?.Report(common_End);

                }, common_OnQuery);
                #endregion
            }
            else
            {
                var log = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = $"{log}";

                }
                else
                {
                    LogStr = LogStr + "\r\n---------------\r\n" + log;
                }
            }



            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;
                LogUtil.AddLog($"{LogStr}", LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            this.IsBusy = false;
        }
        finally
        {
            LogStr = "";
            IsBusy = false;
        }
    }

    /// <summary>
    /// 계량기 반출 가능 수량 확인
    /// </summary>
    /// <param name="loadParam">해당 계량기에 대한 반출가능 수량을 요청한다.</param>
    /// <returns></returns>
    public async Task ExportCountQueryAsync(object loadParam)
    {

        try
        {
            // loadParam only supplies the type check and the request data; the answer is always
            // written to MeterUnitExportViewModel, whatever instance was passed.
            if (loadParam is MeterUnitResistAndExportViewModel queryParam)
            {
                #region 등록실행        
                string? errorLog = null;
                await Overlay.RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");
                    progress?.Report(common_Begin);
                    progress?.Report("계량기 반출가능 수량 조회");
                    var dataResult = await MainVM.DataQueryMeterUnitOutCountGet(queryParam);

                    RunResult result = dataResult.QueryResult;
                    if (result.IsSuccess)
                    {
                        var exportCntViewModel = dataResult.ResultData;
                        // A successful reply with no data leaves IsUseExportCnt unchanged, e.g.
                        // still null after OnTotalExportPossibleReqeust cleared it.
                        if (exportCntViewModel != null)
                        {
                            MeterUnitExportViewModel.IsUseExportCnt = exportCntViewModel.ExportPossibleCnt;
                        }

                    }
                    else
                    {
                        errorLog = dataResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = errorLog + $"\r\n- {result.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                        }
                        else
                        {
                            errorLog = errorLog + $"\r\n---------------\r\n{errorLog}\r\n- {result.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        DialogManager.Alert(Overlay, errorLog);

                    }

                    progress?.Report(common_End);

                }, common_OnQuery);
                #endregion
            }
            else
            {
                var log = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = $"{log}";

                }
                else
                {
                    LogStr = LogStr + "\r\n---------------\r\n" + log;
                }
            }



            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;
                LogUtil.AddLog($"{LogStr}", LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            this.IsBusy = false;
        }
        finally
        {
            // This also runs when the method is called from inside RegistTimingQueryAsync's
            // progress action, so IsBusy and LogStr are reset there before the outer call
            // finishes.
            LogStr = "";
            IsBusy = false;
        }
    }

    /// <summary>
    /// 계량기 반출 등록 기간 확인
    /// </summary>
    /// <param name="loadParam"></param>
    /// <returns></returns>
    public async Task RegistTimingQueryAsync(object loadParam)
    {

        try
        {
            if (loadParam is MeterUnitResistAndExportViewModel queryParam)
            {
                //제조사, 계량기 타입, 구경 정보

                if (queryParam.SelectedMeterUnitModelInfo == null || queryParam.SelectedCommonCodeByMeterUnitType == null || queryParam.SelectedMeterCaliberInfo == null)
                {
                    // All three selections are needed for the timing lookup; if any is missing an
                    // alert is shown, no request is sent and IsUseExportCnt is left as it is.
                    DialogManager.Alert(Overlay, "항목이 선택되지 않았습니다.");
                    return;
                }


                #region 등록실행        
                string? errorLog = null;
                await Overlay.RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");
                    progress?.Report(common_Begin);
                    progress?.Report("계량기 반출시기 조회");
                    var dataResult = await MainVM.DataQueryMeterUnitRegistTimingGet(queryParam);

                    RunResult result = dataResult.QueryResult;
                    if (result.IsSuccess)
                    {
                        var registTimingViewModel = dataResult.ResultData;
                        if (registTimingViewModel != null)
                        {
                            // If the export form already has half-year options whose HalfYear
                            // values equal the server's in the same order, the list and the user's
                            // choice are kept and only the count is refreshed; otherwise the list
                            // is replaced and the first option selected. E.g. [H1, H2] against
                            // server [H1, H2] keeps the choice, but against [H2, H3] it switches
                            // to H2.
                            if (MeterUnitExportViewModel.MeterUnitExportHalfYearTypeList.IsNullOrEmpty() == false
                                && MeterUnitExportViewModel.MeterUnitExportHalfYearTypeList.Select(x => x.HalfYear).SequenceEqual(registTimingViewModel.MeterUnitExportHalfYearTypeList.Select(x => x.HalfYear)))
                            {
                                // With the list unchanged but no half-year selected, no count
                                // request is made.
                                if (MeterUnitExportViewModel.SelectedMeterUnitExportHalfYearType != null)
                                {
                                    await ExportCountQueryAsync(queryParam);
                                }
                            }
                            else
                            {
                                MeterUnitExportViewModel.MeterUnitExportHalfYearTypeList = registTimingViewModel.MeterUnitExportHalfYearTypeList.ToList();
                                // An empty server list gives a null selection, and the count query
                                // is then skipped.
                                MeterUnitExportViewModel.SelectedMeterUnitExportHalfYearType = MeterUnitExportViewModel.MeterUnitExportHalfYearTypeList.FirstOrDefault();
                                if (MeterUnitExportViewModel.SelectedMeterUnitExportHalfYearType != null)
                                {
                                    await ExportCountQueryAsync(queryParam);
                                }
                            }

                        }

                    }
                    else
                    {
                        errorLog = dataResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = errorLog + $"\r\n- {result.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                        }
                        else
                        {
                            errorLog = errorLog + $"\r\n---------------\r\n{errorLog}\r\n- {result.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        DialogManager.Alert(Overlay, errorLog);

                    }

                    progress?.Report(common_End);

                }, common_OnQuery);
                #endregion
            }
            else
            {
                var log = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = $"{log}";

                }
                else
                {
                    LogStr = LogStr + "\r\n---------------\r\n" + log;
                }
            }



            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;
                LogUtil.AddLog($"{LogStr}", LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            this.IsBusy = false;
        }
        finally
        {
            LogStr = "";
            IsBusy = false;
        }
    }
    #endregion

    #region 이벤트 핸들러

    /// <summary>
    /// Every run is logged; a failed one also has its Reason shown in an alert queued with
    /// BeginInvoke.
    /// </summary>
    private void RunCompleted(object? sender, RunResultEventArgs e)
    {
        LogUtil.AddLog($"RunCompleted /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

        RunResult result = e.RunResult;
        if (!result.IsSuccess)
        {
            string errLog = null;
            errLog = result.Reason;
            BeginInvoke(() =>
            {
                DialogManager.Alert(Overlay, errLog);
            });
        }
    }

    private void ItemsLoaded(object? sender, EventArgs e)
    {
        LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

        if (SuyonggaTotalInfoListVM != null)
        {
            int i = SuyonggaTotalInfoListVM.Items.Count();

            // The list's AttachedData becomes the summary DTO; the explicit cast throws
            // InvalidCastException if it holds another type, and a null AttachedData sets the DTO
            // to null.
            MeterUnitResistInOutManagementDtoVM = (MeterUnitResistInOutManagementDtoViewModel?)SuyonggaTotalInfoListVM.AttachedData;

            // Status line shows the loaded count and whether summary data came with it, e.g. 37
            // rows with data give "신규 데이터 로드: 37항목 / AttachedData ".
            SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {i}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
        }

    }

    private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // Only logs counts; it changes no state.
        ListCollectionView itemCollectionView = SuyonggaTotalInfoListVM.ItemCollectionView;
        if (itemCollectionView != null)
        {
            LogUtil.AddLog($"ItemCollectionChanged / Total Count: {itemCollectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
        }
    }

    private void ItemSelectionChanged(object? sender, ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
        // Only the first item of the event is used; an event with no items changes nothing.
        var firstItem = e.Items.FirstOrDefault();
        if (firstItem != null)
        {
            var firstItemModel = firstItem.Payload;
            if (firstItemModel.SuyonggaInfo != null)
            {
                // Status line shows the title and MeterManId separated by a slash.
                SuyonggaTotalInfoListVM.PaginationInfo = $"{firstItemModel.SuyonggaInfo.SuyonggaTitle}/{firstItemModel.SuyonggaInfo.MeterManId}";
                SelectedSuyongga = firstItemModel;
            }
            else
            {
                // A row without SuyonggaInfo clears the selection.
                SelectedSuyongga = null;
            }
        }
    }

    private void ItemCheckedChanged(object? sender, ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}  / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
        // Any event with at least one item triggers a full recount over CheckedRawItems, not just
        // the changed items; an event with no items resets both counts to zero.
        if (e.Items.FirstOrDefault() != null)
        {
            List<SuyonggaTotalInfoDtoViewModel> checkedList = SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
            if (MeterUnitResistInOutManagementDtoVM != null)
            {
                // Checked rows are summed by asset type, e.g. 반입 rows with Cnt 3 and 2 and a 반출
                // row with Cnt 4 give SelectedRegistCount 5 and SelectedExportCount 4. Nothing is
                // summed while the summary DTO is null.
                MeterUnitResistInOutManagementDtoVM.SelectedRegistCount = checkedList.Where(c => c.MeterUnitInfo.MeterUnitAssetType == MeterUnitAssetType.반입).Sum(c => c.MeterUnitInfo.Cnt);
                MeterUnitResistInOutManagementDtoVM.SelectedExportCount = checkedList.Where(c => c.MeterUnitInfo.MeterUnitAssetType == MeterUnitAssetType.반출).Sum(c => c.MeterUnitInfo.Cnt);
            }
        }
        else
        {
            if (MeterUnitResistInOutManagementDtoVM != null)
            {
                MeterUnitResistInOutManagementDtoVM.SelectedExportCount = 0;
                MeterUnitResistInOutManagementDtoVM.SelectedRegistCount = 0;
            }
        }


        // Whichever branch ran, the status line then lists the titles of the checked rows as
        // joined by AggregatedPrint.
        SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo?.SuyonggaTitle).AggregatedPrint();
    }

    private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

    }

    private async void CellDoubleClick(object? sender, ItemsControlViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {
        // Logs only; double-clicking a cell opens nothing.
        LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
    }

    /// <summary>
    /// Has no body, so bookmark changes have no effect here.
    /// </summary>
    private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
    {

    }
    #endregion
}
