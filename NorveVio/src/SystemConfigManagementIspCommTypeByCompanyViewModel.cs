/*
 * Keeps a paged grid of companies and their ISP communication types, lets the user filter and
 * query it, exports it to Excel, and opens a register, modify or view dialog or deletes selected
 * entries. The constructor builds QueryParameterVM, which is bound to the Query and Excel
 * commands, and the list view model, whose PageQueryDelegate fetches pages from MainVM; grid
 * events are hooked through weak events. The filter property setters push their values into
 * QueryParameterVM and point LoadParam at it, so later queries and reloads use the current
 * filters. LoadAsync copies an incoming parameter onto QueryParameterVM and calls QueryAsync,
 * which asks the list for page 1 of 100 rows. A successful delete broadcasts a reload message,
 * which InitMessaging answers with ReLoadAsync; Dispose removes the handlers and message
 * registrations.
 */
using System.Collections.Specialized;
using FensaTia.Localization;
using ObvoTo;

namespace NorveVio;

/// <summary>
/// 환경설정-업체별통신타입관리 View
/// </summary>
public partial class SystemConfigManagementIspCommTypeByCompanyViewModel : DialogViewModel
{
    /// <summary>
    /// The order of steps matters. The enum lists and their defaults are set before
    /// QueryParameterVM exists, so their setters skip the QueryParameterVM branch. The list view
    /// model is built after QueryParameterVM, and its event handlers are attached only after
    /// InitiaizeVM and LoadAsync have been started on it.
    /// </summary>
    public SystemConfigManagementIspCommTypeByCompanyViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "환경설정-업체별통신타입관리 VM";
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;

        // IspType.NONE is left out so the provider filter can never select "none"; the first
        // remaining value becomes the default.
        IspTypeList = Enum.GetValues<IspType>().Where(i => i != IspType.NONE);
        // QueryParameterVM is still null at this point, so when this assignment changes the value,
        // only the backing field is set. QueryParameterVM.IspType and SearchInt are not touched
        // here and keep whatever SystemConfigQueryParameterDtoViewModel starts with.
        IspTypeSelected = IspTypeList.FirstOrDefault();

        CompanyTypeSearchTypeList = Enum.GetValues<CompanyTypeSearchType>();
        // If this changes the value, the setter clears SearchText and computes searchInt, but it
        // cannot copy them or set LoadParam because QueryParameterVM has not been created yet.
        CompanyTypeSearchTypeSelected = CompanyTypeSearchType.업체명;

        // The search area gets this view model's own Query and Excel commands, so its buttons run
        // OnQuery and OnExcelExport here. The getters create the RelayCommand instances on first
        // access.
        QueryParameterVM = new SystemConfigQueryParameterDtoViewModel(this)
        {
            QueryCommand = QueryCommand,
            ExcelExportCommand = ExcelExportCommand
        };
        // Turns off IsQueryButtonDefault on the search filter that belongs to the new
        // QueryParameterVM.
        QueryParameterVM.QueryFilterVM.IsQueryButtonDefault = false;

        // The list view model is only created and wired when the property has no value yet.
        // Skipping this block would also skip the Filter, the page delegate and every grid event
        // handler below.
        if (SystemConfigItemByCompanyListVM is null)
        {
            // The list receives parentViewModel rather than this. Rows display CompanyName and are
            // categorised by the display text of IspCommType, with "" when that text is null.
            // Pages are fetched through MainVM.DataQueryConfigGetCompanyTypeList, the same method
            // the all-pages Excel export calls directly.
            SystemConfigItemByCompanyListVM = new ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>(parentViewModel)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = item => item.CompanyName,
                GetItemCategoryDelegate = item => item.IspCommType.GetDisplayAttributeInfo() ?? "",
                IsPaginationEnabled = true,
                IsPaginationActionEnabled = true,
                FrozenColumnCount = 3,
                PageQueryDelegate = MainVM.DataQueryConfigGetCompanyTypeList
            };

