/*
 * Loads and shows one project's details together with a filterable list of its per-company
 * contract rows. The constructor builds that list view model and wires its filter and event
 * handlers, which copy the current selection or checked rows into SelectedProjectCompanyInfoDtoVM
 * and the list's PaginationInfo. LoadAsync takes an int project id, queries MainVM, then replaces
 * ProjectInfo and loads the rows; any failure text is gathered in LogStr and shown as an alert.
 * The two commands export the rows to Excel and open the registration menu as a dialog for the
 * selected row. InitMessaging registers a reload message handler, and Dispose unregisters it.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Collections.Specialized;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    public class ProjectInfoDetailViewModel : DialogViewModel
    {
        /// <summary>
        /// Created on first read through ??= and cached, so every later read returns the same
        /// command instance.
        /// </summary>
        private ICommand _excelExportCommand;
        public ICommand ExcelExportCommand
            => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);

        private ICommand _projectInfoModifyLinkCommand;
        public ICommand ProjectInfoModifyLinkCommand
            => _projectInfoModifyLinkCommand ??= new RelayCommand<object>(OnProjectInfoModifyLink, CanProjectInfoModifyLink);

        /// <summary>
        /// The parent must be a ViewModelMain: otherwise the as-cast yields null and reading
        /// MainVM.AppConfig on the next statement throws a NullReferenceException.
        /// </summary>
        public ProjectInfoDetailViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "사업정보상세  VM";

            MainVM = parentViewModel as ViewModelMain;

            UserInfo = MainVM.AppConfig.UserInfo;

            // Placeholder with the current user and time stamped as both saver and modifier, so
            // bindings have an object until LoadAsync replaces it with the queried project.
            if (ProjectInfo == null) ProjectInfo = new ProjectInfoDtoViewModel(this) 
            {
                SaveUserID = UserInfo.UserID,
                SaveTime = DateTime.Now,
                ModifyUserID = UserInfo.UserID,
                ModifyTime = DateTime.Now,
            };

            if (ProjectStatusDetailByCompanyListVM == null)
            {
                // Title and pagination are turned off, and items are named by build company name
                // and grouped by build company id as text.
                ProjectStatusDetailByCompanyListVM = new ItemsControlViewModel<object, ProjectCompanyInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    IsPaginationEnabled = false,
                    GetItemDisplayNameDelegate = item => item.BuildCompanyName,
                    GetItemCategoryDelegate = item => $"{item.BuildCompanyId}",
                };
                // Case-insensitive substring match on BuildCompanyName; a blank keyword keeps
                // every row, and objects of any other type pass. Example: keyword "Abc" becomes
                // "abc" and keeps "XABCY", whose lowered name "xabcy" contains it.
                ProjectStatusDetailByCompanyListVM.Filter = obj =>
                {
                    if (obj is ProjectCompanyInfoDtoViewModel item)
                    {
                        var searchWord = ProjectStatusDetailByCompanyListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(searchWord)) return true;

                        searchWord = searchWord.ToLower();

                        return item.BuildCompanyName.ToLower().Contains(searchWord);
                    }

                    return true;
                };

                // Only logs the removal; the read of IsRemoved into _1 has no effect.
                ProjectStatusDetailByCompanyListVM.DataItemRemoved += (sender, e) =>
                {
                    LogUtil.AddLog($"DataItemRemoved / {ProjectStatusDetailByCompanyListVM.SelectionMode} / IsRemoved={e.IsRemoved} / RemovedItemsCount={e.RemovedItemsCount}");
                    var _1 = e.IsRemoved;
                };

                // LoadAsync is started without await, so the constructor carries on and attaches
                // the remaining handlers while that load may still be running.
                ProjectStatusDetailByCompanyListVM.InitiaizeVM();
                ProjectStatusDetailByCompanyListVM.LoadAsync();

                // Logs the view's count and the change's old and new item counts; the Remove
                // branch only reads IsLoaded.
                ProjectStatusDetailByCompanyListVM.ItemCollectionChanged += (sender, e) =>
                {
                    var view = ProjectStatusDetailByCompanyListVM.ItemCollectionView;
                    if (view != null)
                    {
                        LogUtil.AddLog($"ItemCollectionChanged / Total Count: {view.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count}");
                        if (e.Action == NotifyCollectionChangedAction.Remove)
                        {
                            var _1 = ProjectStatusDetailByCompanyListVM.IsLoaded;
                        }
                    }
                };

                // The first selected item becomes SelectedProjectCompanyInfoDtoVM, which the
                // modify-link command needs. PaginationInfo then shows "build/manufacturer", and
                // an empty selection leaves the previous values in place.
                ProjectStatusDetailByCompanyListVM.ItemSelectionChanged += (sender, e) =>
                {
                    LogUtil.AddLog($"ItemSelectionChanged / {ProjectStatusDetailByCompanyListVM.SelectionMode} / {e.Items.Count()}");

                    var i = e.Items.FirstOrDefault();
                    if (i != null)
                    {
                        SelectedProjectCompanyInfoDtoVM = i.Payload;
                        ProjectStatusDetailByCompanyListVM.PaginationInfo = i.Payload.BuildCompanyName + "/"
                             + i.Payload.ManufacturerCompanyName;
                    }
                };

                // Rewrites PaginationInfo with the build company names of all checked rows, joined
                // by AggregatedPrint.
                ProjectStatusDetailByCompanyListVM.ItemCheckedChanged += (sender, e) =>
                {
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()}");

                    ProjectStatusDetailByCompanyListVM.PaginationInfo = ProjectStatusDetailByCompanyListVM.CheckedItems.Select(i => i.Payload.BuildCompanyName).AggregatedPrint();
                };
            }
        }

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        public ProjectInfoDtoViewModel ProjectInfo
        {
            get => _projectInfo;
            set => SetProperty(ref _projectInfo, value);
        }
        private ProjectInfoDtoViewModel _projectInfo;

        public ItemsControlViewModel<object, ProjectCompanyInfoDtoViewModel> ProjectStatusDetailByCompanyListVM
        {
            get => _projectStatusDetailByCompanyListVM;
            set => SetProperty(ref _projectStatusDetailByCompanyListVM, value);
        }
        private ItemsControlViewModel<object, ProjectCompanyInfoDtoViewModel> _projectStatusDetailByCompanyListVM;

        public ProjectCompanyInfoDtoViewModel SelectedProjectCompanyInfoDtoVM
        {
            get => _selectedProjectCompanyInfoDtoVM;
            set => SetProperty(ref _selectedProjectCompanyInfoDtoVM, value);
        }
        private ProjectCompanyInfoDtoViewModel _selectedProjectCompanyInfoDtoVM;

        #region Method

        // Override :
        // Override Common
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// After the base call, opens the web manual menu with ManualLinkUrl as its load parameter.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // 메뉴얼(사용자 도움말) 띄우기
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }
        private bool CanExcelExport(object obj)
        {
            return true;
        }

        /// <summary>
        /// As an async void handler it catches everything in its own try block, because exceptions
        /// cannot reach the command's caller. An empty list shows a toast, and an empty path from
        /// the save dialog, such as after cancelling, ends silently.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) return;

                if (ProjectStatusDetailByCompanyListVM.Items.Count == 0)
                {
                    ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"엑셀 내보내기: obj={obj}");

                var filepath = UtilExcel.OpenExcelSaveDialog(nameof(MenuType.사업정보등록관리));
                if (string.IsNullOrEmpty(filepath)) return;

                // The row dictionaries are built inside Task.Run, so Items is read off the calling
                // thread while the progress overlay is shown.
                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                    progress?.Report($"{Res.common_Excel}" + ": " + Res.common_Begin);

                    var dics = new List<Dictionary<string, string>>();
                    await Task.Run(() =>
                    {
                        // Produces one dictionary per row payload, with its columns filled by
                        // ExcelConvertManager for this menu type, so each dictionary becomes one
                        // table row.
                        foreach (var c in ProjectStatusDetailByCompanyListVM.Items.Select(c => c.Payload))
                        {
                            var Dic = new Dictionary<string, string>();

                            ExcelConvertManager.FixColumnAdd(MenuType.사업정보등록관리, Dic, c);

                            dics.Add(Dic);
                        }
                    });
                    var dt = UtilExcel.ConvertToDataTable(dics);

                    // A single header entry carries the project name, or an empty string when
                    // there is no ProjectInfo or no name.
                    var headers = new Dictionary<string, string>
                    {
                        { "사업명", ProjectInfo?.ProjectName ?? "" },
                    };

                    UtilExcel.PagingExcelExport(filepath, nameof(MenuType.사업정보등록관리), headers, dt);
                    progress?.Report($"{Res.common_Excel}" + ": " + Res.common_End);

                });
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanProjectInfoModifyLink(object obj)
        {
            return true;
        }

        /// <summary>
        /// Does nothing unless ProjectInfo is set and a company row is selected. It passes a
        /// (ProjectId, ProjectCompanyMapId) tuple to the registration menu, which is opened as a
        /// dialog with the detail menu as its origin.
        /// </summary>
        private async void OnProjectInfoModifyLink(object obj)
        {
            try
            {
                if (!CanProjectInfoModifyLink(obj)) return;

                LogUtil.AddLog($"신규사업정보등록 링크: obj={obj}");

                if (ProjectInfo == null) return;

                if (SelectedProjectCompanyInfoDtoVM != null) 
                {

                    var loadParam = (ProjectId: SelectedProjectCompanyInfoDtoVM.ProjectId, ProjectCompanyMapId: SelectedProjectCompanyInfoDtoVM.ProjectCompanyMapId);
                    await Overlay.RequestMenu(MenuType.사업정보등록관리, asDialog: true,
                        fromMenu: MenuType.사업정보등록관리_상세보기, loadParam: loadParam);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// loadParam must be a boxed int project id; any other value, including null, only adds a
        /// mismatch message. IsBusy is set back to false on both the normal and the exception path.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                IsBusy = true;
                await base.LoadAsync(loadParam, caller);

                await Overlay.RunActionInProgressAsync(async progress =>
                {
                    progress?.Report($"{Res.common_Begin}");

                    if (loadParam is int projectId)
                    {
                        // 사업정보 상세(협력사별 계약현황) 조회
                        var dqr = await MainVM.FundamentalDataQueryProjectInfoDetailByCompany(projectId);
                        // On success the queried project replaces ProjectInfo and the company rows
                        // are pushed into the list view model.
                        if (dqr.QueryResult.IsSuccess)
                        {
                            var infoDto = dqr.ResultData.ProjectInfo;
                            var detailListDto = dqr.ResultData.ProjectCompayInfoList;

                            ProjectInfo = infoDto;
                            ProjectStatusDetailByCompanyListVM.LoadData(detailListDto);
                        }
                        else
                        {
                            // The message combines the error log, the result code with its display
                            // error code, and the reason, on separate lines.
                            var msg = $"{dqr.ErrorLog}\r\n- {dqr.QueryResult.ResultCode}" +
                                         $"({Res.common_ErrorCode}: {dqr.QueryResult.ResultErrorCodeDisplay})\r\n- {dqr.QueryResult.Reason}";

                            // LogStr accumulates messages: the first is stored as is, and later
                            // ones are appended after a dashed separator line.
                            if (string.IsNullOrWhiteSpace(LogStr))
                            {
                                LogStr = $"{msg}";
                            }
                            else
                            {
                                LogStr += $"\r\n---------------\r\n{msg}";
                            }
                        }
                    }
                    else
                    {
                        var msg = $"loadParam type mismatch: {loadParam}";

                        if (string.IsNullOrWhiteSpace(LogStr))
                        {
                            LogStr = $"{msg}";
                        }
                        else
                        {
                            LogStr += $"\r\n---------------\r\n{msg}";
                        }
                    }

                    progress?.Report($"{Res.common_End}");

                }, Res.common_OnQuery);

                // Once the progress action ends, any gathered text is logged as an error and shown
                // to the user in a single alert.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);

                    DialogManager.Alert(Overlay, LogStr);
                }

                IsBusy = false;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                IsBusy = false;
            }
        }

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // Forwards the LoadParam property, not its own argument, so callers that pass nothing,
            // such as the message handler, still reload with that property's value.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;

            // 다른 VM에서 데이터 수정이 발생 후 다시 조회가 필요한 경우 메시지를 받아 ReLoadAsync
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                if (message != null && message.TargetList.Contains(MenuType.사업정보등록관리_상세보기))
                {
                    await ReLoadAsync();
                }
            });
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        public override void Destroyed()
        {
            // Disposes first, so the message registrations are removed before the base teardown
            // runs.
            Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // Unregistering happens only on the first call with disposing true; base.Dispose runs
            // on every call.
            if (!disposedValue)
            {
                if (disposing)
                {
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessage>(this);
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Derives summary fields from RawItems: the earliest ContractDate, the latest due and
        /// completion dates, all budgets, and the summed ContractCount. Example: rows with counts 2
        /// and 3 give 5. An empty or null list leaves the fields untouched, but IsDirty is still
        /// set.
        /// </summary>
        private void UpdateProjectInfoByCompanyList()
        {
            if (ProjectInfo == null)
                ProjectInfo = new ProjectInfoDtoViewModel(this);

            var detailListDto = ProjectStatusDetailByCompanyListVM.RawItems;
            if (!detailListDto.IsNullOrEmpty())
            {
                // 사업정보 계약기간, 완료예정일, 준공 요약 정보 설정
                ProjectInfo.ContractDate = detailListDto.Min(i => i.ContractDate);
                ProjectInfo.CompleteDueDate = detailListDto.Max(i => i.CompleteDueDate);
                ProjectInfo.CompleteDate = detailListDto.Max(i => i.CompleteDate);
                ProjectInfo.BudgetItems = [.. detailListDto.Select(i => i.ProjectBudget)];
                ProjectInfo.ContractCount = detailListDto.Sum(i => i.ContractCount);
            }

            IsDirty = true;
        }
    }
}
