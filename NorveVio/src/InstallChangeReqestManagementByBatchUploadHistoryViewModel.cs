/*
 * Shows the upload history of batch replacement-list registrations as a paged grid, and lets the
 * user query it, export it to Excel, download each uploaded file and open memo registration. The
 * constructor builds the query parameter view model with this class's Query and ExcelExport
 * commands, then builds the list view model, whose PageQueryDelegate fetches pages through MainVM,
 * and subscribes weak handlers to its events. LoadAsync, QueryCommand and reload messages all go
 * through QueryAsync, which starts page 1 through the list's PageQueryCommand. Errors gather in
 * the shared LogStr, which is shown in an alert and then cleared. Dispose(bool) removes every
 * handler and message registration added at construction.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using NorveVio;
using CommunityToolkit.Mvvm.Input;
using Path = System.IO.Path;
using ObvoTo;

namespace NorveVio;

/// <summary>
/// Dialog view model that owns the query parameters, the history list, the column header titles and
/// the commands bound by its view.
/// </summary>
public class InstallChangeReqestManagementByBatchUploadHistoryViewModel : DialogViewModel
{
    //-------------------------------------------------------------------
    // 조회 인터페이스(XAML X)
    //-------------------------------------------------------------------

    #region 패뷸릭 프로퍼티&필드

    private string _projectNameTitle = Res.common_Project;

    /// <summary>
    /// Each header title starts from a localized resource string and raises change notification
    /// when set, so a view bound to it updates if a title is replaced at run time.
    /// </summary>
    private string _companyTitle = Res.common_CompanyName;

    private string _suyonggaNameTitle = Res.common_SuyonggaName;

    private string _customerNumberTitle = Res.common_CustomerNumber;

    private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;

    private string _suyonggaThingNumberTitle = Res.common_ThingNumber;

    private string _siGunGuTitle = Res.common_SiGunGu;

    private string _addressTitle = Res.common_Address;

    private string _manufacturerCompanyTitle = Res.common_Manufacturer;

    private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;

    private string _caliberTypeTitle = Res.common_Caliber;

    private string _meterUnitTypeTitle = Res.common_MeterUnitType;

    private string _meterCategoryTitle = Res.common_Classification;

    private string _meterUnitReplaceDateTitle = Res.common_MeterUnitReplaceDateTime;

    private string _faucetStatusTitle = Res.common_ControlCode;

    private string _businessSectorTitle = Res.common_BusinessSector;

    /// <summary>
    /// Unlike the other titles, this header is a fixed literal, so it stays the same whatever the
    /// resource language is.
    /// </summary>
    private string _remoteUnitUniqueIdTitle = "IMEI/UUID";

    private string _remoteUnitTypeTitle = Res.common_RemoteUnitType;

    private string _remoteUnitInstallDateTitle = Res.common_RemoteUnitInstallDateTime;

    private string _commTypeTitle = Res.common_CommunicationType;

    private string _buildStatusTitle = Res.common_BuildStatus;

    private string _blockTitle = Res.common_Block;

    #endregion 패뷸릭 프로퍼티&필드

    #region 프라이빗 변수

    /// <summary>
    /// Created once in the constructor with this view model's Query and ExcelExport commands
    /// attached, and used as the filter source for both the grid query and the full Excel export.
    /// </summary>
    private InstallChangeManagementByBatchUploadQueryParameterDtoViewModel _queryParameterVM;
    private ServerCode _customerSite;
    private string _customerSiteName;
    private bool _asCompanyRole;
    private QueryFilterGroupType _queryFilterGroup;
    /// <summary>
    /// Holds the loaded rows, the paging state and the search keyword, and raises the events that
    /// this class subscribes to in the constructor.
    /// </summary>
    private ItemsControlViewModel<
       InstallChangeManagementByBatchUploadQueryParameterDtoViewModel,
       RemoteUnitChangeUploadInfoDtoViewModel> _suyonggaTotalInfoListVM;
    private RemoteUnitChangeUploadInfoDtoViewModel _selectedSuyongga;
    /// <summary>
    /// Written only by the HasSingleSuyongga getter, which refreshes it on every read.
    /// </summary>
    private bool _hasSingleSuyongga;
    /// <summary>
    /// Set by QueryAsync to the page-1 parameter before the query runs, then replaced in
    /// ItemsLoaded by the list's own PageQueryDelegateParameter when that is not null.
    /// </summary>
    private PaginationQueryItemViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel>? _lastPageQueryParam;
    /// <summary>
    /// The command backing fields stay null until the matching property is first read, and that
    /// instance is then reused on every later read.
    /// </summary>
    private RelayCommand<object>? _excelExportCommand;
    private RelayCommand<object>? _queryCommand;
    private RelayCommand<object>? _fileDownloadCommand;
    private RelayCommand<object>? _registerMemoCommand;


    /// <summary>
    /// Row buffer for Excel export, with one dictionary of column name to text per exported row;
    /// OnExcelExport replaces it with an empty list at the start of each export.
    /// </summary>
    private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();

    #endregion 프라이빗 변수

    #region 퍼블릭 속성(프로퍼티)

    /// <summary>
    /// Set in the constructor from ViewModelMain.Instance; it provides the page query method and
    /// the application configuration.
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// Copied in the constructor from MainVM.AppConfig.UserInfo.
    /// </summary>
    public UserItemInfo UserInfo { get; set; }

    public SettingByMenu? MenuSetting { get; set; }
    public InstallChangeManagementByBatchUploadQueryParameterDtoViewModel QueryParameterVM
    {
        get { return _queryParameterVM; }
        set { SetProperty(ref _queryParameterVM, value); }
    }


    public ServerCode CustomerSite
    {
        get => _customerSite;
        set => SetProperty(ref _customerSite, value);
    }

    public string CustomerSiteName
    {
        get => _customerSiteName;
        set => SetProperty(ref _customerSiteName, value);
    }

    public bool AsCompanyRole
    {
        get => _asCompanyRole;
        set => SetProperty(ref _asCompanyRole, value);
    }

    public QueryFilterGroupType QueryFilterGroup
    {
        get => _queryFilterGroup;
        set => SetProperty(ref _queryFilterGroup, value);
    }
    public string ProjectNameTitle
    {
        get => _projectNameTitle;
        set => SetProperty(ref _projectNameTitle, value);
    }

    public string CompanyTitle
    {
        get => _companyTitle;
        set => SetProperty(ref _companyTitle, value);
    }

    public string SuyonggaNameTitle
    {
        get => _suyonggaNameTitle;
        set => SetProperty(ref _suyonggaNameTitle, value);
    }

    public string CustomerNumberTitle
    {
        get => _customerNumberTitle;
        set => SetProperty(ref _customerNumberTitle, value);
    }

    public string SuyonggaManagementNumberTitle
    {
        get => _suyonggaManagementNumberTitle;
        set => SetProperty(ref _suyonggaManagementNumberTitle, value);
    }

    public string SuyonggaThingNumberTitle
    {
        get => _suyonggaThingNumberTitle;
        set => SetProperty(ref _suyonggaThingNumberTitle, value);
    }

    public string SiGunGuTitle
    {
        get => _siGunGuTitle;
        set => SetProperty(ref _siGunGuTitle, value);
    }

    public string AddressTitle
    {
        get => _addressTitle;
        set => SetProperty(ref _addressTitle, value);
    }

    public string ManufacturerCompanyTitle
    {
        get => _manufacturerCompanyTitle;
        set => SetProperty(ref _manufacturerCompanyTitle, value);
    }

    public string MeterUnitNumberTitle
    {
        get => _meterUnitNumberTitle;
        set => SetProperty(ref _meterUnitNumberTitle, value);
    }

    public string CaliberTypeTitle
    {
        get => _caliberTypeTitle;
        set => SetProperty(ref _caliberTypeTitle, value);
    }

    public string MeterUnitTypeTitle
    {
        get => _meterUnitTypeTitle;
        set => SetProperty(ref _meterUnitTypeTitle, value);
    }

    public string MeterCategoryTitle
    {
        get => _meterCategoryTitle;
        set => SetProperty(ref _meterCategoryTitle, value);
    }

    public string MeterUnitReplaceDateTitle
    {
        get => _meterUnitReplaceDateTitle;
        set => SetProperty(ref _meterUnitReplaceDateTitle, value);
    }

    public string FaucetStatusTitle
    {
        get => _faucetStatusTitle;
        set => SetProperty(ref _faucetStatusTitle, value);
    }

    public string BusinessSectorTitle
    {
        get => _businessSectorTitle;
        set => SetProperty(ref _businessSectorTitle, value);
    }

    public string RemoteUnitUniqueIdTitle
    {
        get => _remoteUnitUniqueIdTitle;
        set => SetProperty(ref _remoteUnitUniqueIdTitle, value);
    }

    public string RemoteUnitTypeTitle
    {
        get => _remoteUnitTypeTitle;
        set => SetProperty(ref _remoteUnitTypeTitle, value);
    }

    public string RemoteUnitInstallDateTitle
    {
        get => _remoteUnitInstallDateTitle;
        set => SetProperty(ref _remoteUnitInstallDateTitle, value);
    }

    public string CommTypeTitle
    {
        get => _commTypeTitle;
        set => SetProperty(ref _commTypeTitle, value);
    }

    public string BuildStatusTitle
    {
        get => _buildStatusTitle;
        set => SetProperty(ref _buildStatusTitle, value);
    }

    public string BlockTitle
    {
        get => _blockTitle;
        set => SetProperty(ref _blockTitle, value);
    }

    public ItemsControlViewModel<
        InstallChangeManagementByBatchUploadQueryParameterDtoViewModel,
        RemoteUnitChangeUploadInfoDtoViewModel> SuyonggaTotalInfoListVM
    {
        get => _suyonggaTotalInfoListVM;
        set => SetProperty(ref _suyonggaTotalInfoListVM, value);
    }

    public RemoteUnitChangeUploadInfoDtoViewModel SelectedSuyongga
    {
        get => _selectedSuyongga;
        set => SetProperty(ref _selectedSuyongga, value);
    }

    /// <summary>
    /// Counts the loaded items on every read and stores the result in _hasSingleSuyongga; it is
    /// true only for exactly one item, and no change notification is raised when the count changes.
    /// </summary>
    public bool HasSingleSuyongga => _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;

    /// <summary>
    /// True when no item is loaded; it is evaluated on each read, like HasSingleSuyongga.
    /// </summary>
    public bool HasNoSuyongga => SuyonggaTotalInfoListVM.Items.Count <= 0;

    public PaginationQueryItemViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel>? LastPageQueryParam
    {
        get => _lastPageQueryParam;
        set => SetProperty(ref _lastPageQueryParam, value);
    }

    /// <summary>
    /// OnExcelExport assigns a new list through this setter, so the change is announced. The rows
    /// are then added to that list directly, and those additions raise no notification.
    /// </summary>
    public List<Dictionary<string, string>> dics
    {
        get { return _dics; }
        set { SetProperty(ref _dics, value); }
    }

    #endregion 퍼블릭 속성(프로퍼티)

    #region 커맨드 속성

    public ICommand ExcelExportCommand
    {
        get
        {
            // The first read creates the command and later reads return the same object. The
            // constructor reads this property when it builds QueryParameterVM, so the parameter
            // view and this view share one instance.
            return _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        }
    }

    public ICommand QueryCommand
    {
        get
        {
            return _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
        }
    }

    public ICommand FileDownloadCommand
    {
        get
        {
            return _fileDownloadCommand ?? (_fileDownloadCommand = new RelayCommand<object>(OnFileDownload, CanFileDownload));
        }
    }

    public ICommand RegisterMemoCommand
    {
        get
        {
            return _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));
        }
    }

    /// <summary>
    /// Adds no condition of its own; the base decides whether the manual can be shown.
    /// </summary>
    public override bool CanManualView(object obj)
    {
        return base.CanManualView(obj);
    }

    public override void OnManualView(object obj)
    {
        base.OnManualView(obj);

        // After the base handling, opens the web manual menu and passes ManualLinkUrl as its load
        // parameter.
        Overlay.RequestMenu(MenuType.MANUAL_WEB, 
            loadParam: this.ManualLinkUrl);
    }

    /// <summary>
    /// Always enabled; the empty-list check happens inside OnExcelExport, where it can show a
    /// toast.
    /// </summary>
    private bool CanExcelExport(object obj) => true;

    /// <summary>
    /// The dialog offers "현재", "전체" and "취소". OK exports only the rows already loaded,
    /// Apply re-queries every page from the server, and any other result does nothing. A missing
    /// or empty save path ends the export before any work starts. Exceptions are only logged.
    /// </summary>
    private async void OnExcelExport(object obj)
    {
        try
        {
            if (!CanExcelExport(obj)) { return; }

            // Checks the loaded rows before the dialog, so nothing is asked when the grid is
            // empty; the toast is not awaited.
            if(this.SuyonggaTotalInfoListVM.Items.Count == 0)
            {
                this.Overlay.ToastAsync("조회된 이력정보가 없습니다.");
                return;
            }

            LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.DEBUG);


            // A new list is needed for each export so rows from an earlier export are not written
            // again; both export branches append into this one list.
            dics = new List<Dictionary<string, string>>();

            DialogReturnType? result = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false,
                            ["현재", "전체", "취소"], null, MessageBoxIconType.WARN);

            if (result == DialogReturnType.OK)
            {
                // Suggests a file name for the current-rows export; a cancelled or empty path
                // returns before any progress run starts.
                string filepath = UtilExcel.OpenExcelSaveDialog("설치변경요청관리_교체목록일괄등록 업로드이력_현재");
                if (string.IsNullOrEmpty(filepath)) { return; }


                await base.RunActionInProgressAsync(async (IProgress<string>? progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");


                    // Converts off the calling thread; each loaded payload becomes one dictionary
                    // whose columns FixColumnAdd fills according to the menu type. The rows come
                    // only from what the grid already holds, which may be a single page.
                    await Task.Run(() =>
                    {
                        foreach (var item in this.SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            ExcelConvertManager.FixColumnAdd(MenuType.설치관리_설치변경요청관리_교체목록일괄등록_업로드이력, dic, item);
                            dics.Add(dic);
                        }
                    });
                    
                    // Builds the table from the accumulated dictionaries and writes it with the
                    // paging export, after both conversion steps have finished.
                    DataTable excelTable = UtilExcel.ConvertToDataTable(dics);

                    UtilExcel.PagingExcelExport(filepath, "설치변경요청관리_교체목록일괄등록 업로드이력", null, excelTable);

                    progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                });

            }
            else if (result == DialogReturnType.APPLY)
            {
                string filepath = UtilExcel.OpenExcelSaveDialog("설치변경요청관리_교체목록일괄등록 업로드이력_전체");
                if (string.IsNullOrEmpty(filepath)) { return; }

                await base.RunActionInProgressAsync(async (IProgress<string>? progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                    progress?.Report($"{Res.common_Begin ?? ""}");


                    // Page count for 500-row pages is the server's total count divided by 500 and
                    // rounded up. For example, 1,234 items gives 2.468, which rounds up to 3, so
                    // pages 1 to 3 are requested; a total of 0 gives an empty range and the file
                    // is written with no fetched rows.
                    int totalpage = (int)Math.Ceiling((double)this.SuyonggaTotalInfoListVM.TotalItemsCount / 500);
                    
                    IEnumerable<int> range = Enumerable.Range(1, totalpage);
                    foreach (var item in range)
                    {
                        // Each request reuses the screen's QueryParameterVM, so the export follows
                        // the same filter as the grid, but with 500 rows per page and the page
                        // number taken from the loop.
                        PaginationQueryItemViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel> pageParam = new PaginationQueryItemViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, item, 500, QueryParameterVM);
                        pageParam.AsAsync = true;
                        progress?.Report($"엑셀 출력자료 조회중 {item}/{totalpage}");
                        // Each page is awaited before the next one is requested, so pages are
                        // fetched one after another and their rows are appended in page order.
                        var resultData = await MainVM.DataQueryInstallChangeByBatchUploadHistory(pageParam);
                        // A failed page stops the export with an alert, so no partial file is
                        // written.
                        if (resultData.QueryResult.IsSuccess)
                        {
                            var data = resultData.ResultData.Items;

                            LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})");
                            // A null or empty page adds no rows, but the loop still goes on to the
                            // next page.
                            if (!data.IsNullOrEmpty())
                            {
                                await Task.Run(() =>
                                {
                                    foreach (var row in data)
                                    {
                                        Dictionary<string, string> dic = new Dictionary<string, string>();
                                        ExcelConvertManager.FixColumnAdd(MenuType.설치관리_설치변경요청관리_교체목록일괄등록_업로드이력, dic, row);
                                        dics.Add(dic);
                                    }
                                });
                            }

                        }
                        else
                        {
                            // The alert text joins the query's error log with its result code, the
                            // display form of its error code and the reason.
                            string errorLog = $"{resultData.ErrorLog}\r\n- {resultData.QueryResult.ResultCode}({Res.common_ErrorCode}: {resultData.QueryResult.ResultErrorCodeDisplay})\r\n- {resultData.QueryResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            // The alert is queued through BeginInvoke. The return leaves only the
                            // progress lambda, so the rest of the pages and the file write are
                            // skipped, while OnExcelExport itself ends normally.
                            this.BeginInvoke(() => DialogManager.Alert(this.Overlay, $"엑셀 출력자료 조회 실패 {item}/{totalpage}\r\n{errorLog}"));
                            return;
                        }
                        // The loop waits briefly after every fetched page.
                        await Task.Delay(100);
                    }

                    progress?.Report($"엑셀파일로 저장중...");
                    await Task.Delay(10);

                    // The rows gathered from all pages are converted to a table asynchronously and
                    // written in one call, which receives the value 10000 as its last argument.
                    await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "설치변경요청관리_설치이전", null, 10000);


                });
            }
        }
        catch (Exception ex)
        {
            // Any exception from the dialog, the fetches or the file writes ends here and is only
            // logged; because the method is async void, nothing reaches the command's caller.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    private bool CanQuery(object obj) => true;

    /// <summary>
    /// Always queries with the screen's own QueryParameterVM and ignores the command parameter
    /// apart from logging it.
    /// </summary>
    private async void OnQuery(object obj)
    {
        try
        {
            if (!CanQuery(obj)) { return; }

            LogUtil.AddLog($"조회: obj={obj}", LogType.DEBUG);

            await QueryAsync(QueryParameterVM);

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    /// <summary>
    /// Enabled only for an upload history item whose UploadFileName is not blank; other parameter
    /// types, including null, disable it.
    /// </summary>
    private bool CanFileDownload(object obj)
    {
        if (obj is RemoteUnitChangeUploadInfoDtoViewModel payload
            && !string.IsNullOrWhiteSpace(payload.UploadFileName)) return true;

        return false;
    }

    private async void OnFileDownload(object obj)
    {
        try
        {
            if (!CanFileDownload(obj)) { return; }

            LogUtil.AddLog($"파일 다운로드", LogType.DEBUG);
            // Cleared first so that the alert at the end shows only messages from this download.
            this.LogStr = null;

            if (obj is RemoteUnitChangeUploadInfoDtoViewModel payload)
            {
                var fileName = payload.UploadFileName;
                // The stored file bytes come from RemoteUnitChangeUploadFileInfo, and without them
                // nothing can be written, so the method alerts and stops before any dialog opens.
                FensaTia.FileInfoViewModel? fileData = payload.RemoteUnitChangeUploadFileInfo;

                if (fileData is null)
                {
                    DialogManager.Alert(Overlay, "파일 데이터가 없습니다!");
                    return;
                }

                // 기본 저장 경로 및 파일명 설정
                string whatNamePath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // The suggested name drops the upload's extension and appends a 14-digit timestamp
                // in parentheses, so a file named "list.xlsx" is suggested as "list" followed by
                // "(" plus the timestamp digits and ")".
                DateTime dt = DateTime.Now;
                fileName = Path.GetFileNameWithoutExtension(fileName);
                fileName += $"({dt:yyyyMMddHHmmss})";

                //검증결과 엑셀은 누락되지 않도록 파일명에 '-검증결과' 구분을 넣어주자 
                if (payload.RmUnitChangeUploadRowInfoList.IsNullOrEmpty() is false)
                {
                    // The suffix is added under the same condition, a non-empty
                    // RmUnitChangeUploadRowInfoList, that later decides whether the saved file is
                    // post-processed.
                    fileName += $"-검증결과";
                }

                // The save dialog opens on the desktop folder and offers the xlsx and xls filters.
                string? selectedFilePath = UtilUI.SaveFileDialog(Res.common_FileSave, whatNamePath, "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls", fileName);
                
                // A cancelled dialog also gives a blank path and leads to this alert.
                if (string.IsNullOrWhiteSpace(selectedFilePath)) 
                {
                    DialogManager.Alert(Overlay, "유효한 파일 경로를 선택하세요!");
                    return;
                }

                await base.RunActionInProgressAsync(async (IProgress<string>? progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                    progress?.Report($"{Res.common_Begin ?? ""}");

                    // The stored bytes are written to the chosen path first; a null result is
                    // recorded in LogStr and the post-processing step is skipped.
                    FileInfo? newFileInfo = Util.ConvertByteArrayToFile(fileData.FileData, selectedFilePath, true);
                    if (newFileInfo is null)
                    {
                        LogStr += $"{Res.common_FileSaveFailed}"
                            + $"\r\n - fileInfo is NULL"
                            + $"\r\n - {selectedFilePath}\r\n";

                        LogUtil.AddLog(LogStr);

                    }
                    else
                    {
                        string noti = $"{Res.common_FileSave} {Res.common_Success}"
                            + $"\r\n- {selectedFilePath}\r\n";

                        LogUtil.AddLog(noti, LogType.DEBUG);

                        // The success toast is not awaited and appears even if the post-processing
                        // below later fails.
                        this.ToastAsync(noti);


                        var rmUnitChangeUploadRowInfoList = payload.RmUnitChangeUploadRowInfoList;
                        

                        // Without row information the written file stays as it is, and LogStr is
                        // set so an alert follows the success toast.
                        if (rmUnitChangeUploadRowInfoList.IsNullOrEmpty() is false)
                        {
                            List<string> convertStr0 = new() { "기존 검증결과" };
                            // The selection is lazy and yields one display name per row, in list
                            // order; after the header text these names form the first list given
                            // to ResultExcelDown.
                            var oldStatusNames = rmUnitChangeUploadRowInfoList.Select(i => i.OldValidStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME));

                            if(oldStatusNames.IsNullOrEmpty() == false)
                            {
                                convertStr0.AddRange(oldStatusNames);
                            }
                            else
                            {
                                var log = "기존 검증결과 목록이 없습니다!";
                                LogUtil.AddLog(log);
                                this.Overlay.ToastAsync(log);
                            }

                            List<string> convertStr1 = new() { "신규 검증결과" };
                            var newStatusNames = rmUnitChangeUploadRowInfoList.Select(i => i.NewValidStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                            
                            if (newStatusNames.IsNullOrEmpty() == false)
                            {
                                convertStr1.AddRange(newStatusNames);
                            }
                            else
                            {
                                var log = "신규 검증결과 목록이 없습니다!";
                                LogUtil.AddLog(log);
                                this.Overlay.ToastAsync(log);
                            }

                            // Each list of header plus names is paired with an integer (5 and 6)
                            // and passed to ResultExcelDown together with the written file and the
                            // chosen path.
                            List<(int, IEnumerable<string>)> convertStrList = new()
                            {
                                (5, convertStr0),
                                (6, convertStr1),
                            };

                            // On failure this replaces any earlier LogStr text with the single
                            // save-failed message.
                            if (!UtilExcel.ResultExcelDown(newFileInfo.FullName, selectedFilePath, convertStrList))
                            {
                                LogStr = Res.common_FileSaveFailed;
                            }
                        }
                        else
                        {
                            LogStr = $"검증결과 정보가 없습니다!";
                        }
                    }

                    progress?.Report(Res.common_End ?? "");

                }, Res.common_AttachedFile, true);

                // Runs after the progress run has finished, so the alert reports whatever the run
                // left in LogStr.
                if (!string.IsNullOrWhiteSpace(this.LogStr))
                {
                    DialogManager.Alert(Overlay, this.LogStr);
                }
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }
    private bool CanRegisterMemo(object obj)
    {
        // Enabled only for a non-empty sequence of SuyonggaTotalInfoDtoViewModel; any other
        // parameter type disables it.
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty()) return true;
        return false;
    }

    private async void OnRegisterMemo(object obj)
    {
        try
        {
            if (!CanRegisterMemo(obj)) { return; }

            LogUtil.AddLog($"메모등록: obj={obj}", LogType.DEBUG);

            // 다수 수용가 메모 등록관리 요청 
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
            {
                // The whole sequence is passed as the load parameter of the memo registration
                // menu, and the request is awaited before returning.
                await this.Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: items);
                return;
            }



            Overlay.ToastAsync(Res.common_NoSelectedItems);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }
    #endregion 커맨드 속성

    /// <summary>
    /// The optional parent is passed to the base and also becomes the parent of the list view
    /// model; the rest of the setup depends on MainVM, so it is assigned first.
    /// </summary>
    public InstallChangeReqestManagementByBatchUploadHistoryViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        base.WhoAmI = "설치변경 요청관리 교체목록 일괄등록 업로드 이력 조회 VM";

        MainVM = ViewModelMain.Instance;
        this.UserInfo = MainVM.AppConfig.UserInfo;

        // Reading QueryCommand and ExcelExportCommand here creates both commands, so the parameter
        // view model holds the same instances as this view model.
        QueryParameterVM = new InstallChangeManagementByBatchUploadQueryParameterDtoViewModel(this
        )
        {
            QueryCommand = this.QueryCommand,
            ExcelExportCommand = this.ExcelExportCommand,
        };

        // On a new instance the list is still null, so this block runs once and builds the list,
        // its filter and all of its event subscriptions.
        if (SuyonggaTotalInfoListVM == null)
        {
            // Row display names come from UploadStatus and categories from UploadStep. The
            // PageQueryDelegate makes every page command of the list call
            // MainVM.DataQueryInstallChangeByBatchUploadHistory.
            this.SuyonggaTotalInfoListVM =
                new ItemsControlViewModel<
                    InstallChangeManagementByBatchUploadQueryParameterDtoViewModel,
                    RemoteUnitChangeUploadInfoDtoViewModel
                >
                (parentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => { return item.UploadStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME); },
                    GetItemCategoryDelegate = (item) => {
                        return item.UploadStep.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                    },
                    PageQueryDelegate = MainVM.DataQueryInstallChangeByBatchUploadHistory,
                    BindingPath = "Payload.MeteringResultInfo.MeteringResultItemList",
                };

            // 이런 식으로 XAML에서 자주 쓰일 값는 VM쪽에 미리 계산해 놓던지 아니면 미리 대비값를 XAML쪽에 넣어주어서 불필요한 계산일 하지 않게 해주자!
            this.SuyonggaTotalInfoListVM.Filter = (obj) =>
            {
                // A blank keyword keeps every row; otherwise both sides are lower-cased and the
                // UploadStatus display name must contain the keyword. For example, the keyword
                // "AB" becomes "ab" and matches the name "xAbc", because "xabc" contains "ab".
                // Objects of other types always pass.
                if (obj is RemoteUnitChangeUploadInfoDtoViewModel item)
                {
                    var searchKeyword = SuyonggaTotalInfoListVM.SearchKeyword;

                    if (string.IsNullOrWhiteSpace(searchKeyword)) return true;
                    else
                    {
                        searchKeyword = searchKeyword.ToLower();
                        return item.UploadStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME).ToLower().Contains(searchKeyword);
                    }
                }
                else
                {
                    return true;
                }
            };


            // The list is initialized before its load starts. LoadAsync is not awaited, so the
            // constructor returns while loading may still be running.
            this.SuyonggaTotalInfoListVM.InitiaizeVM();

            this.SuyonggaTotalInfoListVM.LoadAsync();

            // Important : 
            // When disposing, remember to remove Event handlers you registered

            WeakEventManager<
                ItemsControlViewModel<
                    InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, 
                    RemoteUnitChangeUploadInfoDtoViewModel
                >, RunResultEventArgs
            >.AddHandler(this.SuyonggaTotalInfoListVM, nameof(this.SuyonggaTotalInfoListVM.RunCompleted), this.RunCompleted);

            // Weak subscriptions let the list raise events without keeping this view model alive.
            // Each one has a RemoveHandler in Dispose(bool) with the same event name and handler,
            // and any new subscription needs a matching removal there.
            WeakEventManager<
                ItemsControlViewModel<
                    InstallChangeManagementByBatchUploadQueryParameterDtoViewModel,
                    RemoteUnitChangeUploadInfoDtoViewModel
                >, EventArgs>.
                AddHandler(this.SuyonggaTotalInfoListVM, nameof(this.SuyonggaTotalInfoListVM.ItemsLoaded), this.ItemsLoaded);
            
            WeakEventManager<
                ItemsControlViewModel<
                    InstallChangeManagementByBatchUploadQueryParameterDtoViewModel,
                    RemoteUnitChangeUploadInfoDtoViewModel
                >, NotifyCollectionChangedEventArgs>.
                AddHandler(this.SuyonggaTotalInfoListVM, nameof(this.SuyonggaTotalInfoListVM.ItemCollectionChanged), this.ItemCollectionChanged);

            WeakEventManager<
                ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>,
                ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>.ItemSelectionChangedEventArgs
            >.AddHandler(this.SuyonggaTotalInfoListVM, nameof(this.SuyonggaTotalInfoListVM.ItemSelectionChanged), this.ItemSelectionChanged);

            WeakEventManager<
                ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>,
                ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>.ItemSelectionChangedEventArgs
            >.AddHandler(this.SuyonggaTotalInfoListVM, nameof(this.SuyonggaTotalInfoListVM.ItemCheckedChanged), this.ItemCheckedChanged);

            WeakEventManager<
                ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>,
                ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>.CellSelectionChangedEventArgs
            >.AddHandler(this.SuyonggaTotalInfoListVM, nameof(this.SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), this.SelectedCellCollectionChanged);

            // DataGrid 컨트롤의 셀 더블클릭 이벤트 처리시 사용
            WeakEventManager<
                ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>,
                ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>.CellDoubleClickEventArgs
            >.AddHandler(this.SuyonggaTotalInfoListVM, nameof(this.SuyonggaTotalInfoListVM.CellDoubleClick), this.CellDoubleClick);

            WeakEventManager<
                ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>,
                BookMarkStatusChangedEventArgs
            >.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), this.BookMarkStatusChanged);

            // Takes the list's current selection, if any; when nothing is selected,
            // SelectedSuyongga becomes null.
            this.SelectedSuyongga = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        }

    }


    // Methood

    #region 오버라이드

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// A MenuType load parameter queries with the current parameters, any other non-null value goes
    /// to QueryAsync as it is, and null runs only the base load.
    /// </summary>
    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);

        if (loadParam is MenuType menuType)
        {
            LogUtil.AddLog($"메뉴 초기 진입", LogType.DEBUG);
            await QueryAsync(QueryParameterVM);
        }
        else if (loadParam is not null)
        {
            await QueryAsync(loadParam);
        }

        // QueryAsync clears LogStr when it finishes, so this alert mostly shows text left by the
        // base load, or text left when no query ran.
        if (!string.IsNullOrWhiteSpace(this.LogStr))
        {
            LogUtil.AddLog(this.LogStr);
            DialogManager.Alert(Overlay, this.LogStr);
        }
    }

    public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        // The argument is ignored; the reload always uses the stored LoadParam.
        await base.ReLoadAsync(this.LoadParam, caller);
    }

    //특정 메시지 구독
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);

        this.MessagingService = MessagingManager.Instance;

        // Reloads only when the message's target list includes this screen's menu type; messages
        // aimed at other screens are ignored.
        this.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(
            this,
            async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.DEBUG);

                if (message != null && message.TargetList.Contains(MenuType.설치관리_설치변경요청관리_교체목록일괄등록_업로드이력))
                {
                    await this.ReLoadAsync();
                }
            });

        // PrivacyPolicyViewModel.cs에서 보내는 메시지 수신
        this.MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(
           this,
           async (recipient, message) =>
           {
               // This message is only logged; no data or state changes.
               LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.DEBUG);
           });
    }
    /// <summary>
    /// Disposes first, so the handlers and message registrations are gone before the base teardown.
    /// </summary>
    public override void Destroyed()
    {
        this.Dispose();
        base.Destroyed();
    }

    protected override void Dispose(bool disposing)
    {
        // Handlers are removed only on an explicit dispose of an instance that is not yet
        // disposed; base.Dispose is called in every case.
        if (!disposedValue)
        {
            if (disposing)
            {
                // Important : 
                // When disposing, remember to remove Event handlers you registered

                WeakEventManager<
                    ItemsControlViewModel<
                        InstallChangeManagementByBatchUploadQueryParameterDtoViewModel,
                        RemoteUnitChangeUploadInfoDtoViewModel
                    >, RunResultEventArgs
                >.
                RemoveHandler(this.SuyonggaTotalInfoListVM, nameof(this.SuyonggaTotalInfoListVM.RunCompleted), this.RunCompleted);

                WeakEventManager<
                    ItemsControlViewModel<
                        InstallChangeManagementByBatchUploadQueryParameterDtoViewModel,
                        RemoteUnitChangeUploadInfoDtoViewModel
                    >, EventArgs
                >.
                RemoveHandler(this.SuyonggaTotalInfoListVM, nameof(this.SuyonggaTotalInfoListVM.ItemsLoaded), this.ItemsLoaded);

                WeakEventManager<
                    ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>,
                    NotifyCollectionChangedEventArgs
                >
                .RemoveHandler(this.SuyonggaTotalInfoListVM, nameof(this.SuyonggaTotalInfoListVM.ItemCollectionChanged), this.ItemCollectionChanged);

                WeakEventManager<
                    ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>,
                    ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>.ItemSelectionChangedEventArgs
                >
                .RemoveHandler(this.SuyonggaTotalInfoListVM, nameof(this.SuyonggaTotalInfoListVM.ItemSelectionChanged), this.ItemSelectionChanged);

                WeakEventManager<
                    ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>,
                    ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>.ItemSelectionChangedEventArgs
                >
                .RemoveHandler(this.SuyonggaTotalInfoListVM, nameof(this.SuyonggaTotalInfoListVM.ItemCheckedChanged), this.ItemCheckedChanged);

                WeakEventManager<
                    ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>,
                    ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>.CellSelectionChangedEventArgs
                >
                .RemoveHandler(this.SuyonggaTotalInfoListVM, nameof(this.SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), this.SelectedCellCollectionChanged);


                // DataGrid 컨트롤의 셀 더블클릭 이벤트 처리시 사용
                WeakEventManager<
                    ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>,
                    ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>.CellDoubleClickEventArgs
                >
                .RemoveHandler(this.SuyonggaTotalInfoListVM, nameof(this.SuyonggaTotalInfoListVM.CellDoubleClick), this.CellDoubleClick);

                WeakEventManager<
                    ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>,
                    BookMarkStatusChangedEventArgs
                >
                .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), this.BookMarkStatusChanged);


                // Important : 
                //Messagengin 등록한 핸들러 삭제
                this.MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);

                // Both message registrations made in InitMessaging are removed here, so a disposed
                // instance no longer reloads on messages.
                MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);

            }
        }
        base.Dispose(disposing);
    }

    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }

    #endregion 오버라이드

    /// <summary>
    /// Only a query parameter view model starts a query, and the page request is still built from
    /// QueryParameterVM, not from the object passed in. Any other type is recorded in LogStr and
    /// reported in an alert.
    /// </summary>
    public async Task QueryAsync(object loadParam)
    {
        try
        {
            if (loadParam is InstallChangeManagementByBatchUploadQueryParameterDtoViewModel queryParam)
            {
                await base.RunActionInProgressAsync(async (IProgress<string>? progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                    progress?.Report($"{Res.common_Begin ?? ""}");

                    // The grid query always starts at page 1 with 100 rows, while the full Excel
                    // export uses 500-row pages.
                    var pageParam = new PaginationQueryItemViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel>(
                        PageMoveType.InitPage, 0, 1,
                        100,
                        QueryParameterVM);
                    pageParam.AsAsync = false;
                    // Stored before the query runs so the parameter is available at once;
                    // ItemsLoaded may later replace it with the list's own parameter.
                    LastPageQueryParam = pageParam;

                    // The page command runs on a pool thread, and the progress run ends when
                    // Execute returns.
                    await Task.Run(() =>
                    {
                        SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                    });

                    progress?.Report($"{Res.common_End ?? ""}");

                }, Res.common_OnQuery, true);
            }

            else
            {
                var log = $"loadParam type mismatch: {loadParam}";

                // Messages accumulate, separated by a dashed line, so several mismatches in a row
                // are all shown in one alert.
                if (string.IsNullOrWhiteSpace(this.LogStr)) this.LogStr = $"{log}";
                else this.LogStr += $"\r\n---------------\r\n{log}";
            }


            // The alert is shown before the finally block clears LogStr, so each message is
            // reported only once.
            if (!string.IsNullOrWhiteSpace(this.LogStr))
            {
                IsBusy = false;
                LogUtil.AddLog(this.LogStr);
                DialogManager.Alert(Overlay, this.LogStr);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            IsBusy = false;
        }
        finally
        {
            // This always runs, so LogStr and IsBusy are reset even after an exception or an early
            // return from the progress run.
            this.LogStr = "";
            IsBusy = false;
        }
    }

    /// <summary>
    /// Builds an hourly chart with a usage bar series and a usage pattern line series over the same
    /// timestamps; if building the series fails, the view model is still returned with its axes but
    /// without series.
    /// </summary>
    public BelraRia.SeriesChartViewModel SeriesHourChartInit(IEnumerable<MeteringResultItemDtoViewModel> rowItem)
    {
        BelraRia.SeriesChartViewModel vm = new BelraRia.SeriesChartViewModel(
            this,
            DorleZo.SeriseChartDataType.USAGE_TREND_HOUR | DorleZo.SeriseChartDataType.USAGE_TREND_HOUR,
            DorleZo.SeriseChartToolTipType.USAGE_TREND_HOUR);

        vm.ChartTitle = "";

        {
            // 범례 설정
            vm.ShowLegend = false;
            vm.ShowCustomLegend = true;



            /////////////////////////////////////////////////////////////////////////////////
            // 플롯 콤포넌트 세팅 (전역 화면 정의값에 따라.)
            vm.ClearAxesX("");
            vm.ClearAxesY("");

            // The X axis reads the "XDataDateTime" data and labels its category date-times with
            // the "dd일/HH시" format; the Y axis reads "YDataRxMeterRate" as numbers.
            vm.AddXAxis(
                BelraRia.ChartAxisDataType.CategoryDateTime,
                BelraRia.ChartAxisType.X,
                BelraRia.ChartAxisAlignment.Bottom,
                Visibility.Visible,
                "XDataDateTime",
                "",
                "dd일/HH시",
                "dd일/HH시");
            vm.AddYAxis(BelraRia.ChartAxisDataType.NumericDouble,
                BelraRia.ChartAxisType.Y,
                BelraRia.ChartAxisAlignment.Left,
                "YDataRxMeterRate",
                "",
                "###0",
                "HH시mm분ss초",
                Visibility.Visible,
                0);
            try
            {
                ///////////////////////////////////////////////////////////////
                //// 플롯 메타 데이터 정의
                var XDataDateTime = rowItem.Select(c => c.MeteringDateTime);
                // A missing usage or pattern becomes NaN instead of being dropped, so both Y
                // sequences keep one value per timestamp, in the same order as X.
                var YDataRxMeterRate = rowItem.Select(c => c.MeteringUsage.HasValue ? c.MeteringUsage : double.NaN);
                var YDataRxMeterPattern = rowItem.Select(c => c.MeteringPattern.HasValue ? c.MeteringPattern : double.NaN);
                // One empty tooltip entry per row keeps the tooltip sequence the same length as
                // the data sequences.
                var toolTips = rowItem.Select(c => new BelraRia.ToolTipMetadata());



                // FindResource throws when a key is missing, and the catch below then returns the
                // chart without legends or series.
                SolidColorBrush usagePoorBrush = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                SolidColorBrush usagePatternPoorBrush = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");

                vm.CustomLegends.Add(new BelraRia.CommonLegendInfo(BelraRia.ChartGraphType.Bar, "시단위 사용량", usagePoorBrush));
                vm.CustomLegends.Add(new BelraRia.CommonLegendInfo(BelraRia.ChartGraphType.Bar, "시단위 사용량(01~05시)", (SolidColorBrush)App.Current.FindResource("MidnightNormalBackgroundBrush")));
                vm.CustomLegends.Add(new BelraRia.CommonLegendInfo(BelraRia.ChartGraphType.Line, "사용량패턴", usagePatternPoorBrush));



                // The two series share the X values and tooltips and differ only in graph type,
                // brush and name.
                vm.InsertXyDataSeries(
                    BelraRia.SeriesChartDataType.DateTimeDouble |
                    BelraRia.SeriesChartDataType.DateTimeDouble |
                    BelraRia.SeriesChartDataType.DateTimeDouble,
                    XDataDateTime,
                    YDataRxMeterRate,
                    toolTips,
                    BelraRia.ChartGraphType.Bar, usagePoorBrush, usagePoorBrush.Color,
                    "사용량");
                vm.InsertXyDataSeries(
                    BelraRia.SeriesChartDataType.DateTimeDouble |
                    BelraRia.SeriesChartDataType.DateTimeDouble |
                    BelraRia.SeriesChartDataType.DateTimeDouble,
                    XDataDateTime,
                    YDataRxMeterPattern,
                    toolTips,
                    BelraRia.ChartGraphType.Line,
                    usagePatternPoorBrush,
                    usagePatternPoorBrush.Color,
                    "사용량 패턴");

                return vm;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                return vm;
            }
        }
    }
    #region 이벤트 처리메서드

    /// <summary>
    /// Only failures are acted on: the reason is shown in an alert queued through BeginInvoke, and
    /// successful runs are ignored.
    /// </summary>
    private void RunCompleted(object? sender, RunResultEventArgs e)
    {
        LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

        var result = e.RunResult;
        if (!result.IsSuccess)
        {
            var errLog = result.Reason;

            this.BeginInvoke(() =>
            {
                DialogManager.Alert(this.Overlay, errLog!);
            });
        }
    }


    /// <summary>
    /// Runs after each page load. It records the list's query parameter for later use and updates
    /// the status text.
    /// </summary>
    private void ItemsLoaded(object? sender, EventArgs e)
    {
        LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

        if (SuyonggaTotalInfoListVM != null)
        {
            int itemsCount = SuyonggaTotalInfoListVM.Items.Count();

            if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter is not null)
            {
                LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
            }

            if (!SuyonggaTotalInfoListVM.Items.IsNullOrEmpty())
            {
                IEnumerable<object> dynamicColumnHeaderSequence = Enumerable.Empty<object>();

                // Sets an empty header sequence and then flips DynamicColumnNoti, so the value
                // changes on every non-empty load and bound views see a change each time.
                SuyonggaTotalInfoListVM.DynamicColumnHeaderSequence = dynamicColumnHeaderSequence;
                SuyonggaTotalInfoListVM.DynamicColumnNoti = !SuyonggaTotalInfoListVM.DynamicColumnNoti;
            }

            // The status text gives the number of loaded items and adds the "AttachedData" marker
            // only when the list has attached data.
            this.SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(this.SuyonggaTotalInfoListVM.AttachedData is not null ? "AttachedData" : null)} ";
        }
    }
    /// <summary>
    /// Subscribed in the constructor; a collection change causes no action here.
    /// </summary>
    private void ItemCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
    }

    /// <summary>
    /// Only the first item of the selection is used: its status and step fill the status text and
    /// it becomes SelectedSuyongga. An empty selection leaves both unchanged.
    /// </summary>
    private void ItemSelectionChanged(object? sender, ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

        var firstOrDefault = e.Items.FirstOrDefault();
        if (firstOrDefault is not null)
        {
            

            SuyonggaTotalInfoListVM.PaginationInfo = $"{firstOrDefault.Payload.UploadStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME)}/{firstOrDefault.Payload.UploadStep.GetDisplayAttributeInfo(DisplayAttrType.NAME)}";

            SelectedSuyongga = firstOrDefault.Payload;
        }
    }

    private void ItemCheckedChanged(object? sender, ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

        // Rebuilds the status text from the UploadStatus names of all checked items, joined with
        // commas by AggregatedPrint, each time a check state changes.
        SuyonggaTotalInfoListVM.PaginationInfo = $"{SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.UploadStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME)).AggregatedPrint(false, ",", 1, "항목")}";

    }

    /// <summary>
    /// Subscribed in the constructor; cell selection changes cause no action here.
    /// </summary>
    private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
    }

    /// <summary>
    /// Subscribed in the constructor; double-clicking a cell causes no action here.
    /// </summary>
    private async void CellDoubleClick(object? sender, ItemsControlViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel, RemoteUnitChangeUploadInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {
    }

    /// <summary>
    /// Subscribed in the constructor; bookmark changes cause no action here.
    /// </summary>
    private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
    {
    }
    #endregion 이벤트 처리메서드
}
