/*
 * Runs a dialog that picks a project, loads the registration status of its remote-unit workers,
 * and hands that status to two tab view models. The constructor fills the project list from the
 * main view model's filter list and selects its first entry. Each change of SelectedTargetProject
 * starts ProjectWorkRegistMngStatusAsync on the thread pool. That method resolves
 * SelectedProjectId and SelectedProjectCompanyMapId, queries the main view model, and assigns the
 * result to MeterUnitWorkerManRegistStatusDtoVM, whose setter passes it to both tabs' LoadAsync.
 * LoadAsync can preselect a project and company map from a handed-over status object;
 * SyncProjectCompanyMapId has to be set before the project so that the query picks it up.
 */
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;


namespace NorveVio
{
    public class RemoteUnitWorkManTargetManagementOverallDialogViewModel : CommonTextContentsInputViewModel
    {
        /// <summary>
        /// Project and company map last used by the status query; the tab view models read these
        /// through this dialog when they build their own requests.
        /// </summary>
        int _selectedProjectId;
        int _selectedProjectCompanyMapId;
        ObservableCollection<TreeViewItemByProjectInfoViewModel> _targetProjectList = new();
        private TreeViewItemByProjectInfoViewModel? _selectedTargetProject;

        MeterUnitWorkerManRegistStatusDtoViewModel? _meterUnitWorkerManRegistStatusDtoVM = null;

        RemoteUnitWorkManTargetManagementViewModel? _remoteUnitWorkManTargetManagementVM = null;
        RemoteUnitWorkManTargetRefreshViewModel? _remoteUnitWorkManTargetRefreshVM = null;

        MenuType _selectedMenuType;
        /// <summary>
        /// Company map handed over through LoadAsync; a value above zero takes the place of the
        /// project's first company in the status query.
        /// </summary>
        int _syncProjectCompanyMapId;

        public RemoteUnitWorkManTargetManagementOverallDialogViewModel(
               ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = $"원격단말기 작업자간 대상관리 VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // The reason input gets its label and a length range of 5 to 200 characters.
            this.ContentsVM.ContentsLabel = FensaTia.Localization.Res.common_Reason;
            this.ContentsVM.ContentsMaxLength = 200;
            this.ContentsVM.ContentsMinLength = 5;

            // Dummy and select-all placeholder entries of the main filter list are left out, so
            // only entries with neither flag remain.
            var targetlist = MainVM.QueryFilterByMeterUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);
            TargetProjectList = new(targetlist);
            // On an empty list this is null and the setter returns without querying. Otherwise it
            // starts the first query while the tab view models below are still unassigned, and the
            // null-conditional calls in the status setter skip any tab that does not exist yet.
            SelectedTargetProject = TargetProjectList.FirstOrDefault();

            SelectedMenuType = MenuType.원격단말기작업자간대상관리;

            // The two tabs (targets between workers, target reset) run on their own view models.
            RemoteUnitWorkManTargetManagementVM = new(this);
            RemoteUnitWorkManTargetRefreshVM = new(this);

        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public int SelectedProjectId
        {
            get => _selectedProjectId;
            set => SetProperty(ref _selectedProjectId, value);
        }

        public int SelectedProjectCompanyMapId
        {
            get => _selectedProjectCompanyMapId;
            set => SetProperty(ref _selectedProjectCompanyMapId, value);
        }

        public ObservableCollection<TreeViewItemByProjectInfoViewModel> TargetProjectList
        {
            get => _targetProjectList;
            set => SetProperty(ref _targetProjectList, value);
        }

        public TreeViewItemByProjectInfoViewModel? SelectedTargetProject
        {
            get => _selectedTargetProject;
            set
            {
                // SetProperty returns false when the same item is assigned again, so reselecting
                // the current project starts no query.
                if (SetProperty(ref _selectedTargetProject, value))
                {
                    // A null selection or a project id of 0 starts no query.
                    if (_selectedTargetProject is null || _selectedTargetProject.Payload.ProjectId == 0) return;

                    // Not awaited: the query runs on the thread pool and the setter returns at
                    // once; the method catches and logs its own exceptions.
                    Task.Run(() => ProjectWorkRegistMngStatusAsync());
                }
            }
        }

        public MeterUnitWorkerManRegistStatusDtoViewModel? MeterUnitWorkerManRegistStatusDtoVM
        {
            get => _meterUnitWorkerManRegistStatusDtoVM;
            set
            {
                // Both tabs are reloaded on every assignment, even a repeated one. Their LoadAsync
                // tasks are not awaited, so the setter returns before the tabs finish loading.
                SetProperty(ref _meterUnitWorkerManRegistStatusDtoVM, value);
                RemoteUnitWorkManTargetManagementVM?.LoadAsync(
                    _meterUnitWorkerManRegistStatusDtoVM, nameof(MeterUnitWorkerManRegistStatusDtoVM));
                RemoteUnitWorkManTargetRefreshVM?.LoadAsync(
                    _meterUnitWorkerManRegistStatusDtoVM, nameof(MeterUnitWorkerManRegistStatusDtoVM));
            }
        }

        public RemoteUnitWorkManTargetManagementViewModel? RemoteUnitWorkManTargetManagementVM
        {
            get => _remoteUnitWorkManTargetManagementVM;
            set => SetProperty(ref _remoteUnitWorkManTargetManagementVM, value);
        }

        public RemoteUnitWorkManTargetRefreshViewModel? RemoteUnitWorkManTargetRefreshVM
        {
            get => _remoteUnitWorkManTargetRefreshVM;
            set => SetProperty(ref _remoteUnitWorkManTargetRefreshVM, value);
        }

