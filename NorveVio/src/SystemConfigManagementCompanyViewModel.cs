/*
 * Backs a company-management settings screen with a paged company grid (an ItemsControlViewModel
 * over CompanyInfoDtoViewModel rows) and one query parameter object that every search property
 * writes into. QueryAsync builds a page-1, 100-row request around QueryParameterVM and has the
 * grid run it through MainVM.DataQueryConfigGetCompanyInfoList. The Excel export calls that same
 * method directly, 500 rows per page. Register, modify and view open one edit menu in NEW, MODIFY
 * or VIEW mode, and deactivation makes a batch activation call and then broadcasts a reload
 * request that this view model also handles. Grid events reach weak handlers added in the
 * constructor and removed in Dispose, and those handlers keep the selected company,
 * LastPageQueryParam and the grid's PaginationInfo text up to date.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// Overlay, ParentViewModel, IsBusy, LogStr, MessagingService, BeginInvoke, IsDirty and
    /// RunActionInProgressAsync are used here without being declared, so they come from the base
    /// class chain along with the load and dispose lifecycle this class overrides.
    /// </summary>
    public class SystemConfigManagementCompanyViewModel : DialogViewModel
    {
        #region 속성

        /// <summary>
        /// Starts at 업체명, so the constructor's later assignment of the same value is not a change
        /// and runs none of the setter's side effects.
        /// </summary>
        private CompanySearchType _companySearchTypeSelected = CompanySearchType.업체명;
        /// <summary>
        /// Starts at ALL, which DeviceTypeList excludes. The constructor then replaces it with the
        /// first listed type.
        /// </summary>
        private DeviceType _deviceTypeSelected = DeviceType.ALL;
        #endregion

        /// <summary>
        /// parentViewModel goes to the base and also becomes the parent of the grid view model. The
        /// order matters: QueryParameterVM is created after the device and search-type selections
        /// are assigned, so those first assignments push nothing into it.
        /// </summary>
        public SystemConfigManagementCompanyViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = @"환경설정-업체관리 VM";

            MainVM = ViewModelMain.Instance;
            // The UserInfo reference is read once here and is not re-read from AppConfig later.
            UserInfo = MainVM.AppConfig.UserInfo;

            // Keeps every DeviceType except ALL, NONE and 미지정. The Where is lazy, so the filter
            // runs again each time the list is enumerated.
            DeviceTypeList = Enum.GetValues<DeviceType>().Where(i => (int)i != (int)DeviceType.ALL && (int)i != (int)DeviceType.NONE && i != DeviceType.미지정);

            // Takes the first remaining enum value, or default(DeviceType) if the filter left
            // none.
            DeviceTypeSelected = DeviceTypeList.FirstOrDefault();
            // Only 업체명 and 장비타입 are offered. The CompanySearchTypeSelected setter treats 장비타입
            // specially and handles every other value the same way.
            CompanySearchTypeList = new List<CompanySearchType>() {  CompanySearchType.업체명, CompanySearchType.장비타입 };
            CompanySearchTypeSelected = CompanySearchType.업체명;
            // The parameter object receives this view model's Query and Excel export commands.
            // Reading those properties here creates both RelayCommands through ??=.
            QueryParameterVM = new SystemConfigQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand
            };
            QueryParameterVM.QueryFilterVM.IsQueryButtonDefault = false;

            if (SystemConfigItemByCompanyListVM == null)
            {
                // The grid loads each page by calling PageQueryDelegate with a pagination
                // parameter. Each row's display name is its company name and its category is the
                // company ID as a string, and FrozenColumnCount is 3.
                SystemConfigItemByCompanyListVM = new ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>
                   (
                       parentViewModel
                   )
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.CompanyName,
                    GetItemCategoryDelegate = (item) => $"{item.CompanyId}",
                    IsPaginationEnabled = true,
                    IsPaginationActionEnabled = true,
                    FrozenColumnCount = 3,
                    PageQueryDelegate = MainVM.DataQueryConfigGetCompanyInfoList,
                };
                // A row predicate that reads the grid's own SearchKeyword. A row passes when the
                // keyword is blank or whitespace, or when the lower-cased company name contains
                // the lower-cased keyword. Example: keyword "ABC" matches "abc trade" but not
                // "AB-C". Objects that are not CompanyInfoDtoViewModel always pass.
                SystemConfigItemByCompanyListVM.Filter = obj =>
                {
                    if (obj is CompanyInfoDtoViewModel item)
                    {
                        var comName = item;
                        var keyword = SystemConfigItemByCompanyListVM.SearchKeyword;

                        if (string.IsNullOrWhiteSpace(keyword))
                            return true;

                        keyword = keyword.ToLower();

                        return comName.CompanyName.ToLower().Contains(keyword);

                    }
                    return true;
                };

                // InitiaizeVM runs before LoadAsync. LoadAsync is discarded, not awaited, so the
                // constructor can return while it is still running, and an exception from it is
                // not seen here.
                SystemConfigItemByCompanyListVM.InitiaizeVM();
                _ = SystemConfigItemByCompanyListVM.LoadAsync();
                
                // Handlers are attached through WeakEventManager, so the grid's events do not by
                // themselves keep this view model alive. Dispose removes the same seven handlers,
                // so any subscription added here needs a matching RemoveHandler there.
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, EventArgs>.AddHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.AddHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.ItemCollectionChanged), ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.ItemCheckedChanged), ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.CellDoubleClick), CellDoubleClick);
                // Takes the payload of whatever row the grid already has selected, or null when
                // nothing is selected.
                SelectedSystemConfigItemByCompany = SystemConfigItemByCompanyListVM.SelectedItem?.Payload;
            }
        }

        #region 프로퍼티
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        private SystemConfigQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// The shared search state. Every search property setter below writes into it, QueryAsync
        /// and the Excel export read it, and LoadAsync overwrites its fields from an incoming
        /// parameter.
        /// </summary>
        public SystemConfigQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        private IEnumerable<CompanySearchType> _companySearchTypeList;
        public IEnumerable<CompanySearchType> CompanySearchTypeList
        {
            get => _companySearchTypeList;
            set => SetProperty(ref _companySearchTypeList, value);
        }
        /// <summary>
        /// On an actual change the setter clears SearchText, whose own setter also blanks
        /// QueryParameterVM.SearchText. It then sets SearchInt to (int)DeviceTypeSelected for 장비타입
        /// and to 0 for any other type. Example: switching to 장비타입 leaves SearchText null and
        /// SearchInt equal to the current device type's integer value.
        /// </summary>
        public CompanySearchType CompanySearchTypeSelected
        {
            get => _companySearchTypeSelected;
            set
            {
                if (SetProperty(ref _companySearchTypeSelected, value))
                {
                    int searchInt = 0;

                    SearchText = null;

                    switch (_companySearchTypeSelected)
                    {
                        case CompanySearchType.장비타입:
                            searchInt = (int)DeviceTypeSelected;
                            break;
                        default:
                            break;
                    }

                    if (QueryParameterVM != null)
                    {
                        QueryParameterVM.CompanySearchType = _companySearchTypeSelected;
                        // SearchText is null at this point, so this repeats the clearing already
                        // done through the SearchText setter.
                        QueryParameterVM.SearchText = SearchText;
                        QueryParameterVM.SearchInt = searchInt;
                    }
                }
            }
        }

        private IEnumerable<DeviceType> _deviceTypeList;
        public IEnumerable<DeviceType> DeviceTypeList
        {
            get => _deviceTypeList;
            set => SetProperty(ref _deviceTypeList, value);
        }

        /// <summary>
        /// Writes the new type to QueryParameterVM.DeviceType and its integer value to SearchInt
        /// whatever the search type is, so picking a device while 업체명 is selected still changes
        /// SearchInt.
        /// </summary>
        public DeviceType DeviceTypeSelected
        {
            get => _deviceTypeSelected;
            set
            {
                if (SetProperty(ref _deviceTypeSelected, value))
                {
                    if (QueryParameterVM != null)
                    {
                        QueryParameterVM.DeviceType = _deviceTypeSelected;
                        QueryParameterVM.SearchInt = (int)_deviceTypeSelected;

                    }
                }
            }
        }

        private string _searchText;
        /// <summary>
        /// Forwards each changed value to QueryParameterVM.SearchText. An unchanged value forwards
        /// nothing.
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

        private bool _isContainInActive;
        /// <summary>
        /// Only forwarded to QueryParameterVM; nothing in this class reads it back.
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

        private ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel> _systemConfigItemByCompanyListVM;
        public ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel> SystemConfigItemByCompanyListVM
        {
            get => _systemConfigItemByCompanyListVM;
            set => SetProperty(ref _systemConfigItemByCompanyListVM, value);
        }
        private CompanyInfoDtoViewModel _selectedSystemConfigItemByCompany;
        /// <summary>
        /// Set by the constructor, by ItemSelectionChanged and, when the grid selects by cell, by
        /// SelectedCellCollectionChanged.
        /// </summary>
        public CompanyInfoDtoViewModel SelectedSystemConfigItemByCompany
        {
            get => _selectedSystemConfigItemByCompany;
            set => SetProperty(ref _selectedSystemConfigItemByCompany, value);
        }

        private PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> _lastPageQueryParam;
        /// <summary>
        /// Holds the most recent pagination request. QueryAsync sets it to a page-1 request before
        /// running the grid query, and ItemsLoaded replaces it with the parameter the grid actually
        /// used.
        /// </summary>
        public PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }

        /// <summary>
        /// Rows gathered by OnExcelExport, one dictionary per company filled by
        /// ExcelConvertManager. The list is replaced with an empty one at the start of each export
        /// and is also the lock object while parallel workers add to it.
        /// </summary>
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>(); // 엑셀전체
        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }

        #endregion

        #region 커맨드

        /// <summary>
        /// Each command is created on first read through ??= and reused afterwards. Its paired Can
        /// method serves as the CanExecute check.
        /// </summary>
        public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
        private RelayCommand<object> _queryCommand;

        public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
        private RelayCommand<object> _excelExportCommand;

        public ICommand QueryAllCommand => _queryAllCommand ??= new RelayCommand<object>(OnQueryAll, CanQueryAll);
        private RelayCommand<object> _queryAllCommand;

        public ICommand RegisterConfigCommand => _registerConfigCommand ??= new RelayCommand<object>(OnRegisterConfig, CanRegisterConfig);
        private RelayCommand<object> _registerConfigCommand;

        public ICommand ModifyConfigCommand => _modifyConfigCommand ??= new RelayCommand<object>(OnModifyConfig, CanModifyConfig);
        private RelayCommand<object> _modifyConfigCommand;

        public ICommand ShowConfigCommand => _showConfigCommand ??= new RelayCommand<object>(OnShowConfig, CanShowConfig);
        private RelayCommand<object> _showConfigCommand;

        public ICommand SetInActiveStatusCommand => _setInActiveStatusCommand ??= new RelayCommand<object>(OnSetInActiveStatus, CanSetInActiveStatus);
        private RelayCommand<object> _setInActiveStatusCommand;

        // 엑셀
        private bool CanExcelExport(object obj)
        {
            return true;
        }

        /// <summary>
        /// async void handler, so every failure is caught and logged here instead of reaching the
        /// caller. That includes the cast error thrown when ParentViewModel is not an IOverlay.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) return;

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                // A fresh list for each export, so rows from an earlier export do not carry over.
                // The setter also raises a change notification.
                dics = new List<Dictionary<string, string>>();

                // The dialog has three buttons: current page, all pages, cancel. OK means
                // the current page and Apply means all pages. The cancel choice and a
                // dismissed dialog match neither branch, so nothing is exported. result is read
                // through .Value, so a null result throws here and ends up in the catch block
                // below.
                DialogReturnType? result = DorleZo.DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" });

                #region 선택페이지
                // Exports only the rows the grid currently holds in Items, that is the loaded
                // page, without a new server query.
                if (result.Value == DialogReturnType.OK)
                {
                    // The progress action runs on the parent view model, cast to IOverlay, not on
                    // this one.
                    await ((IOverlay)ParentViewModel).RunActionInProgressAsync(async progress =>
                    {
                        // The save dialog opens inside the progress action. A null or empty path
                        // ends the export without writing anything.
                        string filepath = UtilExcel.OpenExcelSaveDialog("환경설정_업체관리_현재");

                        if (string.IsNullOrEmpty(filepath))
                        {
                            return;
                        }

                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Excel + @": " + Res.common_Begin);

                        // Each row is converted on a worker thread, and the lock is needed because
                        // List.Add is not thread-safe. Parallel.ForEach does not keep source
                        // order, so rows in the file can come out in a different order than in the
                        // grid.
                        Parallel.ForEach(SystemConfigItemByCompanyListVM.Items.Select(c => c.Payload), row =>
                        {
                            var dic = new Dictionary<string, string>();
                            ExcelConvertManager.FixSystemConfigColumnAdd(MenuType.환경설정_업체관리, dic, row);
                            lock (dics)
                            {
                                dics.Add(dic);
                            }
                        });

                        // The collected dictionaries become a DataTable, which PagingExcelExport
                        // writes to the chosen file under the name 환경설정_업체관리.
                        DataTable dt = UtilExcel.ConvertToDataTable(dics);
                        UtilExcel.PagingExcelExport(filepath, "환경설정_업체관리", null, dt, true, false);

                        progress?.Report(Res.common_Excel + @": " + Res.common_End);

                    }, "", true);
                }
                #endregion
                #region 전체페이지
                else if (result.Value == DialogReturnType.APPLY)
                {
                    await ((IOverlay)ParentViewModel).RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);


                        progress?.Report(Res.common_Begin ?? "");

                        string filepath = UtilExcel.OpenExcelSaveDialog("환경설정_업체관리_전체");

                        if (string.IsNullOrEmpty(filepath))
                        {
                            return;
                        }

                        // The page count comes from the grid's total count at 500 rows per page.
                        // Example: 1,234 items gives 1234/500 = 2.468, rounded up to 3 pages. 0
                        // items gives 0 pages, so the loop does not run and an empty table is
                        // exported.
                        int totalpage = (int)Math.Ceiling(SystemConfigItemByCompanyListVM.TotalItemsCount / (double)500);

                        var pages = Enumerable.Range(1, totalpage);

                        foreach (var ipage in pages)
                        {
                            // Every page request wraps the screen's own QueryParameterVM, so the
                            // export covers the current search, not every company.
                            PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> param = new PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, ipage, 500, QueryParameterVM)
                            {
                                AsAsync = true //중요(본문을 백그라운드에서 수행하고 쿼리는 UI핸들로 수행함
                            };

                            // The progress text names the page being fetched, for example 2/3.
                            progress?.Report($"엑셀 출력자료 조회중 {ipage}/{totalpage}");

                            // A page whose query fails stops the export with an alert, and no file
                            // is written.
                            var res = await MainVM.DataQueryConfigGetCompanyInfoList(param);

                            if (!res.QueryResult.IsSuccess)
                            {
                                string errLog = $"{res.ErrorLog}\r\n- {res.QueryResult.ResultCode}({Res.common_ErrorCode}: {res.QueryResult.ResultErrorCodeDisplay})\r\n- {res.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                BeginInvoke(() => DorleZo.DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {ipage}/{totalpage}\r\n{errLog}"));
                                return;
                            }
                            // Reached only on success. The page's items are appended to the shared
                            // dics under the same lock used by the current-page path.
                            if (res.QueryResult.IsSuccess)
                            {
                                var agentList = res.ResultData.Items;

                                LogUtil.AddLog(@"End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString(@"HH:mm:ss") + ")", LogType.ERROR);

                                if (!agentList.IsNullOrEmpty())
                                {
                                    Parallel.ForEach(agentList, row =>
                                    {

                                        var dic = new Dictionary<string, string>();
                                        ExcelConvertManager.FixSystemConfigColumnAdd(MenuType.환경설정_업체관리, dic, row);
                                        lock (dics)
                                        {
                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }

                            // Waits 100 ms after each page, so a 3-page export spends about 300 ms
                            // in these pauses.
                            await Task.Delay(100);
                        }

                        progress?.Report("엑셀파일로 저장중...");

                        await Task.Delay(10);

                        // Once all pages are collected, the rows are converted asynchronously into
                        // one DataTable and written to the chosen file in a single
                        // AllRowExcelExport call.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "환경설정_업체관리");

                    }, "", true);
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// Exports one page to its own file. It queries the page described by loadParam, converts
        /// the rows and writes them to a file named after the given path with the page index added.
        /// Progress shows on the parent's overlay.
        /// </summary>
        public async Task ExcelQueryAsync(string path, object loadParam, ColumnSelectorViewModel colvm = null, bool IsLast = false)
        {
            try
            {
                // Any other loadParam type returns at once, and the progress action never runs.
                var param = loadParam as PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>;

                if (param == null) return;

                await ((IOverlay)ParentViewModel).RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.ERROR);

                    progress?.Report(Res.common_Begin ?? "");
                    progress?.Report($"엑셀 {param.TargetPageIndex}페이지 출력");

                    LogUtil.AddLog("Start Excel Export 서버조회시작: " + DateTime.Now.ToString(@"HH:mm:ss") + ")", LogType.ERROR);

                    // The same page query the grid uses, with the caller's page index and page
                    // size.
                    var res = await MainVM.DataQueryConfigGetCompanyInfoList(param);

                    if (res.QueryResult.IsSuccess)
                    {
                        var agentList = res.ResultData.Items;

                        LogUtil.AddLog(@"End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString(@"HH:mm:ss") + ")", LogType.ERROR);

                        if (!agentList.IsNullOrEmpty())
                        {
                            // This local list shadows the dics property, so this method never
                            // touches the rows held for OnExcelExport.
                            List<Dictionary<string, string>> dics = new List<Dictionary<string, string>>();

                            Parallel.ForEach(agentList, row =>
                            {
                                var dic = new Dictionary<string, string>();
                                ExcelConvertManager.FixSystemConfigColumnAdd(MenuType.환경설정_업체관리, dic, row);
                                lock (dics)
                                {
                                    dics.Add(dic);
                                }
                            });

                            DataTable dt = UtilExcel.ConvertToDataTable(dics);

                            // Drops the last five characters, the length of ".xlsx". Example:
                            // C:\out\업체.xlsx becomes C:\out\업체, and page 3 is written to
                            // C:\out\업체_3.xlsx, with C:\out\업체_1.xlsx passed alongside IsLast. A
                            // path shorter than five characters throws, and the catch logs it.
                            var P = path.Substring(0, path.Length - 5);

                            LogUtil.AddLog(@"End Excel Export 가공종료/엑셀출력시작: " + DateTime.Now.ToString(@"HH:mm:ss") + ")", LogType.ERROR);

                            UtilExcel.PagingExcelExport($"{P}_{param.TargetPageIndex}.xlsx", "업체관리", null, dt, false, false, IsLast, P + "_1.xlsx");

                            LogUtil.AddLog(@"End Excel Export 엑셀출력종료: " + DateTime.Now.ToString(@"HH:mm:ss") + ")", LogType.ERROR);
                        }
                        else
                        {
                            // An empty page writes no file and only logs a zero row count.
                            LogUtil.AddLog(@"Excel Export 서버조회종료 RowCount = 0 ; " + DateTime.Now.ToString(@"HH:mm:ss") + ")", LogType.ERROR);
                        }
                    }
                }, "");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                // The catch and the finally both clear IsBusy, and the finally also clears LogStr,
                // so both are reset whatever the outcome.
                IsBusy = false;
            }
        }

        private bool CanQuery(object obj)
        {
            return true;
        }

        /// <summary>
        /// Runs QueryAsync with the shared QueryParameterVM. The command parameter is only logged.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj)) return;

                LogUtil.AddLog($"조회: obj={obj}");

                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanQueryAll(object obj)
        {
            return true;
        }
        private async void OnQueryAll(object obj)
        {
            try
            {
                if (!CanQuery(obj)) return;

                LogUtil.AddLog($"전체 조회: obj={obj}");

                // Resets the search before querying. Changing the type already clears SearchText,
                // and the explicit null below covers the case where the type was already 업체명, in
                // which case the setter does nothing.
                CompanySearchTypeSelected = CompanySearchType.업체명;
                SearchText = null;

                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanRegisterConfig(object obj)
        {
            return true;
        }

        private async void OnRegisterConfig(object obj)
        {
            try
            {
                if (!CanRegisterConfig(obj)) return;

                LogUtil.AddLog($"등록: obj={obj}");

                // Created with this view model as parent and no CompanyId, unlike the modify and
                // view paths, which set one.
                SystemConfigQueryParameterDtoViewModel newQueryParam = new SystemConfigQueryParameterDtoViewModel(this);

                var vm = new SystemConfigManagementCompanyRegisterViewModel(this)
                {
                    OkContents = Res.common_Save
                };

                // The edit dialog opens in New mode with a new, empty parameter object, which
                // makes it a registration. The parent is marked dirty only when the dialog is
                // confirmed, and LoadAsync then refreshes the common data.
                await Overlay.RequestMenu(MenuType.환경설정_업체관리_등록수정, vm, true, loadParam: (NewItem: newQueryParam, Mode: EditModeType.NEW));

                if (vm != null)
                {
                    if (vm.IsOk)
                    {
                        if (ParentViewModel != null)
                        {
                            // A dirty parent makes the next LoadAsync that receives a parameter
                            // refresh common data before querying. SendUpdateNoti is raised
                            // together with it.
                            ParentViewModel.IsDirty = true;
                            ParentViewModel.SendUpdateNoti = true;
                        }
                    }
                    else
                    {
                        // A dialog that was not confirmed only logs the IsOk value.
                        LogUtil.AddLog($"{vm.IsOk}");
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Enabled only for a non-empty sequence of CompanyInfoDtoViewModel. A single row object,
        /// null or any other type disables the command.
        /// </summary>
        private bool CanModifyConfig(object obj)
        {
            if (obj is IEnumerable<CompanyInfoDtoViewModel> it)
            {
                if (!it.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Needs exactly one company. With one, it opens the shared edit menu in MODIFY mode,
        /// passing that company's ID in a new parameter object.
        /// </summary>
        private async void OnModifyConfig(object obj)
        {
            try
            {
                if (!CanModifyConfig(obj)) return;

                LogUtil.AddLog($"수정: obj={obj}");

                if (obj is IEnumerable<CompanyInfoDtoViewModel> list)
                {
                    if (list.IsNullOrEmpty())
                    {
                        ((ParentViewModel as IOverlay))?.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // Example: two selected companies show the single-item toast and no dialog
                    // opens.
                    if (list.Count() > 1)
                    {
                        ((ParentViewModel as IOverlay))?.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var item = list.First();

                    SystemConfigQueryParameterDtoViewModel newQueryParam = new SystemConfigQueryParameterDtoViewModel(this)
                    {
                        CompanyId = item.CompanyId
                    };

                    var vm = new SystemConfigManagementCompanyRegisterViewModel(this)
                    {
                        OkContents = Res.common_Save
                    };

                    await Overlay.RequestMenu(MenuType.환경설정_업체관리_등록수정, vm, true, loadParam: (NewItem: newQueryParam, Mode: EditModeType.MODIFY));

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
                            LogUtil.AddLog($"{vm.IsOk}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Takes a single row object, unlike modify and deactivate, which take a sequence.
        /// </summary>
        private bool CanShowConfig(object obj)
        {
            if (obj is CompanyInfoDtoViewModel) return true;
            return false;
        }

        private async void OnShowConfig(object obj)
        {
            try
            {
                if (!CanShowConfig(obj)) return;

                LogUtil.AddLog($"보기: obj={obj}");

                if (obj is CompanyInfoDtoViewModel item)
                {
                    SystemConfigQueryParameterDtoViewModel newQueryParam = new SystemConfigQueryParameterDtoViewModel(this)
                    {
                        CompanyId = item.CompanyId
                    };

                    // VIEW mode opens the same edit menu without a view model to check afterwards,
                    // so nothing is marked dirty and no refresh follows.
                    await Overlay.RequestMenu(MenuType.환경설정_업체관리_등록수정, loadParam: (NewItem: newQueryParam, Mode: EditModeType.VIEW));
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanSetInActiveStatus(object obj)
        {
            if (obj is IEnumerable<CompanyInfoDtoViewModel> it)
            {
                if (!it.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Deactivates the selected companies that are still active, after the user answers YES to
        /// a confirmation.
        /// </summary>
        private async void OnSetInActiveStatus(object obj)
        {
            try
            {
                if (!CanSetInActiveStatus(obj)) return;

                LogUtil.AddLog($"비활성: obj={obj}");

                if (obj is IEnumerable<CompanyInfoDtoViewModel> list)
                {
                    if (list.IsNullOrEmpty())
                    {
                        ((ParentViewModel as IOverlay))?.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // Only rows whose IsUse is true are processed. useList is a lazy query,
                    // evaluated again for the empty check, the count and the ID list. Example: 5
                    // selected with 2 already inactive prompts for 3건 and sends 3 IDs. If all 5
                    // are inactive, the all-inactive toast shows and nothing is sent.
                    var useList = list.Where(i => i.IsUse);
                    if (useList.IsNullOrEmpty())
                    {
                        ((ParentViewModel as IOverlay))?.ToastAsync("모두 비활성 상태입니다!");
                        return;
                    }

                    var bodyMsg = $"선택 {useList.Count()}건을 ‘비활성’처리 하시겠습니까? \r\n(비활성 복구는 ‘수정’ 화면에서 가능합니다)";
                    var result = DialogManager.ConfirmSave(Overlay, bodyMsg);

                    Console.WriteLine($"확인메시지 결과={result}");

                    // Any answer other than YES ends the command with no server call.
                    if (result == DialogReturnType.YES)
                    {
                        // Set inside the progress action and read only after the action completes,
                        // so the alert appears once the progress display has finished.
                        string errorLog = null;

                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                            progress?.Report(Res.common_Begin ?? "");

                            // IDs come from the active rows only and are materialised with ToList
                            // before the call.
                            var listIdList = useList.Select(i => i.CompanyId).ToList();

                            progress?.Report($"비활성");
                            // A single batch call deactivates every selected ID. A successful call
                            // can still report some IDs as failed in FailList; those are logged
                            // and alerted.
                            DataQueryResult<SetResponseBaseDTO<int>> res = await MainVM.DataQueryConfigSetCompanyInfoActivation(listIdList, false, SetType.PART_UPDATE);
                            RunResult rr = res.QueryResult;
                            if (rr.IsSuccess)
                            {
                                var successList = res.ResultData.SuccessList;
                                var failList = res.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                // A partial failure still counts as success for the reload
                                // broadcast and the dirty marking below; only the message reports
                                // it. Example: SuccessList holding 2 and FailList holding 1 gives
                                // 성공: 2 / 실패: 1.
                                if (failList.Any())
                                {
                                    errorLog = $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                                }

                                // 업체ID 화면 갱신
                                MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.환경설정_업체관리 }));


                                // Marks the parent dirty, so its next parameterised LoadAsync
                                // refreshes common data first.
                                if (ParentViewModel != null)
                                {
                                    ParentViewModel.IsDirty = true;
                                    ParentViewModel.SendUpdateNoti = true;
                                }
                            }
                            else
                            {
                                // On a failed call the message starts from the server's ErrorLog,
                                // with the result code, its error-code display and the reason
                                // added.
                                errorLog = res.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog =
                                        $"{errorLog}\r\n- {rr.ResultCode}({Res.common_ErrorCode}: {rr.ResultErrorCodeDisplay})\r\n- {rr.Reason}";
                                }
                                else
                                {
                                    errorLog +=
                                        $"\r\n---------------\r\n{errorLog}\r\n- {rr.ResultCode}({Res.common_ErrorCode}: {rr.ResultErrorCodeDisplay})\r\n- {rr.Reason}";
                                }
                            }

                            progress?.Report(Res.common_End ?? "");
                        }, Res.common_OnQuery, true);

                        // The message is logged with the extra flag and shown as an alert only
                        // when the action left one.
                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LogUtil.AddLog($"{errorLog}", LogType.ERROR, LogSrcType.PC, true);
                            DorleZo.DialogManager.Alert(Overlay, errorLog);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region Virtual 함수

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Resets the screen for a new load and copies search fields from a
        /// SystemConfigQueryParameterDtoViewModel argument. It always ends by querying page 1.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // Clears this view model's own dirty state. The parent's IsDirty flag is handled
            // separately below.
            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;

            // Reset before copying. The copies below write into QueryParameterVM directly, not
            // through these properties, so the view model's own search properties are not updated
            // from the incoming values while the query uses them.
            CompanySearchTypeSelected = CompanySearchType.업체명;
            SearchText = null;

            if (loadParam is SystemConfigQueryParameterDtoViewModel queryParam)
            {
                // When an edit has marked the parent dirty, common data is refreshed first and the
                // flag is then cleared, so later loads skip the refresh until another change.
                if (ParentViewModel != null && ParentViewModel.IsDirty)
                {
                    await (ParentViewModel as IOverlay ?? Overlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        await MainVM.RefreshCommonData(MainVM.QueryDivisionId, MainVM.AppConfig?.UserInfo, MainVM.CustomerInfoVM);

                    }, @"기초 정보 갱신");
                    ParentViewModel.IsDirty = false;
                }

                // Copies field by field into the existing QueryParameterVM, so the grid and the
                // commands keep holding the same parameter object.
                QueryParameterVM.SearchInt = queryParam.SearchInt;
                QueryParameterVM.SearchText = queryParam.SearchText;
                QueryParameterVM.CompanySearchType = queryParam.CompanySearchType;
                QueryParameterVM.CompanyId = queryParam.CompanyId;
                QueryParameterVM.DeviceType = queryParam.DeviceType;

                // Only the start and end dates are taken, and only when the incoming filter's
                // ExtraInfoDeliveryQueryFilterItem is set. They go into this screen's current
                // filter item.
                if (queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null)
                {
                    var filter = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    filter.StartDate = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartDate;
                    filter.EndDate = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.EndDate;
                }
            }
            else
            {
                // A null or other-typed parameter is recorded in LogStr, appended after a
                // separator line if LogStr already holds text.
                var log = $"loadParam type mismatch: {loadParam}";
                LogStr = string.IsNullOrWhiteSpace(LogStr) ? log : LogStr + "\r\n---------------\r\n" + log;
            }

            // LogStr is not cleared here. QueryAsync below sees the same text, alerts it and
            // clears it in its finally block.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog($"{LogStr}", LogType.ERROR);

                (ParentViewModel as IOverlay)?.ToastAsync(LogStr);
            }

            // Runs on every load, whether or not loadParam had the expected type.
            await QueryAsync(QueryParameterVM);

        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // This passes the LoadParam property, not the loadParam argument, so the argument is
            // ignored.
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// Registers two handlers on the shared MessagingManager instance. Dispose unregisters both
        /// message types for this recipient.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);


            // Messaging 메시지 수신을 위해 MessagingService 초기화
            MessagingService = MessagingManager.Instance;

            // 다른 ViewModel 이 이 화면 리로드를 요청할 때 수신하도록 메시지 등록
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<LanvoRix.MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                // Reloads only when the target list names this menu. OnSetInActiveStatus sends
                // exactly such a message, so a deactivation also reloads this screen.
                if (message != null && message.TargetList.Contains(MenuType.환경설정_업체관리))
                {
                    await ReLoadAsync();
                }
            });

            // This handler only logs the message.
            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
            });
        }

        /// <summary>
        /// Disposes first, which removes the grid handlers and message registrations, then runs the
        /// base teardown.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }

        #endregion

        #region 해제함수

        /// <summary>
        /// Handlers and registrations are removed only when disposedValue is still false and
        /// disposing is true. base.Dispose runs on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.RunCompleted), RunCompleted);
                    WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, EventArgs>.RemoveHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.ItemsLoaded), ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(SystemConfigItemByCompanyListVM, nameof(SystemConfigItemByCompanyListVM.ItemCollectionChanged), ItemCollectionChanged);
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
        #endregion

        #region 사용자 정의 함수

        /// <summary>
        /// Loads page 1 of the company grid at 100 rows per page. loadParam only has to be a
        /// SystemConfigQueryParameterDtoViewModel for the query to run; the request itself always
        /// wraps QueryParameterVM.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is SystemConfigQueryParameterDtoViewModel it)
                {

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> param = new PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false
                        };

                        // Stored before execution, so LastPageQueryParam holds this request until
                        // ItemsLoaded replaces it with the parameter the grid reports.
                        LastPageQueryParam = param;


                        // Executes the grid's page command on a thread-pool thread. The await
                        // waits for Execute to return.
                        await Task.Run(() =>
                        {
                            SystemConfigItemByCompanyListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery, true);
                }
                else
                {
                    var log = $"loadParam type mismatch: {loadParam}";
                    LogStr = string.IsNullOrWhiteSpace(LogStr) ? log : LogStr + "\r\n---------------\r\n" + log;
                }

                // Reports any LogStr text left by a type mismatch here or by LoadAsync.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;

                    LogUtil.AddLog($"{LogStr}", LogType.ERROR, LogSrcType.PC, true);
                    DorleZo.DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Alerts the failure reason of a grid query; successful results are ignored. The alert is
        /// passed to BeginInvoke instead of being shown inline.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var rr = e.RunResult;
            if (!rr.IsSuccess)
            {
                string errLog = null;
                errLog = rr.Reason;

                BeginInvoke(() => DorleZo.DialogManager.Alert(Overlay, errLog));
            }
        }
        /// <summary>
        /// After each grid load it copies the parameter the grid used, so LastPageQueryParam
        /// follows page moves made inside the grid. It then writes the loaded row count into
        /// PaginationInfo, adding AttachedData when the grid carries attached data.
        /// </summary>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SystemConfigItemByCompanyListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SystemConfigItemByCompanyListVM != null)
            {
                var itemsCount = SystemConfigItemByCompanyListVM.Items.Count();

                if (SystemConfigItemByCompanyListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = SystemConfigItemByCompanyListVM.PageQueryDelegateParameter;
                }

                SystemConfigItemByCompanyListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / { (SystemConfigItemByCompanyListVM.AttachedData != null ? "AttachedData" : null) } ";
            }
        }

        /// <summary>
        /// Only logs the view's count and the change's action and item counts. Nothing is updated.
        /// </summary>
        private void ItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            var itemCollectionView = SystemConfigItemByCompanyListVM.ItemCollectionView;

            if (itemCollectionView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {itemCollectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        /// <summary>
        /// The first item of the change becomes the selected company, and its name/ID pair is shown
        /// in PaginationInfo. An empty item list leaves both unchanged.
        /// </summary>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SystemConfigItemByCompanyListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var first = e.Items.FirstOrDefault();
            if (first != null)
            {
                SystemConfigItemByCompanyListVM.PaginationInfo = $"{first.Payload.CompanyName}/{first.Payload.CompanyId}";
                SelectedSystemConfigItemByCompany = first.Payload;
            }
        }

        /// <summary>
        /// Replaces PaginationInfo with the checked companies' names joined by commas, taken from
        /// the grid's CheckedItems, not from the event items.
        /// </summary>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SystemConfigItemByCompanyListVM != null)
            {
                SystemConfigItemByCompanyListVM.PaginationInfo = SystemConfigItemByCompanyListVM.CheckedItems.Select(i => i.Payload.CompanyName).AggregatedPrint(false, ",");
            }
        }

        /// <summary>
        /// Reads the grid's current cell. When the grid selects by cell, the selected company
        /// follows that cell's row and becomes null when the cell is invalid or its item is not a
        /// SelectableItemViewModel&lt;CompanyInfoDtoViewModel&gt;. In other selection units this
        /// handler only logs.
        /// </summary>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SystemConfigItemByCompanyListVM.SelectionMode} / {SystemConfigItemByCompanyListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string displayName = null;
            SelectableItemViewModel<CompanyInfoDtoViewModel> selItem = null;

            var currentCell = SystemConfigItemByCompanyListVM.CurrentCell;
            if (currentCell.IsValid)
            {
                DataGridColumn theCol = currentCell.Column;

                selItem = currentCell.Item as SelectableItemViewModel<CompanyInfoDtoViewModel>;

                isFrozen = theCol.IsFrozen;
                displayIndex = theCol.DisplayIndex;
                // A column without a header is logged as TemplateCol.
                displayName = theCol.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
            }

            if (SystemConfigItemByCompanyListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedSystemConfigItemByCompany = selItem?.Payload;
            }
        }

        /// <summary>
        /// Logs the first clicked cell's column and, when present, the row's company name. It opens
        /// no dialog and changes no selection.
        /// </summary>
        private async void CellDoubleClick(object sender, ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, CompanyInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SystemConfigItemByCompanyListVM.SelectionMode} / {SystemConfigItemByCompanyListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            CompanyInfoDtoViewModel rowItem = e.RowItem;

            var celli = e.Cells.FirstOrDefault();
            var theCol = celli.Column;
            bool isFrozen = theCol.IsFrozen;
            int displayIndex = theCol.DisplayIndex;
            object displName = theCol.Header ?? "TemplateCol";

            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displName} / isFrozen={isFrozen}");

            if (rowItem != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  CompanyName=" + rowItem?.CompanyName);
            }
        }
    }
    #endregion
}
