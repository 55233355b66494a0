/*
 * Drives a dialog where the user picks a Suyongga, pages through its manual metering history,
 * exports it to Excel, and opens the screens for viewing, registering and batch-uploading entries.
 * The constructor wires three collaborators through weak events: the Suyongga search view model,
 * the query-parameter view model and a paged list view model whose page query is a MainVM server
 * call. LoadAsync first fetches the allowed registration window into MeterDateBaseBegin/End. It
 * then copies the incoming parameter and calls QueryAsync, which runs the list's PageQueryCommand
 * for page 1. The list's ItemsLoaded event then selects the first row and stamps every row with
 * the chosen Suyongga. Reload messages that name this screen's menu type re-run ReLoadAsync, and
 * Dispose removes every handler the constructor added.
 */
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// 수기검침 내역관리 ViewModel
    /// </summary>
    public class ManualMeterHistoryManagementViewModel : DialogViewModel
    {
        #region Constructor
        // 인자가 있는 생성자
        public ManualMeterHistoryManagementViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "수기검침 내역관리 VM";

            // MainVM has to be assigned here, before the search view model below is built, because
            // that initializer reads MainVM.CustomerInfoVM and MainVM.AppConfig.
            this.MainVM = ViewModelMain.Instance;
            this.UserInfo = this.MainVM.AppConfig.UserInfo;

            this.TitleText = Res.common_ManualGumchimManagement;

            // 수용가 조회 VM
            SuyonggaSearchViewModel suyonggaSearchVM = new SuyonggaSearchViewModel(this.MainVM.CustomerInfoVM, this, false)
            {
                AsCompanyRole = this.MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = true,
                LayoutType = ControlLayoutType.HORIZONTAL, // Vertical / Horizontal 두가지 타입 지원
                SuyonggaSearchResultViewType = SuyonggaSearchResultViewType.METER_UNIT_INFO
            };
            // The property is assigned before the weak subscription below, because AddHandler uses
            // the property value as the event source. Dispose later removes the handler from
            // whatever instance the property holds at that moment.
            this.SuyonggaSearchVM = suyonggaSearchVM;

            // 수용가 조회 VM 이벤트 등록
            // '수용가 선택' 이벤트 수신 설정
            WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.AddHandler(this.SuyonggaSearchVM, nameof(SuyonggaSearchViewModel.DataItemSelected), DataItemSelected);

            // 전역조회 조건 설정
            var queryParam = new ManualMeterHistoryManagementQueryParameterDtoViewModel(this)
            {
                QueryCommand = this.QueryCommand,
                ExcelExportCommand = this.ExcelExportCommand
            };
            // This view model's QueryCommand and ExcelExportCommand are handed to the parameter
            // view model, so its query and export buttons run OnQuery and OnExcelExport here.
            // Reading the properties creates the lazily built commands at this point.
            this.QueryParameterVM = queryParam;
            // The filter is reset to the begin/end date group, and the extra-filters option is
            // switched off. Only the date range remains as a user-set condition.
            this.QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.DATETIME_BEGIN_END);
            this.QueryParameterVM.QueryFilterVM.HasMoreFilters = false;
            // CurrentQueryFilterItem may be null after the reset, so the date caption is
            // relabelled only when an item exists.
            var filterItem = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
            if (filterItem != null)
            {
                filterItem.DateTitle = "고지년월";
            }

            // The result list is built only when none exists yet. The events below are registered
            // inside the same block, so they are never added twice to one list.
            if (this.ManualMeteringResultItemListVM == null)
            {
                //한페이지에서 데이터 조회
                this.ManualMeteringResultItemListVM = new ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => $"{item?.MeteringDateTime?.ToString("yyyy-MM-dd")}",
                    GetItemCategoryDelegate = (item) => $"{item?.DataType}", // 그룹용 주석(nameof(Data<패키지>))
                    FrozenColumnCount = 2,
                    PageQueryDelegate = MainVM.DataQueryMeterHistoryByManualMeterHistoryManagement,
                };
                // The filter keeps any object that is not a row view model, and it keeps every row
                // when the keyword is blank. Otherwise a row is kept only if its yyyy-MM-dd
                // metering date contains the keyword. For example, the keyword "-05" keeps rows
                // whose month or day is 05.
                this.ManualMeteringResultItemListVM.Filter = (obj) =>
                {
                    if (obj is MeteringResultItemDtoViewModel item)
                    {
                        var keyword = this.ManualMeteringResultItemListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }

                        // Both sides are lowered before the match, so the comparison ignores case.
                        keyword = keyword.ToLower();
                        return item.MeteringDateTime.Value.ToString("yyyy-MM-dd").ToLower().Contains(keyword);
                    }
                    else
                    {
                        return true;
                    }
                };
                // InitiaizeVM runs before LoadAsync. LoadAsync is started without await, so the
                // constructor continues while the list loads.
                this.ManualMeteringResultItemListVM.InitiaizeVM();
                this.ManualMeteringResultItemListVM.LoadAsync();

                //// 이벤트 등록
                WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, RunResultEventArgs>.AddHandler(this.ManualMeteringResultItemListVM, nameof(ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.RunCompleted), RunCompleted);
                // Each AddHandler in this group has a matching RemoveHandler in Dispose(bool),
                // with the same event name and handler. Add or remove them in pairs when editing.
                WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, EventArgs>.AddHandler(this.ManualMeteringResultItemListVM, nameof(ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(this.ManualMeteringResultItemListVM, nameof(ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemCollectionChanged), ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.ManualMeteringResultItemListVM, nameof(ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChanged), ItemSelectionChanged);
                // ItemCheckedChanged uses the same argument type as ItemSelectionChanged. It is a
                // separate event, with its own handler that reports checked rows rather than the
                // selected row.
                WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.ManualMeteringResultItemListVM, nameof(ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemCheckedChanged), ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(this.ManualMeteringResultItemListVM, nameof(ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(this.ManualMeteringResultItemListVM, nameof(ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellDoubleClick), CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(this.ManualMeteringResultItemListVM, nameof(ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.BookMarkStatusChanged), BookMarkStatusChanged);

                // The selection starts from the list's current SelectedItem and is null when
                // nothing is selected. ItemsLoaded later replaces it with the first loaded row.
                this.SelectedManualMeteringResultItem = this.ManualMeteringResultItemListVM.SelectedItem?.Payload;
            }
        }
        #endregion  //Constructor

        #region Properties

        // 기본시작
        private DateTime _meterDateBaseBegin = DateTime.UnixEpoch;
        // 기본마감
        private DateTime _meterDateBaseEnd = DateTime.UnixEpoch;

        // 로그인 세션 정보
        public ViewModelMain MainVM { get; set; }
        public UserItemInfo UserInfo { get; set; }

        // 화면의 메뉴 설정 정보
        public SettingByMenu MenuSetting { get; set; }

        //수용가 조회용 뷰모델
        private SuyonggaSearchViewModel _suyonggaSearchVM;
        /// <summary>
        /// Setting the property raises change notification through SetProperty. The constructor
        /// subscribes only to the instance assigned there.
        /// </summary>
        public SuyonggaSearchViewModel SuyonggaSearchVM
        {
            get { return _suyonggaSearchVM; }
            set => SetProperty(ref _suyonggaSearchVM, value);
        }

        // 조회 조건 뷰모델
        private ManualMeterHistoryManagementQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// This single instance is the source of the query conditions for the on-screen query and
        /// for the all-pages export. Its SelectedSuyongga is also the precondition for manual
        /// registration.
        /// </summary>
        public ManualMeterHistoryManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get { return _queryParameterVM; }
            set => SetProperty(ref _queryParameterVM, value);
        }
        // 조회 결과 뷰모델
        private ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel> _manualMeteringResultItemListVM;
        /// <summary>
        /// Holds the loaded rows, the paging state (current page, total count) and the selection.
        /// The page query delegate set in the constructor fills it.
        /// </summary>
        public ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel> ManualMeteringResultItemListVM
        {
            get { return _manualMeteringResultItemListVM; }
            set => SetProperty(ref _manualMeteringResultItemListVM, value);
        }

        //선택된 검색 결과
        private MeteringResultItemDtoViewModel _selectedManualMeteringResultItem;
        /// <summary>
        /// Set to the first row by ItemsLoaded, to the first selected row by ItemSelectionChanged,
        /// and to the current cell's row in cell-selection mode. It is cleared to null at the start
        /// of every load.
        /// </summary>
        public MeteringResultItemDtoViewModel SelectedManualMeteringResultItem
        {
            get { return _selectedManualMeteringResultItem; }
            set => SetProperty(ref _selectedManualMeteringResultItem, value);
        }

        PaginationQueryItemViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel> _lastPageQueryParam;
        /// <summary>
        /// Assigned in QueryAsync before the page query runs. It is assigned again in ItemsLoaded
        /// from the list's PageQueryDelegateParameter, so it holds the parameter of the latest
        /// loaded page.
        /// </summary>
        public PaginationQueryItemViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get { return _lastPageQueryParam; }
            set => SetProperty(ref _lastPageQueryParam, value);
        }

        /// <summary>
        /// 기본시작
        /// </summary>
        public DateTime MeterDateBaseBegin
        {
            // Filled by QueryMeteringDateRangeAsync. When the server returns no range, both bounds
            // become UnixEpoch, and then any current time is later than the end bound, so
            // OnRegisterManualMetering refuses every registration.
            get { return _meterDateBaseBegin; }
            set => SetProperty(ref _meterDateBaseBegin, value);
        }

        /// <summary>
        /// 기본마감
        /// </summary>
        public DateTime MeterDateBaseEnd
        {
            // Copied into every item passed to the detail, registration and batch screens,
            // together with the begin bound.
            get { return _meterDateBaseEnd; }
            set => SetProperty(ref _meterDateBaseEnd, value);
        }

        /// <summary>
        /// Row buffer for Excel export, with one dictionary of column values per exported item.
        /// OnExcelExport replaces it with a new list at the start of each export and appends to it
        /// from Task.Run.
        /// </summary>
        List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }
            set => SetProperty(ref _dics, value);
        }
        #endregion //Properties

        #region Commands

        /// <summary>
        /// 엑셀로 내보내기
        /// </summary>
        private RelayCommand<object> _excelExportCommand;
        /// <summary>
        /// Commands are created on first read and then reused. CanExcelExport always returns true,
        /// so export is always enabled, and an empty list is handled inside the handler.
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

        /// <summary>
        /// 조회 명령
        /// </summary>
        private RelayCommand<object> _queryCommand;
        /// <summary>
        /// CanQuery always returns true. OnQuery relies on QueryAsync to check the parameter and
        /// the selected Suyongga.
        /// </summary>
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));

        /// <summary>
        /// 삭제(일괄삭제)
        /// </summary>
        private RelayCommand<object> _removeCommand;
        /// <summary>
        /// Enabled only when the command parameter is a non-empty sequence of row view models, such
        /// as the grid's selected rows.
        /// </summary>
        public ICommand RemoveCommand => _removeCommand ?? (_removeCommand = new RelayCommand<object>(OnRemove, CanRemove));

        /// <summary>
        /// 수기검침등록
        /// </summary>
        private RelayCommand<object> _registerManualMeteringCommand;
        /// <summary>
        /// CanRegisterManualMetering always returns true. The Suyongga check and the date-window
        /// check happen inside OnRegisterManualMetering and report through a toast or an alert.
        /// </summary>
        public ICommand RegisterManualMeteringCommand => _registerManualMeteringCommand ?? (_registerManualMeteringCommand = new RelayCommand<object>(OnRegisterManualMetering, CanRegisterManualMetering));
        /// <summary>
        /// 수기검침 상세편집
        /// </summary>
        private RelayCommand<object> _detailViewManualMeteringCommand;
        /// <summary>
        /// Uses the same non-empty-sequence rule as RemoveCommand. The handler then allows exactly
        /// one selected row.
        /// </summary>
        public ICommand DetailViewManualMeteringCommand => _detailViewManualMeteringCommand ?? (_detailViewManualMeteringCommand = new RelayCommand<object>(OnDetailViewManualMetering, CanDetailViewManualMetering));
        /// <summary>
        /// 수기검침 일괄등록
        /// </summary>
        private RelayCommand<object> _registerManualMeteringByBatchCommand;
        /// <summary>
        /// CanRegisterManualMeteringByBatch always returns true. The batch handler checks neither a
        /// Suyongga nor the registration window.
        /// </summary>
        public ICommand RegisterManualMeteringByBatchCommand => _registerManualMeteringByBatchCommand ?? (_registerManualMeteringByBatchCommand = new RelayCommand<object>(OnRegisterManualMeteringByBatch, CanRegisterManualMeteringByBatch));
        

        #endregion //Commands

        #region Functions


        /// <summary>
        /// Passes straight through to the base rule for the manual command.
        /// </summary>
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// After the base handling, asks the overlay to open the web manual menu, with the base
        /// ManualLinkUrl as the load parameter.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // 매뉴얼(메뉴얼 페이지 호출)
            base.Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, loadParam: base.ManualLinkUrl);
        }
        /// <summary>
        /// Always true; OnExcelExport still calls it first, so a future rule here would take effect
        /// in the handler too.
        /// </summary>
        private bool CanExcelExport(object obj)
        {
                return true;
        }
        /// <summary>
        /// Offers two export scopes: the rows already loaded on screen, or every page fetched again
        /// from the server. Because the method is async void, all exceptions are caught and logged
        /// below instead of reaching the caller.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                    return;

                // This checks only the rows loaded in the list. When it is empty, a toast is shown
                // and no dialog or file is created.
                if (this.ManualMeteringResultItemListVM.Items.Count == 0)
                {
                    this.ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.INFO, LogSrcType.PC, true);

                // Starting a new list keeps rows from an earlier export out of this file.
                dics = new List<Dictionary<string, string>>();

                // The three buttons map in order to Ok, Apply and the remaining result. Ok takes
                // the current-page branch, Apply takes the all-pages branch, and anything else does
                // nothing.
                var isOk = DialogManager.ConfirmAlt(this.Overlay, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" });

               
                if (isOk == DialogReturnType.OK)
                {
                    // The save dialog is given a default name for the current-page export. An
                    // empty path means the user cancelled, and nothing is written.
                    var filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog($"수기검침내역관리_현재");

                    if (string.IsNullOrEmpty(filepath))
                        return;

                    // The current-page branch runs under this view model's progress wrapper. Rows
                    // are built off the UI thread, and the table is converted and written after
                    // that work completes.
                    await base.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                        await Task.Run(() =>
                        {
                            // Only the list's currently loaded items are exported here, in list
                            // order, and no server call is made.
                            var ResultDataView = this.ManualMeteringResultItemListVM.Items.Select(c => c.Payload);
                            foreach (var item in ResultDataView)
                            {
                                var newObj = new Dictionary<string, string>();

                                // FixColumnAdd fills newObj with the column values that this
                                // screen's menu type defines for the item.
                                ExcelConvertManager.FixColumnAdd(MenuType.수기검침내역관리, newObj, item);

                                dics.Add(newObj);
                            }
                        });

                        // 데이터 테이블로 변환
                        var dataTable = ObvoTo.UtilExcel.ConvertToDataTable(dics);

                        // The helper entries travel with the table into the export. The Suyongga
                        // name falls back to an empty string when the selection or its info is
                        // null.
                        var helpers = new Dictionary<string, string>();
                        helpers.Add("수용가명", SuyonggaSearchVM?.SelectedSuyongga?.SuyonggaInfo?.SuyName ?? "");

                        // The current-page file carries the helper dictionary, while the all-pages
                        // branch passes null in its place.
                        ObvoTo.UtilExcel.PagingExcelExport(filepath, "수기검침내역관리", helpers, dataTable, true);

                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    }, "", true);

                }
                else if (isOk == DialogReturnType.APPLY)
                {
                    // The all-pages branch runs under MainVM's progress wrapper rather than this
                    // view model's.
                    var filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog($"수기검침내역관리_전체");
                    // Captured by the lambda below and read only after the progress action ends,
                    // so the failure alert appears outside the progress display.
                    string exportError = null;
                    if (string.IsNullOrEmpty(filepath))
                        return;

                    await MainVM.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{Res.common_Begin}");
                        //전체출력을 할때는 페이지별로 페이징조회 자료를 Export엑셀을 만들어야 함.(한번에 조회하면 목요류나 출력이 바빠서 오류 및 느림)
                        int totalpage = (int)Math.Ceiling(ManualMeteringResultItemListVM.TotalItemsCount / (double)500);// 쿼리는 500개 결과자료를 조회처리함
                        // Page numbers start at 1. With TotalItemsCount 1201 the count is
                        // ceil(1201 / 500) = 3, so pages 1, 2 and 3 are fetched; with a total of 0
                        // the loop does not run.
                        var pageList = Enumerable.Range(1, totalpage);
                        foreach (var page in pageList)
                        {
                            // Each request reuses QueryParameterVM, so the export applies the same
                            // conditions as the screen. It sets the page number, a page size of
                            // 500, and AsAsync true.
                            var param = new PaginationQueryItemViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, page, 500, QueryParameterVM) { AsAsync = true };
                            progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");
                            // The server method is called directly rather than through the list
                            // view model, so the rows and page shown on screen are not changed by
                            // the export.
                            var queryResult = await MainVM.DataQueryMeterHistoryByManualMeterHistoryManagement(param);
                            // A failed page stops the export, so no partial file is written, and
                            // the reason is shown afterwards.
                            if (queryResult.QueryResult.IsSuccess)
                            {
                                // Rows from every page are appended to the same dics list, so the
                                // file holds pages in request order.
                                var ResultDataView = queryResult.ResultData.Items;
                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now:HH:mm:ss})", LogType.ERROR);
                                // A successful page with no rows adds nothing, and the loop moves
                                // on to the next page.
                                if (!ResultDataView.IsNullOrEmpty())
                                {
                                    // Dictionary building runs on a pool thread. It is awaited
                                    // before the next page is requested, so appends to dics never
                                    // overlap.
                                    await Task.Run(() =>
                                    {
                                        foreach (var item in ResultDataView)
                                        {
                                            var newObj = new Dictionary<string, string>();

                                            ExcelConvertManager.FixColumnAdd(MenuType.수기검침내역관리, newObj, item);

                                            dics.Add(newObj);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                // The server's error log is preferred, and the page position
                                // message is used when it is blank. The return leaves only the
                                // progress lambda, so control reaches the exportError check below.
                                exportError = string.IsNullOrWhiteSpace(queryResult.ErrorLog) ? $"엑셀 출력자료 조회 실패 {page}/{totalpage}" : queryResult.ErrorLog;
                                return;
                            }
                            // A 100 ms pause separates consecutive page requests.
                            await Task.Delay(100);
                        }
                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay(10);

                        // All accumulated rows are converted to one table asynchronously and
                        // written in a single call, with no helper dictionary.
                        await ObvoTo.UtilExcel.AllRowExcelExport(await ObvoTo.UtilExcel.ConvertToDataTableAsync(dics), filepath, "수기검침내역관리", null);


                    }, "", true);

                    // Shown only when a page failed. Export and conversion exceptions go instead
                    // to the catch at the end of the method.
                    if (!string.IsNullOrWhiteSpace(exportError))
                    {
                        LogUtil.AddLog(exportError, LogType.ERROR);
                        DialogManager.Alert(Overlay, exportError);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and the user sees no dialog for them.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 조회 명령 체크
        /// </summary>
        /// <returns></returns>
        private bool CanQuery(object obj)
        {
            // Always true; OnQuery checks it anyway before querying.
            return true;
        }
        /// <summary>
        /// 조회 명령
        /// </summary>
        /// <param name="obj"></param>
        private async void OnQuery(object obj)
        {
            // Because OnQuery is async void, everything is wrapped in try so that a failing
            // QueryAsync is logged instead of escaping to the caller.
            try
            {
                if (!CanQuery(obj))
                    return;

                LogUtil.AddLog($"조회: obj={obj}", LogType.INFO, LogSrcType.PC, true);
                // QueryParameterVM is passed as the load parameter, which satisfies the type test
                // in QueryAsync whenever the property is not null.
                await QueryAsync(this.QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 수기검침 상세편집
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanDetailViewManualMetering(object obj)
        {
            // Accepts only a sequence of MeteringResultItemDtoViewModel with at least one element.
            // Any other parameter, including null, disables the command.
            if (obj is IEnumerable<MeteringResultItemDtoViewModel> selectedmeteringResultItemList && !selectedmeteringResultItemList.IsNullOrEmpty())
                return true;

            return false;
        }
        /// <summary>
        /// Opens the registration screen in view mode for a single selected row. It stamps that row
        /// with the registration window and the selected Suyongga, and uses the row itself as the
        /// load parameter.
        /// </summary>
        private async void OnDetailViewManualMetering(object obj)
        {
            try
            {
                if (!CanDetailViewManualMetering(obj))
                    return;

                LogUtil.AddLog($"수기검침 상세보기: obj={obj}", LogType.INFO, LogSrcType.PC, true);

                if (obj is IEnumerable<MeteringResultItemDtoViewModel> selectedmeteringResultItem)
                {
                    // 선택항목 없음
                    if (selectedmeteringResultItem.IsNullOrEmpty())
                    {
                        this.Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // 선택항목이 복수인 경우, 하나만 대상으로
                    if (selectedmeteringResultItem.Count() > 1)
                    {
                        this.Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    // A sequence that holds only a null element passes the count checks, so the
                    // null case is handled here.
                    var selected = selectedmeteringResultItem.FirstOrDefault();

                    if (selected == null)
                    {
                        Overlay.ToastAsync("선택항목이 NULL 입니다(selectedmeteringResultItem)");
                        return;
                    }

                    // The window and the Suyongga are written onto the row view model itself, not
                    // onto a copy, so the list row keeps these values after the screen closes.
                    selected.MeterDateBaseBegin = MeterDateBaseBegin;
                    selected.MeterDateBaseEnd = MeterDateBaseEnd;

                    selected.TargetSuyongga = SuyonggaSearchVM.SelectedSuyongga;
                    // VIEW mode distinguishes this path from OnRegisterManualMetering, which opens
                    // the same menu with a fresh item in NEW mode.
                    selected.EditMode = EditModeType.VIEW;

                    // The Save caption is set on the dialog view model before the request, and the
                    // request is awaited so that IsOk can be read afterwards.
                    var vm = new RegisterManualMeterHistoryViewModel(this) { OkContents = Res.common_Save };
                    await this.Overlay.RequestMenu(MenuType.수기검침내역등록, vm, true, loadParam: selected);
                    // A dialog that ends without OK only logs its result. An OK result also ends
                    // the method, with no further action here.
                    if (vm is { IsOk: false })
                    {
                        LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}", LogType.INFO);
                        return;
                    }
                }
                else
                {
                    this.Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 수기검침내역(일괄)수기 등록
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>

        private bool CanRegisterManualMetering(object obj)
        {
            // Always true; the real preconditions are checked inside the handler.
            return true;
        }
        /// <summary>
        /// Creates a new manual entry for the selected Suyongga. It is allowed only while the
        /// current time lies inside the registration window fetched by QueryMeteringDateRangeAsync.
        /// </summary>
        private async void OnRegisterManualMetering(object obj)
        {
            try
            {
                if (!CanRegisterManualMetering(obj))
                    return;

                LogUtil.AddLog($"수기검침 내역 등록: obj={obj}", LogType.INFO, LogSrcType.PC, true);

                // The Suyongga is read from QueryParameterVM here, while the item below takes it
                // from SuyonggaSearchVM. DataItemSelected keeps these two in step.
                if (this.QueryParameterVM.SelectedSuyongga == null)
                {
                    this.Overlay.ToastAsync(Res.common_NoSelectedSuyongga);
                    return;
                }

                var now = DateTime.Now;
                // The comparison includes the time of day. An end bound at 00:00 of a day
                // therefore rejects any later time on that same day, and a window from the 1st to
                // the 5th rejects any time on the 6th.
                if (now < MeterDateBaseBegin || now > MeterDateBaseEnd)
                {
                    // The alert shows both bounds as month and day only, without the time.
                    DialogManager.Alert(Overlay, $"{MeterDateBaseBegin:MM월dd일} ~ {MeterDateBaseEnd:MM월dd일}에 수기등록이 가능합니다.\r\n날짜를 확인해주세요.");
                    return;
                }

                //수기등록 화면은 편집폼과 분리합니다.
                MeteringResultItemDtoViewModel selectManualMetering = new MeteringResultItemDtoViewModel(null) { MeterDateBaseBegin = MeterDateBaseBegin, MeterDateBaseEnd = MeterDateBaseEnd };

                // The new item is separate from any list row, so cancelling registration leaves
                // the list untouched.
                selectManualMetering.TargetSuyongga = SuyonggaSearchVM.SelectedSuyongga;
                // The key is null when the selected Suyongga has no SuyonggaInfo.
                selectManualMetering.SuyPkMain = SuyonggaSearchVM.SelectedSuyongga.SuyonggaInfo?.SuyPkMain;
                // NEW mode marks this as a fresh entry, as opposed to the VIEW mode used by the
                // detail path.
                selectManualMetering.EditMode = EditModeType.NEW;
                var vm = new RegisterManualMeterHistoryViewModel(this) { OkContents = Res.common_Save };
                await this.Overlay.RequestMenu(MenuType.수기검침내역등록, vm, true, loadParam: selectManualMetering);
                // A cancelled dialog is only logged. The list is not refreshed from here in either
                // case.
                if (vm is { IsOk: false })
                {
                    LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}", LogType.INFO);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Always true.
        /// </summary>
        private bool CanRegisterManualMeteringByBatch(object obj)
        {
            return true;
        }
        /// <summary>
        /// Opens the upload-verification menu with a fresh item that carries only the registration
        /// window. No Suyongga selection or date check is required.
        /// </summary>
        private async void OnRegisterManualMeteringByBatch(object obj)
        {
            try
            {
                if (!CanRegisterManualMeteringByBatch(obj))
                    return;

                LogUtil.AddLog($"수기검침 일괄업로드: obj={obj}", LogType.INFO, LogSrcType.PC, true);

                // Only the two window bounds are set; the Suyongga, the key and the edit mode stay
                // at their defaults.
                MeteringResultItemDtoViewModel selectManualMetering = new MeteringResultItemDtoViewModel(null) { MeterDateBaseBegin = MeterDateBaseBegin, MeterDateBaseEnd = MeterDateBaseEnd};

                var vm = new ManualMeterRegistManagementViewModel(this) { OkContents = Res.common_Save };
                // The call is awaited, but its result is not inspected afterwards.
                await this.Overlay.RequestMenu(MenuType.수기검침_업로드_검증, vm, true, loadParam: selectManualMetering);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        /// <summary>
        /// 이력 삭제-항목선택
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRemove(object obj)
        {
            // Same rule as CanDetailViewManualMetering: the parameter must be a non-empty sequence
            // of row view models.
            if (obj is IEnumerable<MeteringResultItemDtoViewModel> selectedmeteringResultItemList && !selectedmeteringResultItemList.IsNullOrEmpty())
                return true;

            return false;
        }
        /// <summary>
        /// Deletes the given rows after the user confirms with the delete button. It reports
        /// failures in an alert, and sends reload requests so that this screen and two related
        /// statistics screens refresh.
        /// </summary>
        [Obsolete]
        private async void OnRemove(object obj)
        {
            try
            {
                if (!CanRemove(obj))
                    return;

                LogUtil.AddLog($"{Res.common_Delete}: obj={obj}", LogType.INFO, LogSrcType.PC, true);

                if (obj is IEnumerable<MeteringResultItemDtoViewModel> meteringResultItemList)
                {
                    string? errorLog = null;
                    // The count is taken before confirmation so that the prompt can state how many
                    // rows will be removed.
                    int totalcount = meteringResultItemList.Count();
                    var isOk = DialogManager.ConfirmDelete(Overlay, $"{totalcount}건을 {Res.common_DeleteAsk}");
                    Console.WriteLine($"확인메시지 결과={isOk}");
                    // Any dialog result other than DELETE ends the method, and nothing is sent to
                    // the server.
                    if (isOk != DialogReturnType.DELETE) return;
                    await base.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{Res.common_Begin}");
                        // All confirmed rows are sent in one call with SetType.DELETE.
                        var result = await MainVM.DataQueryMeterHistoryByManualMeterHistoryItemRemove(meteringResultItemList, SetType.DELETE, true, true);
                        var runResult = result.QueryResult;
                        // A successful transport can still carry a failed ResultData. In that case
                        // the error text is set, and the code below still runs.
                        if (runResult.IsSuccess)
                        {
                            if (result.ResultData?.IsSuccess != true)
                            {
                                errorLog = string.IsNullOrWhiteSpace(result.ErrorLog) ? "수기검침 삭제에 실패했습니다." : result.ErrorLog;
                            }
                            // 삭제된 결과가 있으면, 대상 메뉴에 새로고침 메시지 전달
                            var reloadMessage = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.수기검침내역관리 }.Distinct().ToList(), MenuType.수기검침내역관리);
                            // This reload targets only this screen's menu type. The InitMessaging
                            // handler of this view model answers it by calling ReLoadAsync.
                            this.MessagingService.SendMessage(reloadMessage);
                        }
                        else
                        {
                            // On a transport failure the message is composed from the server log,
                            // the result code, the displayed error code and the reason.
                            errorLog = result.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            else
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                        }
                        progress?.Report($"{Res.common_End}");
                    }, Res.common_OnQuery, true, false, false, true);
                    //
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        // Any error is logged and shown, and the return skips the wider reload
                        // message below.
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(this.Overlay, errorLog);
                        return;
                    }
                    
                    // 삭제된 결과가 있으면, 대상 메뉴에 새로고침 메시지 전달
                    var msgr = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>
                    {
                        //수기검침내역관리
                        MenuType.수기검침내역관리,

                        //내역으로 통계-수기검침
                        MenuType.검침관리종합정보_월과금사용량분석,

                        //검침현황 토탈통계-기간선택 화면
                        MenuType.검침관리종합정보_기간별사용량비교
                    }.Distinct().ToList(), MenuType.수기검침내역관리);

                    // Reached only when no error text was set. This reload also targets two
                    // statistics menus that show data derived from the same records.
                    this.MessagingService.SendMessage(msgr);
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// Passes straight through to the base initialisation.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Refreshes the registration window before every load, so the date check in
        /// OnRegisterManualMetering uses current bounds.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Cleared so that a message left over from an earlier call is not shown again.
            LogStr = null;

            // 수기검침 유효기간 조회
            await QueryMeteringDateRangeAsync(null);

            // Only a query-parameter view model triggers a query. Null or any other type is logged
            // as a mismatch, and the list stays as it was.
            if (loadParam is ManualMeterHistoryManagementQueryParameterDtoViewModel param)
            {
                // The Suyongga is copied into the query conditions and into the search result view
                // model, so the search panel shows the same selection as the query uses.
                this.QueryParameterVM.SelectedSuyongga = param.SelectedSuyongga;
                SuyonggaSearchVM.SuyonggaSearchResultVM.SelectedSuyongga = param.SelectedSuyongga;
                // The date range is taken from the incoming parameter's
                // ExtraInfoDeliveryQueryFilterItem only when that item exists. Otherwise the
                // current filter keeps its own dates.
                if (param.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null)
                {
                    var filterItem = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    filterItem.StartDate = param.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartDate;
                    filterItem.EndDate = param.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.EndDate;
                }
                // QueryAsync stores this parameter as LoadParam but queries with QueryParameterVM,
                // which was just updated from it.
                await QueryAsync(loadParam);
            }
            else
            {
                this.LogStr = $"loadParam type mismatch: {loadParam}";
                LogUtil.AddLog(LogStr, LogType.ERROR);
            }
        }
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Forwards the LoadParam property, as last stored by QueryAsync, rather than the
            // loadParam argument.
            await base.ReLoadAsync(LoadParam, caller);
        }
        /// <summary>
        /// Registers for reload requests after the base messaging setup. Dispose unregisters the
        /// same message type for this instance.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {

            base.InitMessaging(caller);

            // The singleton is assigned before registration because the same property is used
            // later to send messages and to unregister.
            this.MessagingService = MessagingManager.Instance;
            this.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}", LogType.INFO);

                // The null-safe test treats a message with no target list as not addressed to this
                // screen.
                bool isTarget = message?.TargetList?.Contains(MenuType.수기검침내역관리) == true;
                if (isTarget)
                    await ReLoadAsync();
            });
        }

        /// <summary>
        /// Passes straight through to the base close handling.
        /// </summary>
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        /// <summary>
        /// Dispose runs before base.Destroyed, so handlers and message registrations are removed
        /// while the collaborators are still in place.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// The handlers are removed only on the first explicit dispose, guarded by disposedValue
        /// and disposing. base.Dispose is called in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    // Removes the constructor's subscription from the instance SuyonggaSearchVM
                    // currently holds.
                    WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.RemoveHandler(this.SuyonggaSearchVM, nameof(SuyonggaSearchViewModel.DataItemSelected), DataItemSelected);

                    WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, RunResultEventArgs>.RemoveHandler(this.ManualMeteringResultItemListVM, nameof(ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.RunCompleted), RunCompleted);
                    WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, EventArgs>.RemoveHandler(this.ManualMeteringResultItemListVM, nameof(ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemsLoaded), ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(this.ManualMeteringResultItemListVM, nameof(ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemCollectionChanged), ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.ManualMeteringResultItemListVM, nameof(ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChanged), ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.ManualMeteringResultItemListVM, nameof(ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemCheckedChanged), ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(this.ManualMeteringResultItemListVM, nameof(ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(this.ManualMeteringResultItemListVM, nameof(ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellDoubleClick), CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(this.ManualMeteringResultItemListVM, nameof(ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.BookMarkStatusChanged), BookMarkStatusChanged);

                    // Stops the reload messages registered in InitMessaging.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads page 1 of the history for the selected Suyongga. Validation problems are collected
        /// in LogStr and shown as one alert after the attempt.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                LogStr = null;

                // Any other parameter type does nothing. LogStr stays null, so no alert appears.
                if (loadParam is ManualMeterHistoryManagementQueryParameterDtoViewModel param)
                {
                    // Stored for ReLoadAsync, which forwards this property.
                    this.LoadParam = param;

                    // The two checks run in this order, so a missing parameter view model is
                    // reported before a missing Suyongga.
                    if(this.QueryParameterVM == null)
                    {
                        this.LogStr = ($"조회 파라미터가 없습니다!");
                    }
                    else if (QueryParameterVM.SelectedSuyongga == null)
                    {
                        this.LogStr = (Res.common_NoSelectedSuyongga + " \r\n수용가를 검색하여 대상 수용가를 선택하세요!");
                    }
                    else
                    {
                        // The page query runs under this view model's progress wrapper with the
                        // query caption.
                        await base.RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                            progress?.Report($"{Res.common_Begin}");

                            if(this.ManualMeteringResultItemListVM != null)
                            {
                                var currentPageIndex = ManualMeteringResultItemListVM.CurrentPageIndex;
                                var totalPagesCount = ManualMeteringResultItemListVM.TotalPagesCount;
                                var oldPageQueryDelegateParameter = ManualMeteringResultItemListVM.PageQueryDelegateParameter;
                            }

                            //단순조회에서는 ItemsControlViewmodel.PageSize 보다 큰 페이지를 지정하면 오류를 유발합니다.
                       
                            PaginationQueryItemViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel> queryParam =
                                new PaginationQueryItemViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM) { AsAsync = false };

                            // Recorded before execution, so the property already holds the new
                            // request while the load is in progress.
                            LastPageQueryParam = queryParam;
                            // The list's PageQueryCommand runs on a pool thread with page 1, a
                            // page size of 100 and AsAsync false. The rows reach this view model
                            // through ItemsLoaded, and failures through RunCompleted.
                            await Task.Run(() => ManualMeteringResultItemListVM.PageQueryCommand.Execute(LastPageQueryParam));

                            progress?.Report($"{Res.common_End}");
                        }, Res.common_OnQuery);
                    }
                }

                // Shows the validation message built above, if any.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    this.IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(this.Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, and the busy flag is cleared so the screen does not stay
                // locked.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                this.IsBusy = false;
                return;
            }
            finally
            {
                // LogStr and IsBusy are reset on every exit path, so a message never carries over
                // from one call to the next.
                LogStr = "";
                IsBusy = false;
            }
        }

        // 서버조회 : 수기검침(전월) 정례검침일 시작~마감
        public async Task QueryMeteringDateRangeAsync(DateTime? baseDateTime)
        {
            // Set inside the progress lambda and read after it returns, so the alert is shown
            // outside the progress display.
            string? errorLog = null;

            try
            {
                // 조회 시작..
                await base.RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report($"수기검침 정례일 범위 조회");

                    // 조회결과 변환
                    var queryResult = await MainVM.DataQueryMeterHistoryByManualMeterHistoryMeteringDateRangeInfo(baseDateTime);

                    // Bounds change only on success. After a failed call both properties keep
                    // their previous values.
                    var runResult = queryResult.QueryResult;
                    if (runResult.IsSuccess)
                    {
                        var result = queryResult.ResultData;
                        LogUtil.AddLog($"result={result}");
                        // A null result or a missing field falls back to UnixEpoch, which the date
                        // check then treats as a closed window.
                        this.MeterDateBaseBegin = result?.FromDateTime ?? DateTime.UnixEpoch;
                        this.MeterDateBaseEnd = result?.ToDateTime ?? DateTime.UnixEpoch;
                    }
                    else
                    {
                        // The message is composed from the server log, the result code, the
                        // displayed error code and the reason.
                        errorLog = queryResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                            errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                        else
                            errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    }

                    progress?.Report($"{Res.common_End}");
                }, Res.common_OnQuery);
                // 조회 끝

                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    // The local error is moved into LogStr so that the single alert block below
                    // handles it.
                    LogStr = errorLog;
                }

                // 에러 표시(필요하면..)
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // The busy flag is cleared before the alert so the screen is usable while the
                    // message shows.
                    this.IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(this.Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and no alert is shown for them.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                this.IsBusy = false;
                return;
            }
            finally
            {
                // LogStr and IsBusy are reset on every exit path, as in QueryAsync.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// '수용가 선택' 이벤트 발생 핸들러
        /// </summary>
        private void DataItemSelected(object sender, DataItemSelectedEventArgs e)
        {
            // Copies the search panel's selection into the query conditions. Nothing happens when
            // QueryParameterVM is null, and no query is started here.
            if (this.QueryParameterVM != null)
                this.QueryParameterVM.SelectedSuyongga = this.SuyonggaSearchVM.SelectedSuyongga;

        }

        /// <summary>
        /// Reports a failed page query with its Reason text. The alert goes through BeginInvoke
        /// because the query that raises this event is started inside Task.Run.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
            var runResult = e.RunResult;
            if (!runResult.IsSuccess)
            {
                string? errLog = null;

                errLog = runResult.Reason;

                BeginInvoke(() => DialogManager.Alert(Overlay, errLog));
            }
        }

        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {this.ManualMeteringResultItemListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

            // Cleared first, so an empty result leaves nothing selected.
            SelectedManualMeteringResultItem = null;

            if (this.ManualMeteringResultItemListVM != null)
            {
                var itemsCount = this.ManualMeteringResultItemListVM.Items.Count();
                // Records the parameter the list actually used, which also covers page moves
                // started from the list itself.
                if (this.ManualMeteringResultItemListVM.PageQueryDelegateParameter is PaginationQueryItemViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel> queryParam)
                {
                    LastPageQueryParam = queryParam;
                }
                if (!this.ManualMeteringResultItemListVM.Items.IsNullOrEmpty())
                {
                    //검침 첫번째 항목을(기준점) 선택상태로 하기(조회순서에 따른 첫번째여서 정렬순서에 따라서는, 첫번째가 선택이 보장되지 않음)
                    SelectedManualMeteringResultItem = this.ManualMeteringResultItemListVM.Items?.FirstOrDefault()?.Payload;

                    var count = this.ManualMeteringResultItemListVM.Items.Count();

                    // Every loaded row is stamped with the current Suyongga, so rows opened from
                    // the list carry it. Rows with a null payload are skipped.
                    foreach (var item in this.ManualMeteringResultItemListVM.Items)
                    {
                        if (item.Payload != null)
                        {
                            item.Payload.TargetSuyongga = SuyonggaSearchVM.SelectedSuyongga;
                        }
                    }
                }

                // The status text shows the loaded count and adds the word AttachedData only when
                // the list holds attached data; for example, 37 rows with none attached shows 37
                // and nothing after the slash.
                this.ManualMeteringResultItemListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(this.ManualMeteringResultItemListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }
        /// <summary>
        /// Logs each collection change with the view's total count and the sizes of the old and new
        /// items. No view model state is changed.
        /// </summary>
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var listView = this.ManualMeteringResultItemListVM.ItemCollectionView;

            if (listView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {listView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    var isLoaded = this.ManualMeteringResultItemListVM.IsLoaded;
                }
            }

        }
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            // With several rows selected, only the first in e.Items drives the status text and the
            // selected item.
            LogUtil.AddLog($"ItemSelectionChanged / {this.ManualMeteringResultItemListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
            var selectedItem = e.Items.FirstOrDefault();
            if (selectedItem != null)
            {
                // The status text combines the row's yyyy-MM-dd metering date and the display name
                // of its day status.
                ManualMeteringResultItemListVM.PaginationInfo = $"{selectedItem.Payload.MeteringDateTime.Value.ToString("yyyy-MM-dd")}/{selectedItem.Payload.MeteringStatusByDay.GetDisplayAttributeInfo(DisplayAttrType.NAME)}";
                SelectedManualMeteringResultItem = selectedItem.Payload;
            }
        }

        private void ItemCheckedChanged(object sender, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            // Rebuilds the status text from every currently checked row, not just the rows in this
            // event.
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);
            var selecteditem = e.Items.FirstOrDefault();

            // The checked rows' dates are joined with commas, and AggregatedPrint adds the item
            // suffix.
            ManualMeteringResultItemListVM.PaginationInfo
                = ManualMeteringResultItemListVM.CheckedItems.Select
                (i => i.Payload.MeteringDateTime.Value.ToString("yyyy-MM-dd")).AggregatedPrint(false, ",", 1, "항목");
        }
        /// <summary>
        /// Uses the list's CurrentCell rather than e.Cells. It updates the selected item only in
        /// cell-selection mode, where row-selection events do not cover it.
        /// </summary>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {this.ManualMeteringResultItemListVM.SelectionMode} / {this.ManualMeteringResultItemListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO);

            var columnIndex = -1;
            var isFrozen = false;
            string? colDisplayName = null;
            SelectableItemViewModel<MeteringResultItemDtoViewModel>? rowItem = null;

            var cell = this.ManualMeteringResultItemListVM.CurrentCell; // 도우미 속성(e.Cells 무시)
            // When the current cell is not valid, rowItem stays null, so cell mode clears
            // SelectedManualMeteringResultItem.
            if (cell.IsValid) // 선택된 셀
            {
                var col = cell.Column;
                var row = cell.Item;

                rowItem = row as SelectableItemViewModel<MeteringResultItemDtoViewModel>;

                isFrozen = col.IsFrozen;
                columnIndex = col.DisplayIndex;
                // A column without a header is logged as TemplateCol.
                colDisplayName = col.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={columnIndex} / displanName={colDisplayName} / isFrozen={isFrozen}", LogType.INFO);
            }

            if(this.ManualMeteringResultItemListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                // In row-selection mode this handler only logs, and ItemSelectionChanged keeps the
                // selection.
                SelectedManualMeteringResultItem = rowItem?.Payload;
            }
        }

        /// <summary>
        /// Logs the first double-clicked cell and the row's metering date. It opens no screen and
        /// changes no state.
        /// </summary>
        private async void CellDoubleClick(object sender, ItemsControlViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel, MeteringResultItemDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {this.ManualMeteringResultItemListVM.SelectionMode} / {this.ManualMeteringResultItemListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var rowItem = e.RowItem;
            var cell = e.Cells.FirstOrDefault();

            var p = cell.IsValid;

            var column = cell.Column;
            var item = cell.Item;

            bool isFrozen = column.IsFrozen;
            var columnIndex = column.DisplayIndex;
            // The label comes from a string header, and any other header type is logged as
            // TemplateCol.
            var colDisplayName = column.Header is string title ? title : "TemplateCol";

            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={columnIndex} / displanName={colDisplayName} / isFrozen={isFrozen}");

            if (rowItem != null)
            {
                // The row's metering date is written under the SuyName label.
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem?.MeteringDateTime.Value.ToString("yyyy-MM-dd")}");
            }
        }

        /// <summary>
        /// Subscribed and unsubscribed with the other list events; it takes no action.
        /// </summary>
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {

        }
        #endregion //Functions
    }
}