        public MenuType SelectedMenuType
        {
            get => _selectedMenuType;
            set
            {
                if (SetProperty(ref _selectedMenuType, value))
                {
                    switch (_selectedMenuType)
                    {
                        case MenuType.원격단말기작업자간대상관리_작업자간대상관리:
                            _ = RemoteUnitWorkManTargetManagementVM;
                            break;
                        case MenuType.원격단말기작업자간대상관리_작업자대상초기화:
                            _ = RemoteUnitWorkManTargetRefreshVM;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        public int SyncProjectCompanyMapId
        {
            get => _syncProjectCompanyMapId;
            set => SetProperty(ref _syncProjectCompanyMapId, value);
        }


        #region ProjectList SelectionChanged Commands

        RelayCommand<object>? _projectSelectionChangedCommand;



        /// <summary>
        /// Created on first read and reused after that; CanProjectSelectionChanged lets every call
        /// through.
        /// </summary>
        public ICommand ProjectSelectionChangedCommand
        {
            get
            {
                return _projectSelectionChangedCommand
                       ?? (_projectSelectionChangedCommand = new RelayCommand<object>(
                           OnProjectSelectionChanged,
                           CanProjectSelectionChanged));
            }
        }
        private bool CanProjectSelectionChanged(object obj)
        {

            return true;
        }
        async void OnProjectSelectionChanged(object obj)
        {
            try
            {
                if (CanProjectSelectionChanged(obj) == false) return;

                LogUtil.AddLog($"사업선택 변경: obj={obj} ", LogType.INFO);
                // A null argument maps to -1. Any other argument is cast to
                // TreeViewItemByProjectInfoViewModel; for another type the cast yields null, and
                // the exception that follows reaches the catch below, which only logs it.
                if (obj is null)
                {
                    SelectedProjectId = -1;
                }
                else
                {
                    SelectedProjectId = (obj as TreeViewItemByProjectInfoViewModel).Payload.ProjectId;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion



        #region init load
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // Only this status type is handled; any other load parameter leaves the current
            // selection unchanged.
            if (loadParam is MeterUnitWorkerRegistMngStatusDtoViewModel dto)
            {
                // Set before the project so that the query started by the selection change uses
                // this company map instead of the project's first one.
                SyncProjectCompanyMapId = dto.SelectedMeterJobStatusInfoPerCompanies.HisProjectCompanyMap.ProjectCompanyMapId;

                // If no project matches, null is assigned and no query runs. If the match is
                // already selected, SetProperty reports no change and no query runs either, so the
                // new SyncProjectCompanyMapId takes effect only on a later selection change.
                SelectedTargetProject = TargetProjectList.Where(c => c.Payload.ProjectId == dto.MeterJobStatusInfoPerProjectInfo.HisProject.ProjectId)
                    .FirstOrDefault();
            }

        }

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;

        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        #endregion init load

        #region Business code

        public async Task ProjectWorkRegistMngStatusAsync(object? loadParam = null)
        {
            bool rejectedAsBusy = false;
            string? priorLogStr = null;
            try
            {
                string? errorLog = null;

                // A call made while a query runs does not wait or queue. It puts the busy text in
                // LogStr, keeps the earlier text, and goes on to the error check below.
                if (this.IsBusy)
                {
                    rejectedAsBusy = true;
                    priorLogStr = LogStr;
                    LogStr = FensaTia.Localization.Res.common_IsBusy ?? "";
                }
                else
                {
                    IsBusy = true;

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                        // The workers of the project's company (the one handed over, else its first company).
                        SelectedProjectId = SelectedTargetProject!.Payload.ProjectId;
                        // Example: with SyncProjectCompanyMapId 12 the map id is 12. With 0 it is
                        // the first child node's ProjectCompanyMapId, or 0 when the project has no
                        // child nodes. Cast throws if that first child is of another type, and the
                        // outer catch logs it.
                        SelectedProjectCompanyMapId = SyncProjectCompanyMapId > 0 ? SyncProjectCompanyMapId
                            : SelectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().FirstOrDefault()?.Payload?.ProjectCompanyMapId ?? 0;
                        // On success the result data goes to the status property, which reloads
                        // both tabs.
                        var result = await MainVM.DataQueryRemoteUnitWorkersRegistStatus(SelectedProjectCompanyMapId);
                        if (result.QueryResult.IsSuccess)
                        {
                            MeterUnitWorkerManRegistStatusDtoVM = result.ResultData;
                        }
                        else
                        {
                            errorLog = result.ErrorLog;
                        }

                        // On success errorLog is still null, so LogStr becomes null and the check
                        // below has nothing to report.
                        LogStr = errorLog;

                        progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                    },
                    message: FensaTia.Localization.Res.common_OnQuery);
                }

                // A non-empty LogStr is taken as a failure and logged as an error; the finally
                // block clears it afterwards (or restores the running query's, if rejected as busy).
                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    // In the rejected case LogStr holds the busy text, so it is logged as an error
                    // while the running query's IsBusy stays set.
                    if (!rejectedAsBusy) IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                }

                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // The exception is only logged; the finally block below then resets LogStr as
                // well.
                IsBusy = false;
                return;
            }
            finally
            {
                // The finally block always resets LogStr and IsBusy, including after an early
                // return or an exception, so the next call is not blocked. A call rejected as busy
                // restores the running query's state instead.
                LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) IsBusy = false;
            }
        }

        #endregion Business code

    }
}
