/*
 * Drives a common-code management screen. A set of search selections (search type, common index,
 * inner management code and free text) is kept in step with one shared query parameter object.
 * That object is handed to a paginated list view model, which fetches common-code rows 100 per
 * page. Commands let the user query, export to Excel, register, modify, view and remove entries.
 * The selection setters write into QueryParameterVM and LoadParam only once QueryParameterVM
 * exists, and the constructor assigns the initial selections before creating it. List events are
 * attached with weak handlers in the constructor and detached in Dispose, and a reload message
 * naming this menu triggers ReLoadAsync.
 */
using LanvoRix;
using FensaTia;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace NorveVio;

/// <summary>
/// Dialog view model whose QueryParameterVM is the single source of search conditions for the list
/// query, the full Excel export and LoadAsync.
/// </summary>
public class SystemConfigManagementCommonCodeViewModel : DialogViewModel
{
    /// <summary>
    /// Shared application instance, taken in the constructor; it supplies the user info, the
    /// index-to-inner-type dictionary and the server query delegates used for paging, export and
    /// removal.
    /// </summary>
    public ViewModelMain MainVM { get; init; }
    public UserItemInfo UserInfo { get; set; }

    /// <summary>
    /// Backing field for the one parameter object that every selection setter, the Excel export and
    /// the list page requests read and mutate in place.
    /// </summary>
    private SystemConfigQueryParameterDtoViewModel _queryParameterVM;
    public SystemConfigQueryParameterDtoViewModel QueryParameterVM
    {
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value);
    }

    /// <summary>
    /// Filled in the constructor with every CommonCodeSearchType value, so the picker offers the
    /// whole enum.
    /// </summary>
    private IEnumerable<CommonCodeSearchType> _CommonCodeSearchTypeList;
    public IEnumerable<CommonCodeSearchType> CommonCodeSearchTypeList
    {
        get => _CommonCodeSearchTypeList;
        set => SetProperty(ref _CommonCodeSearchTypeList, value);
    }

    /// <summary>
    /// Starts at 항목명, the same value the constructor and LoadAsync assign, so those assignments
    /// only take effect when the selection has moved away.
    /// </summary>
    private CommonCodeSearchType _CommonCodeSearchTypeSelectedSelected = CommonCodeSearchType.항목명;
    public CommonCodeSearchType CommonCodeSearchTypeSelected
    {
        get => _CommonCodeSearchTypeSelectedSelected;
        set
        {
            // The side effects below run only when SetProperty reports an actual change, so
            // reselecting the current type does not clear SearchText.
            if (SetProperty(ref _CommonCodeSearchTypeSelectedSelected, value))
            {
                // Stays 0 for every search type except 인덱스, so switching to any other type writes
                // 0 into QueryParameterVM.SearchInt.
                int searchInt = 0;

                // Cleared before the switch so each type starts from empty text. Once
                // QueryParameterVM exists, this assignment also clears QueryParameterVM.SearchText
                // through the SearchText setter.
                SearchText = null;
                switch (_CommonCodeSearchTypeSelectedSelected)
                {
                    case CommonCodeSearchType.인덱스:
                        // For index searches the enum's integer value of the selected CommonIndex
                        // becomes the numeric search key, matching what the CommonIndexSelected
                        // setter writes.
                        searchInt = (int)CommonIndexSelected;
                        PlaceholderText = "항목명(표시명)을 입력하세요";
                        break;

                    case CommonCodeSearchType.항목명:
                        PlaceholderText = "항목명(표시명)을 입력하세요";
                        break;

                    case CommonCodeSearchType.항목코드:
                        PlaceholderText = "항목코드를 입력하세요";
                        break;

                    case CommonCodeSearchType.항목설명:
                        PlaceholderText = "항목설명을 입력하세요";
                        break;
                    case CommonCodeSearchType.내부관리코드:
                        // The "-----" entry maps to an empty search text. Any other inner type is
                        // searched by its display text exactly as listed.
                        if (CommonCodeInnerTypeSelected == "-----")
                        {
                            SearchText = "";
                        }
                        else
                        {
                            SearchText = CommonCodeInnerTypeSelected;
                        }
                        PlaceholderText = "내부관리코드를 입력하세요";
                        break;
                    default: break;
                }

                // QueryParameterVM is still null while the constructor sets the initial
                // selections, so during construction only the local fields and PlaceholderText
                // change.
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.CommonCodeSearchType = _CommonCodeSearchTypeSelectedSelected;
                    QueryParameterVM.SearchText = SearchText;
                    QueryParameterVM.SearchInt = searchInt;

                    // Reassigning LoadParam to the same parameter object keeps ReLoadAsync, which
                    // passes LoadParam to the base class, working from the latest conditions.
                    LoadParam = QueryParameterVM;
                }
            }
        }
    }

    /// <summary>
    /// Default hint text, shown until a search type change replaces it with a type-specific prompt.
    /// </summary>
    private string _placeholderText = "값을 입력하세요";
    public string PlaceholderText
    {
        get => _placeholderText;
        set => SetProperty(ref _placeholderText, value);
    }

    /// <summary>
    /// Filled in the constructor from the keys of MainVM.CommonIndexCommonCodeInnerTypeDict, sorted
    /// by display name.
    /// </summary>
    private IEnumerable<CommonIndex> _commonIndexList;
    public IEnumerable<CommonIndex> CommonIndexList
    {
        get => _commonIndexList;
        set => SetProperty(ref _commonIndexList, value);
    }
    /// <summary>
    /// Starts at NONE. The constructor then selects the first sorted index, or the enum default
    /// when the list is empty.
    /// </summary>
    private CommonIndex _commonIndexSelected = CommonIndex.NONE;
    public CommonIndex CommonIndexSelected
    {
        get => _commonIndexSelected;
        set
        {
            if (SetProperty(ref _commonIndexSelected, value))
            {
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.CommonIndex = _commonIndexSelected;
                    // Both the enum value and its name string are stored, so the parameter carries
                    // the index in two forms.
                    QueryParameterVM.CommonIndexOriginValue = _commonIndexSelected.ToString();
                    // SearchInt is shared with the search type setter, so the last setter to run
                    // decides its value. For example, selecting an index and then switching the
                    // type to 항목명 leaves SearchInt at 0.
                    QueryParameterVM.SearchInt = (int)_commonIndexSelected;

                    LoadParam = QueryParameterVM;
                }
            }
        }
    }

    /// <summary>
    /// Display texts for the inner management code picker, merged and sorted by the constructor.
    /// </summary>
    private IEnumerable<string> _commonCodeInnerTypeList;
    public IEnumerable<string> CommonCodeInnerTypeList
    {
        get => _commonCodeInnerTypeList;
        set => SetProperty(ref _commonCodeInnerTypeList, value);
    }
    private string _commonCodeInnerTypeSelected;
    public string CommonCodeInnerTypeSelected
    {
        get => _commonCodeInnerTypeSelected;
        set
        {
            // Only a real change pushes the new value into QueryParameterVM and LoadParam.
            if (SetProperty(ref _commonCodeInnerTypeSelected, value))
            {
                if (QueryParameterVM != null)
                {
                    // The raw selection is always stored in CommonCodeInnerType, even when the
                    // search text derived from it differs.
                    QueryParameterVM.CommonCodeInnerType = _commonCodeInnerTypeSelected;
                    if (_commonCodeInnerTypeSelected == "-----")
                    {
                        // The "-----" entry clears the text filter for this selection.
                        QueryParameterVM.SearchText = "";
                    }    
                    else if (_commonCodeInnerTypeSelected == CommonCodeInnerType.Amr.GetDisplayAttributeInfo(DisplayAttrType.NAME))
                    {
                        // The Amr entry is displayed by its display-attribute name but searched
                        // with the literal text "AMR". Every other entry is searched by its own
                        // display text.
                        QueryParameterVM.SearchText = "AMR";
                    }    
                    else
                    {
                        QueryParameterVM.SearchText = _commonCodeInnerTypeSelected;
                    }    

                    // Same as in the search type setter: LoadParam follows the parameter object so
                    // a reload uses these conditions.
                    LoadParam = QueryParameterVM;
                }
            }
        }
    }

    /// <summary>
    /// Free search text bound to the input box. Several setters and commands reset it to null or
    /// "".
    /// </summary>
    private string _searchText;
    public string SearchText 
    { 
        get => _searchText; 
        set
        {
            // Unlike the selection setters, a text change only copies the text into
            // QueryParameterVM and leaves LoadParam untouched.
            if (SetProperty(ref _searchText, value))
            {
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.SearchText = _searchText;
                }
            }
        }
        
    }

    /// <summary>
    /// Paginated list of common-code rows. Its PageQueryDelegate sends each page request to the
    /// server, and its events feed the handlers at the end of this class.
    /// </summary>
    private ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel> _systemConfigItemByCommonCodeListVM;
    public ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel> SystemConfigItemByCommonCodeListVM
    {
        get => _systemConfigItemByCommonCodeListVM;
        set => SetProperty(ref _systemConfigItemByCommonCodeListVM, value);
    }

    /// <summary>
    /// Row currently treated as selected. It is updated by row selection and, in cell selection
    /// mode, by cell selection.
    /// </summary>
    private CommonCodeInfoDtoViewModel _selectedSystemConfigItemByCommonCode;
    public CommonCodeInfoDtoViewModel SelectedSystemConfigItemByCommonCode
    {
        get => _selectedSystemConfigItemByCommonCode;
        set => SetProperty(ref _selectedSystemConfigItemByCommonCode, value);
    }


    /// <summary>
    /// The most recent page request: set by QueryAsync and replaced by ItemsLoaded with the request
    /// the list actually ran.
    /// </summary>
    private PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> _lastPageQueryParam;
    public PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> LastPageQueryParam
    {
        get => _lastPageQueryParam;
        set => SetProperty(ref _lastPageQueryParam, value);
    }


    /// <summary>
    /// Export buffer holding one column-name-to-value dictionary per row. It is reset at the start
    /// of each export and filled from parallel loops under a lock.
    /// </summary>
    private List<Dictionary<string, string>> _dics = [];
    public List<Dictionary<string, string>> dics
    {
        get => _dics;
        set => SetProperty(ref _dics, value);
    }
    /// <summary>
    /// Builds the picker lists, assigns the initial selections, creates QueryParameterVM, then
    /// creates and starts the list. The initial selections are assigned before QueryParameterVM
    /// exists, so none of them writes into it.
    /// </summary>
    public SystemConfigManagementCommonCodeViewModel(ViewModelBase parentViewModel = null)
        : base(parentViewModel)
    {
        // Label identifying this view model instance.
        WhoAmI = "환경설정-공통코드관리 VM";
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;


        // Only indexes present as keys in the shared dictionary are offered, ordered by their
        // display-attribute name rather than their enum order.
        CommonIndexList = MainVM.CommonIndexCommonCodeInnerTypeDict.Keys.OrderBy(i => i.GetDisplayAttributeInfo(DisplayAttrType.NAME)).ToList();
        // FirstOrDefault yields the enum default when no index exists, instead of throwing.
        CommonIndexSelected = CommonIndexList.FirstOrDefault();

        // Every inner type except NONE, given by its display name.
        IEnumerable<string> innerTypeList1 = Enum.GetValues<CommonCodeInnerType>().Where(i => i != CommonCodeInnerType.NONE).Select(i => i.GetDisplayAttributeInfo(DisplayAttrType.NAME));
        IEnumerable<string> innerTypeList2 = Enumerable.Empty<string>();
        // Codes are taken from the dictionary only when it is non-null and has entries. Otherwise
        // the second source stays empty.
        if (MainVM.CommonIndexCommonCodeInnerTypeDict?.Any() == true)
        {
            // Gathers the inner-type keys of every index's inner dictionary into one distinct,
            // ordered list.
            innerTypeList2 = MainVM.CommonIndexCommonCodeInnerTypeDict.Values.SelectMany(i => i.Keys).Distinct().Order().ToList();
        }
        List<string> innerTypeList3 = [];
        innerTypeList3.AddRange(innerTypeList1 ?? []);
        innerTypeList3.AddRange(innerTypeList2 ?? []);
        // The Amr display name is added explicitly. The Distinct below removes the duplicate when
        // the enum list already contains it.
        innerTypeList3.Add(CommonCodeInnerType.Amr.GetDisplayAttributeInfo(DisplayAttrType.NAME));
        // Example: enum names {"B","A"}, dictionary keys {"C","B"} and Amr "A" merge to A,B,C,B,A,
        // then dedupe and sort to A,B,C.
        CommonCodeInnerTypeList = innerTypeList3.Distinct().Order().ToList();
        // Selects the first entry in sort order, or null when the list is empty.
        CommonCodeInnerTypeSelected = CommonCodeInnerTypeList.FirstOrDefault();

        CommonCodeSearchTypeList = Enum.GetValues<CommonCodeSearchType>();
        // Re-selects 항목명, which is already the field's value, so normally no setter side effect
        // runs here.
        CommonCodeSearchTypeSelected = CommonCodeSearchType.항목명;

        // Created only after the selections above. Its query and export buttons are wired to this
        // view model's own commands.
        QueryParameterVM = new SystemConfigQueryParameterDtoViewModel(this)
        {
            QueryCommand = QueryCommand,
            ExcelExportCommand = ExcelExportCommand
        };
        QueryParameterVM.QueryFilterVM.IsQueryButtonDefault = false;




        #region SelectableItemsViewModel 생성

        // 목록
        if (SystemConfigItemByCommonCodeListVM == null)
        {
            // Created with the constructor's parentViewModel rather than with this instance. Rows
            // are named by MstCode and grouped by MstInnerMngCode, with an empty category when
            // that code is null.
            SystemConfigItemByCommonCodeListVM = new(parentViewModel)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = item => item.MstCode,
                GetItemCategoryDelegate = item => item.MstInnerMngCode ?? "",
                IsPaginationEnabled = true,
                IsPaginationActionEnabled = true,
                FrozenColumnCount = 2,
                PageQueryDelegate = MainVM.DataQueryConfigGetCommonCodeInfoList,
            };

            // Client-side filter: a blank SearchKeyword or a null row passes. Otherwise the
            // lowercased keyword must occur in the lowercased MstCode; for example, keyword "AB"
            // matches MstCode "xabc".
            SystemConfigItemByCommonCodeListVM.Filter = new Predicate<CommonCodeInfoDtoViewModel>((obj) =>
            {
                if (obj != null)
                {
                    var info = obj;
                    string searchText = SystemConfigItemByCommonCodeListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(searchText))
                        return true;
                    searchText = searchText.ToLower();
                    return info.MstCode.ToLower().Contains(searchText);
                }
                return true;
            });

            // Initialised before loading. LoadAsync is started without awaiting because a
            // constructor cannot await, so its completion and failures surface only through the
            // list's own events.
            SystemConfigItemByCommonCodeListVM.InitiaizeVM();
            _ = SystemConfigItemByCommonCodeListVM.LoadAsync();




            // Weak handlers let the list raise events without keeping this view model alive. The
            // event name strings must match the list's event names exactly, and Dispose removes
            // the same seven registrations.
            WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SystemConfigItemByCommonCodeListVM, "RunCompleted", RunCompleted);
            WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>, EventArgs>.AddHandler(SystemConfigItemByCommonCodeListVM, "ItemsLoaded", ItemsLoaded);
            WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SystemConfigItemByCommonCodeListVM, "ItemCollectionChanged", ItemCollectionChanged);
            WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SystemConfigItemByCommonCodeListVM, "ItemSelectionChanged", ItemSelectionChanged);
            WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SystemConfigItemByCommonCodeListVM, "ItemCheckedChanged", ItemCheckedChanged);
            WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SystemConfigItemByCommonCodeListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
            WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SystemConfigItemByCommonCodeListVM, "CellDoubleClick", CellDoubleClick);

            // Seeds the selected row from whatever the list already has selected; this is null
            // when nothing is selected yet.
            SelectedSystemConfigItemByCommonCode = SystemConfigItemByCommonCodeListVM.SelectedItem?.Payload;
        }
        #endregion

    }

    private ICommand _queryCommand;
    /// <summary>
    /// Lazily created once. Both the query command and the export command are handed to
    /// QueryParameterVM in the constructor.
    /// </summary>
    public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
    /// <summary>
    /// Always true, so the export guard never blocks.
    /// </summary>
    private bool CanExcelExport(object obj) => true;


    // 내보내기
    private ICommand _excelExportCommand;
    public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
    /// <summary>
    /// async void command handler. The surrounding try/catch logs any exception thrown
    /// synchronously or by awaited work so that it does not escape to the dispatcher.
    /// </summary>
    private async void OnExcelExport(object obj)
    {
        try
        {
            if (!CanExcelExport(obj))
            {
                return;
            }

            LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}", LogType.DEBUG);
            // A fresh buffer per export, so rows from a previous export never mix into the new
            // file.
            dics = [];

            // Three custom buttons replace the usual choices. The result is compared with OK and
            // APPLY below.
            var dialogRes = DialogManager.ConfirmAlt(Overlay,
                 Localization.Res.app_ExcelExportTypeQuestion
               , isDefault: false, altButtonTextList: ["현재", "전체", "취소"]);

            // OK is the first button title ("현재"), which exports the loaded page. The APPLY branch
            // below is the second title ("전체"), which exports everything; the third button falls
            // through and does nothing.
            if (dialogRes == DialogReturnType.OK)
            {
                // Runs with the parent's progress overlay. The parent view model is cast directly
                // to IOverlay for this call.
                await ((IOverlay)ParentViewModel).RunActionInProgressAsync(async (progress) =>
               {
                   // An empty path means the save dialog was cancelled, and nothing is exported.
                   string filepath = UtilExcel.OpenExcelSaveDialog("환경설정_공통코드관리_현재");
                   if (string.IsNullOrEmpty(filepath))
                       return;

                   LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                   progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_Begin);

                   // Exports only the rows currently loaded in the list, that is the visible page.
                   // Rows finish converting in parallel, so their order in dics can differ from
                   // the list order.
                   Parallel.ForEach(SystemConfigItemByCommonCodeListVM.Items.Select(i => i.Payload)
                           , row =>
                           {
                               Dictionary<string, string> dic = [];
                               ExcelConvertManager.FixSystemConfigColumnAdd(MenuType.환경설정_공통코드관리, dic, row);

                               // List<T> is not thread-safe, so each parallel add is serialised on
                               // the buffer itself.
                               lock (dics)
                               {
                                   dics.Add(dic);
                               }
                           });

                   // The collected dictionaries become a DataTable whose rows are written to the
                   // chosen file.
                   var dataTable = UtilExcel.ConvertToDataTable(dics);
                   UtilExcel.PagingExcelExport(filepath, "환경설정_공통코드관리", null, dataTable, true, false, false, "");

                   progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_End);
               });
            }
            else if (dialogRes == DialogReturnType.APPLY)
            {
                // Full export: every row is fetched again from the server page by page instead of
                // using the loaded page.
                await ((IOverlay)ParentViewModel).RunActionInProgressAsync(async (progress) =>
               {
                   LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                   // Unlike the page export, progress is reported before the save dialog is shown.
                   progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                   string filepath = UtilExcel.OpenExcelSaveDialog("환경설정_공통코드관리_전체");
                   if (string.IsNullOrEmpty(filepath))
                       return;


                   // Page count is the total item count divided by 500, rounded up: 1201 items
                   // give 3 pages and 1000 give 2. A total of 0 gives 0 pages, so the loop is
                   // skipped and an empty table is exported.
                   int totalpage = (int)Math.Ceiling((double)SystemConfigItemByCommonCodeListVM.TotalItemsCount / 500);

                   var pageList = Enumerable.Range(1, totalpage);
                   foreach (var page in pageList)
                   {
                       // Each request reuses QueryParameterVM with page number `page` and size
                       // 500, so the export follows the current search conditions.
                       var param1 = new PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, page, 500, QueryParameterVM)
                       {
                           AsAsync = true,
                       };

                       progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");
                       // Pages are fetched sequentially, each awaited before the next request is
                       // built.
                       var result = await MainVM.DataQueryConfigGetCommonCodeInfoList(param1, false);

                       // A failed page stops the export with an alert, and no file is written.
                       if (result.QueryResult.IsSuccess)
                       {
                           // Rows from each successful page are appended to the shared buffer.
                           var payloadList = result.ResultData.Items;

                           LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);

                           // An empty page adds nothing and does not stop the loop.
                           if (!payloadList.IsNullOrEmpty())
                           {
                               Parallel.ForEach(payloadList
                                       , row =>
                                       {
                                           Dictionary<string, string> dic = [];
                                           ExcelConvertManager.FixSystemConfigColumnAdd(MenuType.환경설정_공통코드관리, dic, row);

                                           lock (dics)
                                           {
                                               dics.Add(dic);
                                           }
                                       });


                           }
                       }
                       else
                       {
                           // The alert text combines the request's error log, the result code with
                           // its display error code, and the reason.
                           string errorLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                           LogUtil.AddLog(errorLog, LogType.ERROR);
                           // The alert is queued through BeginInvoke instead of shown inline from
                           // this progress action.
                           BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {page}/{totalpage}\r\n{errorLog}"));
                           return;
                       }

                       // A short pause between page requests.
                       await Task.Delay(100);
                   }

                   // Reported once every page has been collected.
                   progress?.Report($"엑셀파일로 저장중...");

                   await Task.Delay(10);
                   // All collected rows are converted asynchronously to one DataTable and written
                   // to the file chosen earlier.
                   await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "환경설정_공통코드관리", null, sheetRow: 10000);

               });
            }
        }
        catch (Exception e)
        {
            // Exceptions are only logged; the user sees no alert from this catch.
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }

    }






    /// <summary>
    /// Always true, so OnQuery always proceeds.
    /// </summary>
    private bool CanQuery(object obj) => true;
    /// <summary>
    /// The command parameter is only logged; the query always uses the shared QueryParameterVM.
    /// </summary>
    private async void OnQuery(object obj)
    {
        try
        {
            if (!CanQuery(obj)) { return; }

            LogUtil.AddLog($"조회: obj={obj}", LogType.DEBUG);

            await QueryAsync(QueryParameterVM);

        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    // 전체 조회
    private ICommand _queryAllCommand;
    /// <summary>
    /// Resets the search conditions and queries again.
    /// </summary>
    public ICommand QueryAllCommand => _queryAllCommand ?? (_queryAllCommand = new RelayCommand<object>(OnQueryAll, CanQueryAll));
    private bool CanQueryAll(object obj) => true;
    /// <summary>
    /// Resetting the search type to 항목명 writes SearchInt 0 into QueryParameterVM when the type
    /// changes. Setting SearchText to null clears the text even when the type was already 항목명.
    /// </summary>
    private async void OnQueryAll(object obj)
    {
        try
        {
            if (!CanQuery(obj)) { return; }

            LogUtil.AddLog($"전체 조회: obj={obj}", LogType.DEBUG);
            CommonCodeSearchTypeSelected = CommonCodeSearchType.항목명;
            SearchText = null;
            await QueryAsync(QueryParameterVM);

        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    // 등록
    private ICommand _registerConfigCommand;
    /// <summary>
    /// Opens the register/edit menu in NEW mode.
    /// </summary>
    public ICommand RegisterConfigCommand => _registerConfigCommand ?? (_registerConfigCommand = new RelayCommand<object>(OnRegisterConfig, CanRegisterConfig));
    private bool CanRegisterConfig(object obj) => true;
    /// <summary>
    /// Opens the register/edit dialog with an empty parameter, then reads the outcome from the
    /// dialog view model once the request returns.
    /// </summary>
    private async void OnRegisterConfig(object obj)
    {
        try
        {
            if (!CanRegisterConfig(obj)) { return; }

            LogUtil.AddLog($"등록: obj={obj}", LogType.DEBUG);


            // A new, empty parameter marks this as a fresh entry rather than an edit of an
            // existing row.
            SystemConfigQueryParameterDtoViewModel param = new(this);

            SystemConfigManagementCommonCodeRegisterViewModel vm = new(this)
            {
                OkContents = FensaTia.Localization.Res.common_Save,
            };

            // The returned value is discarded. Success is read from vm.IsOk after the await.
            _ = await Overlay.RequestMenu(MenuType.환경설정_공통코드관리_등록수정
                                        , targetViewModel: vm
                                        , asDialog: true
                                        , loadParam: (param, EditModeType.NEW));


            if (vm != null)
            {
                // Only a confirmed save marks the parent dirty. A cancel just logs the flag.
                if (vm.IsOk)
                {
                    if (ParentViewModel != null)
                    {
                        // Flags the parent as changed and asks it to send an update notification;
                        // this method does not query the list again.
                        ParentViewModel.IsDirty = true;
                        ParentViewModel.SendUpdateNoti = true;
                    }
                }
                else
                {
                    LogUtil.AddLog($"{vm.IsOk}", LogType.DEBUG);
                }
            }


        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }


    // 수정
    private ICommand _modifyConfigCommand;
    public ICommand ModifyConfigCommand => _modifyConfigCommand ?? (_modifyConfigCommand = new RelayCommand<object>(OnModifyConfig, CanModifyConfig));
    /// <summary>
    /// Enabled only for a non-empty collection of rows, so a single row object or null disables the
    /// command.
    /// </summary>
    private bool CanModifyConfig(object obj)
    {
        if (obj is IEnumerable<CommonCodeInfoDtoViewModel> infoItemList && !infoItemList.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Edits exactly one row. Zero or several rows produce a toast, provided the parent is an
    /// overlay.
    /// </summary>
    private async void OnModifyConfig(object obj)
    {
        try
        {
            if (!CanModifyConfig(obj)) { return; }

            LogUtil.AddLog($"수정: obj={obj}", LogType.DEBUG);


            if (obj is IEnumerable<CommonCodeInfoDtoViewModel> list)
            {
                if (list.IsNullOrEmpty())
                {
                    if (ParentViewModel is not IOverlay ov) return;
                    ov.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                    return;
                }

                // Count() walks the sequence. Any count above one is refused, so multi-row edits
                // are never opened.
                if (list.Count() > 1)
                {
                    if (ParentViewModel is not IOverlay ov) return;
                    ov.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly, NotiLevel.IMPORTANT);
                    return;
                }

                var paramRow = list.First();

                // The row is identified to the dialog by its index and MstCode, and MODIFY mode is
                // passed with them.
                SystemConfigQueryParameterDtoViewModel param = new(this)
                {
                    CommonIndex = paramRow.MstIndex,
                    MstCode = paramRow.MstCode,
                };

                SystemConfigManagementCommonCodeRegisterViewModel vm = new(this)
                {
                    OkContents = FensaTia.Localization.Res.common_Save,
                };

                _ = await Overlay.RequestMenu(MenuType.환경설정_공통코드관리_등록수정
                                            , targetViewModel: vm
                                            , asDialog: true
                                            , loadParam: (param, EditModeType.MODIFY));




                if (vm != null)
                {
                    if (vm.IsOk)
                    {
                        if (ParentViewModel != null)
                        {
                            ParentViewModel.IsDirty = true;
                            ParentViewModel.SendUpdateNoti = true;
                        }
                    }
                    else
                    {
                        LogUtil.AddLog($"{vm.IsOk}", LogType.DEBUG);
                    }
                }
            }

        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    // 보기
    private ICommand _showConfigCommand;
    public ICommand ShowConfigCommand => _showConfigCommand ?? (_showConfigCommand = new RelayCommand<object>(OnShowConfig, CanShowConfig));
    /// <summary>
    /// Enabled only for a single row object, unlike modify and remove, which take collections.
    /// </summary>
    private bool CanShowConfig(object obj)
    {
        if (obj is CommonCodeInfoDtoViewModel)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Opens the register/edit menu read-only for the given row, identified by MstCode alone.
    /// </summary>
    private async void OnShowConfig(object obj)
    {
        try
        {
            if (!CanShowConfig(obj)) { return; }

            LogUtil.AddLog($"보기: obj={obj}", LogType.DEBUG);

            if (obj is CommonCodeInfoDtoViewModel item)
            {
                SystemConfigQueryParameterDtoViewModel param = new(this)
                {
                    MstCode = item.MstCode,
                };

                // No target view model and asDialog false, so the result is neither awaited as a
                // dialog outcome nor inspected.
                _ = await Overlay.RequestMenu(MenuType.환경설정_공통코드관리_등록수정
                                            , asDialog: false
                                            , loadParam: (param, EditModeType.VIEW));


            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    // 삭제
    private ICommand _removeCommand;
    public ICommand RemoveCommand => _removeCommand ?? (_removeCommand = new RelayCommand<object>(OnRemove, CanRemove));
    /// <summary>
    /// Same rule as modify: a non-empty collection of rows is required.
    /// </summary>
    private bool CanRemove(object obj)
    {
        if (obj is IEnumerable<CommonCodeInfoDtoViewModel> infoItemList && !infoItemList.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Asks for confirmation, removes the rows on the server under a progress overlay, then reports
    /// partial or total failure in a single alert.
    /// </summary>
    private async void OnRemove(object obj)
    {
        try
        {
            if (!CanRemove(obj)) { return; }

            LogUtil.AddLog($"삭제: obj={obj}", LogType.DEBUG);

            if (obj is IEnumerable<CommonCodeInfoDtoViewModel> commonCodeItemList)
            {
                if (commonCodeItemList.IsNullOrEmpty())
                {
                    if (ParentViewModel is not IOverlay ov) return;
                    ov.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                    return;
                }

                // The confirmation message states how many rows will be removed; for example, 3
                // rows give "선택 3건…".
                string msg = $"선택 {commonCodeItemList.Count()}건을 ‘삭제’처리 하시겠습니까?";
                var confirmRet = DialogManager.ConfirmSave(Overlay, msg, iconType: MessageBoxIconType.INFO);
                System.Console.WriteLine($"확인메시지 결과={confirmRet}");
                // Only an explicit YES proceeds. A null result or any other button leaves the rows
                // untouched.
                if (confirmRet.HasValue && confirmRet.Value == DialogReturnType.YES)
                {
                    // Filled inside the progress action and inspected after it completes, so the
                    // alert appears after the overlay work has finished.
                    string errorLog = null;
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                        progress?.Report($"삭제");

                        // 공통코드 삭제
                        var ret = await MainVM.DataQueryConfigRemoveCommonCodeInfo(commonCodeItemList);

                        // The overall result decides success; per-row outcomes are then split into
                        // success and fail lists.
                        RunResult runResult = ret.QueryResult;
                        if (runResult.IsSuccess)
                        {
                            var successList = ret.ResultData.SuccessList;
                            var failList = ret.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.DEBUG);
                            // Any failed row produces a summary such as "성공: 4 / 실패: 1" while the
                            // successful removals still stand.
                            if (failList.Any())
                            {
                                errorLog = $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                            }

                            // On success this screen asks every listener for SystemCommonCode to
                            // reload, including itself through InitMessaging. Partial failures in
                            // FailList are logged and alerted.
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>([MenuType.환경설정_공통코드관리]));


                            if (ParentViewModel != null)
                            {
                                ParentViewModel.IsDirty = true;
                                ParentViewModel.SendUpdateNoti = true;
                            }

                        }
                        else
                        {
                            // When the server error log is blank, the message is just the code and
                            // reason lines. Otherwise they follow a dashed separator after the
                            // server log.
                            errorLog = ret.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            else
                                errorLog += $"\r\n---------------\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                        }

                        progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                    }, FensaTia.Localization.Res.common_OnQuery);

                    // Shown once for either a partial failure or a failed request.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                    }

                }
            }

        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// Adds nothing to the base initialisation.
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// Resets dirty state and the search inputs, copies the incoming parameter's fields into the
    /// existing QueryParameterVM, then runs the first-page query.
    /// </summary>
    public override async Task LoadAsync(object loadParam = default, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);

        // Starts the screen clean every time it is loaded.
        IsDirtyMessageList = [];
        IsDirty = false;

        // Resets the search type and text before the incoming parameter's values are copied over
        // QueryParameterVM.
        CommonCodeSearchTypeSelected = CommonCodeSearchType.항목명;
        SearchText = null;



        #region loadParam parse & set

        // Fields are copied into the existing QueryParameterVM instead of replacing it, so the
        // list, commands and setters keep working on the same object.
        if (loadParam is SystemConfigQueryParameterDtoViewModel QueryParam)
        {
            QueryParameterVM.SearchInt = QueryParam.SearchInt;

            QueryParameterVM.SearchText = QueryParam.SearchText;
            QueryParameterVM.SearchInt = QueryParam.SearchInt;
            QueryParameterVM.CommonCodeSearchType = QueryParam.CommonCodeSearchType;

            QueryParameterVM.MstCode = QueryParam.MstCode;
            QueryParameterVM.CommonIndex = QueryParam.CommonIndex;
            QueryParameterVM.CommonIndexOriginValue = QueryParam.CommonIndexOriginValue;
            QueryParameterVM.CommonCodeInnerType = QueryParam.CommonCodeInnerType;
            QueryParameterVM.Code = QueryParam.Code;
            QueryParameterVM.CodeName = QueryParam.CodeName;
            QueryParameterVM.CodeDesc = QueryParam.CodeDesc;

            // Dates are copied only when the incoming filter has an
            // ExtraInfoDeliveryQueryFilterItem. Otherwise the current filter's dates stay as they
            // were.
            if (QueryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null)
            {
                var QueryParameterVMQueryFilter = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                QueryParameterVMQueryFilter.StartDate = QueryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartDate;
                QueryParameterVMQueryFilter.EndDate = QueryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.EndDate;
            }
        }
        else
        {
            // Any other load parameter, including null, is logged as a mismatch. The query below
            // still runs with the current QueryParameterVM.
            StringBuilder sbError = new($"loadParam type mismatch: {loadParam}");

            if (string.IsNullOrWhiteSpace(LogStr))
                LogStr = sbError.ToString();
            else
                LogStr += $"\r\n---------------\r\n{sbError}";
        }

        // LogStr can also hold earlier messages; anything present is logged and shown as a toast.
        if (!string.IsNullOrWhiteSpace(LogStr))
        {
            LogUtil.AddLog(LogStr, LogType.ERROR);
            (ParentViewModel as IOverlay)?.ToastAsync(LogStr);
        }
        #endregion

        // Runs on every load, whether or not the parameter matched.
        await QueryAsync(QueryParameterVM);
    }

    /// <summary>
    /// The loadParam argument is not used; the base reload always receives the LoadParam property
    /// kept current by the selection setters.
    /// </summary>
    public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.ReLoadAsync(LoadParam, caller);
    }

    /// <summary>
    /// Registers for reload requests and multi-item selection messages on the shared messaging
    /// instance. Dispose unregisters both.
    /// </summary>
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);
        MessagingService = MessagingManager.Instance;
        // Reloads only when the message's target list names this menu, so reload requests for
        // other menus are ignored.
        MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
        {
            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.DEBUG);

            if (message != null)
            {
                if (message.TargetList.Contains(MenuType.환경설정_공통코드관리))
                {
                    await ReLoadAsync();
                }
            }
        });

        // This handler only logs; it has no other effect on this view model.
        MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, (recipient, message) =>
        {
            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.DEBUG);
        });
    }

    /// <summary>
    /// Disposes first so handlers and message registrations are gone before the base teardown runs.
    /// </summary>
    public override void Destroyed()
    {
        Dispose();

        base.Destroyed();
    }


    /// <summary>
    /// Removes exactly the weak handlers added in the constructor, plus both message registrations,
    /// once per instance, guarded by disposedValue.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SystemConfigItemByCommonCodeListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>, EventArgs>.RemoveHandler(SystemConfigItemByCommonCodeListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SystemConfigItemByCommonCodeListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SystemConfigItemByCommonCodeListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SystemConfigItemByCommonCodeListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SystemConfigItemByCommonCodeListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SystemConfigItemByCommonCodeListVM, "CellDoubleClick", CellDoubleClick);

                MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
            }
        }

        // The base dispose runs on every call, whether or not this level has already cleaned up.
        base.Dispose(disposing);
    }

    /// <summary>
    /// Adds nothing to the base close handling.
    /// </summary>
    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }

    /// <summary>
    /// 조회 
    /// </summary>
    public async Task QueryAsync(object loadParam)
    {
        // Queries the first page (page 1, size 100) of the list under a progress overlay. Any
        // parameter of the wrong type is reported through LogStr.
        try
        {
            // The argument only decides whether the query runs; the page request below always
            // wraps QueryParameterVM.
            if (loadParam is SystemConfigQueryParameterDtoViewModel queryParam)
            {
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                    progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                    // Page 1 with page size 100 and AsAsync false, built around the shared
                    // QueryParameterVM.
                    var param1 = new PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM)
                    {
                        AsAsync = false,
                    };
                    // Recorded before execution. ItemsLoaded may later replace it with the list's
                    // own delegate parameter.
                    LastPageQueryParam = param1;

                    // The list's page command is executed inside Task.Run, away from the calling
                    // thread, and the overlay awaits that task.
                    await Task.Run(() =>
                    {
                        SystemConfigItemByCommonCodeListVM.PageQueryCommand.Execute(LastPageQueryParam);
                    });

                    progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                }, FensaTia.Localization.Res.common_OnQuery);
            }
            else
            {
                StringBuilder sbError = new($"loadParam type mismatch: {loadParam}");

                if (string.IsNullOrWhiteSpace(LogStr))
                    LogStr = sbError.ToString();
                else
                    LogStr += $"\r\n---------------\r\n{sbError}";
            }


            // Collected messages, including a type mismatch, are logged and shown in an alert.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            IsBusy = false;
        }
        finally
        {
            // Always clears LogStr and the busy flag, so messages from one query never carry into
            // the next.
            LogStr = "";
            IsBusy = false;
        }


    }



    #region Event Handler

    /// <summary>
    /// Failed list runs show their reason in an alert queued through BeginInvoke. Successful runs
    /// only log.
    /// </summary>
    private void RunCompleted(object sender, RunResultEventArgs e)
    {
        LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

        RunResult runResult = e.RunResult;
        if (!runResult.IsSuccess)
        {
            string errLog = null;
            errLog = runResult.Reason;
            BeginInvoke(() => { DialogManager.Alert(Overlay, errLog); });
        }
    }
    /// <summary>
    /// After a page loads, adopts the list's own request as LastPageQueryParam and shows the loaded
    /// row count in the pagination text.
    /// </summary>
    private void ItemsLoaded(object sender, EventArgs e)
    {
        LogUtil.AddLog($"ItemsLoaded / {SystemConfigItemByCommonCodeListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

        if (SystemConfigItemByCommonCodeListVM != null)
        {
            var loadedCnt = SystemConfigItemByCommonCodeListVM.Items.Count();
            // The list's delegate parameter is the request that actually ran, so it replaces the
            // value QueryAsync stored.
            if (SystemConfigItemByCommonCodeListVM.PageQueryDelegateParameter != null)
            {
                var param = SystemConfigItemByCommonCodeListVM.PageQueryDelegateParameter;
                LastPageQueryParam = param;
            }

            // The text also says "AttachedData" when the list carries attached data.
            SystemConfigItemByCommonCodeListVM.PaginationInfo = $"신규 데이터 로드: {loadedCnt}항목 / {(SystemConfigItemByCommonCodeListVM.AttachedData != null ? "AttachedData" : null)} ";
        }
    }
    /// <summary>
    /// Logs collection changes only; it does not change any state.
    /// </summary>
    private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        var collection = SystemConfigItemByCommonCodeListVM.ItemCollectionView;
        if (collection != null)
        {
            LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collection.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);
        }
    }
    /// <summary>
    /// The first item of the event drives both the pagination text ("MstCode/MstDisplayName") and
    /// the selected row. An empty selection leaves both unchanged.
    /// </summary>
    private void ItemSelectionChanged(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemSelectionChanged / {SystemConfigItemByCommonCodeListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

        var firstItem = e.Items.FirstOrDefault();
        if (firstItem != null)
        {
            SystemConfigItemByCommonCodeListVM.PaginationInfo = firstItem.Payload.MstCode + "/" + firstItem.Payload.MstDisplayName;
            SelectedSystemConfigItemByCommonCode = firstItem.Payload;
        }
    }

    /// <summary>
    /// Shows the checked rows' inner management codes in the pagination text, formatted by
    /// AggregatedPrint with "," as separator and "항목" as unit.
    /// </summary>
    private void ItemCheckedChanged(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

        SystemConfigItemByCommonCodeListVM.PaginationInfo = SystemConfigItemByCommonCodeListVM.CheckedItems.Select(i => i.Payload.MstInnerMngCode).AggregatedPrint(separator: ",", displayItemCount: 1, unit: "항목");
    }

    /// <summary>
    /// Reads the list's current cell; in cell selection mode, that cell's row becomes the selected
    /// row.
    /// </summary>
    private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"SelectedCellCollectionChanged / {SystemConfigItemByCommonCodeListVM.SelectionMode} / {SystemConfigItemByCommonCodeListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

        int displayIndex = -1;
        bool isFrozen = false;
        string displanName = null;

        SelectableItemViewModel<CommonCodeInfoDtoViewModel> item = null;
        var cell = SystemConfigItemByCommonCodeListVM.CurrentCell;

        // An invalid current cell leaves item null, so in cell mode the selected row is cleared.
        if (cell.IsValid)
        {
            var column = cell.Column;
            item = cell.Item as SelectableItemViewModel<CommonCodeInfoDtoViewModel>;
            isFrozen = column.IsFrozen;
            displayIndex = column.DisplayIndex;
            // Columns without a header are logged as "TemplateCol".
            displanName = column.Header?.ToString() ?? "TemplateCol";
            LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}", LogType.DEBUG);
        }



        // Only the Cell selection unit updates the selected row here; row modes rely on
        // ItemSelectionChanged.
        if (SystemConfigItemByCommonCodeListVM.SelectionUnit == DataGridSelectionUnit.Cell)
        {
            SelectedSystemConfigItemByCommonCode = item?.Payload;
        }

    }

    /// <summary>
    /// Logs the first clicked cell and its row's inner management code. It opens nothing and has no
    /// effect beyond logging.
    /// </summary>
    private async void CellDoubleClick(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CommonCodeInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {
        LogUtil.AddLog($"CellDoubleClick / {SystemConfigItemByCommonCodeListVM.SelectionMode} / {SystemConfigItemByCommonCodeListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

        CommonCodeInfoDtoViewModel rowItem = e.RowItem;
        var cell = e.Cells.FirstOrDefault();
        if (cell.IsValid)
        {
            var column = cell.Column;
            bool isFrozen = column.IsFrozen;
            int displayIndex = column.DisplayIndex;
            var displanName = column.Header ?? "TemplateCol";

            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}", LogType.DEBUG);

            if (rowItem != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem?.MstInnerMngCode}", LogType.DEBUG);
            }

        }


    }

    #endregion


}
