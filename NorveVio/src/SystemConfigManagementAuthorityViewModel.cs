/*
 * Backs a WPF authority-management screen. Combo-box selections and search text are copied into a
 * shared query-parameter object, and a paged grid view model sends that object to the server
 * through MainVM.DataQueryConfigGetAuthorityInfoList. The constructor builds the combo lists, the
 * query-parameter object and the grid model, then wires the grid's events through weak event
 * managers; Dispose removes the same handlers. LoadAsync and QueryAsync reload the first page. The
 * commands open the register, modify or view screen for a chosen row, or deactivate the checked
 * rows and then broadcast a reload message that this same view model listens for in InitMessaging.
 * Excel export either writes the rows already in the grid or re-queries every page of 500 rows
 * before saving.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;
using ColorConverter = System.Windows.Media.ColorConverter;

namespace NorveVio;

/// <summary>
/// 환경설정-권한관리(ViewModel)
/// </summary>
public class SystemConfigManagementAuthorityViewModel : DialogViewModel
{
    #region .ctor

    /// <summary>
    /// Order matters here. The combo selections are assigned before QueryParameterVM exists, so the
    /// null guards in their setters skip copying them into it. The grid model is then created,
    /// initialised and loaded, and only after that are its events subscribed.
    /// </summary>
    public SystemConfigManagementAuthorityViewModel(ViewModelBase parentViewModel = null) :
        base(parentViewModel)
    {
        WhoAmI = $"환경설정-권한관리 VM";
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;

        // Users with the developer role get 개발사 as an extra target. Everyone else can choose only
        // ALL or 고객사.
        if (UserInfo.AsDeveloperRole)
        {
            AuthorityTargetList = new List<AuthorityTarget>() { AuthorityTarget.ALL, AuthorityTarget.고객사, AuthorityTarget.개발사 };
        }
        else
        {
            // In both branches ALL comes first, so the FirstOrDefault below selects ALL as the
            // initial target.
            AuthorityTargetList = new List<AuthorityTarget>() { AuthorityTarget.ALL, AuthorityTarget.고객사 };
        }

        #region 콤보박스용
        // 대상 시스템
        AuthorityTargetSelected = AuthorityTargetList.FirstOrDefault();

        // 권한유형
        AuthorityTypeList = new List<AuthorityType>() { AuthorityType.슈퍼관리자, AuthorityType.관리자, AuthorityType.운영자, AuthorityType.현장작업자 };
        // FirstOrDefault picks 슈퍼관리자. The setter sees a change because the field starts at
        // Unknown, but QueryParameterVM is still null, so nothing is copied yet.
        AuthorityTypeSelected = AuthorityTypeList.FirstOrDefault();

        // 조회항목
        AuthoritySearchTypeList = new List<AuthoritySearchType>()
        {
            AuthoritySearchType.ALL,
            AuthoritySearchType.권한대상,
            AuthoritySearchType.권한타입,
        };
        // The backing field starts at 권한명, which this list does not contain, so assigning ALL here
        // counts as a change and runs the setter, which clears SearchText. QueryParameterVM is
        // still null at this point, so the setter copies nothing into it.
        AuthoritySearchTypeSelected = AuthoritySearchTypeList.FirstOrDefault();
        #endregion


        // 조회 Parameter 객체 생성 및 속성값 설정
        QueryParameterVM = new(this)
        {
            QueryCommand = QueryCommand,
            ExcelExportCommand = ExcelExportCommand,
        };
        QueryParameterVM.QueryFilterVM.IsQueryButtonDefault = false;
        // 조회결과를 표시하기 위한 DataGrid 객체 및 속성값 설정
        if (SystemConfigItemByAuthorityListVM is null)
        {
            // The grid model receives parentViewModel, not this, as its parent. The two delegates
            // give each row its display name and a category taken from AuthorityTarget. The first
            // four columns stay frozen while the grid scrolls horizontally.
            SystemConfigItemByAuthorityListVM = new(parentViewModel)
            {
                #region [화면 출력 속성 설정]
                // [화면 UI 관련]
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = (item) => item.AuthorityName,
                GetItemCategoryDelegate = (item) => $"{item.AuthorityTarget}",

                // [화면 페이지네이션 관련]
                // [16]화면 페이징 사용여부
                IsPaginationEnabled = true,
                // [17]화면 페이징 Action 버튼 표시여부(조회결과=서버 기준 true, 조회결과=클라이언트 가상화)
                IsPaginationActionEnabled = true,

                // [화면 고정컬럼 관련]
                // 고정컬럼 수 (화면 고정컬럼 SelectableItemViewModel)
                FrozenColumnCount = 4,
                #endregion

                #region 페이지 조회(PageQueryDelegate) ★★★★★
                // PageQueryDelegate 콜백함수를 지정하고 해당 함수 내부에서 unit of works 패턴을 통해 조회를 수행하면
                // 데이터의 조회 및 조회 완료 처리 됨. 즉, Unit of works 패턴을 사용할 경우 ItemsControlVM.SetItems(Cltn) 호출 불필요.
                PageQueryDelegate = MainVM.DataQueryConfigGetAuthorityInfoList,
                #endregion
            };

            #region 필터 함수
            // 콤보박스(조회조건)에 의한 필터는 다른 페이지를 조회하는 식으로 쿼리에 바로 적용하고
            // ViewModel 단계에서는 텍스트박스(조회조건)에 의한 키워드 검색만 필터 처리하는 로직 수행

            SystemConfigItemByAuthorityListVM.Filter = obj =>
            {
                // Keyword filtering is client-side only. A row passes when the keyword is blank,
                // or when its AuthorityName contains the keyword ignoring case; for example,
                // keyword "Adm" matches "Super Admin". Objects of any other type pass unfiltered.
                if (obj is AuthorityItemInfo c)
                {
                    var key = SystemConfigItemByAuthorityListVM.SearchKeyword;
                    if (String.IsNullOrWhiteSpace(key))
                        return true;

                    // Both sides are lower-cased so the Contains check ignores case.
                    key = key.ToLower();
                    return c.AuthorityName.ToLower().Contains(key);
                }

                return true;
            };
        }
        #endregion

        // [화면 초기화 설정]
        SystemConfigItemByAuthorityListVM.InitiaizeVM();

        // [페이지 최초 로딩 설정]
        SystemConfigItemByAuthorityListVM.LoadAsync();

        // [이벤트 핸들러 설정] ItemsControlViewModel 이벤트 핸들러
        WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>, RunResultEventArgs>.AddHandler(SystemConfigItemByAuthorityListVM, "RunCompleted", RunCompleted);
        // Handlers are registered through WeakEventManager, so the grid model holds them only
        // weakly. Each event name and handler pair here has a matching RemoveHandler in Dispose.
        // The event names are plain strings, so a renamed event must be changed in both places.
        WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>, EventArgs>.AddHandler                                           (SystemConfigItemByAuthorityListVM, "ItemsLoaded", ItemsLoaded);
        WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>, NotifyCollectionChangedEventArgs>.AddHandler                  (SystemConfigItemByAuthorityListVM, "ItemCollectionChanged", ItemCollectionChanged);
        WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>.ItemSelectionChangedEventArgs>.AddHandler(SystemConfigItemByAuthorityListVM, "ItemSelectionChanged", ItemSelectionChanged);
        WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>.ItemSelectionChangedEventArgs>.AddHandler(SystemConfigItemByAuthorityListVM, "ItemCheckedChanged", ItemCheckedChanged);
        WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>.CellSelectionChangedEventArgs>.AddHandler(SystemConfigItemByAuthorityListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
        WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>.CellDoubleClickEventArgs>.AddHandler(SystemConfigItemByAuthorityListVM, "CellDoubleClick", CellDoubleClick);

        // Seeds the current selection from the grid; it is null when the grid has no selected
        // item.
        SelectedSystemConfigItemByAuthority = SystemConfigItemByAuthorityListVM.SelectedItem?.Payload;
    }
    #endregion

    #region [속성:공개(Public)]
    /// <summary>
    /// 전시용 객체
    /// </summary>
    public ViewModelMain MainVM { get; init; }
    /// <summary>
    /// Taken from the application config at construction. Its AsDeveloperRole flag decides which
    /// targets the combo box offers.
    /// </summary>
    public UserItemInfo UserInfo { get; set; }

    /// <summary>
    /// 조회 Parameter를 위한 ViewModel 객체
    /// </summary>
    public SystemConfigQueryParameterDtoViewModel QueryParameterVM
    {
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value);
    }
    private SystemConfigQueryParameterDtoViewModel _queryParameterVM;

    /// <summary>
    /// 조회항목
    /// </summary>
    public IEnumerable<AuthoritySearchType> AuthoritySearchTypeList
    {
        get => _authoritySearchTypeList;
        set => SetProperty(ref _authoritySearchTypeList, value);
    }
    private IEnumerable<AuthoritySearchType> _authoritySearchTypeList;

    /// <summary>
    /// Chooses which selection feeds QueryParameterVM.SearchInt: 권한대상 copies the current target's
    /// enum value, 권한타입 copies the current type's value, and ALL leaves it at 0. Every real change
    /// also clears SearchText.
    /// </summary>
    public AuthoritySearchType AuthoritySearchTypeSelected
    {
        get => _authoritySearchTypeSelected;

        set
        {
            if (SetProperty(ref _authoritySearchTypeSelected, value))
            {
                int type = 0;
                // Assigning the property rather than the field also pushes the null into
                // QueryParameterVM when that object exists.
                SearchText = null;
                switch (_authoritySearchTypeSelected)
                {
                    case AuthoritySearchType.권한대상:
                        type = (int)AuthorityTargetSelected;
                        break;

                    case AuthoritySearchType.권한타입:
                        type = (int)AuthorityTypeSelected;
                        break;

                    case AuthoritySearchType.ALL:
                        break;
                }


                // QueryParameterVM is null during construction, because the selections are set
                // before it is created.
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.AuthoritySearchType = _authoritySearchTypeSelected;
                    QueryParameterVM.SearchText = SearchText;
                    QueryParameterVM.SearchInt = type;
                }
            }
        }
    }

    private AuthoritySearchType _authoritySearchTypeSelected = AuthoritySearchType.권한명;
    /// <summary>
    /// 대상 시스템 콤보박스 항목(리스트)
    /// </summary>
    public IEnumerable<AuthorityTarget> AuthorityTargetList
    {
        get => _authorityTargetList;
        set => SetProperty(ref _authorityTargetList, value);
    }

    private IEnumerable<AuthorityTarget> _authorityTargetList;
    /// <summary>
    /// 대상 시스템 콤보박스 선택항목 값
    /// </summary>
    public AuthorityTarget AuthorityTargetSelected
    {
        get => _authorityTargetSelected;
        // SearchInt is shared with AuthorityTypeSelected and AuthoritySearchTypeSelected, and
        // whichever setter ran last decides its value. For example, picking a target after 권한타입
        // was chosen overwrites the type number with the target's number.
        set
        {
            // 콤보박스의 값이 선택되면 조회조건 객체의 대상 시스템에 세팅된다.
            if (SetProperty(ref _authorityTargetSelected, value))
            {
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.AuthorityTarget = _authorityTargetSelected;
                    QueryParameterVM.SearchInt = (int)_authorityTargetSelected;
                }
            }
        }
    }
    /// <summary>
    /// Starts at Unknown so that the constructor's assignment of the first list entry is seen as a
    /// change.
    /// </summary>
    private AuthorityTarget _authorityTargetSelected = AuthorityTarget.Unknown;

    /// <summary>
    /// 권한유형
    /// </summary>
    public IEnumerable<AuthorityType> AuthorityTypeList
    {
        get => _authorityTypeList;
        set => SetProperty(ref _authorityTypeList, value);
    }

    private IEnumerable<AuthorityType> _authorityTypeList;
    /// <summary>
    /// 권한유형 콤보박스 선택항목 값
    /// </summary>
    public AuthorityType AuthorityTypeSelected
    {
        get => _authorityTypeSelected;
        // Like AuthorityTargetSelected, this setter overwrites the shared SearchInt on
        // QueryParameterVM whenever the selection changes.
        set
        {
            // 콤보박스의 값이 선택되면 조회조건 객체의 권한유형에 세팅된다.
            if (SetProperty(ref _authorityTypeSelected, value))
            {
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.AuthorityType = _authorityTypeSelected;
                    QueryParameterVM.SearchInt = (int)_authorityTypeSelected;
                }

                switch (_authorityTypeSelected)
                {
                    case AuthorityType.슈퍼관리자:
                        break;

                    case AuthorityType.관리자:
                        break;

                    case AuthorityType.운영자:
                        break;

                    case AuthorityType.현장작업자:
                        break;
                }
            }
        }
    }
    private AuthorityType _authorityTypeSelected = AuthorityType.Unknown;

    /// <summary>
    /// Free-text search that reaches the server query through QueryParameterVM. The grid's
    /// client-side filter reads SearchKeyword on the grid model instead, which is a separate value.
    /// </summary>
    public string SearchText
    {
        get => _searchText;
        set
        {
            if (SetProperty(ref _searchText, value))
            {
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.SearchText = _searchText;
                }
            }
        }
    }
    private string _searchText;

    /// <summary>
    /// Whether inactive authorities are included; copied to QueryParameterVM when that object
    /// exists.
    /// </summary>
    public bool IsContainInActive
    {
        get => _isContainInActive;
        set
        {
            if (SetProperty(ref _isContainInActive, value))
            {
                if (QueryParameterVM != null)
                {
                    QueryParameterVM.IsContainInActive = _isContainInActive;
                }
            }
        }
    }
    private bool _isContainInActive;
    /// <summary>
    /// 조회결과를 출력하기 위한 DataGridVM 객체
    /// </summary>
    public ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo> SystemConfigItemByAuthorityListVM
    {
        get => _systemConfigItemByAuthorityListVM;
        set => SetProperty(ref _systemConfigItemByAuthorityListVM, value);
    }
    private ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo> _systemConfigItemByAuthorityListVM;

    /// <summary>
    /// Set from the grid's selection events (row selection, or the current cell in cell-selection
    /// mode), and initially from the grid's SelectedItem.
    /// </summary>
    public AuthorityItemInfo SelectedSystemConfigItemByAuthority
    {
        get => _selectedSystemConfigItemByAuthority;
        set => SetProperty(ref _selectedSystemConfigItemByAuthority, value);
    }
    private AuthorityItemInfo _selectedSystemConfigItemByAuthority;


    /// <summary>
    /// 마지막 페이지 조회에 사용된 조회조건 객체(조회결과=서버기준 / 최종전개 데이터를 조회조건을 공유하는 다른 화면에 전달할 때 사용)
    /// </summary>
    public PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> LastPageQueryParam
    {
        // Written by QueryAsync before each first-page query, and by ItemsLoaded from the grid's
        // own parameter. After the grid moves to another page, it therefore holds the parameter
        // for the page shown.
        get => _lastPageQueryParam;
        set => SetProperty(ref _lastPageQueryParam, value);
    }
    private PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>? _lastPageQueryParam;
    #endregion

    #region [변수(Field)]
    /// <summary>
    /// 엑셀 내보내기용 행 목록
    /// </summary>
    public List<Dictionary<string, string>> dics
    {
        // Rebuilt at the start of every export and filled from parallel loops under a lock on the
        // list itself. Row order in the list follows completion order, not grid or server order.
        get => _dics;
        set => SetProperty(ref _dics, value);
    }
    private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
    #endregion

    #region [Command 속성 : 개별 관리] ★★★★★
    /// <summary>
    /// DelegateCommand 객체 : QueryCommand
    /// </summary>
    private RelayCommand<object> _queryCommand;
    /// <summary>
    /// Commands are created on first access and cached in their backing fields. The constructor
    /// reads QueryCommand and ExcelExportCommand to hand them to QueryParameterVM, so those two
    /// exist from construction.
    /// </summary>
    public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);

    /// <summary>
    /// DelegateCommand 객체 : ExcelExportCommand
    /// </summary>
    private RelayCommand<object> _excelExportCommand;
    public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);

    /// <summary>
    /// DelegateCommand 객체 : 전체 조회 QueryAllCommand
    /// </summary>
    private RelayCommand<object> _queryAllCommand;
    public ICommand QueryAllCommand => _queryAllCommand ??= new RelayCommand<object>(OnQueryAll, CanQueryAll);

    private RelayCommand<object> _registerConfigCommand;
    public ICommand RegisterConfigCommand => _registerConfigCommand ??= new RelayCommand<object>(OnRegisterConfig, CanRegisterConfig);

    private RelayCommand<object> _modifyConfigCommand;
    public ICommand ModifyConfigCommand => _modifyConfigCommand ??= new RelayCommand<object>(OnModifyConfig, CanModifyConfig);

    private RelayCommand<object> _showConfigCommand;
    public ICommand ShowConfigCommand => _showConfigCommand ??= new RelayCommand<object>(OnShowConfig, CanShowConfig);

    private RelayCommand<object> _setInActiveStatusCommand;
    public ICommand SetInActiveStatusCommand => _setInActiveStatusCommand ??= new RelayCommand<object>(OnSetInActiveStatus, CanSetInActiveStatus);
    #endregion


    #region [공개 메서드] ★★★★★
    private bool CanExcelExport(object obj)
    {
        return true;
    }

    /// <summary>
    /// An async void command handler. Exceptions inside the try, including ones raised after an
    /// await in the progress actions, are caught and logged here rather than propagated.
    /// </summary>
    private async void OnExcelExport(object obj)
    {
        try
        {
            if (!CanExcelExport(obj))
                return;

            LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}");

            // Cleared before the dialog opens, so even a cancelled export leaves an empty list.
            dics = new List<Dictionary<string, string>>();

            // OK takes the loaded-rows path and APPLY takes the all-pages path. Any other result
            // falls through without exporting.
            var ret = DialogManager.ConfirmAlt(
                                Overlay,
                                NorveVio.Localization.Res.app_ExcelExportTypeQuestion,
                                null,
                                false,
                                false,
                                false,
                                new List<string>() { "현재", "전체", "취소" }
                                );

            // OK is the first button ("현재"). It exports only the rows currently loaded in the
            // grid, which is one page.
            if (ret.Value == DialogReturnType.OK)
            {
                // If ParentViewModel is not an IOverlay, the cast yields null and the call throws;
                // the outer catch only logs it.
                await (ParentViewModel as IOverlay).RunActionInProgressAsync(
                async (progress) =>
                {
                    // A null or empty path ends the action without converting or writing anything.
                    var filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog($"환경설정_권한관리_현재", false);
                    if (string.IsNullOrEmpty(filepath))
                        return;

                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_Begin}");

                    // Converts only rows already held in the grid's Items. ExcelConvertManager
                    // turns each payload into a dictionary for this menu type.
                    Parallel.ForEach(SystemConfigItemByAuthorityListVM.Items.Select(c => c.Payload),
                        (row) =>
                        {
                            var newRow = new Dictionary<string, string>();

                            ExcelConvertManager.FixSystemConfigColumnAdd(MenuType.환경설정_권한관리, newRow, row);

                            lock (dics)
                            {
                                dics.Add(newRow);
                            }
                        }
                    );

                    // Save Excel
                    var dt = ObvoTo.UtilExcel.ConvertToDataTable(dics);
                    // This branch uses PagingExcelExport with a synchronously built table. The
                    // all-pages branch uses AllRowExcelExport with an asynchronous table
                    // conversion.
                    ObvoTo.UtilExcel.PagingExcelExport(filepath, "환경설정_권한관리", null, dt);

                    progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_End}");
                },
                    "",
                    true);
            }
            else if (ret.Value == DialogReturnType.APPLY)
            {
                await (ParentViewModel as IOverlay).RunActionInProgressAsync(
                async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    progress?.Report($"{FensaTia.Localization.Res.common_Begin}" ?? "");

                    string filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog($"환경설정_권한관리_전체", false);
                    if (string.IsNullOrEmpty(filepath))
                        return;

                    // The page count comes from the grid's TotalItemsCount in pages of 500. For
                    // example, 1,234 items gives ceil(2.468) = 3 pages. With 0 items the range is
                    // empty, so no query runs and the export is called with no rows.
                    int totalpage = (int)Math.Ceiling((double)SystemConfigItemByAuthorityListVM.TotalItemsCount / 500);
                    foreach (int cur_page in Enumerable.Range(1, totalpage))
                    {
                        // Each page is built from the screen's own QueryParameterVM, so the export
                        // follows the current search conditions. It passes the page number and the
                        // same 500 used to count pages.
                        var lp = new PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, cur_page, 500, QueryParameterVM)
                        {
                            AsAsync = true // 비동기로 처리한다.
                        };

                        progress?.Report($"엑셀 출력자료 조회중 {cur_page}/{totalpage}");
                        // Calls the method the grid uses as its PageQueryDelegate, but the results
                        // are only converted into dics and never shown in the grid.
                        var qr = await MainVM.DataQueryConfigGetAuthorityInfoList(lp, false);
                        if (qr.QueryResult.IsSuccess)
                        {
                            var items = qr.ResultData.Items;

                            LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})");

                            // A page with no items adds nothing, and the loop moves on to the next
                            // page.
                            if (!items.IsNullOrEmpty())
                            {
                                Parallel.ForEach(items,
                                    (row) =>
                                    {
                                        var newRow = new Dictionary<string, string>();

                                        ExcelConvertManager.FixSystemConfigColumnAdd(MenuType.환경설정_권한관리, newRow, row);

                                        lock (dics)
                                        {
                                            dics.Add(newRow);
                                        }
                                    });
                            }
                        }
                        else
                        {
                            // A failed page stops the whole export. The alert goes out through
                            // BeginInvoke, and the return skips saving, so no file is written from
                            // the rows collected so far.
                            var errLog = $"{qr.ErrorLog}\r\n- {qr.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {qr.QueryResult.ResultErrorCodeDisplay})\r\n- {qr.QueryResult.Reason}";
                            LogUtil.AddLog(errLog);
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {cur_page}/{totalpage}\r\n{errLog}"));
                            return;
                        }

                        await Task.Delay(100); // DB 과부하 방지, UI 반응성 확보
                    }


                    progress?.Report("엑셀파일로 저장중...");
                    await Task.Delay(10);
                    // The collected rows are converted to a table asynchronously before
                    // AllRowExcelExport receives them.
                    await ObvoTo.UtilExcel.AllRowExcelExport(
                                   await ObvoTo.UtilExcel.ConvertToDataTableAsync(dics),
                                   filepath,
                                   "환경설정_권한관리"
                               );

                },
                "",
                true);
            }

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    /// <summary>
    /// Query 메서드 CanExecute 유무
    /// </summary>
    /// <param name="obj">Reference to full query filter</param>
    /// <returns></returns>
    private bool CanQuery(object obj)
    {
        return true;
    }

    /// <summary>
    /// Query 메서드
    /// </summary>
    /// <param name="obj">Reference to full query filter</param>
    private async void OnQuery(object obj)
    {
        try
        {
            if (!CanQuery(obj))
                return;

            LogUtil.AddLog($"조회: obj={obj}");

            // Passes QueryParameterVM, so the query uses whatever the combo boxes and search text
            // have copied into it.
            await QueryAsync(QueryParameterVM);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    /// <summary>
    /// QueryAll 메서드 CanExecute 유무
    /// </summary>
    /// <param name="obj">Reference to full query filter</param>
    /// <returns></returns>
    private bool CanQueryAll(object obj)
    {
        return true;
    }

    /// <summary>
    /// QueryAll 메서드
    /// </summary>
    /// <param name="obj">Reference to full query filter</param>
    private async void OnQueryAll(object obj)
    {
        try
        {
            // The guard reuses CanQuery; CanQueryAll serves only as the command's CanExecute.
            if (!CanQuery(obj))
                return;

            LogUtil.AddLog($"전체 조회: obj={obj}");

            // Switching to ALL resets SearchInt to 0 and clears SearchText through the setter, but
            // only when the selection actually changes.
            AuthoritySearchTypeSelected = AuthoritySearchType.ALL;
            // Cleared again for the case where ALL was already selected and the setter above saw
            // no change.
            SearchText = null;

            await QueryAsync(QueryParameterVM);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    /// <summary>
    /// RegisterConfig 메서드 CanExecute 유무
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanRegisterConfig(object obj)
    {
        return true;
    }

    /// <summary>
    /// RegisterConfig 메서드
    /// </summary>
    /// <param name="obj"></param>
    private async void OnRegisterConfig(object obj)
    {
        try
        {
            if (!CanRegisterConfig(obj))
                return;

            LogUtil.AddLog($"등록: obj={obj}");

            // A fresh parameter object with no AuthorityId set is passed, together with
            // EditModeType.NEW, as the load parameter of the register/modify menu.
            var vm = new SystemConfigQueryParameterDtoViewModel(this);

            await Overlay.RequestMenu(MenuType.환경설정_권한관리_등록수정, null, false, fromMenu: MenuType.NONE, loadParam: (vm, EditModeType.NEW), caller: nameof(OnRegisterConfig));
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    /// <summary>
    /// ModifyConfig 메서드 CanExecute 유무
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanModifyConfig(object obj)
    {
        // Enabled only for a non-empty sequence of AuthorityItemInfo. A single AuthorityItemInfo
        // passed on its own, not inside a collection, leaves the command disabled.
        if (obj is IEnumerable<AuthorityItemInfo> items && !items.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// ModifyConfig 메서드
    /// </summary>
    /// <param name="obj"></param>
    private async void OnModifyConfig(object obj)
    {
        try
        {
            if (!CanModifyConfig(obj))
                return;

            LogUtil.AddLog($"수정: obj={obj}");

            // 일괄수정 기능은 제공하지 않음
            if (obj is IEnumerable<AuthorityItemInfo> items)
            {
                if (items.IsNullOrEmpty())
                {
                    (ParentViewModel as IOverlay)?.ToastAsync($"{FensaTia.Localization.Res.common_NoSelectedItems}", NotiLevel.NORMAL);
                    return;
                }

                // Only one item can be edited at a time. Two or more rows produce a toast and no
                // navigation.
                if (items.Count() > 1)
                {
                    (ParentViewModel as IOverlay)?.ToastAsync($"{FensaTia.Localization.Res.common_SelectSingleItemOnly}", NotiLevel.NORMAL);
                    return;
                }

                // Only the AuthorityId is handed over, inside a new parameter object paired with
                // EditModeType.MODIFY.
                var authInfo = items.First();

                var vm = new SystemConfigQueryParameterDtoViewModel(this)
                {
                    AuthorityId = authInfo.AuthorityId
                };
                await Overlay.RequestMenu(MenuType.환경설정_권한관리_등록수정, null, false, fromMenu: MenuType.NONE, loadParam: (vm, EditModeType.MODIFY), caller: nameof(OnModifyConfig));
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    /// <summary>
    /// ShowConfig 메서드 CanExecute 유무
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanShowConfig(object obj)
    {
        // Unlike the modify and deactivate commands, view takes one AuthorityItemInfo, not a
        // collection.
        if (obj is AuthorityItemInfo)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// ShowConfig 메서드
    /// </summary>
    /// <param name="obj"></param>
    private async void OnShowConfig(object obj)
    {
        try
        {
            if (!CanShowConfig(obj))
                return;

            LogUtil.AddLog($"보기: obj={obj}");

            if (obj is AuthorityItemInfo authInfo)
            {
                var vm = new SystemConfigQueryParameterDtoViewModel(this)
                {
                    AuthorityId = authInfo.AuthorityId,
                };
                // Opens the same menu as register and modify; EditModeType.VIEW tells the cases
                // apart.
                await Overlay.RequestMenu(MenuType.환경설정_권한관리_등록수정, null, false, fromMenu: MenuType.NONE, loadParam: (vm, EditModeType.VIEW), caller: nameof(OnShowConfig));

            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    /// <summary>
    /// Same rule as CanModifyConfig: the command needs a non-empty collection of AuthorityItemInfo.
    /// </summary>
    private bool CanSetInActiveStatus(object obj)
    {
        if (obj is IEnumerable<AuthorityItemInfo> items && !items.IsNullOrEmpty())
        {
            return true;
        }

        return false;
    }

    private async void OnSetInActiveStatus(object obj)
    {
        try
        {
            if (!CanSetInActiveStatus(obj))
                return;

            LogUtil.AddLog($"비활성: obj={obj}");

            if (obj is IEnumerable<AuthorityItemInfo> authorityItemList)
            {
                if (authorityItemList.IsNullOrEmpty())
                {
                    (ParentViewModel as IOverlay)?.ToastAsync($"{FensaTia.Localization.Res.common_NoSelectedItems}", NotiLevel.NORMAL);
                    return;
                }

                // The whole batch is refused if any item still has users. For example, three rows
                // with UserCount 0, 2 and 0 are all rejected and nothing is sent.
                if (authorityItemList.Any(i => i.UserCount != 0))
                {
                    (ParentViewModel as IOverlay)?.ToastAsync("사용자에게 등록된 권한은 비활성 할 수 없습니다.\r\n사용자의 권한 변경 후 재시도 하세요.", NotiLevel.NORMAL);
                    return;
                }

                // The count shown is the number of items passed in, which is the number that will
                // be sent.
                var msg = $"선택 {authorityItemList.Count()}건을 ‘비활성’처리 하시겠습니까? \r\n(비활성 복구는 ‘수정’ 화면에서 가능합니다)";
                var ret = DialogManager.ConfirmSave(Overlay, msg);

                Console.WriteLine($"확인메시지 결과={ret}");
                // Only the YES result proceeds; any other result ends the command without a
                // message.
                if (ret == DialogReturnType.YES)
                {
                    // 직접변수(클로져)
                    string? errorLog = null;
                    // errorLog is captured by the lambda and read after this await, so the alert
                    // below appears only once the progress action has finished.
                    await RunActionInProgressAsync(
                    async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{FensaTia.Localization.Res.common_Begin}" ?? "");


                        // All selected ids go to the server in one call.
                        var authIdList = (from i in authorityItemList select i.AuthorityId).ToList();

                        progress?.Report($"비활성");
                        // Deactivation uses SetType.DELETE with the activation flag false.
                        var qr = await MainVM.DataQueryConfigSetAuthorityActivation(authIdList, false, SetType.DELETE);
                        var rr = qr.QueryResult;
                        if (rr.IsSuccess)
                        {
                            var successList = qr.ResultData.SuccessList;
                            var failList = qr.ResultData.FailList;

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            // A partial failure is reported, but the reload message below is still
                            // sent so the list reflects the rows that did change.
                            if (failList.Any())
                            {
                                errorLog = $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                            }

                            // This view model registers for this message in InitMessaging and
                            // reloads itself when the target list contains 환경설정_권한관리, so the grid
                            // refreshes after the call.
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.환경설정_권한관리}));
                        }
                        else
                        {
                            // 실패정보 수집
                            errorLog = qr.ErrorLog;

                            // When the query supplied no error log, the message is built from the
                            // result code and reason alone. Otherwise these are appended after a
                            // dashed separator line.
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {rr.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {rr.ResultErrorCodeDisplay})\r\n- {rr.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n- {rr.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {rr.ResultErrorCodeDisplay})\r\n- {rr.Reason}";
                            }
                        }

                        progress?.Report($"{FensaTia.Localization.Res.common_End}" ?? "");
                    },
                    FensaTia.Localization.Res.common_OnQuery,
                    true);


                    // Shown only when something failed. A fully successful run shows nothing
                    // beyond the reload.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog);
                        DialogManager.Alert(Overlay, errorLog);
                    }
                }

            }


        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }
    #endregion

    #region [재정의 메서드(protected, public, private)]
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// Resets the dirty state and the search selection, copies any passed query parameter into
    /// QueryParameterVM, and reports a type mismatch through LogStr. It then always runs
    /// QueryAsync.
    /// </summary>
    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);

        IsDirtyMessageList = Enumerable.Empty<string>();
        IsDirty = false;


        // Done before loadParam is copied, because these setters rewrite SearchText and SearchInt
        // on QueryParameterVM. The values copied afterwards take precedence.
        AuthoritySearchTypeSelected = AuthoritySearchTypeList.FirstOrDefault();
        SearchText = null;

        // Only a SystemConfigQueryParameterDtoViewModel is accepted. Null or any other type lands
        // in the mismatch branch and is reported as a toast.
        if (loadParam is SystemConfigQueryParameterDtoViewModel extraInfoQueryParameter)
        {
            QueryParameterVM.SearchInt = extraInfoQueryParameter.SearchInt;
            QueryParameterVM.SearchText = extraInfoQueryParameter.SearchText;
            QueryParameterVM.SearchInt = extraInfoQueryParameter.SearchInt;
            QueryParameterVM.AuthoritySearchType = extraInfoQueryParameter.AuthoritySearchType;
            QueryParameterVM.AuthorityTarget = extraInfoQueryParameter.AuthorityTarget;
            QueryParameterVM.AuthorityType = extraInfoQueryParameter.AuthorityType;
            QueryParameterVM.AuthorityName = extraInfoQueryParameter.AuthorityName;
            QueryParameterVM.AuthorityId = extraInfoQueryParameter.AuthorityId;

            // 대상기간 설정
            if (extraInfoQueryParameter.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null)
            {
                // The date range is copied only when the source's ExtraInfoDeliveryQueryFilterItem
                // exists. It goes into the current filter item of this screen's own filter.
                var filterItem = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                filterItem.StartDate = extraInfoQueryParameter.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartDate;
                filterItem.EndDate = extraInfoQueryParameter.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.EndDate;
            }
        }
        else
        {
            var log = $"loadParam type mismatch: {loadParam}";
            // LogStr collects messages separated by a dashed line; QueryAsync clears it in its
            // finally block.
            LogStr = string.IsNullOrWhiteSpace(LogStr) ? log : LogStr + "\r\n---------------\r\n" + log;
        }

        if (!string.IsNullOrWhiteSpace(LogStr))
        {
            LogUtil.AddLog(LogStr);
            (ParentViewModel as IOverlay)?.ToastAsync(LogStr, NotiLevel.NORMAL);
        }

        // Runs even after a mismatch, using whatever QueryParameterVM already holds.
        await QueryAsync(QueryParameterVM);
    }

    public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        // The loadParam argument is not forwarded; the stored LoadParam property is passed to the
        // base instead.
        await base.ReLoadAsync(loadParam:LoadParam, caller: caller);
    }

    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);

        MessagingService = MessagingManager.Instance;

        // Reacts only to messages whose target list includes 환경설정_권한관리, such as the one
        // OnSetInActiveStatus sends after deactivation.
        MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
        {
            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");

            if (message is not null && message.TargetList.Contains(MenuType.환경설정_권한관리))
                await ReLoadAsync(loadParam: null);
        });

        // Registered only to log receipt; the handler takes no other action.
        MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
        {
            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");
        });
    }

    /// <summary>
    /// VM 종료 메서드
    /// </summary>
    public override void Destroyed()
    {
        // Dispose runs first, so the weak handlers and message registrations are removed before
        // the base teardown.
        Dispose();
        base.Destroyed();
    }

    protected override void Dispose(bool disposing)
    {
        // disposedValue is read here but not assigned anywhere in this class.
        if (!disposedValue)
        {
            if (disposing)
            {
                // 실제 리소스(managed)를 해제합니다.

                // [이벤트 핸들러 해제] ItemsControlViewModel
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>, RunResultEventArgs>.RemoveHandler(SystemConfigItemByAuthorityListVM, "RunCompleted", RunCompleted);
                // These removals mirror the constructor's AddHandler calls one for one. A handler
                // added without a removal here would stay in the weak event table for that grid
                // model.
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>, EventArgs>.RemoveHandler(SystemConfigItemByAuthorityListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>, NotifyCollectionChangedEventArgs>.RemoveHandler(SystemConfigItemByAuthorityListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>.ItemSelectionChangedEventArgs>.RemoveHandler(SystemConfigItemByAuthorityListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>.ItemSelectionChangedEventArgs>.RemoveHandler(SystemConfigItemByAuthorityListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>.CellSelectionChangedEventArgs>.RemoveHandler(SystemConfigItemByAuthorityListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>.CellDoubleClickEventArgs>.RemoveHandler(SystemConfigItemByAuthorityListVM, "CellDoubleClick", CellDoubleClick);

                // Removes both message registrations made in InitMessaging.
                this.MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                this.MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
            }
        }

        // The base Dispose runs whether or not the disposedValue check above skipped the removals.
        base.Dispose(disposing);
    }

    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }

    /// <summary>
    /// 조회조건을 설정하고 QueryCommand를 실행하여 데이터를 로드하는 메서드
    /// </summary>
    /// <param name="loadParam"> SystemConfigQueryParameterDtoViewModel 객체 </param>
    public async Task QueryAsync(object? loadParam)
    {
        try
        {
            // The argument is only type-checked; the page query below is built from
            // QueryParameterVM itself, not from the argument.
            if (loadParam is SystemConfigQueryParameterDtoViewModel extraInfoQueryParameter)
            {
                // 조회작업동안 UI 차단을 위한 RunActionInProgressAsync 에 action 기능 활용
                await RunActionInProgressAsync(
                    async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{FensaTia.Localization.Res.common_Begin}" ?? "");

                        // A fresh query passes 1 and 100 where the Excel export passes the page
                        // number and 500, so it always starts from the first page.
                        var qpvm = new PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false // 비동기로 처리하지 않고 UI Dispatcher 사용
                        };
                        // Stored before the query runs, so LastPageQueryParam names the request
                        // even if it fails. ItemsLoaded may later replace it with the grid's own
                        // parameter.
                        LastPageQueryParam = qpvm;

                        // 2(3안). async Task.Run 방식
                        await Task.Run(() => SystemConfigItemByAuthorityListVM.PageQueryCommand.Execute(LastPageQueryParam));

                        progress?.Report($"{FensaTia.Localization.Res.common_End}" ?? "");
                    },
                    FensaTia.Localization.Res.common_OnQuery,
                    true);
            }
            else
            {
                var log = $"loadParam type mismatch: {loadParam}";
                LogStr = string.IsNullOrWhiteSpace(LogStr) ? log : LogStr + "\r\n---------------\r\n" + log;
            }

            // A mismatch message, or one left over from LoadAsync, is shown as an alert. The
            // finally block then clears LogStr so each message is reported only once.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;

                LogUtil.AddLog(LogStr);
                DialogManager.Alert(Overlay, LogStr);
            }

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            IsBusy = false;
        }
        finally
        {
            // Clears LogStr and IsBusy on every path, including the mismatch branch and
            // exceptions.
            LogStr = "";
            IsBusy = false;
        }
    }

    #region [![중요!!★★★★★★★★★★★★★★★★★★★★★★★★★★★★]
    #region [DataGridVM CellVMChanged 미지원에 대한 속성 관리 처리용 Events] ★
    /// <summary>
    /// 서버(데이터베이스)로부터 조회이 완료되었을 때 호출되는 이벤트 핸들러
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void RunCompleted(object? sender, RunResultEventArgs e)
    {
        LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        var rr = e.RunResult;
        // Only failed runs produce an alert, and the reason text is shown through BeginInvoke.
        // Successful runs are only logged above.
        if (!rr.IsSuccess)
        {
            string? errLog = null;

            errLog = rr.Reason;
            BeginInvoke(() =>
            {
                DialogManager.Alert(Overlay, errLog);
            });
        }
    }

    /// <summary>
    /// 데이터그리드에 바인딩된 Items 내용이 로드되었을 때 이벤트 핸들러
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ItemsLoaded(object sender, EventArgs e)
    {
        LogUtil.AddLog($"ItemsLoaded / {SystemConfigItemByAuthorityListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        if (SystemConfigItemByAuthorityListVM is not null)
        {
            // cnt counts the grid model's Items and is shown in PaginationInfo below.
            var cnt = SystemConfigItemByAuthorityListVM.Items.Count();

            // Copies the grid's own page parameter, so LastPageQueryParam follows page moves made
            // by the grid, not just the queries started by QueryAsync.
            if (SystemConfigItemByAuthorityListVM.PageQueryDelegateParameter is not null)
            {
                var lastPageQueryParam = SystemConfigItemByAuthorityListVM.PageQueryDelegateParameter;
                LastPageQueryParam = lastPageQueryParam;
            }
            // The text ends with "AttachedData" only when the grid has attached data; otherwise
            // that part is left empty.
            SystemConfigItemByAuthorityListVM.PaginationInfo = $"신규 데이터 로드: {cnt}항목 / {(SystemConfigItemByAuthorityListVM.AttachedData is not null ? "AttachedData" : null)} ";
        }
    }

    /// <summary>
    /// 데이터그리드에 바인딩된 컬렉션 객체(Collection)에 변경(추가, 삭제, 이동 등)이 발생했을 때 이벤트 핸들러
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Logging only; nothing in the view model changes.
        var listView = SystemConfigItemByAuthorityListVM.ItemCollectionView;
        if (listView is not null)
        {
            LogUtil.AddLog($"ItemCollectionChanged / Total Count: {listView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }
    }

    private void ItemSelectionChanged(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemSelectionChanged / {SystemConfigItemByAuthorityListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        // Only the first item in the event counts. An event with no items leaves the previous
        // selection in place.
        var item = e.Items.FirstOrDefault();
        if (item is not null)
        {
            SystemConfigItemByAuthorityListVM.PaginationInfo = $"{item.Payload.AuthorityName}/{item.Payload.AuthorityId}";
            SelectedSystemConfigItemByAuthority = item.Payload;
        }
    }

    /// <summary>
    /// Lists the checked rows' names in PaginationInfo, joined by commas through AggregatedPrint.
    /// Checking a row does not change SelectedSystemConfigItemByAuthority.
    /// </summary>
    private void ItemCheckedChanged(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

        // 체크항목을 표시한다.
        SystemConfigItemByAuthorityListVM.PaginationInfo = SystemConfigItemByAuthorityListVM.CheckedItems
        .Select(i => i.Payload.AuthorityName)
        .AggregatedPrint(false, ",", 1, "항목");
    }

    private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>.CellSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"SelectedCellCollectionChanged / {SystemConfigItemByAuthorityListVM.SelectionMode} / {SystemConfigItemByAuthorityListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        int displayIndex = -1;
        bool isFrozen = false;
        string? displayName = null;
        SelectableItemViewModel<AuthorityItemInfo>? rowitem = null;
        var dgCellInfo = SystemConfigItemByAuthorityListVM.CurrentCell;
        // When the current cell is not valid, rowitem stays null and the column details keep their
        // defaults.
        if (dgCellInfo.IsValid)
        {
            var col = dgCellInfo.Column;

            rowitem = dgCellInfo.Item as SelectableItemViewModel<AuthorityItemInfo>;
            isFrozen = col.IsFrozen;
            displayIndex = col.DisplayIndex;
            // Columns without a header are logged as TemplateCol.
            displayName = col.Header?.ToString() ?? "TemplateCol";

            LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
        }


        // Only in cell-selection mode does the current cell decide the selected authority, and an
        // invalid current cell then clears it to null. In row-selection mode the selection is set
        // by ItemSelectionChanged instead.
        if (SystemConfigItemByAuthorityListVM.SelectionUnit == DataGridSelectionUnit.Cell)
        {
            SelectedSystemConfigItemByAuthority = rowitem?.Payload;
        }
    }

    /// <summary>
    /// Logs the double-clicked cell and row only; it opens nothing and changes no state.
    /// </summary>
    private async void CellDoubleClick(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, AuthorityItemInfo>.CellDoubleClickEventArgs e)
    {
        LogUtil.AddLog($"CellDoubleClick / {SystemConfigItemByAuthorityListVM.SelectionMode} / {SystemConfigItemByAuthorityListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        // 선택된 타겟 Row
        var rowItem = e.RowItem;

        // 선택된 타겟 Cell
        var dgCellInfo = e.Cells.FirstOrDefault();

        // FirstOrDefault on an empty cell list gives the default cell info, which is not valid, so
        // the column block is skipped.
        if (dgCellInfo.IsValid)
        {
            var column = dgCellInfo.Column;

            var isFrozen = column.IsFrozen;
            var displayIndex = column.DisplayIndex;
            var displayName = column.Header ?? "TemplateCol";

            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");

            DataGridBindingTemplateColumn boundColumn = column as DataGridBindingTemplateColumn;
            // Only columns flagged as dynamically generated get the extra log entry. Any other
            // column type makes the as-cast yield null and is skipped.
            if (boundColumn != null && AttachedProperties.GetIsDynamicallyGenerated(boundColumn))
            {
                LogUtil.AddLog($"동적생성컬럼: {displayName}");
            }
        }

        if (rowItem is not null)
        {
            LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName=" + rowItem?.AuthorityName);
        }
    }
    #endregion
    #endregion

    #endregion
}