            // Local filter over the loaded rows. A null row or a blank SearchKeyword lets the row
            // through. Otherwise the row passes when the lowered CompanyName contains the lowered
            // keyword: keyword "NET" matches "Alpha Network", because "alpha network" contains
            // "net".
            SystemConfigItemByCompanyListVM.Filter = obj =>
            {
                if (obj is not null)
                {
                    var keyword = SystemConfigItemByCompanyListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(keyword))
                        return true;

                    // Both the keyword and CompanyName are lowered with the current culture before
                    // the Contains test, which makes the match case-insensitive.
                    keyword = keyword.ToLower();
                    return obj.CompanyName.ToLower().Contains(keyword);
                }
                return true;
            };

            // LoadAsync on the list is started without being awaited, so the constructor goes on
            // attaching handlers while the list may still be loading.
            SystemConfigItemByCompanyListVM.InitiaizeVM();
            SystemConfigItemByCompanyListVM.LoadAsync();

            // Weak event registrations let the list raise events without holding this view model
            // alive. Dispose removes the same weak registrations.
            WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.RunCompleted), RunCompleted);
            WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, EventArgs>.AddHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.ItemsLoaded), ItemsLoaded);
            WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.ItemCollectionChanged), ItemCollectionChanged);
            WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.ItemSelectionChanged), ItemSelectionChanged);
            WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.ItemCheckedChanged), ItemCheckedChanged);
            WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
            SystemConfigItemByCompanyListVM.CellDoubleClick += CellDoubleClick;
            WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.CellDoubleClick), CellDoubleClick);

            // Takes the list's current selection at construction time, or null when nothing is
            // selected. Afterwards ItemSelectionChanged and SelectedCellCollectionChanged keep
            // this property up to date.
            SelectedSystemConfigItemByCompany = SystemConfigItemByCompanyListVM.SelectedItem?.Payload;
        }
    }

    #region #1. Attributes & Properties ...

    public ViewModelMain MainVM { get; init; }

    public UserItemInfo UserInfo { get; set; }

    private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();

    /// <summary>
    /// 환경설정-업체별통신타입관리 검색영역 ViewModel을 반환하거나 설정합니다.
    /// </summary>
    private SystemConfigQueryParameterDtoViewModel? _queryParameterVM;
    /// <summary>
    /// The same object is shared with the search area, used as LoadParam by the filter setters, and
    /// passed into each page query. LoadAsync overwrites its fields in place instead of replacing
    /// the object.
    /// </summary>
    public SystemConfigQueryParameterDtoViewModel? QueryParameterVM
    {
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value);
    }

    private IEnumerable<CompanyTypeSearchType>? _companyTypeSearchTypeList;
    public IEnumerable<CompanyTypeSearchType>? CompanyTypeSearchTypeList
    {
        get => _companyTypeSearchTypeList;
        set => SetProperty(ref _companyTypeSearchTypeList, value);
    }

    private CompanyTypeSearchType _companyTypeSearchTypeSelectedSelected;
    /// <summary>
    /// Selected search type. A change clears SearchText and sets SearchInt: it is 0 for any type
    /// except 통신사, which uses the integer value of IspTypeSelected. The type, text and number are
    /// then copied onto QueryParameterVM, and LoadParam is pointed at it.
    /// </summary>
    public CompanyTypeSearchType CompanyTypeSearchTypeSelected
    {
        get => _companyTypeSearchTypeSelectedSelected;
        set
        {
            if (SetProperty(ref _companyTypeSearchTypeSelectedSelected, value))
            {
                var searchInt = 0;
                // Going through the SearchText setter already writes null into
                // QueryParameterVM.SearchText, so the text box and the query parameter are cleared
                // together whenever the search type changes.
                SearchText = null;
                switch(_companyTypeSearchTypeSelectedSelected)
                {
                    case CompanyTypeSearchType.통신사:
                        // Worked case: with IspTypeSelected holding an enum value whose integer is
                        // 2, picking 통신사 sends SearchInt 2. Switching back to 업체명 sends 0.
                        searchInt = (int)IspTypeSelected;
                        break;
                }

                if (QueryParameterVM is not null)
                {
                    QueryParameterVM.CompanyTypeSearchType = _companyTypeSearchTypeSelectedSelected;
                    QueryParameterVM.SearchText = SearchText;
                    QueryParameterVM.SearchInt = searchInt;
                    // LoadParam refers to the same QueryParameterVM instance, so later edits made
                    // through SearchText or IspTypeSelected are also seen by ReLoadAsync.
                    LoadParam = QueryParameterVM;
                }
            }
        }
    }

    private IEnumerable<IspType>? _ispTypeList;
    /// <summary>
    /// The list is filled once in the constructor from every IspType value except NONE.
    /// </summary>
    public IEnumerable<IspType>? IspTypeList
    {
        get => _ispTypeList;
        set => SetProperty(ref _ispTypeList, value);
    }

    private IspType _ispTypeSelected;
    /// <summary>
    /// A change writes both IspType and its integer into QueryParameterVM.SearchInt, whichever
    /// search type is currently selected. It then sets LoadParam the same way the search-type
    /// setter does.
    /// </summary>
    public IspType IspTypeSelected
    {
        get => _ispTypeSelected;
        set
        {
            if (SetProperty(ref _ispTypeSelected, value))
            {
                if (QueryParameterVM is not null)
                {
                    QueryParameterVM.IspType = _ispTypeSelected;
                    QueryParameterVM.SearchInt = (int)_ispTypeSelected;
                    LoadParam = QueryParameterVM;
                }
            }
        }
    }

    private string _searchText;
    /// <summary>
    /// Only QueryParameterVM.SearchText follows this property; LoadParam is left alone. Setting the
    /// text does not start a query; QueryCommand or QueryAllCommand has to be run for it to take
    /// effect.
    /// </summary>
    public string SearchText
    {
        get => _searchText;
        set
        {
            if (SetProperty(ref _searchText, value))
            {
                if (QueryParameterVM is not null)
                {
                    QueryParameterVM.SearchText = _searchText;
                }
            }
        }
    }

    private ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel> _systemConfigItemByCompanyListVM;
    public ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel> SystemConfigItemByCompanyListVM
    {
        get => _systemConfigItemByCompanyListVM;
        set => SetProperty(ref _systemConfigItemByCompanyListVM, value);
    }

    private CompanyInfoDtoViewModel? _selectedSystemConfigItemByCompany;
    /// <summary>
    /// Holds the company that detail actions focus on. It is set from the first item of a row
    /// selection, and in cell-selection mode from the current cell's row.
    /// </summary>
    public CompanyInfoDtoViewModel? SelectedSystemConfigItemByCompany
    {
        get => _selectedSystemConfigItemByCompany;
        set => SetProperty(ref _selectedSystemConfigItemByCompany, value);
    }

    /// <summary>
    /// 마지막 ItemCount 항목과 Pagination을 설정하는 조회조건을 반환하거나 설정합니다.
    /// </summary>
    private PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>? _lastPageQueryParam;
    /// <summary>
    /// Set by QueryAsync to the page-1 request it sends. ItemsLoaded replaces it with the list's
    /// PageQueryDelegateParameter whenever that value is non-null.
    /// </summary>
    public PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>? LastPageQueryParam
    {
        get => _lastPageQueryParam;
        set => SetProperty(ref _lastPageQueryParam, value);
    }

    public List<Dictionary<string, string>> dics
    {
        get { return _dics; }
        set { SetProperty(ref _dics, value); }
    }
    #endregion #1. Attributes & Properties ...


    #region #2. Command : Query, Excel, Refresh, Close 
    private RelayCommand<object>? _queryCommand;
    /// <summary>
    /// Each command is created lazily on first access and then reused. Its Can method decides
    /// whether it is enabled, and the matching On method checks that Can method again before doing
    /// any work.
    /// </summary>
    public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);

    private RelayCommand<object>? _excelExportCommand;
    public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);

    private RelayCommand<object>? _queryAllCommand;
    public ICommand QueryAllCommand => _queryAllCommand ??= new RelayCommand<object>(OnQueryAll, CanQueryAll);
    #endregion #2. Command : Query, Excel, Refresh, Close ...


    #region #3. Command : 등록,수정,보기,삭제

    private RelayCommand<object>? _registerConfigCommand;
    /// <summary>
    /// '등록' Command를 반환합니다.
    /// </summary>
    public ICommand RegisterConfigCommand => _registerConfigCommand ??= new RelayCommand<object>(OnRegisterConfig, CanRegisterConfig);

    private RelayCommand<object>? _modifyConfigCommand;
    /// <summary>
    /// '수정' Command를 반환합니다.
    /// </summary>
    public ICommand ModifyConfigCommand => _modifyConfigCommand ??= new RelayCommand<object>(OnModifyConfig, CanModifyConfig);

    private RelayCommand<object>? _showConfigCommand;
    /// <summary>
    /// '보기' Command를 반환합니다.
    /// </summary>
    public ICommand ShowConfigCommand => _showConfigCommand ??= new RelayCommand<object>(OnShowConfig, CanShowConfig);

    private RelayCommand<object>? _removeCommand;
    /// <summary>
    /// '삭제' Command를 반환합니다.
    /// </summary>
    public ICommand RemoveCommand => _removeCommand ??= new RelayCommand<object>(OnRemove, CanRemove);
    #endregion #3. Command : 등록,수정,보기,삭제

    #region #4. Methods

    #region #4-1. Excel 내보내기
    private bool CanExcelExport(object obj) => true;
    /// <summary>
    /// Asks whether to export the current page or all pages. Any exception, including one from
    /// inside the awaited progress action, ends in the catch below and is only logged.
    /// </summary>
    private async void OnExcelExport(object obj)
    {
        try
        {
            if (CanExcelExport(obj) == false)
                return;

            LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

            // The three buttons map in order to DialogReturnType OK (current page), Apply (all)
            // and Cancel (cancel); any other result exports nothing.
            var excelType = DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { $"현재", "전체", "취소" });

            if (excelType == DialogReturnType.OK)
            {
                // ParentViewModel is cast directly to IOverlay. If the parent is null or does not
                // implement that interface, the resulting exception is caught below and only
                // logged.
                await ((IOverlay)ParentViewModel).RunActionInProgressAsync(async progress =>
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("환경설정_업체별통신타입관리_현재");
                    // An empty path, as when the save dialog is cancelled, returns from the
                    // progress action without writing any file.
                    if (string.IsNullOrEmpty(filepath))
                        return;

                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                    List<Dictionary<string, string>> dics = new List<Dictionary<string, string>>();
                    // Only the rows currently held in the list's Items are exported, one
                    // dictionary per row, converted in parallel. The lock is there because List is
                    // not thread-safe. Parallel.ForEach does not keep order, so the row order in
                    // the file may differ from the grid.
                    Parallel.ForEach(SystemConfigItemByCompanyListVM.Items.Select(c => c.Payload), row =>
                    {
                        Dictionary<string, string> dic = new Dictionary<string, string>();

                        ExcelConvertManager.FixSystemConfigColumnAdd(MenuType.환경설정_업체별통신타입관리, dic, row);

                        lock(dics)
                        {
                            dics.Add(dic);
                        }
                    });

                    var dt = UtilExcel.ConvertToDataTable(dics);
                    // The current-page file goes through PagingExcelExport with IsAutoOpen set to
                    // true.
                    UtilExcel.PagingExcelExport(filepath, "환경설정_업체별통신타입관리", null, dt, IsAutoOpen: true);

                    progress?.Report(Res.common_Excel + ": " + Res.common_End);
                });
            }
            else if (excelType == DialogReturnType.APPLY)
            {
                await ((IOverlay)ParentViewModel).RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report(Res.common_Begin);

                    string filepath = UtilExcel.OpenExcelSaveDialog("환경설정_업체별통신타입관리_전체");
                    if (string.IsNullOrEmpty(filepath))
                        return;

                    List<Dictionary<string, string>> dics = new List<Dictionary<string, string>>();

                    // The number of pages is TotalItemsCount divided by 500 and rounded up. For
                    // example, 1234 items give Ceiling(2.468) = 3 pages. With 0 items the range
                    // below is empty, and an empty table is written.
                    var totalpage = (int)Math.Ceiling((double)SystemConfigItemByCompanyListVM.TotalItemsCount / 500);

                    var pages = Enumerable.Range(1, totalpage);

                    foreach (var page in pages)
                    {
                        // Each page is requested as DesignatedPage with a size of 500, and that
                        // size has to match the divisor above. QueryParameterVM supplies the
                        // current filters, so the export follows the same search as the grid.
                        PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> queryParam = new PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, page, 500, QueryParameterVM) { AsAsync = true };

                        progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");

                        // Pages are fetched one at a time and in order by awaiting MainVM
                        // directly, without going through the list view model. The grid's contents
                        // and paging are not changed by this loop.
                        var queryResult = await MainVM.DataQueryConfigGetCompanyTypeList(queryParam , false);

                        // A failed page stops the export with an alert, and no file is written.
                        if(queryResult.QueryResult.IsSuccess == true)
                        {
                            var results = queryResult.ResultData.Items;

                            LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                            if(results.IsNullOrEmpty() == false)
                            {
                                // Rows are converted in parallel within a page, so the order of
                                // pages is kept but the order of rows inside a page may not be.
                                Parallel.ForEach(results, row =>
                                {
                                    Dictionary<string, string> dic = new Dictionary<string, string>();
                                     
                                    ExcelConvertManager.FixSystemConfigColumnAdd(MenuType.환경설정_업체별통신타입관리, dic, row);

                                    lock(dics)
                                    {
                                        dics.Add(dic);
                                    }
                                } );
                            }
                        }
                        else
                        {
                            string errLog = $"{queryResult.ErrorLog}\r\n- {queryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                            LogUtil.AddLog(errLog, LogType.ERROR);
                            // The alert is sent to the UI thread through BeginInvoke, and the
                            // return ends the whole export. Pages fetched before the failure are
                            // thrown away.
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {page}/{totalpage}\r\n{errLog}"));
                            return;
                        }
                        // A 100 ms pause follows each successful page, so a three-page export
                        // waits about 300 ms on top of the queries.
                        await Task.Delay(100);
                    }
                    progress?.Report("엑셀파일로 저장중...");

                    await Task.Delay(10);

                    // Unlike the current-page path, the full export converts asynchronously and
                    // writes through AllRowExcelExport with sheetRow 10_000. No IsAutoOpen
                    // argument is passed here.
                    await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "환경설정_업체별통신타입관리", sheetRow: 10_000);
                });
            }

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion #4-1. Excel 내보내기

    #region #4-2. 조회
    private bool CanQuery(object obj) => true;
    /// <summary>
    /// Runs QueryAsync with the current QueryParameterVM as it is, filters included. The
    /// constructor always assigns QueryParameterVM, and that is what the null-forgiving operator
    /// relies on.
    /// </summary>
    private async void OnQuery(object obj)
    {
        try
        {
            if (CanQuery(obj) == false)
                return;

            LogUtil.AddLog($"조회: obj={obj}");
            await QueryAsync(QueryParameterVM!);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    #endregion #4-2. 조회

    #region #전체 조회
    private bool CanQueryAll(object obj) => true;
    /// <summary>
    /// Resets the filters, then queries. If the search type changes back to 업체명, its setter clears
    /// the text and sets SearchInt to 0. If it was already 업체명, the setter does nothing, which is
    /// why SearchText is also cleared explicitly below.
    /// </summary>
    private async void OnQueryAll(object obj)
    {
        try
        {
            if (CanQuery(obj) == false)
                return;

            LogUtil.AddLog($"전체 조회: obj={obj}");

            // 필터 기본값 세팅
            CompanyTypeSearchTypeSelected = CompanyTypeSearchType.업체명;
            SearchText = null;
            await QueryAsync(QueryParameterVM!);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion #전체 조회


    #region #3. Command : 등록,수정,보기,삭제

    #region #등록

    private bool CanRegisterConfig(object obj) => true;
    /// <summary>
    /// Opens the register/modify dialog with an empty parameter. IsOk is read once the awaited
    /// RequestMenu returns. On OK the parent is marked dirty and asked to send an update
    /// notification, and the next LoadAsync with a parameter will then refresh common data.
    /// </summary>
    private async void OnRegisterConfig(object obj)
    {
        try
        {
            if (CanRegisterConfig(obj) == false)
                return;

            LogUtil.AddLog($"등록: obj={obj}");

            // The empty parameter is built with this view model as its parent and carries no
            // company fields.
            SystemConfigQueryParameterDtoViewModel emptyParam = new SystemConfigQueryParameterDtoViewModel(this);

            var vm = new SystemConfigManagementCommTypeByCompanyRegisterViewModel(this) { OkContents = Res.common_Save};

            // An empty parameter together with EditModeType.NEW opens the same dialog in register
            // mode.
            await Overlay.RequestMenu(MenuType.환경설정_업체별통신타입관리_등록수정, vm, asDialog: true, loadParam: (emptyParam, EditModeType.NEW), caller: nameof(OnRegisterConfig));
            if(vm is not null)
            {
                if(vm.IsOk)
                {
                    if(ParentViewModel is not null)
                    {
                        // The IsDirty flag set here is read by LoadAsync. It triggers
                        // MainVM.RefreshCommonData and is then cleared again.
                        ParentViewModel.IsDirty = true;
                        ParentViewModel.SendUpdateNoti = true;
                    }
                }
                else
                {
                    LogUtil.AddLog($"{vm.IsOk}");
                }
            }
        }
        catch ( Exception e )
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    #endregion #등록

    #region #수정
    /// <summary>
    /// Enabled only for a non-empty sequence of CompanyInfoDtoViewModel. A single item, null, or
    /// any other type disables the command.
    /// </summary>
    private bool CanModifyConfig(object obj) => obj is IEnumerable<CompanyInfoDtoViewModel> companyList && !companyList.IsNullOrEmpty();
    /// <summary>
    /// Edits exactly one selected company. More than one selection shows a toast and stops. The
    /// dialog receives a copy of the row's key fields in MODIFY mode, and an OK result marks the
    /// parent dirty in the same way as registration.
    /// </summary>
    private async void OnModifyConfig(object obj)
    {
        try
        {
            if (CanModifyConfig(obj) == false)
                return;

            LogUtil.AddLog($"수정: obj={obj}");

            if ( obj is IEnumerable<CompanyInfoDtoViewModel> companyList )
            {
                // 항목 미선택시 
                if ( companyList.IsNullOrEmpty() )
                {
                    if ( ParentViewModel is not IOverlay overlay )
                        return;

                    overlay.ToastAsync( Res.common_NoSelectedItems , NotiLevel.IMPORTANT );
                    return;
                }
                // 다항목 선택시
                else if ( companyList.Count() > 1 )
                {
                    if ( ParentViewModel is not IOverlay overlay )
                        return;

                    overlay.ToastAsync( Res.common_SelectSingleItemOnly , NotiLevel.IMPORTANT );
                    return;
                }

                //단일 선택자료에 대해 QueryParameter 세팅
                var selectedItem = companyList.First();

                // Only CompanyName, CompanyTypeId, IspType, CommType and ProtocolType are copied
                // over. The grid row itself is not passed to the dialog.
                SystemConfigQueryParameterDtoViewModel modifyParam = new SystemConfigQueryParameterDtoViewModel(this)
                {
                    CompanyName = selectedItem.CompanyName,
                    CompanyTypeId = selectedItem.CompanyTypeId,
                    IspType = selectedItem.IspType,
                    CommType = selectedItem.CommType,
                    ProtocolType = selectedItem.ProtocolType
                };


                var vm = new SystemConfigManagementCommTypeByCompanyRegisterViewModel(this) { OkContents = Res.common_Save };

                await Overlay.RequestMenu(MenuType.환경설정_업체별통신타입관리_등록수정, vm, asDialog: true, loadParam: (modifyParam, EditModeType.MODIFY), caller: "OnModifyConfig");
                if ( vm is not null )
                {
                    if ( vm.IsOk )
                    {
                        if ( ParentViewModel is not null )
                        {
                            ParentViewModel.IsDirty = true;
                            ParentViewModel.SendUpdateNoti = true;
                        }
                    }
                    else
                    {
                        LogUtil.AddLog( $"{vm.IsOk}" );
                    }
                }
            }
        }
        catch ( Exception e )
        {
            LogUtil.AddLog( $"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR );
        }
    }
    #endregion #수정

    #region #보기
    /// <summary>
    /// Unlike modify and remove, view expects a single CompanyInfoDtoViewModel rather than a
    /// sequence.
    /// </summary>
    private bool CanShowConfig(object obj) => obj is CompanyInfoDtoViewModel;
    private async void OnShowConfig(object obj)
    {
        try
        {
            if (CanShowConfig(obj) == false)
                return;

            LogUtil.AddLog($"보기: obj={obj}");

            if(obj is CompanyInfoDtoViewModel selectedDevice)
            {
                SystemConfigQueryParameterDtoViewModel showParam = new SystemConfigQueryParameterDtoViewModel(this)
                {
                    CompanyName = selectedDevice.CompanyName,
                    CompanyTypeId = selectedDevice.CompanyTypeId,
                    IspType = selectedDevice.IspType,
                    CommType = selectedDevice.CommType,
                    ProtocolType = selectedDevice.ProtocolType
                };

                // View mode passes no view model and opens as a non-dialog. No result is checked
                // and the parent is not marked dirty.
                await Overlay.RequestMenu(MenuType.환경설정_업체별통신타입관리_등록수정, null, asDialog: false, loadParam: (showParam, EditModeType.VIEW), caller: "OnShowConfig");
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    #endregion #보기

    #region #삭제

    private bool CanRemove(object obj) => obj is IEnumerable<CompanyInfoDtoViewModel> companyList && !companyList.IsNullOrEmpty();

    /// <summary>
    /// Deletes every selected company in a single request after a count confirmation. On success a
    /// reload message is sent and the parent is marked dirty. Failures, or partial failures, are
    /// gathered into errorLog and shown once the progress action has finished.
    /// </summary>
    private async void OnRemove(object obj)
    {
        try
        {
            if (CanRemove(obj) == false)
                return;

            LogUtil.AddLog($"삭제: obj={obj}");

            if (obj is IEnumerable<CompanyInfoDtoViewModel> companyList)
            {
                if (companyList.IsNullOrEmpty())
                {
                    if (ParentViewModel is not IOverlay overlay)
                        return;

                    overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);

                    return;
                }

                // 일괄 처리시 COUNT 출력
                var message = $"선택 {companyList.Count()}건을 ‘삭제’처리 하시겠습니까?";

                // Only DialogReturnType.YES goes on to delete; any other answer leaves the data
                // unchanged and shows nothing more.
                var result = DialogManager.ConfirmSave(Overlay, message);

                Console.WriteLine($"확인메시지 결과={result}");
                if (result == DialogReturnType.YES)
                {
                    // errorLog is captured by the lambda and read after RunActionInProgressAsync
                    // returns, so the alert appears only after the progress display has ended.
                    string? errorLog = null;

                    //삭제
                    await RunActionInProgressAsync(async (progress) => {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");
                        progress?.Report("삭제");

                        // All selected entries are sent in one request; success and fail counts
                        // are logged, and fails are alerted.
                        DataQueryResult<SetResponseBaseDTO<int>> queryResult = await MainVM.DataQueryConfigRemoveCompanyTypeInfo(companyList, SetType.DELETE);

                        var result = queryResult.QueryResult;

                        // A successful call can still contain failures. The reload message and the
                        // dirty flag are sent whether or not failList is empty, and failures only
                        // add a summary line such as "성공: 4 / 실패: 1".
                        if (result.IsSuccess)
                        {
                            var successList = queryResult.ResultData.SuccessList;

                            var failList = queryResult.ResultData.FailList;

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            if (failList.Any())
                            {
                                errorLog = $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                            }

                            //등록/수정/삭제 후 새로운 검색
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.환경설정_업체별통신타입관리 }));

                            if (ParentViewModel is not null)
                            {
                                ParentViewModel.IsDirty = true;
                                ParentViewModel.SendUpdateNoti = true;
                            }
                        }
                        else
                        {
                            errorLog = queryResult.ErrorLog;

                            // When the server's ErrorLog is blank, the message is made of the
                            // result code, the error-code display and the reason.
                            if (String.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog += $"{$"\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}"}";
                            }
                            else
                            {
                                errorLog += $"{$"\r\n---------------\r\n{errorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}"}";
                            }
                        }

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery, true);

                    // Nothing is shown after a fully successful delete; the reload triggered by
                    // the message is the only visible result.
                    if (String.IsNullOrWhiteSpace(errorLog) == false)
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog, null, false, false);
                    }
                }
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    #endregion #삭제

    #endregion #3. Command : 등록,수정,보기,삭제

    #endregion #4. Methods

}

#region #5. ViewModel Override
partial class SystemConfigManagementIspCommTypeByCompanyViewModel
{
    /// <summary>
    /// 컨트롤러 초기화 합니다. 초기화 후 'Initialized' 상태로 바뀝니다.
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// 전달받은 요청으로 초기 데이터 등 필요한 정보 로드합니다.
    /// </summary>
    /// <param name="loadParam"></param>
    /// <param name="caller"></param>
    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        // Calls base first, then clears the dirty state and puts the filters back to 업체명 with
        // empty text. After that it merges any incoming parameter into QueryParameterVM and always
        // finishes with QueryAsync.
        await base.LoadAsync(loadParam, caller);

        IsDirtyMessageList = Enumerable.Empty<string>();
        IsDirty = false;

        CompanyTypeSearchTypeSelected = CompanyTypeSearchType.업체명;
        SearchText = null;

        // Only a SystemConfigQueryParameterDtoViewModel is accepted. A null or other-typed
        // loadParam is written to LogStr and toasted, but the query below still runs with the
        // current QueryParameterVM.
        if ( loadParam is SystemConfigQueryParameterDtoViewModel queryParam )
        {
            // A parent marked dirty by register, modify or delete makes this reload refresh
            // MainVM's common data inside a progress overlay. The flag is cleared afterwards, so
            // the refresh runs once for each change.
            if ( ParentViewModel is not null && ParentViewModel.IsDirty )
            {
                // The parent is used as the overlay when it implements IOverlay; otherwise this
                // view model's Overlay is used.
                await ( ParentViewModel as IOverlay ?? Overlay )!.RunActionInProgressAsync(
                    async (progress) =>
                    {
                        LogUtil.AddLog( $"RunActionInProgressAsync:  (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG );

                        // 전역 기초정보 갱신 
                        await MainVM.RefreshCommonData( MainVM.QueryDivisionId , MainVM.AppConfig?.UserInfo , MainVM.CustomerInfoVM );
                    } ,
                    "기초 정보 갱신" ,
                    true );
                ParentViewModel.IsDirty = false;
            }

            // Fields are copied onto the existing QueryParameterVM instead of replacing it. That
            // keeps the search area, LoadParam and the command bindings on the same object.
            QueryParameterVM.SearchInt = queryParam.SearchInt;
            QueryParameterVM.SearchText = queryParam.SearchText;
            QueryParameterVM.SearchInt = queryParam.SearchInt;
            QueryParameterVM.CompanyTypeSearchType = queryParam.CompanyTypeSearchType;
            QueryParameterVM.CompanyName = queryParam.CompanyName;
            QueryParameterVM.CompanyTypeId = queryParam.CompanyTypeId;
            QueryParameterVM.IspType = queryParam.IspType;
            QueryParameterVM.CommType = queryParam.CommType;
            QueryParameterVM.ProtocolType = queryParam.ProtocolType;
            QueryParameterVM.IspCommType = queryParam.IspCommType;

            // The date range is copied only when the incoming filter has
            // ExtraInfoDeliveryQueryFilterItem. Otherwise the current filter keeps its own
            // StartDate and EndDate.
            if ( queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem is not null )
            {
                var queryFilter = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                queryFilter.StartDate = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartDate;
                queryFilter.EndDate = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.EndDate;
            }

        }
        else
        {
            string errMessage = $"loadParam type mismatch: {loadParam}";
            LogStr = (string.IsNullOrWhiteSpace(LogStr)) ? $"{errMessage}" : $"{LogStr}\r\n---------------\r\n{errMessage}";
        }

        // LogStr may still hold text from earlier steps. QueryAsync clears it in its finally block
        // after showing any text it still contains.
        if (string.IsNullOrWhiteSpace(LogStr) == false)
        {
            LogUtil.AddLog(LogStr, LogType.ERROR);
            (ParentViewModel as IOverlay)?.ToastAsync(LogStr, NotiLevel.IMPORTANT);
        }

        // 조회
        await QueryAsync( QueryParameterVM );
    }

    /// <summary>
    /// Reloads through the base implementation with the stored LoadParam, which the filter setters
    /// point at QueryParameterVM. A reload message therefore repeats the search with the current
    /// filters, whatever argument is passed in.
    /// </summary>
    public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        // The stored LoadParam is used instead of the argument.
        await base.ReLoadAsync(LoadParam, caller);
    }

    /// <summary>
    /// Messaging 수신
    /// </summary>
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);

        // MessagingService has to be assigned here before any registration. OnRemove also uses it
        // to send the reload message, and Dispose uses it to unregister.
        MessagingService = MessagingManager.Instance;

        // Every registered instance receives the message, but only those whose TargetList contains
        // 환경설정_업체별통신타입관리 reload. The delete path sends exactly that target.
        MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
        {
            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

            if (message is not null && message.TargetList.Contains(MenuType.환경설정_업체별통신타입관리))
            {
                await ReLoadAsync();
            }
        });

        // 메시지 무시
        MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
        {
            // The message is only logged; the view model's state is not changed.
            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
        });

    }
    /// <summary>
    /// Disposing before the base teardown removes the weak handlers and the message registrations
    /// first.
    /// </summary>
    public override void Destroyed()
    {
        Dispose();

        base.Destroyed();
    }

    /// <summary>
    /// The disposedValue check keeps the handler and message removal from running more than once,
    /// while base.Dispose is still called on every call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, EventArgs>.RemoveHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.ItemCollectionChanged), ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.ItemCheckedChanged), ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.CellDoubleClick), CellDoubleClick);

                MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
            }
        }
        base.Dispose(disposing);
    }

   protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }

    #region #Query
    // 조회 Template
    public async Task QueryAsync( object loadParam )
    {
        try
        {
            // The type is checked on loadParam, but the query itself is built from
            // QueryParameterVM, so the argument's own fields are not read. A wrong type only fills
            // LogStr, which is then alerted below.
            if ( loadParam is SystemConfigQueryParameterDtoViewModel )
            {
                await RunActionInProgressAsync( async ( progress ) =>
                {
                    LogUtil.AddLog( $" (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG );

                    //검색시작
                    progress?.Report( Res.common_Begin ?? "" );

                    // 조회 Command 실행                     
                    PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> queryParam = new PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM) { AsAsync = false };
                    // The page-1 request of 100 rows with AsAsync false is remembered as
                    // LastPageQueryParam and then executed through the list. ItemsLoaded may
                    // replace it later with the list's own parameter.
                    LastPageQueryParam = queryParam;

                    // PageQueryCommand.Execute runs on a thread-pool thread, and the progress
                    // action awaits only until Execute returns. Results reach this view model
                    // through the list's RunCompleted and ItemsLoaded events.
                    await Task.Run(() =>
                    {
                        SystemConfigItemByCompanyListVM.PageQueryCommand.Execute(LastPageQueryParam);
                    });

                    progress?.Report( Res.common_End ?? "" );
                } , Res.common_OnQuery , true, false, false, true );
            }
            else
            {
                string errMessage = $"loadParam type mismatch: {loadParam}";

                LogStr = (string.IsNullOrWhiteSpace( LogStr ))
                       ? $"{errMessage}"
                       : $"{LogStr}\r\n---------------\r\n{errMessage}";
            }

            // This alert covers type-mismatch text from this method and any leftover text from
            // LoadAsync. Once the alert has been shown, the finally block clears LogStr.
            if ( string.IsNullOrWhiteSpace( LogStr ) == false )
            {
                IsBusy = false;
                LogUtil.AddLog( LogStr , LogType.ERROR );
                DialogManager.Alert( Overlay , LogStr );
            }
        }
        catch ( Exception e )
        {
            LogUtil.AddLog( $"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR );
            IsBusy = false;
        }
        finally
        {
            // The finally block runs on every path, so LogStr is emptied and IsBusy is reset even
            // after an exception or an early mismatch.
            LogStr = "";
            IsBusy = false;
        }
    }

    #endregion #Query

    #region #Etc

    /// <summary>
    /// A failed page run raises an alert with the run's Reason. BeginInvoke sends it to the UI
    /// thread, because this event can arrive from the Task.Run in QueryAsync; successful runs are
    /// ignored.
    /// </summary>
    private void RunCompleted(object? sender, RunResultEventArgs e)
    {
        LogUtil.AddLog($"RunCompleted /  ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        var result = e.RunResult;

        if (result.IsSuccess == false)
        {
            var errLog = result.Reason;

            BeginInvoke(() =>
            {
                DialogManager.Alert(Overlay, errLog);
            });

        }

    }
    /// <summary>
    /// After each page load this records the list's query parameter, when it has one, and writes a
    /// short status line into PaginationInfo with the new item count.
    /// </summary>
    private void ItemsLoaded(object? sender, EventArgs e)
    {
        LogUtil.AddLog($"ItemsLoaded / {SystemConfigItemByCompanyListVM.SelectionMode} /  ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        if (SystemConfigItemByCompanyListVM is not null)
        {
            var newCount = SystemConfigItemByCompanyListVM.Items.Count();

            if (SystemConfigItemByCompanyListVM.PageQueryDelegateParameter is not null)
            {
                LastPageQueryParam = SystemConfigItemByCompanyListVM.PageQueryDelegateParameter;
            }

            // The status line names "AttachedData" only when the list has attached data; otherwise
            // that part is empty.
            SystemConfigItemByCompanyListVM.PaginationInfo = $"신규 데이터 로드: {newCount}항목 / {(SystemConfigItemByCompanyListVM.AttachedData is not null ? "AttachedData" : null)} ";

        }
    }

    /// <summary>
    /// Logs the collection change with the view's total count. It changes no state.
    /// </summary>
    private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        var list = SystemConfigItemByCompanyListVM.ItemCollectionView;

        if (list is not null)
        {
            LogUtil.AddLog($"ItemCollectionChanged / Total Count: {list.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }
    }

    /// <summary>
    /// Only the first item in the event is used. It sets PaginationInfo to "type display/company
    /// name" and becomes SelectedSystemConfigItemByCompany. An empty selection leaves the previous
    /// selection in place.
    /// </summary>
    private void ItemSelectionChanged(object? sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemSelectionChanged / {SystemConfigItemByCompanyListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        var item = e.Items.FirstOrDefault();
        if (item is not null)
        {
            SystemConfigItemByCompanyListVM.PaginationInfo = $"{item.Payload.IspCommType.GetDisplayAttributeInfo()}/{item.Payload.CompanyName}";
            SelectedSystemConfigItemByCompany = item.Payload;
        }
    }

    /// <summary>
    /// Checking rows only rewrites PaginationInfo from the checked items' IspCommType display texts
    /// through AggregatedPrint. It does not change SelectedSystemConfigItemByCompany.
    /// </summary>
    private void ItemCheckedChanged(object? sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Environment.CurrentManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

        SystemConfigItemByCompanyListVM.PaginationInfo = SystemConfigItemByCompanyListVM.CheckedItems.Select(i => i.Payload.IspCommType.GetDisplayAttributeInfo()).AggregatedPrint(false, ",", 1, "항목");
    }

    /// <summary>
    /// Reads the list's CurrentCell and not the event's cells. Only in cell selection mode does the
    /// current cell's row become SelectedSystemConfigItemByCompany; in that mode an invalid cell
    /// sets it to null.
    /// </summary>
    private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"SelectedCellCollectionChanged / {SystemConfigItemByCompanyListVM.SelectionMode} / {SystemConfigItemByCompanyListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        int dispIndex = -1;
        bool isFrozen = false;
        string headerName = null;

        //셀정보 얻기
        SelectableItemViewModel<CompanyInfoDtoViewModel>? rowItem = null;
        {
            var cellInfo = SystemConfigItemByCompanyListVM.CurrentCell;
            if (cellInfo.IsValid)
            {
                var column = cellInfo.Column;
                // The cast yields null when the cell's item is not a SelectableItemViewModel of
                // CompanyInfoDtoViewModel, and the selection then becomes null in cell mode.
                rowItem = cellInfo.Item as SelectableItemViewModel<CompanyInfoDtoViewModel>;

                isFrozen = column.IsFrozen;
                dispIndex = column.DisplayIndex;
                headerName = column.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={dispIndex} / displanName={headerName} / isFrozen={isFrozen}");
            }
        }

        if (SystemConfigItemByCompanyListVM.SelectionUnit == DataGridSelectionUnit.Cell)
        {
            SelectedSystemConfigItemByCompany = rowItem?.Payload;
        }
    }

    /// <summary>
    /// A double-click only logs the first cell's column details and the row's CompanyName. It opens
    /// no dialog and changes no selection.
    /// </summary>
    private async void CellDoubleClick(object? sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {
        LogUtil.AddLog($"CellDoubleClick / {SystemConfigItemByCompanyListVM.SelectionMode} / {SystemConfigItemByCompanyListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Environment.CurrentManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        //셀정보 얻기
        {
            var rowItem = e.RowItem;
            var cellInfo = e.Cells.FirstOrDefault();
            var column = cellInfo.Column;
            var isFrozen = column.IsFrozen;
            var dispIndex = column.DisplayIndex;
            var headerName = column.Header ?? "TemplateCol";

            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={dispIndex} / displanName={headerName} / isFrozen={isFrozen}");
            if (rowItem != null)
            {
                LogUtil.AddLog("Selected RowItem By DoubleClick:  CompanyName=" + rowItem?.CompanyName);
            }
        }
    }


    #endregion #Etc
}
#endregion #5. ViewModel Override
