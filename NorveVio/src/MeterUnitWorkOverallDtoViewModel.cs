/*
 * Backs an overview screen that lists projects per meter unit in a paged, filterable grid and
 * reacts to what the user selects and checks. The constructor builds the query-parameter view
 * model and the list view model, wires the list's page-query delegate and keyword filter, starts a
 * first load and subscribes eight weak handlers to the list; Dispose removes the same eight.
 * Queries come from the query command or LoadAsync and go into QueryAsync, which runs a first-page
 * request inside the main view model's progress runner and then reports whatever text has
 * collected in LogStr. Grid events update the selected project, the checked-row budget and
 * contract subtotals and the pagination text, while the commands export the loaded rows to Excel
 * or open other menus.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace NorveVio
{
    //  계량기작업종합정보 개요 DTO VM
    public class MeterUnitWorkOverallDtoViewModel : ServiceBaseViewModel
    {
        #region ==== [변수] ====

        /// <summary>
        /// Grid view model that owns the rows, selection, checked items and paging; created once in
        /// the constructor and read by every handler below.
        /// </summary>
        private ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel> _projectInfoByMeterUnitListVM;
        private ProjectInfoByMeterUnitDtoViewModel _selectedProjectInfoByMeterUnit;

        /// <summary>
        /// Paging request last used for the grid: QueryAsync builds a fresh one, and ItemsLoaded
        /// replaces it with the parameter the list reports after loading.
        /// </summary>
        private PaginationQueryItemViewModel<MeterUnitOverviewQueryParameterDtoViewModel> _lastPageQueryParam;
        private MeterUnitOverviewQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// Set to true by ItemCheckedChanged once any check state changes; the shown code resets it
        /// to false only in the constructor.
        /// </summary>
        private bool _isSelectedItemsChanged;

        /// <summary>
        /// Subtotal items start at zero and are kept as the same objects; ItemCheckedChanged only
        /// overwrites their ValueNumeric.
        /// </summary>
        private LabelValueItemViewModel _projectBudgetSubtotalItem = new LabelValueItemViewModel(Res.common_ProjectBudget, "0", 0, null, "백만") { BulletType = HeadingBulletType.SQUARE };
        private LabelValueItemViewModel _contractCountSubtotalItem = new LabelValueItemViewModel(Res.common_ContractCount, "0", 0, null, "전") { BulletType = HeadingBulletType.SQUARE };
        #endregion ==== [변수] ====

        #region ==== [속성] ====

        /// <summary>
        /// Taken from ViewModelMain.Instance in the constructor and used for page queries, progress
        /// display, menu navigation and alerts.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        public ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel> ProjectInfoByMeterUnitListVM
        {
            get => _projectInfoByMeterUnitListVM; 
            set => SetProperty(ref _projectInfoByMeterUnitListVM, value);
        }

        /// <summary>
        /// Follows the grid: ItemSelectionChanged sets it in row selection,
        /// SelectedCellCollectionChanged sets it when the grid selects by cell.
        /// </summary>
        public ProjectInfoByMeterUnitDtoViewModel SelectedProjectInfoByMeterUnit
        {
            get => _selectedProjectInfoByMeterUnit;
            set => SetProperty(ref _selectedProjectInfoByMeterUnit, value);
        }
        public PaginationQueryItemViewModel<MeterUnitOverviewQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }

        public MeterUnitOverviewQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        public bool IsSelectedItemsChanged
        {
            get => _isSelectedItemsChanged;
            set => SetProperty(ref _isSelectedItemsChanged, value);
        }

        public LabelValueItemViewModel ProjectBudgetSubtotalItem
        {
            get => _projectBudgetSubtotalItem;
            set => SetProperty(ref _projectBudgetSubtotalItem, value);
        }

        public LabelValueItemViewModel ContractCountSubtotalItem
        {
            get => _contractCountSubtotalItem;
            set => SetProperty(ref _contractCountSubtotalItem, value);
        }
        #endregion ==== [속성] ====

        #region ==== [명령] ====
        //엑셀 내보내기
        private RelayCommand<object> _excelExportCommand;
        /// <summary>
        /// Created on first read and cached, so the instance handed to QueryParameterVM in the
        /// constructor is the same one any binding to this property gets.
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        //조회
        private RelayCommand<object> _queryCommand;
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));

        //신규사업등록 링크
        private RelayCommand<object> _registerNewProjectInfoLinkCommand;
        public ICommand RegisterNewProjectInfoLinkCommand => _registerNewProjectInfoLinkCommand ?? (_registerNewProjectInfoLinkCommand = new RelayCommand<object>(OnRegisterNewProjectInfoLink, CanRegisterNewProjectInfoLink));

        //사업정보상세 링크
        private RelayCommand<object> _projectInfoDetailLinkCommand;
        public ICommand ProjectInfoDetailLinkCommand => _projectInfoDetailLinkCommand ?? (_projectInfoDetailLinkCommand = new RelayCommand<object>(OnProjectInfoDetailLink, CanProjectInfoDetailLink));
        #endregion ==== [명령] ====

        #region ==== [생성자 & 소멸자] ====

        /// <summary>
        /// Order matters here: the commands are read before the list exists, and the list must
        /// exist before its events can be hooked and its selection read.
        /// </summary>
        public MeterUnitWorkOverallDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "계량기작업종합정보 개요 DTO VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // The parameter panel receives this view model's own command instances, so its query
            // and export buttons run OnQuery and OnExcelExport here.
            QueryParameterVM = new MeterUnitOverviewQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };

            if (ProjectInfoByMeterUnitListVM == null)
            {
                // Rows are named by ProjectName and grouped by ProjectId as text; page requests go
                // through the main view model's query delegate.
                ProjectInfoByMeterUnitListVM = new ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>(MainVM)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.ProjectName,
                    GetItemCategoryDelegate = (item) => $"{item.ProjectId}",
                    PageQueryDelegate = MainVM.DataQueryMeterUnitAssetManagementOverview,
                    Filter = (obj) =>
                    {
                        if (obj is ProjectInfoByMeterUnitDtoViewModel deviceColueatorVM)
                        {
                            // The keyword is read from the list each time the filter runs, so a
                            // new keyword takes effect on the next refresh of the view. Example:
                            // keyword "Pump" is lowercased to "pump" and matches a project named
                            // "Water PUMP 2", whose lowercased name contains it.
                            var trimmedName = ProjectInfoByMeterUnitListVM.SearchKeyword;
                            if (string.IsNullOrWhiteSpace(trimmedName))
                            {
                                return true; // Show all items when search text is empty
                            }
                            trimmedName = trimmedName.ToLower();

                            return deviceColueatorVM.ProjectName.ToLower().Contains(trimmedName);
                        }
                        // Objects that are not project rows are never filtered out.
                        return true;
                    },
                };

                // InitiaizeVM runs before LoadAsync; the load task is discarded because a
                // constructor cannot await, so it may finish after the constructor returns and its
                // errors are not seen here.
                ProjectInfoByMeterUnitListVM.InitiaizeVM();
                _ = ProjectInfoByMeterUnitListVM.LoadAsync();

                // Weak subscriptions keep the list from holding this view model alive through its
                // events; each event name string must match the list's event, and every pair added
                // here is removed in Dispose.
                WeakEventManager<ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>, RunResultEventArgs>.AddHandler(ProjectInfoByMeterUnitListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>, EventArgs>.AddHandler(ProjectInfoByMeterUnitListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(ProjectInfoByMeterUnitListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>, ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(ProjectInfoByMeterUnitListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>, ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(ProjectInfoByMeterUnitListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>, ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(ProjectInfoByMeterUnitListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>, ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(ProjectInfoByMeterUnitListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(ProjectInfoByMeterUnitListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Null when the list has no selected item yet; later selections arrive through the
                // selection handlers.
                SelectedProjectInfoByMeterUnit = ProjectInfoByMeterUnitListVM.SelectedItem?.Payload;
            }

            IsSelectedItemsChanged = false;
        }

        #endregion ==== [생성자 & 소멸자] ====

        #region ==== [함수 - 명령어] ====
        //엑셀 내보내기
        private bool CanExcelExport(object obj) => true;
        /// <summary>
        /// Writes one spreadsheet row per entry in the list's Items, using the column layout that
        /// ExcelConvertManager defines for this menu type.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                    return;

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                string filepath = UtilExcel.OpenExcelSaveDialog("계량기종합정보_계량기관리개요");
                // An empty path ends the export before the progress runner starts.
                if (string.IsNullOrEmpty(filepath)) return;

                await MainVM.RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report(Res.common_Excel + ": " + Res.common_Begin);
                    var dics = new List<Dictionary<string, string>>();

                    // Rows are built on a thread-pool thread; dics is read only after the await,
                    // so conversion sees the complete list.
                    await Task.Run(() =>
                    {
                        foreach (var item in this.ProjectInfoByMeterUnitListVM.Items.Select(c => c.Payload))
                        {
                            var dic = new Dictionary<string, string>();
                            ExcelConvertManager.FixColumnAdd(MenuType.계량기종합정보, dic, item);
                            dics.Add(dic);
                        }
                    });

                    // Each dictionary becomes one DataTable row, in the order of Items.
                    var dt = UtilExcel.ConvertToDataTable(dics);
                    UtilExcel.PagingExcelExport(filepath, "계량기종합정보_계량기관리개요", null, dt);

                    progress?.Report(Res.common_Excel + ": " + Res.common_End);

                });
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user gets no message from this command.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        //조회
        private bool CanQuery(object obj) => true;
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                    return;

                LogUtil.AddLog($"조회: obj={obj}");

                // Always queries with the current QueryParameterVM; if that were null, QueryAsync
                // would take its error branch and show an alert.
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        //신규사업등록 링크
        private bool CanRegisterNewProjectInfoLink(object obj) => true;
        private async void OnRegisterNewProjectInfoLink(object obj)
        {
            try
            {
                if (!CanRegisterNewProjectInfoLink(obj))
                    return;

                LogUtil.AddLog($"신규사업등록: obj={obj}");

                // Opens the project registration menu with no load parameter and records this
                // overview as the menu it came from.
                await MainVM.RequestMenu(MenuType.계량기사업등록관리, null, true, fromMenu: MenuType.계량기종합정보);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        //사업정보상세 링크
        private bool CanProjectInfoDetailLink(object obj)
        {
            // Enables the link only for a project row object; null or any other argument disables
            // it.
            if (obj != null && obj is ProjectInfoByMeterUnitDtoViewModel)
            {
                return true;
            }

            return false;
        }
        private async void OnProjectInfoDetailLink(object obj)
        {
            try
            {
                if (!CanProjectInfoDetailLink(obj))
                    return;

                LogUtil.AddLog($"사업정보상세 링크: obj={obj}");

                if (obj is ProjectInfoByMeterUnitDtoViewModel s)
                {
                    // The row's ProjectId becomes the load parameter of the detail menu.
                    await MainVM.RequestMenu(MenuType.계량기사업등록관리_상세보기, loadParam: s.ProjectId);
                }
                
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion ==== [함수 - 명령어] ====

        #region ==== [함수 - implements] ====
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Each load runs the base load first and then re-queries the first page with the current
        /// parameters.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            await QueryAsync(QueryParameterVM);
        }
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;

            // The handler only logs the message; receiving a reload request does not trigger a new
            // query. Dispose unregisters it.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
            });


        }
        /// <summary>
        /// Unhooks the grid events and messaging through Dispose before the base teardown runs.
        /// </summary>
        public override void Destroyed()
        {
            this.Dispose();
            base.Destroyed();
        }
        /// <summary>
        /// The disposedValue guard stops a second unhook, and handlers are removed only on an
        /// explicit dispose; base.Dispose is called in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // 이벤트 핸들러 연결 해제
                    WeakEventManager<ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>, RunResultEventArgs>.RemoveHandler(ProjectInfoByMeterUnitListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>, EventArgs>.RemoveHandler(ProjectInfoByMeterUnitListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(ProjectInfoByMeterUnitListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>, ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(ProjectInfoByMeterUnitListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>, ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(ProjectInfoByMeterUnitListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>, ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(ProjectInfoByMeterUnitListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>, ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(ProjectInfoByMeterUnitListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(ProjectInfoByMeterUnitListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    // Drops the message registration made in InitMessaging.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }

            base.Dispose(disposing);
        }
        #endregion ==== [함수 - implements] ====

        #region ==== [함수 - others] ====

        /// <summary>
        /// Only a non-null loadParam triggers a query, and its value serves only as that gate: the
        /// request itself is built from QueryParameterVM. Errors are logged, never thrown to the
        /// caller.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam != null) //메뉴에 대한 신규 조회인 경우
                {
                    await MainVM.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        // Builds a fresh first-page request from QueryParameterVM, with AsAsync
                        // set to false.
                        LastPageQueryParam = new PaginationQueryItemViewModel<MeterUnitOverviewQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM) { AsAsync = false };

                        // The page query command runs on a thread-pool thread and the await waits
                        // for that work, so the progress display stays up while it runs.
                        await Task.Run(() =>
                        {
                            ProjectInfoByMeterUnitListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });


                        progress?.Report(Res.common_End ?? "");
                    },
                   message: Res.common_OnQuery);
                }
                else
                {
                    // Example: with LogStr "A" and a null loadParam, LogStr becomes "A", a line of
                    // dashes and "loadParam type mismatch: ", each on its own line.
                    string errMsg = $"loadParam type mismatch: {loadParam}";

                    if (string.IsNullOrWhiteSpace(LogStr))
                        LogStr = errMsg ?? "";
                    else
                        LogStr += "\r\n---------------\r\n" + errMsg;
                }


                // 로그가 남아있다면 경고
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // LogStr can also hold text left by other code, so anything non-empty, not
                    // only this method's message, is logged and shown to the user.
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(MainVM, LogStr);
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // Cleared even after an exception, so the next query starts with no leftover
                // messages.
                LogStr = "";
            }
        }



        /// <summary>
        /// Only logs which thread the list's run finished on.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }

        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {ProjectInfoByMeterUnitListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (ProjectInfoByMeterUnitListVM != null)
            {
                var loadedCount = ProjectInfoByMeterUnitListVM.Items.Count();

                // Keeps LastPageQueryParam equal to the parameter the list last queried with,
                // which may differ from the one QueryAsync built.
                if (ProjectInfoByMeterUnitListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = ProjectInfoByMeterUnitListVM.PageQueryDelegateParameter;
                }

                // Example: after loading 42 rows with no attached data, the text reads "신규 데이터 로드:
                // 42항목 / " followed by an empty slot.
                ProjectInfoByMeterUnitListVM.PaginationInfo = $"신규 데이터 로드: {loadedCount}항목 / {((ProjectInfoByMeterUnitListVM.AttachedData != null) ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// Logs the size of the grid's collection view after each change; nothing is logged while
        /// that view is null.
        /// </summary>
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ListCollectionView clv = ProjectInfoByMeterUnitListVM.ItemCollectionView;
            if (clv != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {clv.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        private void ItemSelectionChanged(object sender, ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {ProjectInfoByMeterUnitListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Only the first selected item counts; an empty selection leaves
            // SelectedProjectInfoByMeterUnit at its previous value.
            var item = e.Items.FirstOrDefault();
            if (item != null)
            {
                // Shows the selected project as "name/id" in the pagination text.
                ProjectInfoByMeterUnitListVM.PaginationInfo = $"{item.Payload.ProjectName}/{item.Payload.ProjectId}";
                SelectedProjectInfoByMeterUnit = item.Payload;
            }
        }

        /// <summary>
        /// Recomputes both subtotals from all checked items on every check change, rather than
        /// adjusting them by the changed item alone.
        /// </summary>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            // Only the first budget entry of each project counts; projects with no budget entries
            // give null, which the nullable Sum skips. Example: checked rows with first costs 10,
            // none and 5 give 15, and an empty checked set gives 0.
            ProjectBudgetSubtotalItem.ValueNumeric = ProjectInfoByMeterUnitListVM.CheckedItems.Sum(i => i.Payload.BudgetItems?.FirstOrDefault()?.BudgetCost);   //사업예산 합계
            ContractCountSubtotalItem.ValueNumeric = ProjectInfoByMeterUnitListVM.CheckedItems.Sum(i => i.Payload.ContractCount);                             //계약건수 합계

            IsSelectedItemsChanged = true;
            
            // The pagination text lists the names of the checked projects.
            ProjectInfoByMeterUnitListVM.PaginationInfo = ProjectInfoByMeterUnitListVM.CheckedItems.Select(i => i.Payload.ProjectName).AggregatedPrint();
        }

        /// <summary>
        /// Uses the list's CurrentCell rather than the cells in the event arguments to find the
        /// row.
        /// </summary>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {ProjectInfoByMeterUnitListVM.SelectionMode} / {ProjectInfoByMeterUnitListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string displayName = null;

            SelectableItemViewModel<ProjectInfoByMeterUnitDtoViewModel> currItem = null;
            var currCell = ProjectInfoByMeterUnitListVM.CurrentCell;

            // With no valid current cell, currItem stays null, so in cell selection mode the
            // selected project is cleared.
            if (currCell.IsValid)
            {
                var col = currCell.Column;

                currItem = currCell.Item as SelectableItemViewModel<ProjectInfoByMeterUnitDtoViewModel>;

                isFrozen = col.IsFrozen;
                displayIndex = col.DisplayIndex;
                displayName = col.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
            }

            // In other selection units the selected project is left to ItemSelectionChanged.
            if (ProjectInfoByMeterUnitListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedProjectInfoByMeterUnit = currItem?.Payload;
            }

        }

        /// <summary>
        /// Only logs the double-clicked cell and row; it neither navigates nor changes state.
        /// </summary>
        private async void CellDoubleClick(object sender, ItemsControlViewModel<MeterUnitOverviewQueryParameterDtoViewModel, ProjectInfoByMeterUnitDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {ProjectInfoByMeterUnitListVM.SelectionMode} / {ProjectInfoByMeterUnitListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var currItem = e.RowItem;
            // With no cells, FirstOrDefault gives a default cell info that is not valid, so the
            // column block is skipped.
            var currCell = e.Cells.FirstOrDefault();

            if (currCell.IsValid)
            {
                var col = currCell.Column;

                bool isFrozen = col.IsFrozen;
                int displayIndex = col.DisplayIndex;
                object displayName = col.Header ?? "TemplateCol";

                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
            }

            if (currItem != null)
            {
                LogUtil.AddLog("Selected RowItem By DoubleClick:  ProjectName=" + currItem?.ProjectName);
            }
        }

        /// <summary>
        /// Has an empty body; bookmark changes leave this view model's state as it is.
        /// </summary>
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {

        }
        #endregion
    }
}
