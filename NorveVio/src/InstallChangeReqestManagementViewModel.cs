/*
 * A view model for managing install-change requests that owns one shared query parameter and four
 * child view models, one per tab (transfer, exchange, cancel and batch register). The constructor
 * builds the children and fills the project list from the customer tree held by the main view
 * model. LoadAsync adopts or builds a query parameter, matches its project, then sets FromMenuType
 * and SelectedMenuType. Setting SelectedMenuType stamps the TaskType on the shared parameter and
 * starts the matching child's LoadAsync with it. The auto-auth flags are mirrored into both the
 * parameter and the matching child, and Dispose tears the children down before the parameter.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;

namespace NorveVio
{
    public class InstallChangeReqestManagementViewModel : BaseOverallViewModel
    {
        public InstallChangeReqestManagementViewModel(ViewModelBase parentViewModel = default!)
            : base(parentViewModel)
        {
            WhoAmI = "설치변경요청관리 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = "단말기 설치변경 요청관리";

            // QueryParameter must exist before SelectedProject is assigned below, because that
            // setter writes ProjectId into it.
            QueryParameter = new InstallChangeManagementQueryParameterDtoViewModel(this);
            // The children are built before any auto-auth or menu setter runs, since those setters
            // push values into them.
            InstallTransferVM = new InstallChangeReqestManagementByInstallTransferViewModel(this);
            InstallExchangeVM = new InstallChangeReqestManagementByInstallExchangeViewModel(this);
            InstallCancelVM = new InstallChangeReqestManagementByInstallCancelViewModel(this);
            BatchRegisterVM = new InstallChangeReqestManagementByBatchRegisterViewModel(this);

            if (MainVM.HierarchicalCustomerInfoVM.CustomerByCompanyNode != null)
            {
                // The cast requires every child node of the company node to be a
                // TreeViewItemByProjectInfoViewModel. The first project becomes the default
                // selection; if the company node is null or has no children, ProjectList stays
                // empty and SelectedProject stays null.
                var projectNodes = MainVM.HierarchicalCustomerInfoVM.CustomerByCompanyNode.ChildrenNodeItems
                    .Cast<TreeViewItemByProjectInfoViewModel>();
                if (!projectNodes.IsNullOrEmpty())
                {
                    ProjectList = projectNodes.Select(i => i.Payload).ToList();
                    SelectedProject = ProjectList.FirstOrDefault();
                }
            }
        }

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        private InstallChangeReqestManagementByInstallTransferViewModel _installTransferVM = default!;
        public InstallChangeReqestManagementByInstallTransferViewModel InstallTransferVM
        {
            get => _installTransferVM;
            set => SetProperty(ref _installTransferVM, value);
        }

        private InstallChangeReqestManagementByInstallExchangeViewModel _installExchangeVM = default!;
        public InstallChangeReqestManagementByInstallExchangeViewModel InstallExchangeVM
        {
            get => _installExchangeVM;
            set => SetProperty(ref _installExchangeVM, value);
        }

        private InstallChangeReqestManagementByInstallCancelViewModel _installCancelVM = default!;
        public InstallChangeReqestManagementByInstallCancelViewModel InstallCancelVM
        {
            get => _installCancelVM;
            set => SetProperty(ref _installCancelVM, value);
        }

        private InstallChangeReqestManagementByBatchRegisterViewModel _batchRegisterVM = default!;
        public InstallChangeReqestManagementByBatchRegisterViewModel BatchRegisterVM
        {
            get => _batchRegisterVM;
            set => SetProperty(ref _batchRegisterVM, value);
        }

        private InstallChangeManagementQueryParameterDtoViewModel _queryParameter = default!;
        public InstallChangeManagementQueryParameterDtoViewModel QueryParameter
        {
            get => _queryParameter;
            set => SetProperty(ref _queryParameter, value);
        }

        private IEnumerable<ProjectInfoDtoViewModel> _projectList = Enumerable.Empty<ProjectInfoDtoViewModel>();
        public IEnumerable<ProjectInfoDtoViewModel> ProjectList
        {
            get => _projectList;
            set => SetProperty(ref _projectList, value);
        }

        private ProjectInfoDtoViewModel? _selectedProject = default!;
        public ProjectInfoDtoViewModel? SelectedProject
        {
            get => _selectedProject;
            set
            {
                // Runs only when SetProperty reports a change. A null project maps to ProjectId 0,
                // which LoadAsync treats as "no project requested".
                if (SetProperty(ref _selectedProject, value))
                {
                    if (_selectedProject == null)
                    {
                        QueryParameter.ProjectId = 0;
                    }
                    else
                    {
                        QueryParameter.ProjectId = _selectedProject.ProjectId;
                    }
                }
            }
        }

        private bool _isAutoAuthSelectedByTransfer;
        public bool IsAutoAuthSelectedByTransfer
        {
            get => _isAutoAuthSelectedByTransfer;
            set
            {
                // Each auto-auth flag follows the same pattern: on a real change, the value is
                // copied to the matching flag on QueryParameter and to IsAutoAuthSelected on the
                // matching child, so all three stay equal.
                if (SetProperty(ref _isAutoAuthSelectedByTransfer, value))
                {
                    QueryParameter.IsAutoAuthSelectedByTransfer = value;
                    InstallTransferVM.IsAutoAuthSelected = value;
                }
            }
        }

        private bool _isAutoAuthSelectedByExchange;
        public bool IsAutoAuthSelectedByExchange
        {
            get => _isAutoAuthSelectedByExchange;
            set
            {
                if (SetProperty(ref _isAutoAuthSelectedByExchange, value))
                {
                    QueryParameter.IsAutoAuthSelectedByExchange = value;
                    InstallExchangeVM.IsAutoAuthSelected = value;
                }
            }
        }

        private bool _isAutoAuthSelectedByCancel;
        public bool IsAutoAuthSelectedByCancel
        {
            get => _isAutoAuthSelectedByCancel;
            set
            {
                if (SetProperty(ref _isAutoAuthSelectedByCancel, value))
                {
                    QueryParameter.IsAutoAuthSelectedByCancel = value;
                    InstallCancelVM.IsAutoAuthSelected = value;
                }
            }
        }

        private bool _isAutoAuthSelectedByBatchRegister;
        public bool IsAutoAuthSelectedByBatchRegister
        {
            get => _isAutoAuthSelectedByBatchRegister;
            set
            {
                if (SetProperty(ref _isAutoAuthSelectedByBatchRegister, value))
                {
                    QueryParameter.IsAutoAuthSelectedByBatchRegister = value;
                    BatchRegisterVM.IsAutoAuthSelected = value;
                }
            }
        }

        private MenuType _fromMenuType;
        public MenuType FromMenuType
        {
            get => _fromMenuType;
            set
            {
                if (SetProperty(ref _fromMenuType, value))
                {
                    QueryParameter.FromMenuType = value;
                }
            }
        }

        private MenuType _selectedMenuType;
        public MenuType SelectedMenuType
        {
            get => _selectedMenuType;
            set
            {
                // Assigning the same tab again is not a change, so nothing below runs and the
                // child is not reloaded.
                if (SetProperty(ref _selectedMenuType, value))
                {
                    QueryParameter.SelectedMenuType = value;

                    switch (_selectedMenuType)
                    {
                        // Each case writes TaskType onto the shared parameter before handing it to
                        // the child, so the child sees the right task type. Menu types outside
                        // these four are only recorded on QueryParameter.
                        case MenuType.설치관리_설치변경요청관리_설치이전:
                            {
                                if (InstallTransferVM != null)
                                {
                                    QueryParameter.TaskType = TaskType.설치이전;
                                    // The child's task is discarded rather than awaited, so this
                                    // setter returns before the child finishes loading, and
                                    // failures inside that load are not caught here.
                                    _ = InstallTransferVM.LoadAsync(QueryParameter);//여기서 TaskType.InstallTransfer로 불려진다.
                                }
                            }
                            break;
                        case MenuType.설치관리_설치변경요청관리_설치맞교환:
                            {
                                if (InstallExchangeVM != null)
                                {
                                    QueryParameter.TaskType = TaskType.설치맞교환;
                                    _ = InstallExchangeVM.LoadAsync(QueryParameter);
                                }
                            }
                            break;
                        case MenuType.설치관리_설치변경요청관리_설치취소:
                            {
                                if (InstallCancelVM != null)
                                {
                                    QueryParameter.TaskType = TaskType.설치취소;
                                    _ = InstallCancelVM.LoadAsync(QueryParameter);
                                }
                            }
                            break;
                        case MenuType.설치관리_설치변경요청관리_교체목록일괄등록:
                            {
                                if (BatchRegisterVM != null)
                                {
                                    QueryParameter.TaskType = TaskType.일괄등록;
                                    _ = BatchRegisterVM.LoadAsync(QueryParameter);
                                }
                            }
                            break;
                    }
                }
            }
        }

        private SuyonggaTotalInfoDtoViewModel _fromTargetSuyonggaInfo = default!;
        public SuyonggaTotalInfoDtoViewModel FromTargetSuyonggaInfo
        {
            get => _fromTargetSuyonggaInfo;
            set => SetProperty(ref _fromTargetSuyonggaInfo, value);
        }

        private RelayCommand<object>? _selectionChangedCommand;
        public ICommand SelectionChangedCommand => _selectionChangedCommand ??= new RelayCommand<object>(OnSelectionChanged);

        /// <summary>
        /// Bound to the tab selector. The argument is logged, and only a MenuType value changes the
        /// tab; any other object is ignored. Exceptions from the tab switch, including the
        /// synchronous part of a child load, are logged as errors.
        /// </summary>
        private async void OnSelectionChanged(object? obj)
        {
            try
            {
                LogUtil.AddLog($"설치이전/취소/일괄등록 선택: obj={obj}");

                if (obj is MenuType menuType)
                {
                    SelectedMenuType = menuType;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        public override bool CanManualView(object? obj) => base.CanManualView(obj);

        public override void OnManualView(object? obj)
        {
            base.OnManualView(obj);
            // After the base handling, the manual is opened as a MANUAL_WEB menu request with
            // ManualLinkUrl as its load parameter.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }



        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            LogUtil.AddLog($"CurrentTotalMenuItem = {MainVM.CurrentTotalMenuItem} / LastAccessMenuItem = {MainVM.LastAccessMenuItem}");
            // Opened from its menu: a fresh query parameter (a caller that hands a customer builds one). A parameter
            // that names no tab opens the tab of the menu that requested the window.
            if (loadParam is not InstallChangeManagementQueryParameterDtoViewModel)
            {
                loadParam = new InstallChangeManagementQueryParameterDtoViewModel(this) { FromMenuType = IOverlayExtension.FromMenuType };
            }
            // For example, a caller that hands over a parameter with SelectedMenuType NONE gets
            // the tab of the main menu that opened the window, taken from
            // IOverlayExtension.MenuViewTypeOfMainMenu.
            if (loadParam is InstallChangeManagementQueryParameterDtoViewModel { SelectedMenuType: MenuType.NONE } noTab)
            {
                noTab.SelectedMenuType = IOverlayExtension.MenuViewTypeOfMainMenu;
            }
            if (loadParam is InstallChangeManagementQueryParameterDtoViewModel queryParam)
            {
                // The incoming parameter replaces the current one, so later setter side effects on
                // this object write into it.
                QueryParameter = queryParam;

                // The project is only reselected when the parameter names a non-zero ProjectId
                // that exists in ProjectList. For example, ProjectId 7 with a matching entry
                // selects that entry; ProjectId 0, or an ID not in the list, keeps the current
                // SelectedProject.
                if (!ProjectList.IsNullOrEmpty() && queryParam != null && queryParam.ProjectId != 0)
                {
                    var selectedItem = ProjectList.Where(i => i.ProjectId == queryParam.ProjectId);
                    if (!selectedItem.IsNullOrEmpty())
                    {
                        SelectedProject = selectedItem.First();
                    }
                }

                // The project list and selection are copied into the parameter before
                // SelectedMenuType is set, because that assignment starts the child load with this
                // same parameter.
                QueryParameter.ProjectList = ProjectList;
                QueryParameter.SelectedProject = SelectedProject;

                FromMenuType = queryParam.FromMenuType;
                // This assignment must be last: it picks the tab and triggers the child's
                // LoadAsync.
                SelectedMenuType = queryParam.SelectedMenuType;
            }
            else
            {
                LogStr = $"loadParam type mismatch: {loadParam}";
            }

            // Whatever LogStr holds at this point, including a type mismatch, is logged as an
            // error and shown in an alert on the overlay.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }



        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // After the base setup, the messaging service is taken from the MessagingManager
            // singleton.
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            // This view model's own resources are released before the base teardown runs.
            Dispose();
            base.Destroyed();
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard makes repeated calls skip the cleanup here, while the base
            // Dispose is still called each time.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Clearing SelectedProject runs its setter, which writes ProjectId 0 into
                    // QueryParameter. This is why QueryParameter is disposed and cleared only
                    // after everything else.
                    SelectedProject = default!;
                    ProjectList = default!;

                    // Each child is disposed and then its reference is cleared. The
                    // null-conditional call tolerates a child that is already null.
                    InstallTransferVM?.Dispose();
                    InstallTransferVM = default!;

                    InstallExchangeVM?.Dispose();
                    InstallExchangeVM = default!;

                    InstallCancelVM?.Dispose();
                    InstallCancelVM = default!;

                    BatchRegisterVM?.Dispose();
                    BatchRegisterVM = default!;

                    //QueryParam
                    QueryParameter?.Dispose();
                    QueryParameter = default!;
                }
            }

            base.Dispose(disposing);
        }
    }
}
