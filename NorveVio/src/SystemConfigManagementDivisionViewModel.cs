/*
 * Runs the division list screen under system configuration. It builds a paged list of divisions
 * and copies the search inputs into a shared query parameter object. Commands on it run queries,
 * current-page and all-page Excel exports, a per-division status workbook, and register, modify,
 * view and deactivate actions. QueryAsync hands a page-1 request to the list's PageQueryCommand,
 * and the list's events then update the status text and the selected division. Register, modify
 * and deactivate mark the parent view model dirty; deactivate also sends a reload message that
 * this same instance answers with ReLoadAsync.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using AlraVio;
using DorleZo;
using NorveVio.Localization;
using CommunityToolkit.Mvvm.Input;
using Google.Protobuf;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    /// <summary>
    /// 사업소관리 설정 VM
    /// </summary>
    public class SystemConfigManagementDivisionViewModel : DialogViewModel
    {
        /// <summary>
        /// ViewModelMain (App Instance에서 초기화)
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 사용자정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        #region "필드"

        /// <summary>
        /// 조회조건 VM
        /// </summary>
        private SystemConfigQueryParameterDtoViewModel _queryParameterVM;

        /// <summary>
        /// 사업소 조회 타입 목록
        /// </summary>
        private IEnumerable<DivisionSearchType> _divisionSearchTypeList;
        /// <summary>
        /// 선택된 사업소 조회 타입
        /// </summary>
        private DivisionSearchType _divisionSearchTypeSelected;

        /// <summary>
        /// 조회어
        /// </summary>
        private string _searchText;
        /// <summary>
        /// 비활성 포함
        /// </summary>
        private bool _isContainInActive;
        /// <summary>
        /// 사업소목록
        /// </summary>
        private ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel> _systemConfigItemByDivisionListVM;
        /// <summary>
        /// 선택된 사업소
        /// </summary>
        private DivisionInfoDtoViewModel _selectedSystemConfigItemByDivision;

        /// <summary>
        /// 최종페이지 조회조건
        /// </summary>
        private PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> _lastPageQueryParam;

        /// <summary>
        /// 조회
        /// </summary>
        private RelayCommand<object> _queryCommand;
        /// <summary>
        /// 엑셀출력
        /// </summary>
        private RelayCommand<object> _excelExportCommand;
        /// <summary>
        /// 계기사관리현황 출력 커맨드
        /// </summary>
        private RelayCommand<object> _managementStatusExportCommand;
        /// <summary>
        /// 전체 조회
        /// </summary>
        private RelayCommand<object> _queryAllCommand;
        /// <summary>
        /// 등록
        /// </summary>
        private RelayCommand<object> _registerConfigCommand;
        /// <summary>
        /// 수정
        /// </summary>
        private RelayCommand<object> _modifyConfigCommand;
        /// <summary>
        /// 보기
        /// </summary>
        private RelayCommand<object> _showConfigCommand;
        /// <summary>
        /// 비활성
        /// </summary>
        private RelayCommand<object> _setInActiveStatusCommand;

        #endregion

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public SystemConfigManagementDivisionViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "환경설정-사업소관리 VM";
            // MainVM and UserInfo are read once from the application singleton, so the register
            // command's default DivisionID comes from the user who was current when this view
            // model was created.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            // The search type list holds every value of the DivisionSearchType enum, in
            // declaration order, and FirstOrDefault on the next line picks the first of them as
            // the default.
            DivisionSearchTypeList = Enum.GetValues<DivisionSearchType>();
            // QueryParameterVM is still null at this point, so the setter skips pushing the type
            // into it. The query parameter object keeps its own default until the selection
            // changes later or LoadAsync copies values in.
            DivisionSearchTypeSelected = DivisionSearchTypeList.FirstOrDefault();
            // Reading QueryCommand and ExcelExportCommand here creates both commands lazily. The
            // query panel and this class then share the same two instances, so the panel's buttons
            // run OnQuery and OnExcelExport.
            QueryParameterVM = new SystemConfigQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand
            };
            QueryParameterVM.QueryFilterVM.IsQueryButtonDefault = false;
            // The list is built only when nothing has been assigned yet. Every subscription below
            // is tied to this one instance, and Dispose(bool) removes the handlers from whatever
            // instance the property holds at that time.
            if (SystemConfigItemByDivisionListVM is null)
            {
                // Rows display DivisionName and are grouped under their DivisionId as text, and
                // the first three columns are frozen. Page requests made by the list go to
                // MainVM.DataQueryConfigGetDivisionInfoList, the same call the all-pages Excel
                // export makes page by page.
                SystemConfigItemByDivisionListVM = new ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>(parentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.DivisionName,
                    GetItemCategoryDelegate = (item) => $"{item.DivisionId}",
                    IsPaginationEnabled = true,
                    IsPaginationActionEnabled = true,
                    FrozenColumnCount = 3,
                    PageQueryDelegate = MainVM.DataQueryConfigGetDivisionInfoList
                };
                // The filter is a case-insensitive substring match of the list's SearchKeyword
                // against DivisionName. For example, the keyword "BRANCH" keeps "East Branch"
                // because both sides are lowercased before Contains. A null row or a blank keyword
                // passes.
                SystemConfigItemByDivisionListVM.Filter = (obj) =>
                {
                    if (obj is not null)
                    {
                        var keyword = SystemConfigItemByDivisionListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }
                        keyword = keyword.ToLower();
                        return obj.DivisionName.ToLower().Contains(keyword);
                    }
                    return true;
                };
                // The list is initialised and its load is started. LoadAsync is not awaited,
                // because a constructor cannot await, so the constructor does not wait for loading
                // to finish before the handlers below are attached.
                SystemConfigItemByDivisionListVM.InitiaizeVM();
                SystemConfigItemByDivisionListVM.LoadAsync();
                // WeakEventManager subscribes by event name string and holds this view model only
                // weakly, so the list does not keep it alive. A wrong name surfaces only at run
                // time. Each of these seven lines has a matching RemoveHandler in Dispose(bool),
                // and the two sets must be kept in step.
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SystemConfigItemByDivisionListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>, EventArgs>.AddHandler(SystemConfigItemByDivisionListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SystemConfigItemByDivisionListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SystemConfigItemByDivisionListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SystemConfigItemByDivisionListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SystemConfigItemByDivisionListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SystemConfigItemByDivisionListVM, "CellDoubleClick", CellDoubleClick);
                // Seeds the selected division from the list's current selection, or null when
                // nothing is selected. After this, ItemSelectionChanged and
                // SelectedCellCollectionChanged keep it up to date.
                SelectedSystemConfigItemByDivision = SystemConfigItemByDivisionListVM.SelectedItem?.Payload;
            }
        }

        /// <summary>
        /// 조회조건 VM
        /// </summary>
        public SystemConfigQueryParameterDtoViewModel QueryParameterVM
        {
            get { return _queryParameterVM; }
            set
            {
                // Replacing this object does not carry over the search text, search type or
                // inactive flag. Those setters only push into whichever instance is current at the
                // moment they change.
                SetProperty(ref _queryParameterVM, value);
            }
        }

        /// <summary>
        /// 사업소 조회 타입 목록
        /// </summary>
        public IEnumerable<DivisionSearchType> DivisionSearchTypeList
        {
            get { return _divisionSearchTypeList; }
            set
            {
                SetProperty(ref _divisionSearchTypeList, value);
            }
        }
        /// <summary>
        /// 선택된 사업소 조회 타입
        /// </summary>
        public DivisionSearchType DivisionSearchTypeSelected
        {
            get { return _divisionSearchTypeSelected; }
            set
            {
                // The push happens only when the value really changed, since SetProperty returns
                // false for an equal value. Besides the type, it also re-sends the current
                // SearchText, so the query parameter object holds a matching pair. While
                // QueryParameterVM is null, as during construction, nothing is pushed.
                if (SetProperty(ref _divisionSearchTypeSelected, value))
                {
                    if (QueryParameterVM is not null)
                    {
                        QueryParameterVM.DivisionSearchType = _divisionSearchTypeSelected;
                        QueryParameterVM.SearchText = this.SearchText;
                    }
                }
            }
        }

        /// <summary>
        /// 조회어
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set {
                // Each change of the search text is copied into QueryParameterVM at once, so the
                // next QueryAsync uses it without a separate sync step. Setting it to null, as
                // OnQueryAll and LoadAsync do, clears it there as well.
                if (SetProperty(ref _searchText, value))
                {
                    if (QueryParameterVM is not null)
                    {
                        QueryParameterVM.SearchText = _searchText;
                    }
                }
            }
        }

        /// <summary>
        /// 비활성 포함
        /// </summary>
        public bool IsContainInActive
        {
            get { return _isContainInActive; }
            set
            {
                // The include-inactive flag is forwarded the same way. Nothing in this class
                // resets it, so it keeps its value through OnQueryAll and LoadAsync.
                if (SetProperty(ref _isContainInActive, value))
                {
                    if (QueryParameterVM is not null)
                    {
                        QueryParameterVM.IsContainInActive = _isContainInActive;
                    }
                }
            }
        }

        /// <summary>
        /// 사업소목록
        /// </summary>
        public ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel> SystemConfigItemByDivisionListVM
        {
            get { return _systemConfigItemByDivisionListVM; }
            // Assigned once in the constructor. The seven weak event subscriptions and their
            // removal in Dispose(bool) both address the instance held here.
            set { SetProperty(ref _systemConfigItemByDivisionListVM, value); }
        }

        /// <summary>
        /// 선택된 사업소
        /// </summary>
        public DivisionInfoDtoViewModel SelectedSystemConfigItemByDivision
        {
            get { return _selectedSystemConfigItemByDivision; }
            // Set from row selection, from the current cell when the list selects by cell, and
            // once at construction. None of the commands in this class read it; they take their
            // items from the command parameter.
            set { SetProperty(ref _selectedSystemConfigItemByDivision, value); }
        }


        /// <summary>
        /// 마지막페이지 조회조건
        /// </summary>
        public PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> LastPageQueryParam
        {
            get { return _lastPageQueryParam; }
            set
            {
                // Holds the last page request. QueryAsync stores the page-1 request it sends, and
                // ItemsLoaded replaces it with the list's PageQueryDelegateParameter once a page
                // has arrived, so page moves made inside the list are tracked too.
                SetProperty(ref _lastPageQueryParam, value);
            }
        }

        /// <summary>
        /// 엑셀출력 파일 중복없이 append
        /// </summary>
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();

        /// <summary>
        /// 엑셀출력 파일 중복없이 append
        /// </summary>
        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }
            // Rows collected for an Excel export, one dictionary of column to cell text per
            // division. OnExcelExport replaces it with a new list at the start of each export, and
            // parallel workers append to it under a lock on the list itself.
            set { SetProperty(ref _dics, value); }
        }

        /// <summary>
        /// 조회
        /// </summary>
        public ICommand QueryCommand
        {
            get
            {
                // Each command is created on first read and reused after that, so bindings and the
                // query panel hold the same instance. The second delegate passed to RelayCommand
                // is what decides CanExecute.
                return _queryCommand != null ? _queryCommand : _queryCommand = new RelayCommand<object>(OnQuery, CanQuery);
            }
        }

        /// <summary>
        /// 엑셀출력
        /// </summary>
        public ICommand ExcelExportCommand
        {
            get
            {
                return _excelExportCommand != null ? _excelExportCommand : _excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport);
            }
        }

        /// <summary>
        /// 계기사 관리현황 출력 커맨드
        /// </summary>
        public ICommand ManagementStatusExportCommand
        {
            get
            {
                return _managementStatusExportCommand != null ? _managementStatusExportCommand : _managementStatusExportCommand = new RelayCommand<object>(OnManagementStatusExport, CanManagementStatusExport);
            }
        }

        /// <summary>
        /// 전체조회
        /// </summary>
        public ICommand QueryAllCommand
        {
            get
            {
                return _queryAllCommand != null ? _queryAllCommand : _queryAllCommand = new RelayCommand<object>(OnQueryAll, CanQueryAll);
            }
        }

        /// <summary>
        /// 등록
        /// </summary>
        public ICommand RegisterConfigCommand
        {
            get
            {
                return _registerConfigCommand != null ? _registerConfigCommand : _registerConfigCommand = new RelayCommand<object>(OnRegisterConfig, CanRegisterConfig);
            }
        }
        /// <summary>
        /// 수정
        /// </summary>
        public ICommand ModifyConfigCommand
        {
            get
            {
                return _modifyConfigCommand != null ? _modifyConfigCommand : _modifyConfigCommand = new RelayCommand<object>(OnModifyConfig, CanModifyConfig);
            }
        }
        /// <summary>
        /// 보기
        /// </summary>
        public ICommand ShowConfigCommand
        {
            get
            {
                return _showConfigCommand != null ? _showConfigCommand : _showConfigCommand = new RelayCommand<object>(OnShowConfig, CanShowConfig);
            }
        }
        /// <summary>
        /// 비활성화
        /// </summary>
        public ICommand SetInActiveStatusCommand
        {
            get
            {
                return _setInActiveStatusCommand != null ? _setInActiveStatusCommand : _setInActiveStatusCommand = new RelayCommand<object>(OnSetInActiveStatus, CanSetInActiveStatus);
            }
        }

        /// <summary>
        /// 엑셀출력
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanExcelExport(object obj)
        {
            // Returns true for any argument, so the guard at the top of OnExcelExport never stops
            // an export.
            return true;
        }
        /// <summary>
        /// 엑셀출력
        /// </summary>
        /// <param name="obj"></param>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.INFO);
                // Starting from a fresh list means rows from an earlier export are never carried
                // into this one.
                dics = new List<Dictionary<string, string>>();

                // The three buttons map, in order, to OK (current page), Apply (all pages) and
                // Cancel (cancel). The branches below follow that order, so changing the button
                // list means changing the DialogReturnType checks as well.
                var result = DorleZo.DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" }, null, MessageBoxIconType.INFO);
                if (result == DialogReturnType.OK)
                {
                    // The current-page export runs inside the parent's progress overlay. The
                    // null-forgiving cast is dereferenced directly, so a parent that is not an
                    // IOverlay makes this call throw, and the catch at the end only logs it.
                    await ((ParentViewModel as DorleZo.IOverlay)!).RunActionInProgressAsync(async (progress) =>
                    {
                        // 1. 저장 경로 설정 창을 띄워 파일 경로 획득
                        var filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("환경설정_사업소관리_현재");
                        // A null or empty path ends the export before any rows are built or any
                        // file is written.
                        if (string.IsNullOrEmpty(filepath))
                        {
                            return;
                        }
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report(Res.common_Excel + ": " + Res.common_Begin);
                        // Only the rows already loaded into the list are exported here, which is
                        // the current page, not TotalItemsCount. Rows are converted in parallel,
                        // so their order in the sheet follows whichever worker appends first and
                        // may differ from the order on screen.
                        Parallel.ForEach(SystemConfigItemByDivisionListVM.Items.Select(c => c.Payload), row =>
                        {
                            var dic = new Dictionary<string, string>();
                            // FixSystemConfigColumnAdd fills the dictionary for this menu type
                            // from one row. The all-pages branch makes the same call, so both
                            // kinds of file are built the same way.
                            ExcelConvertManager.FixSystemConfigColumnAdd(MenuType.환경설정_사업소관리, dic, row);
                            // List.Add is not thread-safe, so each worker takes the lock on dics
                            // before appending its dictionary.
                            lock (dics)
                            {
                                dics.Add(dic);
                            }
                            return;
                        });
                        // The collected dictionaries are turned into a DataTable, which
                        // PagingExcelExport then writes to the chosen path.
                        var dt2 = ObvoTo.UtilExcel.ConvertToDataTable(dics);
                        ObvoTo.UtilExcel.PagingExcelExport(filepath, "환경설정_사업소관리", null, dt2);
                        progress?.Report(Res.common_Excel + ": " + Res.common_End);
                    });

                }
                else if (result == DialogReturnType.APPLY)
                {
                    // This is the branch for the Apply result.
                    await ((ParentViewModel as DorleZo.IOverlay)!).RunActionInProgressAsync(async (progress) =>
                    {
                        // This branch opens the save dialog inside the progress action, after
                        // reporting the start. The current-page branch opens it first. In both
                        // cases an empty path returns before any server query.
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report(Res.common_Begin ?? "");
                        var filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("환경설정_사업소관리_전체");
                        if (string.IsNullOrEmpty(filepath))
                        {
                            return;
                        }
                        // The page count is the server total divided by the page size of 500,
                        // rounded up. For example, 1234 items give ceil(2.468) = 3 pages, numbered
                        // 1 to 3 by Enumerable.Range. A total of 0 gives no pages, so the loop is
                        // skipped and an empty table is still saved.
                        var totalpage = (int)Math.Ceiling(SystemConfigItemByDivisionListVM!.TotalItemsCount / 500d);
                        var range = Enumerable.Range(1, totalpage);
                        foreach (var page in range)
                        {
                            // Each request asks for page number page with 500 rows and the current
                            // QueryParameterVM filters, so the export follows the same search as
                            // the list. AsAsync is true here, while QueryAsync sets it to false.
                            var query = new PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, page, 500, QueryParameterVM)
                            {
                                AsAsync = true
                            };
                            // The progress text reads, for example, "엑셀 출력자료 조회중 2/3" while the
                            // second of three pages is being fetched.
                            progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");
                            // Pages are fetched one after another, each one awaited, so the export
                            // never has two page requests in flight at once.
                            var queryResult = await MainVM.DataQueryConfigGetDivisionInfoList(query);
                            // A failed page stops the export with an alert, so no partial file is
                            // written.
                            if (queryResult.QueryResult.IsSuccess)
                            {
                                var pageItems = queryResult.ResultData.Items;
                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);
                                // An empty page adds no rows, and the loop moves on to the next
                                // page.
                                if (!pageItems.IsNullOrEmpty())
                                {
                                    Parallel.ForEach(pageItems, row =>
                                    {
                                        var dic = new Dictionary<string, string>();
                                        //SystemConfig
                                        ExcelConvertManager.FixSystemConfigColumnAdd(MenuType.환경설정_사업소관리, dic, row);
                                        lock (dics)
                                        {
                                            dics.Add(dic);
                                        }
                                        return;
                                    });
                                }
                            }
                            else
                            {
                                // The alert text joins the query's ErrorLog, the result code, the
                                // displayed error code and the reason on separate lines.
                                string errorLog = $"{queryResult.ErrorLog}\r\n- {queryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                // The alert is queued with BeginInvoke rather than shown inline.
                                // The return that follows ends the whole progress action, not just
                                // this page.
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {page}/{totalpage}\r\n{errorLog}"));
                                return;
                            }
                            // A 100 ms pause follows every page, including the last, so three
                            // pages add about 0.3 s of waiting.
                            await Task.Delay(100);
                        }

                        progress?.Report("엑셀파일로 저장중...");

                        await Task.Delay(10);
                        // The table is built asynchronously from all collected rows, and
                        // AllRowExcelExport writes it in one pass. The current-page branch uses
                        // PagingExcelExport instead.
                        await ObvoTo.UtilExcel.AllRowExcelExport(await ObvoTo.UtilExcel.ConvertToDataTableAsync(dics), filepath, "환경설정_사업소관리");

                    });
                }
            }
            catch (Exception e)
            {
                // Any exception that reaches this point is logged and not rethrown. An async void
                // command handler has no caller that could receive it.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #region 조회

        /// <summary>
        /// 조회
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanQuery(object obj)
        {
            return true;
        }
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
                LogUtil.AddLog($"조회: obj={obj}", LogType.INFO);
                // QueryAsync sends the current QueryParameterVM, which already holds the search
                // text, type and inactive flag pushed in by the property setters.
                await QueryAsync(QueryParameterVM!);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 전체 조회
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanQueryAll(object obj)
        {
            return true;
        }
        /// <summary>
        /// 전체 조회
        /// </summary>
        /// <param name="obj"></param>
        private async void OnQueryAll(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                {
                    return;
                }
                LogUtil.AddLog($"전체 조회: obj={obj}", LogType.INFO);
                // Resetting the search type to 사업소명 and clearing the text pushes both into
                // QueryParameterVM through their setters before the query runs. The list then
                // shows divisions without a text filter, and the include-inactive flag stays as it
                // was.
                DivisionSearchTypeSelected = DivisionSearchType.사업소명;
                SearchText = null;
                await QueryAsync(QueryParameterVM!);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion




        /// <summary>
        /// 계기사 관리현황 출력
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanManagementStatusExport(object obj)
        {
            return true;
        }

        /// <summary>
        /// 계기사 관리현황 출력
        /// </summary>
        /// <param name="obj"></param>
        private async void OnManagementStatusExport(object obj)
        {
            try
            {
                if (!CanManagementStatusExport(obj))
                {
                    return;
                }
                LogUtil.AddLog($"관리현황 출력: obj={obj}", LogType.INFO);

                // Unlike the Excel export, this runs in this view model's own progress overlay,
                // not the parent's.
                await RunActionInProgressAsync(async (progress) =>
                {
                    // 1. 저장 경로 설정 창을 띄워 파일 경로 획득
                    var filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("관리현황 출력");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    // 2. 계기사, 검침구역, 리/동 데이터 준비
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                    // 첫 번째 사업소 선택
                    var selectedDivision = SystemConfigItemByDivisionListVM.Items.First()?.Payload;

                    // query 파라미터 생성
                    var queryParam = new SystemConfigQueryParameterDtoViewModel(null)
                    {
                        DivisionId = selectedDivision.DivisionId
                    };

                    // 서버 상세 조회 후 계기사, 검침구역, 리/동 정보 가져오기
                    var rst = await MainVM.DataQueryConfigGetDivisionInfo(queryParam);

                    if (rst.QueryResult.IsSuccess)
                    {
                        var divisionDetail = rst.ResultData;
                        // Each of the four lists becomes pairs of a name and DivisionName:
                        // MeterManName, BlockName, and LocGovName for both the admin and the legal
                        // district lists. These are KeyValuePair lists, not dictionaries, so
                        // repeated names are kept.
                        if (divisionDetail is not null)
                        {
                            // 계기사 목록 가져오기
                            var meterManData = divisionDetail.MeterManList
                                .Select(c => new KeyValuePair<string, string>(c.MeterManName, c.DivisionName))
                                .ToList();

                            // 검침구역 목록 가져오기
                            var readAreaData = divisionDetail.BlockList
                                .Select(c => new KeyValuePair<string, string>(c.BlockName, c.DivisionName))
                                .ToList();

                            // 리/동 목록 가져오기 (행정정보)
                            var districtDataByAdmin = divisionDetail.DistrictByAdminList
                                .Select(c => new KeyValuePair<string, string>(c.LocGovName, c.DivisionName))
                                .ToList();

                            // 리/동 목록 가져오기 (법정정보)
                            var districtDataByLegal = divisionDetail.DistrictByLegalList
                                .Select(c => new KeyValuePair<string, string>(c.LocGovName, c.DivisionName))
                                .ToList();

                            // All four pair lists go into one workbook under the sheet name
                            // "관리현황". This call is the only write in the method, so a failed query
                            // or an empty detail produces a toast instead.
                            ObvoTo.UtilExcel.DivisionManagementStatusExcelExport(
                                filepath, "관리현황", meterManData, readAreaData, districtDataByAdmin, districtDataByLegal);
                        }
                        else
                        {
                            ((ParentViewModel as DorleZo.IOverlay)!).ToastAsync("관리현황 정보를 가져오지 못했습니다.");
                        }
                    }
                    else
                    {
                        ((ParentViewModel as DorleZo.IOverlay)!).ToastAsync("관리현황 정보를 가져오지 못했습니다.");
                    }

                    // The end message is reported on every path that got past the save dialog,
                    // including the two failure toasts.
                    progress?.Report(Res.common_Excel + ": " + Res.common_End);
                });
                }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 등록
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRegisterConfig(object obj)
        {
            return true;
        }
        /// <summary>
        /// 등록
        /// </summary>
        /// <param name="obj"></param>
        private async void OnRegisterConfig(object obj)
        {
            try
            {
                if (!CanRegisterConfig(obj))
                {
                    return;
                }
                LogUtil.AddLog($"등록: obj={obj}", LogType.INFO);

                // A new division starts from the user's DivisionID, taken from the UserInfo
                // captured at construction.
                var qparam = new SystemConfigQueryParameterDtoViewModel(this) { 
                    DivisionId = UserInfo.DivisionID
                };

                var vm = new SystemConfigManagementDivisionRegisterViewModel(this)
                {
                    OkContents = Res.common_Save,
                };
                // RequestMenu opens the 등록수정 menu with the register view model and the tuple
                // (qparam, NEW). The edit mode in the tuple is what tells register (NEW), modify
                // (MODIFY) and view (VIEW) apart, since all three use this menu type. vm.IsOk is
                // read after the awaited call returns.
                await Overlay.RequestMenu(MenuType.환경설정_사업소관리_등록수정, vm, true, null, MenuType.NONE, (qparam, LanvoRix.EditModeType.NEW), nameof(OnRegisterConfig));
                if (vm is not null)
                {
                    if (vm.IsOk)
                    {
                        // 등록에서는 추가 후에 전체 갯수가 달라지기에 첫 페이지부터 재조회 하도록 함.
                        if (ParentViewModel is not null) {
                            // A dirty parent makes the next LoadAsync that receives a query
                            // parameter refresh common data through MainVM.RefreshCommonData
                            // before it queries. SendUpdateNoti is set alongside it.
                            ParentViewModel.IsDirty = true;
                            ParentViewModel.SendUpdateNoti = true;
                        }
                    }
                    else
                    {
                        // When the dialog does not end with IsOk, only the false value is logged
                        // and nothing is marked dirty.
                        LogUtil.AddLog($"{vm.IsOk}", LogType.INFO, callerInfoInNewLine: true);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// 수정
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanModifyConfig(object obj)
        {
            // Enabled only for a non-empty IEnumerable of DivisionInfoDtoViewModel, such as the
            // checked rows. A single row object or null disables the command.
            if ((obj is IEnumerable<DivisionInfoDtoViewModel> checkedItems) && (!checkedItems.IsNullOrEmpty()))
            { //when calling this command from checked itemViewModel
                return true;
            }
            return false;
        }
        /// <summary>
        /// 수정
        /// </summary>
        /// <param name="obj"></param>
        private async void OnModifyConfig(object obj)
        {
            try
            {
                if (!CanModifyConfig(obj))
                {
                    return;
                }
                LogUtil.AddLog($"수정: obj={obj}", LogType.INFO);
                if ((obj is IEnumerable<DivisionInfoDtoViewModel> checkedItems))
                { //when calling this command from checked itemViewModel
                    if (checkedItems.IsNullOrEmpty())
                    {
                        (ParentViewModel as DorleZo.IOverlay)?.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    // Exactly one checked row is required. With two or more checked, for example
                    // three, the user gets the single-item toast and no dialog opens.
                    if (checkedItems.Count() > 1)
                    {
                        (ParentViewModel as DorleZo.IOverlay)?.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }
                    var item = checkedItems.First();
                    // Only the DivisionId of the checked row is passed on, paired with edit mode
                    // MODIFY in the tuple below.
                    var qparam = new SystemConfigQueryParameterDtoViewModel(this)
                    {
                        DivisionId = item.DivisionId
                    };
                    // Set an object Parameter.
                    var vm = new SystemConfigManagementDivisionRegisterViewModel(this)
                    {
                        OkContents = Res.common_Save,
                    };
                    await Overlay.RequestMenu(MenuType.환경설정_사업소관리_등록수정, vm, true, null, MenuType.NONE, (qparam, LanvoRix.EditModeType.MODIFY), nameof(OnModifyConfig));
                    if (vm is not null)
                    {
                        if (vm.IsOk)
                        {
                            if (ParentViewModel is not null)
                            {
                                // This is the same dirty marking as after register, so common data
                                // is refreshed on the next LoadAsync that receives a query
                                // parameter.
                                ParentViewModel.IsDirty = true;
                                ParentViewModel.SendUpdateNoti = true;
                            }
                        }
                        else
                        {
                            LogUtil.AddLog($"{vm.IsOk}", LogType.INFO, callerInfoInNewLine: true);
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
        /// 보기
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanShowConfig(object obj)
        {
            // Unlike modify and deactivate, view takes one row object directly, not a collection
            // of checked rows.
            if (obj is DivisionInfoDtoViewModel item)
            { //when calling this command from checked itemViewModel
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 보기
        /// </summary>
        /// <param name="obj"></param>
        private async void OnShowConfig(object obj)
        {
            try {             if (!CanShowConfig(obj)) { return;              }
                LogUtil.AddLog($"보기: obj={obj}", LogType.INFO);
                if ((obj is DivisionInfoDtoViewModel item))
                {
                    // View mode passes no view model and false where register and modify pass
                    // true. It reads no result afterwards, so nothing is marked dirty.
                    var qparam = new SystemConfigQueryParameterDtoViewModel(this)
                    {
                        DivisionId = item.DivisionId
                    };
                    // Set an object Parameter.
                    await Overlay.RequestMenu(MenuType.환경설정_사업소관리_등록수정, null, false, null, MenuType.NONE, (qparam, LanvoRix.EditModeType.VIEW), nameof(OnShowConfig));
                }
            } catch (Exception e) { LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR); }
        }
        /// <summary>
        /// 비활성화
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanSetInActiveStatus(object obj)
        {
            // Uses the same gate as modify: a non-empty collection of divisions. Rows that are
            // already inactive are accepted here and filtered out only inside OnSetInActiveStatus.
            if ((obj is IEnumerable<DivisionInfoDtoViewModel> checkedItems) 
                && !checkedItems.IsNullOrEmpty())
            { //when calling this command from checked itemViewModel
                return true;
            } else
            {
                return false;
            }
        }
        /// <summary>
        /// 비활성화
        /// </summary>
        /// <param name="obj"></param>
        private async void OnSetInActiveStatus(object obj)
        {
            try
            {
                if (!CanSetInActiveStatus(obj))
                {
                    return;
                }
                LogUtil.AddLog($"비활성: obj={obj}", LogType.INFO);
                if (obj is IEnumerable<DivisionInfoDtoViewModel> checkedItems)
                {
                    //when calling this command from checked itemViewModel
                    if (checkedItems.IsNullOrEmpty())
                    {
                        (ParentViewModel as DorleZo.IOverlay)?.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    // 이미 비활성인것들은 제외함.
                    var useList = checkedItems.Where((i) => i.IsUse);
                    if (useList.IsNullOrEmpty())
                    {
                        (ParentViewModel as DorleZo.IOverlay)?.ToastAsync("모두 비활성 상태입니다!");
                        return;
                    }
                    var message = $"선택 {useList.Count()}건을 ‘비활성’처리 하시겠습니까? \r\n(비활성 복구는 ‘수정’ 화면에서 가능합니다)";
                    // ConfirmSave returns a nullable result. Only a value equal to YES goes on, so
                    // null or any other button leaves without calling the server.
                    var result = DorleZo.DialogManager.ConfirmSave(Overlay, message, null, false, false, MessageBoxIconType.WARN);
                    Console.WriteLine($"확인메시지 결과={result}");
                    if (result.HasValue && result.Value == LanvoRix.DialogReturnType.YES) //비활성화 확인창 결과가 yes
                    {
                        // errorLog is written inside the progress action and read after it
                        // returns, so the final alert appears outside the progress overlay.
                        string? errorLog = null;
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                            progress?.Report(Res.common_Begin ?? "");
                            var selectedIds = useList.Select(i => i.DivisionId).ToList();
                            progress?.Report("비활성");
                            // One request deactivates all selected ids, and its result splits them
                            // into SuccessList and FailList.
                            var rst = await MainVM.DataQueryConfigSetDivisionInfoActivation(selectedIds, isActivate: false);

                            var qResult = rst.QueryResult;
                            if (qResult.IsSuccess)
                            {
                                var successList = rst.ResultData.SuccessList;
                                var failList = rst.ResultData.FailList;

                                // A successful call can still hold failed ids in FailList. They
                                // are counted in the log and alerted after the action.
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.INFO);
                                if (failList.Any())
                                {
                                    // For example, if the server reports 4 successes and 1
                                    // failure, the text reads "일부 항목 처리 실패" followed by "성공: 4 /
                                    // 실패: 1".
                                    errorLog = $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                                }
                                // Reload
                                MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.환경설정_사업소관리 }));
                                // The reload message sent just above targets MenuType.환경설정_사업소관리.
                                // This instance's own registration in InitMessaging answers it
                                // with ReLoadAsync, so the list reloads after a successful call
                                // even when some ids failed.
                                if (ParentViewModel is not null)
                                {
                                    ParentViewModel.IsDirty = true;
                                    ParentViewModel.SendUpdateNoti = true;
                                }
                            }
                            else
                            {
                                // On a failed call, the error text starts from rst.ErrorLog. When
                                // that is blank, the text becomes the result code, the displayed
                                // error code and the reason on separate lines.
                                errorLog = rst.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {qResult.ResultCode}({Res.common_ErrorCode}: {qResult.ResultErrorCodeDisplay})\r\n- {qResult.Reason}";
                                }
                                else
                                {
                                    errorLog = errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {qResult.ResultCode}({Res.common_ErrorCode}: {qResult.ResultErrorCodeDisplay})\r\n- {qResult.Reason}";
                                }
                            }
                            progress?.Report(Res.common_End ?? "");
                        }, Res.common_OnQuery, true, false, false);

                        // Any text left in errorLog, from a partial failure or a failed call, is
                        // logged and shown as one alert. A full success leaves it null, and
                        // nothing is shown.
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

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // Clears this view model's own dirty flag and messages. The parent's flag is handled
            // separately below.
            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;

            // These resets go through the setters, which push into QueryParameterVM only when the
            // value actually changes. The copies from loadParam below write straight to
            // QueryParameterVM and do not flow back into DivisionSearchTypeSelected or SearchText.
            DivisionSearchTypeSelected = DivisionSearchTypeList.FirstOrDefault();
            SearchText = null;
            if (loadParam is SystemConfigQueryParameterDtoViewModel queryParam)
            {
                // When a register, modify or deactivate has marked the parent dirty, common data
                // is refreshed from MainVM inside a progress action titled "기초 정보 갱신". The parent
                // flag is then cleared, so the next load skips this step.
                if (ParentViewModel is not null && ParentViewModel.IsDirty)
                {
                    await (ParentViewModel as DorleZo.IOverlay ?? Overlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        await MainVM.RefreshCommonData(MainVM.QueryDivisionId, MainVM.AppConfig?.UserInfo, MainVM.CustomerInfoVM);
                    }, "기초 정보 갱신");
                    ParentViewModel.IsDirty = false;
                }
                // Copies SearchInt, SearchText, the search type and DivisionId from the caller's
                // parameter onto this view model's own QueryParameterVM. The caller's object
                // itself is not used for the query.
                QueryParameterVM.SearchInt = queryParam.SearchInt;
                QueryParameterVM.SearchText = queryParam.SearchText;
                QueryParameterVM.DivisionSearchType = queryParam.DivisionSearchType;
                QueryParameterVM.DivisionId = queryParam.DivisionId;
                // The dates are copied only when the caller's filter has an
                // ExtraInfoDeliveryQueryFilterItem. They go into this panel's
                // CurrentQueryFilterItem and leave its other filter settings untouched.
                if (queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem is not null)
                {
                    var fItem = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    fItem.StartDate = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartDate;
                    fItem.EndDate = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.EndDate;
                }
            }
            else
            {
                // A loadParam of another type, including null, is recorded in LogStr and joined to
                // any earlier text with a dashed separator line. For example, existing text "A"
                // becomes "A", a newline, the dashes, a newline, then the mismatch text.
                var mismatchLog = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = mismatchLog ?? "";
                }
                else
                {
                    LogStr = LogStr + "\r\n---------------\r\n" + mismatchLog;
                }
            }
            // LogStr is logged and toasted here but not cleared. QueryAsync below therefore finds
            // it non-empty, alerts it once more, and clears it in its finally block.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog($"{LogStr}", LogType.ERROR);
                (ParentViewModel as DorleZo.IOverlay)?.ToastAsync(LogStr);
            }
            // The query runs on every load, whether loadParam matched or not, using
            // QueryParameterVM as it stands.
            await QueryAsync(QueryParameterVM);
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Forwards the LoadParam property rather than the loadParam argument. A reload started
            // by the message handler, which passes no argument, therefore goes to the base with
            // the LoadParam property.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // The messaging service is taken from the MessagingManager singleton before anything
            // is registered. Dispose(bool) later unregisters both message types from it.
            MessagingService = MessagingManager.Instance;
            // Common Message : DataReloadRequestMessageWithTarget'
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.INFO);
                // Only reload messages whose TargetList includes MenuType.환경설정_사업소관리 start
                // ReLoadAsync. That includes the message OnSetInActiveStatus sends.
                if (message is not null && message.TargetList.Contains(MenuType.환경설정_사업소관리))
                {
                    await ReLoadAsync();
                }
            });
            // The multi-selection message for SuyonggaTotalInfoDtoViewModel is received and logged
            // but otherwise ignored.
            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.INFO);
            });

        }

        public override void Destroyed()
        {
            // Dispose runs before the base Destroyed, so the event handlers and message
            // registrations are gone before the base teardown starts.
            Dispose();
            base.Destroyed();

        }


        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Handlers are removed only on an explicit dispose. The event names here must
                // match the AddHandler calls in the constructor one for one.
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SystemConfigItemByDivisionListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>, EventArgs>.RemoveHandler(SystemConfigItemByDivisionListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SystemConfigItemByDivisionListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SystemConfigItemByDivisionListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SystemConfigItemByDivisionListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SystemConfigItemByDivisionListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SystemConfigItemByDivisionListVM, "CellDoubleClick", CellDoubleClick);
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }
            // The base dispose runs in every case, whatever the branches above did.
            base.Dispose(disposing);
        }
        /// <summary>
        /// 종료 요청시 Dispose 이후에 종료 호출해야함!<br/>
        /// ViewModelBase의 OnCloseRequested 에서 Dispose 시키니 
        /// 자식 VM의 OnCloseRequested는 순서 체크할 것
        /// </summary>
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // loadParam only has to be a SystemConfigQueryParameterDtoViewModel. Its contents
                // are not read, because the request is built from QueryParameterVM.
                if (loadParam is SystemConfigQueryParameterDtoViewModel param)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report(Res.common_Begin ?? "");

                        // Every query starts from page 1 with 100 rows (InitPage) and AsAsync
                        // false. That is smaller than the 500-row pages the all-pages export
                        // requests.
                        var pageQueryParam2 = new PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false
                        };
                        LastPageQueryParam = pageQueryParam2;
                        // PageQueryCommand.Execute runs on a thread-pool thread through Task.Run,
                        // and the await waits only until Execute returns. The list reports the
                        // outcome through RunCompleted and ItemsLoaded.
                        await Task.Run(() =>
                        {
                            SystemConfigItemByDivisionListVM!.PageQueryCommand.Execute(LastPageQueryParam);
                        });


                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);
                }
                else
                {
                    var mismatchLog = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = mismatchLog ?? "";
                    }
                    else
                    {
                        LogStr = LogStr + "\r\n---------------\r\n" + mismatchLog;
                    }
                }
                // Text in LogStr, from a type mismatch here or left over from LoadAsync, turns off
                // IsBusy and is shown as an alert.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog($"{LogStr}", LogType.ERROR);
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
                // The finally block clears LogStr and IsBusy on every path. Text in LogStr is
                // therefore shown by at most one query, and the view is not left busy after a
                // failure.
                LogStr = "";
                IsBusy = false;
            }
        }




        #region "이벤트 핸들러"
        /// <summary>
        /// RunCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
            var qResult = e.RunResult;
            // Only a failed run shows anything: its Reason is alerted through BeginInvoke. The
            // page query may run inside Task.Run from QueryAsync, so this handler can run on a
            // pool thread, as the logged thread id shows.
            if (!qResult.IsSuccess)
            {
                string? errorLog = null;
                errorLog = qResult.Reason;
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errorLog);
                });
            }
        }
        /// <summary>
        /// 사업소 컬렉션이 로딩되면 전체 갯수를 출력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SystemConfigItemByDivisionListVM!.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
            if (SystemConfigItemByDivisionListVM is not null)
            {
                // totalCount is the number of items now loaded in the list, which is the current
                // page, not TotalItemsCount. A 100-row page shows "신규 데이터 로드: 100항목 / ", followed
                // by "AttachedData" only when AttachedData is set.
                var totalCount = SystemConfigItemByDivisionListVM!.Items!.Count();
                if (SystemConfigItemByDivisionListVM.PageQueryDelegateParameter is not null)
                {
                    var result = SystemConfigItemByDivisionListVM.PageQueryDelegateParameter;
                    LastPageQueryParam = result;
                }

                SystemConfigItemByDivisionListVM.PaginationInfo = $"신규 데이터 로드: {totalCount}항목 / {(SystemConfigItemByDivisionListVM.AttachedData is not null ? "AttachedData" : null)} ";
            }
        }
        /// <summary>
        /// 아이템 컬렉션 변경시
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only logs the counts and the action; nothing else in this class depends on this
            // event.
            var itemCollectionView = SystemConfigItemByDivisionListVM.ItemCollectionView;
            if (itemCollectionView is not null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {itemCollectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
            }
        }
        /// <summary>
        /// DataGrid의 아이템 선택 변경 이벤트핸들러
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SystemConfigItemByDivisionListVM!.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
            // Only the first item of the event is used, even when several rows change selection.
            // Its name and id become the status text, for example "East Branch/12". An empty event
            // leaves both the status text and the selection unchanged.
            var item = e.Items.FirstOrDefault();
            if (item is not null)
            {
                SystemConfigItemByDivisionListVM.PaginationInfo = $"{item.Payload.DivisionName}/{item.Payload.DivisionId}";
                SelectedSystemConfigItemByDivision = item.Payload;
            }
        }
        /// <summary>
        /// 아이템 체크 변경시
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
            // The status text lists every checked division name, not just those in this event,
            // through AggregatedPrint with printAll false.
            SystemConfigItemByDivisionListVM.PaginationInfo = SystemConfigItemByDivisionListVM.CheckedItems.Select(i => i.Payload.DivisionName).AggregatedPrint(printAll: false);
        }
        /// <summary>
        /// DataGrid의 선택된 셀의 변경 이벤트핸들러
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SystemConfigItemByDivisionListVM.SelectionMode} / {SystemConfigItemByDivisionListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

            // These defaults apply when CurrentCell is not valid: index -1, not frozen, no name
            // and no row.
            var selectedColumnIndex = -1;
            var isFrozenColumn = false;
            string selectedColumnName = null;
            SelectableItemViewModel<DivisionInfoDtoViewModel> selectedRowInfo = null;
                    // The handler reads the list's current cell, not e.Cells from the event.
                    var dataCell = SystemConfigItemByDivisionListVM.CurrentCell;
            if (dataCell.IsValid)
            {
                var column = dataCell.Column;
                selectedRowInfo = dataCell.Item as SelectableItemViewModel<DivisionInfoDtoViewModel>;
                isFrozenColumn = column.IsFrozen;
                selectedColumnIndex = column.DisplayIndex;
                // A column without a header, such as a template column, is logged as
                // "TemplateCol".
                selectedColumnName = column.Header?.ToString() ?? "TemplateCol";
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={selectedColumnIndex} / displanName={selectedColumnName} / isFrozen={isFrozenColumn}", LogType.INFO);
            }

            // The selected division follows the current cell only in cell selection mode, and it
            // becomes null when the current cell is not valid. In row mode, ItemSelectionChanged
            // sets it instead.
            if (SystemConfigItemByDivisionListVM!.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedSystemConfigItemByDivision = selectedRowInfo?.Payload; 
            }
        }
        /// <summary>
        /// 더블클릭 이벤트 핸들러
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void CellDoubleClick(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, DivisionInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SystemConfigItemByDivisionListVM.SelectionMode} / {SystemConfigItemByDivisionListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

            // The row item and the first cell are only logged. A double-click opens nothing here.
            var rowInfo = e.RowItem;
            // 행 선택의 경우 그 행은 한번 클릭하여 활성화시켜 놓아야 함. - 그래서 아래에서는 e.Cells은 선택된 선택이 아님
            var selectedCellInfo = e.Cells.FirstOrDefault();
            if (selectedCellInfo.IsValid)
            {
                var column = selectedCellInfo.Column;
                var isFrozenColumn = column.IsFrozen;
                var displayIndex = column.DisplayIndex;                
                var headerName = column.Header ?? "TemplateCol";
                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={headerName} / isFrozen={isFrozenColumn}", LogType.INFO);
            }

            if (rowInfo is not null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  DivisionName={rowInfo?.DivisionName}", LogType.INFO);
            }

        }
        #endregion
    }
}
