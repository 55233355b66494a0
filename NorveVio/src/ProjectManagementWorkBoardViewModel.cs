/*
 * Drives a board screen for a single project's work items. The constructor builds a
 * query-parameter VM, a project summary VM and a paged, filterable item list, and subscribes
 * weakly to the list's events; Dispose(bool) detaches those subscriptions again. LoadAsync expects
 * an int project id: it turns away company-role users, fills the summary and its pie chart from a
 * project-content query, writes the id into the board filter and then runs QueryAsync, which
 * fetches the first page through WorkBoardItemListVM.PageQueryCommand. The commands act on the one
 * checked item (detail, add/modify dialogs, confirmed delete followed by a reload message this
 * instance also receives) or on a row (attachment download), plus Excel export of the loaded
 * items.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


namespace NorveVio
{
    /// <summary>
    /// LogStr works as a shared error buffer across the methods below. Each failure is appended
    /// after a dashed separator line when LogStr already holds text. When it is non-empty it is
    /// logged and shown in an alert. Some paths clear it right after showing it, so the same text
    /// is not shown a second time by a later check.
    /// </summary>
    public class ProjectManagementWorkBoardViewModel : DialogViewModel
    {
        /// <summary>
        /// parentViewModel must be a ViewModelMain. Otherwise MainVM is null and reading
        /// MainVM.AppConfig on the following lines throws NullReferenceException before any other
        /// setup runs.
        /// </summary>
        public ProjectManagementWorkBoardViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "사업관리업무게시판  VM";
            MainVM = parentViewModel as ViewModelMain;
            // The user info read here gates the company-role checks in CanWorkBoardItemDetailView,
            // CanAddWorkBoardItem and LoadAsync.
            UserInfo = MainVM.AppConfig.UserInfo;

            //
            QueryParameterVM = new ProjectManagementWorkBoardQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };

            //사업 요약 정보
            if (ProjectInfoSummaryVM == null)
            {
                // Created with the chart, project-detail link and unregister features turned on.
                // LoadAsync later sets its SelectedProjectId, ProjectContentInfo, pie chart and
                // company list. OnAddWorkBoardItem and OnExcelExport read the project id and name
                // back from ProjectContentInfo.ProjectInfo.
                ProjectInfoSummaryVM = new ProjectInfoSummaryViewModel(UserInfo, this)
                {
                    MainVM=MainVM,

                    IsChartEnabled = true,
                    IsProjectDetailLinkEnabled = true,
                    IsUnRegisterEnabled = true,
                };
            }

            //게시판 목록
            if (WorkBoardItemListVM == null)
            {
                // PageQueryDelegate points at MainVM.FundamentalDataQueryProjectWorkBoard, so the
                // page fetches that QueryAsync starts through PageQueryCommand reach the server
                // through the main VM. The QueryCommand and ExcelExportCommand given to
                // QueryParameterVM above are this class's own commands, so the parameter panel's
                // buttons run OnQuery and OnExcelExport.
                WorkBoardItemListVM = new ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) =>
                    {
                        // The display name is the project name. The category text on the next
                        // delegate is the project id written as a string, e.g. ProjectId 42 gives
                        // "42".
                        return item.ProjectName;
                    },
                    GetItemCategoryDelegate = (item) =>
                    {
                        //
                        return $"{item.ProjectId}";
                    },
                    PageQueryDelegate = MainVM.FundamentalDataQueryProjectWorkBoard,
                };

                // 필터 조건
                WorkBoardItemListVM.Filter = obj =>
                {
                    // Only board item VMs are tested; a blank keyword lets every item through.
                    // Otherwise both the keyword and ProjectName are lower-cased before the
                    // substring test, so the match ignores case. Example: keyword "Road" lowers to
                    // "road", which matches a project named "Ring Road Works".
                    if (obj is ProjectWorkBoardItemDtoViewModel vm)
                    {

                        // The keyword is read each time the filter runs, so a changed
                        // SearchKeyword takes effect without replacing the filter delegate.
                        string? filterString = WorkBoardItemListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(filterString))
                        {
                            return true;
                        }

                        filterString = filterString.ToLower();

                        return vm.ProjectName.ToLower().Contains(filterString);
                    }
                    // Objects of any other type are never filtered out.
                    return true;
                };

                // 스크롤 뷰 미리 초기화
                WorkBoardItemListVM.InitiaizeVM();

                // 첫번째 페이지 로딩
                WorkBoardItemListVM.LoadAsync();

                // WeakEventManager keeps the list VM from holding a strong reference to this VM
                // through these handlers. Each AddHandler here is paired with a RemoveHandler in
                // Dispose(bool), and the event name given through nameof must match the list VM's
                // event name for the subscription to take hold.
                WeakEventManager<ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>, RunResultEventArgs>.AddHandler(WorkBoardItemListVM, nameof(WorkBoardItemListVM.RunCompleted), RunCompleted);

                // Only logs the selection mode and removal details that the list reports.
                WorkBoardItemListVM.DataItemRemoved += (sender, e) =>
                {
                    LogUtil.AddLog($"DataItemRemoved / {WorkBoardItemListVM.SelectionMode} / IsRemoved={e.IsRemoved} / RemovedItemsCount={e.RemovedItemsCount}", LogType.DEBUG);
                };

                WeakEventManager<ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>, EventArgs>.AddHandler(WorkBoardItemListVM, nameof(WorkBoardItemListVM.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(WorkBoardItemListVM, nameof(WorkBoardItemListVM.ItemCollectionChanged), ItemCollectionChanged);

                // Selection (row click) and checking (checkbox) share one event-args type but go
                // to separate handlers; only the checked handler refreshes the remove command.
                WeakEventManager<ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>, ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(WorkBoardItemListVM, nameof(WorkBoardItemListVM.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>, ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(WorkBoardItemListVM, nameof(WorkBoardItemListVM.ItemCheckedChanged), ItemCheckedChanged);

                // Cell selection and cell double-click are raised by the list when it is shown as
                // a grid.
                WeakEventManager<ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>, ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(WorkBoardItemListVM, nameof(WorkBoardItemListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>, ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(WorkBoardItemListVM, nameof(WorkBoardItemListVM.CellDoubleClick), CellDoubleClick);

                WeakEventManager<ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(WorkBoardItemListVM, nameof(WorkBoardItemListVM.BookMarkStatusChanged), BookMarkStatusChanged);
            }
        }

        #region *** Property
        /// <summary>
        /// Init-only. It is the source of AppConfig and of every server query used here, and the
        /// delete flow runs its progress wrapper on this VM rather than on the board.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 사업 요약 정보
        /// </summary>
        private ProjectInfoSummaryViewModel? _projectInfoSummaryVM;
        /// <summary>
        /// Each property below sets its value through SetProperty, which raises change notification
        /// for bindings.
        /// </summary>
        public ProjectInfoSummaryViewModel? ProjectInfoSummaryVM
        {
            get => _projectInfoSummaryVM;
            set => SetProperty(ref _projectInfoSummaryVM, value);
        }

        /// <summary>
        /// 검색 조건 설정
        /// </summary>
        private ProjectManagementWorkBoardQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// Its QueryFilterVM holds the board filter item whose ProjectId LoadAsync fills.
        /// QueryAsync passes the whole object as the paging parameter.
        /// </summary>
        public ProjectManagementWorkBoardQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        /// <summary>
        /// 사업관리업무게시판
        /// </summary>
        private ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel> _workBoardItemListVM;
        /// <summary>
        /// The list's Items, CheckedRawItems and CheckedItems feed export, detail, modify, remove
        /// and the status text in PaginationInfo.
        /// </summary>
        public ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel> WorkBoardItemListVM
        {
            get => _workBoardItemListVM;
            set => SetProperty(ref _workBoardItemListVM, value);
        }

        /// <summary>
        /// 마지막 페이지 조회조건
        /// </summary>
        private PaginationQueryItemViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel>? _lastPageQueryParam;
        /// <summary>
        /// QueryAsync sets this to a fresh first-page request, and ItemsLoaded overwrites it with
        /// the list's PageQueryDelegateParameter. It therefore follows the parameters of the most
        /// recently loaded page.
        /// </summary>
        public PaginationQueryItemViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel>? LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }

        /// <summary>
        /// 파일 저장 폴더
        /// </summary>
        private string _fileSaveFolderPath = global::System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        /// <summary>
        /// Defaults to the current user's desktop. OnFileDownload writes each attachment into this
        /// folder under the attachment's bare file name.
        /// </summary>
        public string FileSaveFolderPath
        {
            get => _fileSaveFolderPath;
            set => SetProperty(ref _fileSaveFolderPath, value);
        }

        /// <summary>
        /// 파일 읽기 폴더
        /// </summary>
        private string _fileOpenFolderPath = global::System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        /// <summary>
        /// Also defaults to the current user's desktop.
        /// </summary>
        public string FileOpenFolderPath
        {
            get => _fileOpenFolderPath;
            set => SetProperty(ref _fileOpenFolderPath, value);
        }

        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        /// <summary>
        /// Holds one dictionary per exported row. OnExcelExport replaces the list with a new empty
        /// one on each run before filling it.
        /// </summary>
        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }



        #endregion

        #region *** Command
        private RelayCommand<object>? _excelExportCommand;
        /// <summary>
        /// Each command is created on first access and the same instance is returned afterwards.
        /// This is why NotifyCanExecuteChanged is called through the backing field with ?., which
        /// does nothing while a command has never been read.
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

        private RelayCommand<object>? _queryCommand;
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));

        private RelayCommand<object>? _workBoardItemDetailViewCommand;
        /// <summary>
        /// Its CanExecute needs a non-empty item collection as parameter and a user without the
        /// company role, but the action itself works on CheckedRawItems.
        /// </summary>
        public ICommand WorkBoardItemDetailViewCommand => _workBoardItemDetailViewCommand ?? (_workBoardItemDetailViewCommand = new RelayCommand<object>(OnWorkBoardItemDetailView, CanWorkBoardItemDetailView));

        private RelayCommand<object>? _addWorkBoardItemCommand;
        public ICommand AddWorkBoardItemCommand => _addWorkBoardItemCommand ?? (_addWorkBoardItemCommand = new RelayCommand<object>(OnAddWorkBoardItem, CanAddWorkBoardItem));

        private RelayCommand<object>? _modifyWorkBoardItemCommand;
        public ICommand ModifyWorkBoardItemCommand => _modifyWorkBoardItemCommand ?? (_modifyWorkBoardItemCommand = new RelayCommand<object>(OnModifyWorkBoardItem, CanModifyWorkBoardItem));

        private RelayCommand<object>? _removeWorkBoardItemCommand;
        public ICommand RemoveWorkBoardItemCommand => _removeWorkBoardItemCommand ?? (_removeWorkBoardItemCommand = new RelayCommand<object>(OnRemoveWorkBoardItem, CanRemoveWorkBoardItem));

        private RelayCommand<object>? _fileDownloadCommand;
        /// <summary>
        /// Its parameter is a single row item, not a collection, unlike the detail, modify and
        /// remove commands.
        /// </summary>
        public ICommand FileDownloadCommand => _fileDownloadCommand ?? (_fileDownloadCommand = new RelayCommand<object>(OnFileDownload, CanFileDownload));


        #endregion

        #region *** Override
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // Opens the manual menu as a non-modal view, loading ManualLinkUrl, after the base
            // handling runs.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, asDialog: false, loadParam: ManualLinkUrl);
        }

        #endregion

        #region *** function - OnExcelExport
        private bool CanExcelExport(object obj)
        {
            return true;
        }

        /// <summary>
        /// This is async void, so any exception that escaped would go unobserved by callers. The
        /// try/catch logs every failure as an ERROR entry and nothing is rethrown.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }

                //
                if (WorkBoardItemListVM.Items.Count == 0)
                {
                    // An empty list ends the export with a toast, before any save dialog is shown.
                    ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"엑셀 내보내기: obj={obj}");


                // List<Dictionary<string,string>> 형태로 변환 - 화면 표시순서에 맞게 변경 
                dics = new List<Dictionary<string, string>>();

                //
                string? saveFilePath = UtilExcel.OpenExcelSaveDialog("사업관리업무게시판", false);
                // A cancelled or empty save dialog result stops the export with no message.
                if (string.IsNullOrEmpty(saveFilePath))
                {
                    return;
                }

                //
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                    //1. 주제목 
                    //2. 리스트 헤더
                    //3. 내용 
                    await Task.Run(() =>
                    {
                        // Rows are built on a thread-pool thread from each list entry's Payload,
                        // in the order of Items. For every item ExcelConvertManager.FixColumnAdd
                        // fills a dictionary with the board's fixed columns, and that dictionary
                        // becomes one row.
                        foreach (var vm in WorkBoardItemListVM.Items.Select(c => c.Payload))
                        {
                            var dic = new Dictionary<string, string>();
                            ExcelConvertManager.FixColumnAdd(MenuType.사업관리업무게시판, dic, vm);
                            dics.Add(dic);
                        }
                    });

                    //
                    DataTable dt = UtilExcel.ConvertToDataTable(dics);

                    // The summary block above the grid has one entry keyed "사업". Its value is the
                    // project name, or an empty string when any link from ProjectInfoSummaryVM
                    // down to ProjectInfo is null.
                    Dictionary<string, string> totalDic = new Dictionary<string, string>();

                    totalDic.Add("사업", ProjectInfoSummaryVM?.ProjectContentInfo?.ProjectInfo?.ProjectName ?? "");

                    //  엑셀(Grid)
                    UtilExcel.PagingExcelExport(saveFilePath, "사업관리업무게시판", totalDic, dt, true, false, false, "");

                    progress?.Report(Res.common_Excel + ": " + Res.common_End);
                });
            }
            catch (Exception ex)
            {
                // Failures in the dialog, conversion or paging export all land here and are only
                // logged; the user sees no message.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return;
            }

        }

        #endregion

        #region *** function - OnQuery
        /// <summary>
        /// 조회(서버 조회)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool CanQuery(object obj)
        {
            return true;
        }

        /// <summary>
        /// Async void command entry point. It queries with the current QueryParameterVM, whatever
        /// the command parameter is, and logs any exception.
        /// </summary>
        public async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                {
                    return;
                }

                LogUtil.AddLog($"조회: obj={obj}", LogType.DEBUG);

                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return;
            }


        }
        #endregion

        #region *** function - OnWorkBoardItemDetailView
        /// <summary>
        /// Company-role users can never open the detail view. Otherwise the command parameter must
        /// be a non-empty collection of board items.
        /// </summary>
        private bool CanWorkBoardItemDetailView(object obj)
        {
            if (UserInfo.AsCompanyRole)
            {
                return false;
            }
            //
            if (obj is IEnumerable<ProjectWorkBoardItemDtoViewModel> vmList)
            {
                if (vmList.IsNullOrEmpty() == false)
                {
                    return true;
                }
            }

            return false;
        }

        private async void OnWorkBoardItemDetailView(object obj)
        {
            try
            {
                //
                if (!CanWorkBoardItemDetailView(obj))
                {
                    return;
                }

                LogUtil.AddLog($"게시판항목 상세보기: obj={obj}");

                // 항목 1개 미선택시 반환
                if (WorkBoardItemListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    ToastAsync($"{Res.common_NoSelectedItems}");
                    return;
                }

                // 항목 2개 이상 선택 시 경고 처리 후 반환
                int checkedItemCount = WorkBoardItemListVM.CheckedRawItems.Count();
                // Exactly one checked item is needed. None gives a "no selection" toast and two or
                // more give a "single item only" toast, e.g. three checked rows produce a count of
                // 3 and stop here.
                if (checkedItemCount > 1)
                {
                    ToastAsync($"{Res.common_SelectSingleItemOnly}");
                    return;
                }

                ProjectWorkBoardItemDtoViewModel? projectWorkBoardItem = WorkBoardItemListVM.CheckedRawItems.FirstOrDefault();

                // The detail view opens as a non-modal menu, with the checked item passed as its
                // load parameter.
                await Overlay.RequestMenu(MenuType.사업관리업무게시판_상세보기, asDialog: false, loadParam: projectWorkBoardItem);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region *** function - OnAddWorkBoardItem
        /// <summary>
        /// Adding is enabled for every user except those with the company role, whatever the
        /// parameter.
        /// </summary>
        private bool CanAddWorkBoardItem(object obj)
        {
            if (UserInfo.AsCompanyRole)
            {
                return false;
            }
            return true;
        }

        private async void OnAddWorkBoardItem(object obj)
        {
            try
            {
                //
                if (!CanAddWorkBoardItem(obj))
                {
                    return;
                }

                LogUtil.AddLog($"게시판항목 추가: obj={obj}");

                // Each link of ProjectInfoSummaryVM.ProjectContentInfo.ProjectInfo is checked in
                // turn with its own toast. If LoadAsync did not fill the summary, e.g. because the
                // content query failed, adding stops at the first null.
                if (ProjectInfoSummaryVM == null)
                {
                    ToastAsync("사업요약정보가 없습니다!: ProjectInfoSummaryVM");
                    return;
                }

                if (ProjectInfoSummaryVM.ProjectContentInfo == null)
                {
                    ToastAsync("사업내용정보가 없습니다!: ProjectInfoSummaryVM.ProjectContentInfo");
                    return;
                }

                if (ProjectInfoSummaryVM.ProjectContentInfo.ProjectInfo == null)
                {
                    ToastAsync("사업정보가 없습니다!: ProjectInfoSummaryVM.ProjectContentInfo.ProjectInfo");
                    return;
                }

                // The new item is given the current project's id and name and marked INSERT. Add
                // and modify open the same menu type, and ItemSetType is the field that differs
                // between the two (INSERT here, UPDATE in OnModifyWorkBoardItem).
                int projectId = ProjectInfoSummaryVM.ProjectContentInfo.ProjectInfo.ProjectId;
                string? projectName = ProjectInfoSummaryVM.ProjectContentInfo.ProjectInfo.ProjectName;

                // 추가항목
                ProjectWorkBoardItemDtoViewModel projectWorkBoardItem = new ProjectWorkBoardItemDtoViewModel(this)
                {
                    ProjectId = projectId,
                    ProjectName = projectName,

                    ItemSetType = SetType.INSERT,
                };

                // Opened as a modal dialog (asDialog true), with the new item as its load
                // parameter.
                await Overlay.RequestMenu(MenuType.사업관리업무게시판_추가수정, asDialog: true, loadParam: projectWorkBoardItem);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region *** function - OnModifyWorkBoardItem
        /// <summary>
        /// Like the detail check, but with no role test: any user may modify when the parameter is
        /// a non-empty item collection.
        /// </summary>
        private bool CanModifyWorkBoardItem(object obj)
        {
            if (obj is IEnumerable<ProjectWorkBoardItemDtoViewModel> vmList)
            {
                if (vmList.IsNullOrEmpty() == false)
                {
                    return true;
                }
            }

            return false;
        }

        private async void OnModifyWorkBoardItem(object obj)
        {
            try
            {
                //
                if (!CanModifyWorkBoardItem(obj))
                {
                    return;
                }

                LogUtil.AddLog($"게시판항목 수정: obj={obj}");

                // 항목 1개 미선택시 반환
                if (WorkBoardItemListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    ToastAsync($"{Res.common_NoSelectedItems}");
                    return;
                }

                // 항목 2개 이상 선택 시 경고 처리 후 반환
                int checkedItemCount = WorkBoardItemListVM.CheckedRawItems.Count();
                if (checkedItemCount > 1)
                {
                    ToastAsync($"{Res.common_SelectSingleItemOnly}");
                    return;
                }

                // The single checked item is marked UPDATE before being passed to the same
                // add/modify dialog that OnAddWorkBoardItem uses.
                ProjectWorkBoardItemDtoViewModel? projectWorkBoardItem = WorkBoardItemListVM.CheckedRawItems.FirstOrDefault();

                // 수정항목
                projectWorkBoardItem.ItemSetType = SetType.UPDATE;

                await Overlay.RequestMenu(MenuType.사업관리업무게시판_추가수정, asDialog: true, loadParam: projectWorkBoardItem);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region *** function - OnRemoveWorkBoardItem
        private bool CanRemoveWorkBoardItem(object obj)
        {
            //
            if (obj is IEnumerable<ProjectWorkBoardItemDtoViewModel> vmList)
            {
                if (vmList.IsNullOrEmpty() == false)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The delete flow runs in this order: a single checked item, a confirmation dialog, the
        /// item marked DELETE, a server delete, removal from the list only when nothing failed,
        /// then a reload message. Any exception is logged and nothing is rethrown.
        /// </summary>
        private async void OnRemoveWorkBoardItem(object obj)
        {
            try
            {
                //
                if (!CanRemoveWorkBoardItem(obj))
                {
                    return;
                }

                LogUtil.AddLog($"게시판항목 삭제: obj={obj}");

                if (WorkBoardItemListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    ToastAsync($"{Res.common_NoSelectedItems}");
                    return;
                }

                int checkedItemCount = WorkBoardItemListVM.CheckedRawItems.Count();
                if (checkedItemCount > 1)
                {
                    ToastAsync($"{Res.common_SelectSingleItemOnly}");
                    return;
                }

                ProjectWorkBoardItemDtoViewModel? workBoardItem = WorkBoardItemListVM.CheckedRawItems.FirstOrDefault();

                // The single item is wrapped in a list because both the delete query and
                // MultiItemsRemoveCommand take collections.
                List<ProjectWorkBoardItemDtoViewModel> workBoardItemList = new List<ProjectWorkBoardItemDtoViewModel>()
                {
                    workBoardItem
                };

                // AggregatedPrint joins the projected values with ","; with a one-item list each
                // string is just that item's title or its type's display name.
                string? titleString = workBoardItemList.Select(i => i.Title).AggregatedPrint(false, ",");
                string? itemTypeString = workBoardItemList.Select(i => i.WorkBoardItemType.GetDisplayAttributeInfo(DisplayAttrType.NAME)).AggregatedPrint(false, ",");

                string? msgText = $"{Res.common_DeleteAsk}\r\n- 제목: {titleString}\r\n- 분류: {itemTypeString}";
                // Work continues only when the confirmation returns DELETE; any other answer
                // leaves the item untouched.
                if (DialogManager.ConfirmDelete(Overlay, msgText) == DialogReturnType.DELETE)
                {

                    // Runs in MainVM's progress wrapper, labelled with the given caption, rather
                    // than in this VM's own wrapper.
                    await MainVM.RunActionInProgressAsync(async (progress) =>
                    {
                        progress?.Report("시작");

                        workBoardItemList.ForEach(i => i.ItemSetType = SetType.DELETE);

                        // ResultData is treated as the list of items that failed to delete.
                        DataQueryResult<IEnumerable<ProjectWorkBoardItemDtoViewModel>?> deleteResult = await MainVM.FundamentalDataQueryDeleteProjectWorkBoardItems(workBoardItemList, true, true);
                        // On success with a null or empty fail list, the item is removed from the
                        // board locally. A non-empty fail list leaves it in place and shows its
                        // count, e.g. "failList.Count=1". In both cases a reload message targeting
                        // this board's menu type is sent, and this class's own InitMessaging
                        // handler answers it with ReLoadAsync.
                        if (deleteResult.QueryResult.IsSuccess)
                        {
                            var failList = deleteResult.ResultData;
                            if (failList.IsNullOrEmpty())
                            {
                                WorkBoardItemListVM.MultiItemsRemoveCommand.Execute(workBoardItemList);
                            }
                            else
                            {
                                // 목록에서 제거처리되지 않음
                                string errMsg = $"결과는 성공!. 실패 목록이 비어있지 않음! failList.Count={failList.Count()}";

                                ToastAsync(errMsg, NotiLevel.IMPORTANT);
                            }

                            // 필요시 메뉴 리프레쉬 
                            var message = new DataReloadRequestMessageWithTarget<MenuType>(
                                new List<MenuType> { MenuType.사업관리업무게시판 }.Distinct().ToList()
                                , MenuType.사업관리업무게시판);

                            // 메시지 전송 후 받는 곳
                            MessagingService.SendMessage(message);
                        }
                        else
                        {
                            // A failed query adds its error log, result code, error code and
                            // reason to LogStr, after a separator when LogStr already holds text.
                            // The block below then logs it and shows it in an alert.
                            string deleteFailReason = deleteResult.ErrorLog;
                            if (string.IsNullOrWhiteSpace(LogStr))
                            {
                                LogStr = $"{deleteFailReason}\r\n- {deleteResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {deleteResult.QueryResult.ResultErrorCodeDisplay})\r\n- {deleteResult.QueryResult.Reason}";
                            }
                            else
                            {
                                LogStr += $"\r\n---------------\r\n{deleteFailReason}\r\n- {deleteResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {deleteResult.QueryResult.ResultErrorCodeDisplay})\r\n- {deleteResult.QueryResult.Reason}";
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(LogStr))
                        {
                            LogUtil.AddLog(LogStr, LogType.ERROR);

                            DialogManager.Alert(Overlay, LogStr);
                        }

                        progress?.Report("종료");
                    }, "게시판항목 삭제"
                    );
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region *** function - OnFileDownload
        /// <summary>
        /// Enabled only for a single row item whose AttachedFileCount is above zero; a collection
        /// or a zero count disables it.
        /// </summary>
        private bool CanFileDownload(object obj)
        {
            //
            if (obj is ProjectWorkBoardItemDtoViewModel projectWorkBoardItem)
            {
                if (projectWorkBoardItem.AttachedFileCount > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The download has two phases. First the item detail, with its file data, is fetched
        /// inside a progress wrapper. Then each attachment is written to FileSaveFolderPath outside
        /// it. fileList is the hand-off between the two phases, and it stays null when the query
        /// fails.
        /// </summary>
        private async void OnFileDownload(object obj)
        {
            try
            {
                //
                if (!CanFileDownload(obj))
                {
                    return;
                }

                LogUtil.AddLog($"파일 다운로드");

                ProjectWorkBoardItemDtoViewModel? projectWorkBoardItem = obj as ProjectWorkBoardItemDtoViewModel;
                if (projectWorkBoardItem != null)
                {
                    IEnumerable<FileInfoViewModel>? fileList = null;

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin);

                        // 현재 테스트 데이터가 없을때
                        ToastAsync($"QueryProjectWorkBoardItemDetail bgnd await 처리할것! 현재 서버 응답이 없어서 단순 await 중");

                        // The detail is fetched by ProjectId and WorkBoardKey. A successful query
                        // with null data throws NullReferenceException, which the outer catch
                        // logs.
                        DataQueryResult<ProjectWorkBoardItemDtoViewModel?> itemQueryResult = await MainVM.FundamentalDataQueryProjectWorkBoardItemDetail(projectWorkBoardItem.ProjectId, projectWorkBoardItem.WorkBoardKey, true, false);
                        if (itemQueryResult.QueryResult.IsSuccess)
                        {
                            var resultItem = itemQueryResult.ResultData;
                            if (resultItem == null)
                            {
                                throw new NullReferenceException(nameof(itemQueryResult.ResultData));
                            }

                            // DEBUG - 데이터 확인 및 카운트 확인
                            int reportfileCnt = resultItem.AttachedFileCount;
                            // Only attachments with a non-blank FileKey are counted. Example:
                            // AttachedFileCount 3 with two keyed entries gives 3 != 2, and the
                            // mismatch is logged as an ERROR.
                            var existsFileCnt = resultItem.AttachedFileInfoList.Where(i => string.IsNullOrWhiteSpace(i.FileKey) == false).Count();
                            if (reportfileCnt != existsFileCnt)
                            {
                                LogStr = $"File Count Mismatch! ProjectWorkBoardItemInfo.AttachedFileCount != ProjectWorkBoardItemInfo.AttachedFileInfoList.Count!: AttachedFileCount={reportfileCnt} / AttachedFileInfoList.Count ={existsFileCnt}";
                                LogUtil.AddLog(LogStr, LogType.ERROR);
                            }

                            // 리스트 항목 파일 카운트 변경 확인용
                            if (reportfileCnt != projectWorkBoardItem.AttachedFileCount)
                            {
                                // A toast also shows when the server's count differs from the
                                // count on the clicked row, e.g. a row count of 2 against a fresh
                                // count of 3.
                                Overlay.ToastAsync($"File Count Mismatch: org={projectWorkBoardItem.AttachedFileCount} / result={reportfileCnt}");
                            }

                            fileList = resultItem.AttachedFileInfoList;
                        }
                        else
                        {
                            // On a failed query the error is shown as a toast and LogStr is
                            // cleared. fileList stays null, so the save phase ends with the
                            // no-attachment alert.
                            string queryFailReason = itemQueryResult.ErrorLog;
                            if (string.IsNullOrWhiteSpace(LogStr))
                            {
                                LogStr = $"{queryFailReason}\r\n- {itemQueryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {itemQueryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {itemQueryResult.QueryResult.Reason}";
                            }
                            else
                            {
                                LogStr += $"\r\n---------------\r\n{queryFailReason}\r\n- {itemQueryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {itemQueryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {itemQueryResult.QueryResult.Reason}";
                            }

                            Overlay.ToastAsync(LogStr);
                            LogStr = null;
                        }

                        progress?.Report(Res.common_End);
                    }, Res.common_AttachedFile
                    );


                    // 파일 저장 루틴
                    if (fileList.IsNullOrEmpty() == false)
                    {
                        // LogStr is reset so that during the save loop it collects only this run's
                        // per-file messages.
                        LogStr = null;
                        bool isAllFileSaved = true;

                        foreach (var fileInfo in fileList)
                        {
                            // Path.GetFileName keeps only the last path segment, so a server name
                            // such as "docs\\plan.pdf" is saved as "plan.pdf" directly in the save
                            // folder. A blank, "." or ".." name is recorded as a failure and
                            // skipped.
                            string fileName = System.IO.Path.GetFileName(fileInfo.FileName ?? string.Empty);
                            if (string.IsNullOrWhiteSpace(fileName) || fileName == "." || fileName == "..")
                            {
                                LogStr += $"{Res.common_FileSaveFailed}\r\n - {fileInfo.FileName}\r\n";
                                LogUtil.AddLog(LogStr, LogType.ERROR);
                                isAllFileSaved = false;
                                continue;
                            }

                            string saveFilePath = System.IO.Path.Combine(FileSaveFolderPath, fileName);

                            // A null return from ConvertByteArrayToFile counts as a failed save.
                            // Either way the message is appended to LogStr, so the log entry
                            // written after each file holds all messages so far.
                            var checkFile = Util.ConvertByteArrayToFile(fileInfo.FileData, saveFilePath, false);
                            if (checkFile == null)
                            {
                                LogStr += $"{Res.common_FileSaveFailed}\r\n - fileInfo is NULL\r\n - {saveFilePath}\r\n";
                                LogUtil.AddLog(LogStr, LogType.ERROR);
                                isAllFileSaved = false;
                            }
                            else
                            {
                                LogStr += $"{Res.common_FileSave} {Res.common_Success}\r\n- {checkFile.FullName}\r\n";
                                LogUtil.AddLog(LogStr);
                            }

                            //: Delay for Save progress screen
                            await Task.Delay(300);
                        }

                        // When every file saved, the collected messages go to a toast; if any file
                        // failed, the whole text is shown in an alert instead.
                        if (string.IsNullOrWhiteSpace(LogStr) == false)
                        {
                            if (isAllFileSaved)
                            {
                                Overlay.ToastAsync(LogStr);
                            }
                            else
                            {
                                DialogManager.Alert(Overlay, LogStr);
                            }
                        }
                    }
                    else
                    {
                        // Reached for a null or empty attachment list, including after a failed
                        // detail query.
                        DialogManager.Alert(Overlay, "첨부 파일이 없습니다!");
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region *** Event

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// The base load runs first; the rest of the work depends on the type of loadParam.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // :
            await base.LoadAsync(loadParam, caller);


            // : Customer 는 조회 불가능하게 제한
            if (UserInfo.AsCompanyRole)
            {
                // Company-role users are refused: the error is logged and alerted, the view is
                // closed through BeginInvoke after a 300 ms delay, and the method returns before
                // any query runs.
                LogStr = $"{Res.common_Error_Authority} / 사용불가 => {MainVM.AppConfig.AuthorityTarget}";
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);

                BeginInvoke(async () =>
                {
                    await Task.Delay(300);
                    RequestClose();
                });
                return;
            }

            LogUtil.AddLog($"ManagedThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground}");

            //
            if (loadParam is int projectId)
            {
                // loadParam must be a boxed int project id; any other value goes to the
                // type-mismatch branch below.
                ProjectInfoSummaryVM.SelectedProjectId = projectId;

                // Takes the first filter item in the board's filter group. If there is none, or it
                // is not a QueryFilterByWorkBoardDtoViewModel, ArgumentNullException is thrown,
                // and LoadAsync has no catch of its own.
                var filterVM = QueryParameterVM.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.사업관리업무게시판).FirstOrDefault() as QueryFilterByWorkBoardDtoViewModel;
                if (filterVM == null)
                {
                    throw new ArgumentNullException($"사업관리업무게시판 필터  NULL");
                }
                // Copies the project id into the board filter, which is part of QueryParameterVM,
                // before QueryAsync sends it.
                filterVM.ProjectId = ProjectInfoSummaryVM.SelectedProjectId;



                // A failed project-content query only records an error. The board query at the end
                // of this branch still runs.
                var projectContentQueryResult = await MainVM.FundamentalDataQueryProjectContent(ProjectInfoSummaryVM.SelectedProjectId);
                if (projectContentQueryResult.QueryResult.IsSuccess)
                {
                    ProjectInfoSummaryVM.ProjectContentInfo = projectContentQueryResult.ResultData;
                    if (ProjectInfoSummaryVM.ProjectContentInfo == null)
                    {
                        throw new NullReferenceException(nameof(projectContentQueryResult.ResultData));
                    }


                    // 공급계약 등록 vs 설치완료 수

                    int contractCount = ProjectInfoSummaryVM.ProjectContentInfo.ContractCount;
                    int registeredCount = ProjectInfoSummaryVM.ProjectContentInfo.RegisteredCount;
                    // Three values are taken, in order: the contract count, the registered count
                    // and the count of installed entries. Example: 10, 7 and 4 give a three-slice
                    // pie where each value lines up by index with its label and its brush.
                    int instalCount = ProjectInfoSummaryVM.ProjectContentInfo.BuildStatusInfo.Installed.Count;

                    List<double> listOfValues = new List<double>()
                    {
                        contractCount, registeredCount, instalCount,
                    };

                    List<string> category = new List<string>()
                    {
                        Res.common_Contract, Res.common_Register, Res.common_Install,
                    };

                    // The brushes come from application resources by key, and FindResource throws
                    // when a key cannot be found.
                    List<System.Windows.Media.Brush> categoryColors = new List<System.Windows.Media.Brush>()
                    {
                        (System.Windows.Media.Brush)App.Current.FindResource("ProjectTargetItemNormalBackgroundBrush"),
                        (System.Windows.Media.Brush)App.Current.FindResource("RegisterItemNormalBackgroundBrush"),
                        (System.Windows.Media.Brush)App.Current.FindResource("InstallDoneItemNormalBackgroundBrush")
                    };

                    // The old segments are cleared before the new data is inserted, so reloading
                    // replaces the chart instead of adding to it.
                    ProjectInfoSummaryVM.BuildStatusChartVM.ClearPieChartSegmentVM();
                    ProjectInfoSummaryVM.BuildStatusChartVM.InsertPieChartData(category, listOfValues, categoryColors, chartType: ChartGraphType.Pie);

                    // 원격단위
                    ProjectInfoSummaryVM.RemoteUnitCompanyInfoListVM.LoadData(ProjectInfoSummaryVM.ProjectContentInfo.ProjectCompayInfoList);


                }
                else
                {
                    // The failure text is appended to LogStr after a separator when LogStr is not
                    // empty.
                    string queryFailReason = projectContentQueryResult.ErrorLog;
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = $"{queryFailReason}\r\n- {projectContentQueryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {projectContentQueryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {projectContentQueryResult.QueryResult.Reason}";
                    }
                    else
                    {
                        LogStr += $"\r\n---------------\r\n{queryFailReason}\r\n- {projectContentQueryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {projectContentQueryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {projectContentQueryResult.QueryResult.Reason}";
                    }
                }

                // The alert is shown here and LogStr is then cleared, so the final check at the
                // end of LoadAsync does not show the same text again.
                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                    LogStr = null;
                }


                // Queries the board through the shared QueryParameterVM, which now carries the
                // project id in its filter.
                await QueryAsync(QueryParameterVM);
            }
            else
            {
                // A non-int load parameter is recorded only; no query runs, and the final block
                // below logs and alerts it.
                string errInfo = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = $"{errInfo}";
                }
                else
                {
                    LogStr += $"\r\n---------------\r\n{errInfo}";
                }
            }

            // Asks the remove command to re-check CanExecute after loading, if the command has
            // been created.
            _removeWorkBoardItemCommand?.NotifyCanExecuteChanged();


            if (string.IsNullOrWhiteSpace(LogStr) == false)
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);

                DialogManager.Alert(Overlay, LogStr);
            }
        }

        /// <summary>
        /// [개별 api 호출 대신 기타 위젯의 콜백 함수 호출로 데이터 전체 리로드 시 필요 호출]
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // The stored LoadParam property is passed on, not the argument, so a reload reuses the
            // last project.
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// Registers this instance with the MessagingManager singleton for reload messages;
        /// Dispose(bool) unregisters them.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;

            // !! 電文 메시지 수신자 등록 !! - 컬렉션 타입(IEnumerable<MenuType>) ==> 도우미 사용할것 !!
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                // Check if the message sender is the target window
                if (message != null && message.TargetList.Contains(MenuType.사업관리업무게시판))
                {
                    // Reloads whenever the target list names this board's menu type, including the
                    // message sent after this VM's own deletion.
                    await ReLoadAsync();
                }
            });
        }
        /// <summary>
        /// Calls Dispose before the base teardown, so the weak handlers and message registrations
        /// are removed first.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();

            base.Destroyed();
        }
        /// <summary>
        /// When disposing and not yet disposed, removes the same list-event handlers that the
        /// constructor added and unregisters reload messages. base.Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>, RunResultEventArgs>.RemoveHandler(WorkBoardItemListVM, nameof(WorkBoardItemListVM.RunCompleted), RunCompleted);

                    WeakEventManager<ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>, EventArgs>.RemoveHandler(WorkBoardItemListVM, nameof(WorkBoardItemListVM.ItemsLoaded), ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(WorkBoardItemListVM, nameof(WorkBoardItemListVM.ItemCollectionChanged), ItemCollectionChanged);

                    WeakEventManager<ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>, ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(WorkBoardItemListVM, nameof(WorkBoardItemListVM.ItemSelectionChanged), ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>, ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(WorkBoardItemListVM, nameof(WorkBoardItemListVM.ItemCheckedChanged), ItemCheckedChanged);

                    WeakEventManager<ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>, ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(WorkBoardItemListVM, nameof(WorkBoardItemListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>, ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(WorkBoardItemListVM, nameof(WorkBoardItemListVM.CellDoubleClick), CellDoubleClick);

                    WeakEventManager<ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(WorkBoardItemListVM, nameof(WorkBoardItemListVM.BookMarkStatusChanged), BookMarkStatusChanged);

                    //: 등록된 메시지 도우미 해제처리
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        #endregion

        #region *** function - QueryAsync, ReloadAsync...
        /// <summary>
        /// loadParam must be the query-parameter VM type; anything else only records a
        /// type-mismatch error in LogStr. The finally block always resets LogStr to empty and
        /// IsBusy to false, even after an exception, so no error text carries over into the next
        /// call.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                //
                if (loadParam is ProjectManagementWorkBoardQueryParameterDtoViewModel qParam)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        //初期化
                        progress?.Report(Res.common_Begin);

                        // Builds a designated-page request with currentPageIndex 0 and AsAsync
                        // false from QueryParameterVM, and stores it as the latest page request.
                        LastPageQueryParam = new PaginationQueryItemViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, currentPageIndex: 0, 1, 100, QueryParameterVM) { AsAsync=false};

                        //
                        await Task.Run(() =>
                        {
                            // PageQueryCommand is executed on a thread-pool thread and awaited, so
                            // the End progress report follows after Execute returns. List events
                            // raised during the page load can therefore arrive off the UI thread.
                            WorkBoardItemListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        //
                        progress?.Report(Res.common_End);

                    }, Res.common_OnQuery
                    );

                }
                else
                {
                    string errInfo = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = $"{errInfo}";
                    }
                    else
                    {
                        LogStr += $"\r\n---------------\r\n{errInfo}";
                    }
                }

                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    // A recorded error is logged and alerted here; IsBusy is also set false in the
                    // catch and finally blocks.
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);

                    DialogManager.Alert(Overlay, LogStr);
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

                IsBusy = false; //: 로컬사용
            }
        }

        /// <summary>
        /// Runs the same detail query and file-count check as the download path inside a progress
        /// wrapper. The result is kept only in a local variable. A failed query shows a toast and
        /// clears LogStr; a null result throws NullReferenceException inside the progress action,
        /// as this method has no catch.
        /// </summary>
        private async Task QueryProjectWorkBoardItemDetail(ProjectWorkBoardItemDtoViewModel projectWorkBoardItemInfo)
        {
            ProjectWorkBoardItemDtoViewModel? resultItem = null;

            await RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                progress?.Report(Res.common_Begin);

                // 현재 테스트 데이터가 없을때
                ToastAsync($"QueryProjectWorkBoardItemDetail bgnd await 처리할것! 현재 서버 응답이 없어서 단순 await 중");

                DataQueryResult<ProjectWorkBoardItemDtoViewModel?> itemQueryResult = await MainVM.FundamentalDataQueryProjectWorkBoardItemDetail(projectWorkBoardItemInfo.ProjectId, projectWorkBoardItemInfo.WorkBoardKey, true, false);
                if (itemQueryResult.QueryResult.IsSuccess)
                {
                    resultItem = itemQueryResult.ResultData;
                    if (resultItem == null)
                    {
                        throw new NullReferenceException(nameof(itemQueryResult.ResultData));
                    }

                    // DEBUG - 데이터 확인 및 카운트 확인
                    int reportfileCnt = resultItem.AttachedFileCount;
                    var existsFileCnt = resultItem.AttachedFileInfoList.Where(i => string.IsNullOrWhiteSpace(i.FileKey) == false).Count();
                    if (reportfileCnt != existsFileCnt)
                    {
                        LogStr = $"File Count Mismatch! ProjectWorkBoardItemInfo.AttachedFileCount != ProjectWorkBoardItemInfo.AttachedFileInfoList.Count!: AttachedFileCount={reportfileCnt} / AttachedFileInfoList.Count ={existsFileCnt}";
                        LogUtil.AddLog(LogStr, LogType.ERROR);
                    }
                }
                else
                {
                    string queryFailReason = itemQueryResult.ErrorLog;
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = $"{queryFailReason}\r\n- {itemQueryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {itemQueryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {itemQueryResult.QueryResult.Reason}";
                    }
                    else
                    {
                        LogStr += $"\r\n---------------\r\n{queryFailReason}\r\n- {itemQueryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {itemQueryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {itemQueryResult.QueryResult.Reason}";
                    }

                    Overlay.ToastAsync(LogStr);
                    LogStr = null;
                }

                //
                progress?.Report(Res.common_End);

            }, Res.common_AttachedFile
            );
        }
        #endregion

        #region *** Events(Query)

        /// <summary>
        /// RunCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            // Successful runs are ignored. On failure the reason is shown in an alert posted
            // through BeginInvoke, because this event can come from the page query that QueryAsync
            // runs inside Task.Run.
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            var runResult = e.RunResult;
            if (!runResult.IsSuccess)
            {
                string? errLog = null;
                errLog = runResult.Reason;
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }
        }
        #endregion

        #region *** Events(WorkBoardItemListVM)
        /// <summary>
        /// ItemsLoaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            // After each page load, copies the list's current page parameters into
            // LastPageQueryParam and writes a status line with the item count.
            LogUtil.AddLog($"ItemsLoaded / {WorkBoardItemListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);


            if (WorkBoardItemListVM != null)
            {
                int itemsCount = WorkBoardItemListVM.Items.Count();
                if (WorkBoardItemListVM.PageQueryDelegateParameter != null)
                {
                    //
                    LastPageQueryParam = WorkBoardItemListVM.PageQueryDelegateParameter;
                }

                // Example: 25 loaded items give "신규 데이터 로드: 25항목 / " followed by "AttachedData"
                // when the list has attached data, and nothing when it has none.
                WorkBoardItemListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(WorkBoardItemListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// ItemCollectionChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Logs only, and only when the list's collection view exists.
            var view = WorkBoardItemListVM.ItemCollectionView;
            if (view != null)
            {
                //
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {view.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count}", LogType.DEBUG);
            }
        }

        /// <summary>
        /// ItemSelectionChanged: List/ListView/Datagrid Control Item Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            // Shows the first selected entry's title and item type, joined with "/", in
            // PaginationInfo; if nothing is selected, the text is left unchanged.
            LogUtil.AddLog($"ItemSelectionChanged / {WorkBoardItemListVM.SelectionMode} / {e.Items.Count()}", LogType.DEBUG);

            if (e.Items.FirstOrDefault() is SelectableItemViewModel<ProjectWorkBoardItemDtoViewModel> itemVM)
            {
                //
                WorkBoardItemListVM.PaginationInfo = $"{itemVM.Payload.Title}/{itemVM.Payload.WorkBoardItemType}";
            }
        }

        /// <summary>
        /// ItemSelectionChanged: List/ListView/Datagrid Check Item's Checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            // Rewrites PaginationInfo as every checked item's "title(type)" joined with ",", e.g.
            // "Plan(X),Memo(Y)" for two checked items.
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()}", LogType.DEBUG);

            //
            WorkBoardItemListVM.PaginationInfo = WorkBoardItemListVM.CheckedItems.Select(i => $"{i.Payload.Title}({i.Payload.WorkBoardItemType})").AggregatedPrint(false, ",");

            // Only the remove command's enabled state is re-evaluated when checks change; the
            // detail and modify commands are not notified here.
            _removeWorkBoardItemCommand?.NotifyCanExecuteChanged();
        }

        /// <summary>
        /// Grid type 에서 셀 단일 선택시 열린 컬럼, 해당 셀에만 Commad 실행을 위해 사용
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            // Reads the list's current cell rather than the event's cell collection. An invalid
            // cell leaves index -1, not frozen and no name. A column with a null header is logged
            // as "TemplateCol". The values are used only for logging.
            LogUtil.AddLog($"SelectedCellCollectionChanged / {WorkBoardItemListVM.SelectionMode} / {WorkBoardItemListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            //: display column, 단일 셀 event
            int selectedDisplayIndex = -1;
            bool selectedIsFrozen = false;
            string? selectedDisplayName = null;

            DataGridCellInfo cell = WorkBoardItemListVM.CurrentCell;
            if (cell.IsValid)
            {
                DataGridColumn column = cell.Column;

                selectedIsFrozen = column.IsFrozen;
                selectedDisplayIndex = column.DisplayIndex;
                selectedDisplayName = column.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={selectedDisplayIndex} / displanName={selectedDisplayName} / isFrozen={selectedIsFrozen}", LogType.DEBUG);
            }
        }

        private async void CellDoubleClick(object sender, ItemsControlViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel, ProjectWorkBoardItemDtoViewModel>.CellDoubleClickEventArgs e)
        {
        }

        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {

        }
        #endregion
    }
}
