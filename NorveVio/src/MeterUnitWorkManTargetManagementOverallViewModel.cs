/*
 * Drives a screen where the user picks a project and then one of its companies, and passes that
 * company's worker registration status to two child view models. Selecting a target project,
 * directly or through LoadAsync, starts a background project query. That query fills the company
 * list and preselects a company, preferring the map id handed in by LoadAsync. The company
 * selection command then runs a second query keyed by SelectedProjectCompanyMapId and passes the
 * result to the target-management and target-refresh child VMs. Both queries share IsBusy and
 * LogStr, so only one runs at a time; a call arriving while one is busy is logged and dropped.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using System.Windows.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;

namespace NorveVio
{
    public class MeterUnitWorkManTargetManagementOverallViewModel : CommonTextContentsInputViewModel
    {
        private int _selectedProjectId;
        /// <summary>
        /// Key for the company query. The company selection command sets it, and
        /// CompanyWorkManRegistStatusAsync reads it.
        /// </summary>
        private int _selectedProjectCompanyMapId;
        private System.Collections.ObjectModel.ObservableCollection<TreeViewItemByProjectInfoViewModel>
            _targetProjectList = new System.Collections.ObjectModel.ObservableCollection<TreeViewItemByProjectInfoViewModel>();

        private TreeViewItemByProjectInfoViewModel _selectedTargetProject;
        private IEnumerable<MeterJobStatusInfoPerCompany> _meterJobStatusInfoPerCompanies;

        private MeterJobStatusInfoPerCompany _selectedMeterJobStatusInfoPerCompanies;
        private MeterUnitWorkerManRegistStatusDtoViewModel _meterUnitWorkerManRegistStatusDtoVM;
        private MeterUnitWorkManTargetManagementViewModel _meterUnitWorkManTargetManagementVM;
        private MeterUnitWorkManTargetRefreshViewModel _meterUnitWorkManTargetRefreshVM;
        private MenuType _selectedMenuType;
        /// <summary>
        /// One-shot company preselection. LoadAsync sets it, and the next project query that
        /// returns a non-empty company list uses it and resets it to 0. An empty list leaves it set
        /// for a later query.
        /// </summary>
        private int _syncProjectCompanyMapId;
        public MeterUnitWorkManTargetManagementOverallViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // WhoAmI labels this VM; MainVM is the shared singleton, and the user info comes from
            // its app config.
            this.WhoAmI = "원격단말기 작업자간 대상관리 VM";
            this.MainVM = ViewModelMain.Instance;
            this.UserInfo = this.MainVM.AppConfig.UserInfo;
            
            // The reason entry in the inherited contents input is labelled and bounded to 5
            // through 200 characters.
            this.ContentsVM.ContentsLabel = Res.common_Reason;
            this.ContentsVM.ContentsMaxLength = 200;
            this.ContentsVM.ContentsMinLength = 5;


            // Dummy and select-all placeholder entries are removed from the shared project list,
            // so only real projects can be chosen. The new ObservableCollection holds its own
            // list, so later adds or removes here do not change the main VM's collection.
            var atarget = this.MainVM.QueryFilterByMeterUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);
            this.TargetProjectList = new System.Collections.ObjectModel.ObservableCollection<TreeViewItemByProjectInfoViewModel>(atarget);

            // Both child VMs are created before SelectedMenuType is assigned, because its setter's
            // switch reads these properties.
            this.MeterUnitWorkManTargetRefreshVM = new MeterUnitWorkManTargetRefreshViewModel(this);
            this.MeterUnitWorkManTargetManagementVM = new MeterUnitWorkManTargetManagementViewModel(this);
            this.SelectedMenuType = MenuType.계량기작업자간대상관리_작업자간대상관리;
        }

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        public int SelectedProjectId
        {
            get { return _selectedProjectId; }
            set { SetProperty(ref _selectedProjectId, value); }
        }
        public int SelectedProjectCompanyMapId
        {
            get { return _selectedProjectCompanyMapId; }
            set { SetProperty(ref _selectedProjectCompanyMapId, value); }
        }
        public System.Collections.ObjectModel.ObservableCollection<TreeViewItemByProjectInfoViewModel> TargetProjectList
        {
            get { return _targetProjectList; }
            set { SetProperty(ref _targetProjectList, value); }
        }

        public TreeViewItemByProjectInfoViewModel SelectedTargetProject
        {
            get { return _selectedTargetProject; }
            // Work runs only when the value actually changes. Reassigning the same project starts
            // no new query.
            set { if (SetProperty(ref _selectedTargetProject, value))
                {
                    // A null selection or a project id of 0 clears nothing and starts no query.
                    if (this._selectedTargetProject == null || this._selectedTargetProject.Payload.ProjectId == 0)
                    {
                        return;
                    }
                    // The query is started on the thread pool and not awaited, so the setter
                    // returns at once. ProjectWorkRegistMngStatusAsync catches and logs its own
                    // failures.
                    Task.Run(() => this.ProjectWorkRegistMngStatusAsync());
                }
            }
        }
        public IEnumerable<MeterJobStatusInfoPerCompany> MeterJobStatusInfoPerCompanies
        {
            get { return _meterJobStatusInfoPerCompanies; }
            set { SetProperty(ref _meterJobStatusInfoPerCompanies, value); }
        }

        public MeterJobStatusInfoPerCompany SelectedMeterJobStatusInfoPerCompanies
        {
            get { return _selectedMeterJobStatusInfoPerCompanies; }
            set { SetProperty(ref _selectedMeterJobStatusInfoPerCompanies, value); }
        }
        public MeterUnitWorkerManRegistStatusDtoViewModel MeterUnitWorkerManRegistStatusDtoVM
        {
            get { return _meterUnitWorkerManRegistStatusDtoVM; }
            set { SetProperty(ref _meterUnitWorkerManRegistStatusDtoVM, value); }
        }
        public MeterUnitWorkManTargetManagementViewModel MeterUnitWorkManTargetManagementVM
        {
            get { return _meterUnitWorkManTargetManagementVM; }
            set { SetProperty(ref _meterUnitWorkManTargetManagementVM, value); }
        }
        
        public MeterUnitWorkManTargetRefreshViewModel MeterUnitWorkManTargetRefreshVM
        {
            get { return _meterUnitWorkManTargetRefreshVM; }
            set { SetProperty(ref _meterUnitWorkManTargetRefreshVM, value); }
        }

        public MenuType SelectedMenuType
        {
            get { return _selectedMenuType; }
            set {
                if (SetProperty(ref _selectedMenuType, value))
                {
                    switch (this._selectedMenuType)
                    {
                        case MenuType.계량기작업자간대상관리_작업자간대상관리:
                            _ = this.MeterUnitWorkManTargetManagementVM;
                            break;
                        case MenuType.계량기작업자간대상관리_작업자대상초기화:
                            _ = this.MeterUnitWorkManTargetRefreshVM;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        public int SyncProjectCompanyMapId
        {
            get { return _syncProjectCompanyMapId; }
            set { SetProperty(ref _syncProjectCompanyMapId, value); }
        }

        private RelayCommand<object>? _projectSelectionChangedCommand;
        /// <summary>
        /// The command is created on first read and cached, so bindings always get the same
        /// instance.
        /// </summary>
        public ICommand ProjectSelectionChangedCommand
        {
            get
            {
                if (_projectSelectionChangedCommand == null)
                    _projectSelectionChangedCommand =
                        new RelayCommand<object>(OnProjectSelectionChanged, CanProjectSelectionChanged);

                return _projectSelectionChangedCommand;
            }
        }
        private RelayCommand<object>? _companySelectionChangedCommand;
        public ICommand CompanySelectionChangedCommand
        {
            get
            {
                if (_companySelectionChangedCommand == null)
                    _companySelectionChangedCommand =
                        new RelayCommand<object>(OnCompanySelectionChanged, CanCompanySelectionChanged);

                return _companySelectionChangedCommand;
            }
        }

        /// <summary>
        /// 사업 선택 변경 - 제어 가능 여부
        /// </summary>
        private bool CanProjectSelectionChanged(object? obj)
        {
            // Always true, so the command is always enabled and the guard in
            // OnProjectSelectionChanged never returns early.
            return true;
        }
        /// <summary>
        /// 업체 선택 변경 - 제어 가능 여부
        /// </summary>
        private bool CanCompanySelectionChanged(object? obj)
        {
            return true;
        }



        /// <summary>
        /// Records the chosen project id from the command parameter; a null parameter gives -1. Any
        /// parameter that is not a TreeViewItemByProjectInfoViewModel makes the as-cast yield null,
        /// and the property access throws, which the catch logs. No query starts here; only the
        /// SelectedTargetProject setter starts the project query.
        /// </summary>
        private async void OnProjectSelectionChanged(object? obj)
        {
            try
            {
                if (this.CanProjectSelectionChanged(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"사업선택 변경: obj={obj} ");
                
                if (obj == null)
                {
                    this.SelectedProjectId = -1;
                }
                else
                {
                    this.SelectedProjectId = (obj as TreeViewItemByProjectInfoViewModel).Payload.ProjectId;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private async void OnCompanySelectionChanged(object? obj)
        {
            try
            {
                if (this.CanCompanySelectionChanged(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"업체선택 변경: obj={obj}");
                
                // A company item passed as the parameter always triggers a reload, even when its
                // map id equals the current one.
                if (obj is MeterJobStatusInfoPerCompany info)
                {
                    this.SelectedProjectCompanyMapId = info.HisProjectCompanyMap.ProjectCompanyMapId;
                    await this.CompanyWorkManRegistStatusAsync();
                    return;
                }
                // Without a company parameter, the bound selection is used, and a reload happens
                // only if its map id differs. For example, with current id 12 and a selected item
                // with id 12, no query runs. With a selected item with id 15, the id becomes 15
                // and the query runs.
                if (this.SelectedMeterJobStatusInfoPerCompanies != null)
                {
                    if(this.SelectedProjectCompanyMapId != this.SelectedMeterJobStatusInfoPerCompanies.HisProjectCompanyMap.ProjectCompanyMapId)
                    {
                        this.SelectedProjectCompanyMapId = SelectedMeterJobStatusInfoPerCompanies.HisProjectCompanyMap.ProjectCompanyMapId;
                        await this.CompanyWorkManRegistStatusAsync();
                    }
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
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
            // Only this DTO type carries a prior project and company selection; any other
            // parameter leaves the selection unchanged.
            if (loadParam is MeterUnitWorkerRegistMngStatusDtoViewModel dto)
            {

                //대상 사업 처리
                this.SyncProjectCompanyMapId = dto.SelectedMeterJobStatusInfoPerCompanies.HisProjectCompanyMap.ProjectCompanyMapId;
                // SyncProjectCompanyMapId must already be set here, because assigning
                // SelectedTargetProject starts the project query that reads it. If no project
                // matches, the result is null, no query starts, and the sync id stays set.
                this.SelectedTargetProject = this.TargetProjectList.Where(c => c.Payload.ProjectId == dto.MeterJobStatusInfoPerProjectInfo.HisProject.ProjectId).FirstOrDefault();
                
            }

            return;;
        }
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // The loadParam argument is ignored; the base reload receives this.LoadParam instead.
            await base.ReLoadAsync(this.LoadParam, caller);
        }
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // The shared MessagingManager instance is assigned after the base messaging setup has
            // run.
            this.MessagingService = MessagingManager.Instance;
        }


        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        /// <summary>
        /// Queries the companies of _selectedTargetProject and publishes them as
        /// MeterJobStatusInfoPerCompanies, then picks a selected company. The field is read
        /// directly inside the action, so it must be non-null when the action runs; the setter
        /// guarantees this only at the moment it starts the task.
        /// </summary>
        public async Task ProjectWorkRegistMngStatusAsync(object? loadParam = null)
        {
            bool rejectedAsBusy = false;
            string? priorLogStr = null;
            try
            {
                string? errorLog = null;
                // Only one query runs at a time. A call made while busy only writes the busy
                // message into LogStr. The check below then logs that message as an error, and the
                // finally block restores the running query's LogStr.
                if (this.IsBusy)
                {
                    rejectedAsBusy = true;
                    priorLogStr = this.LogStr;
                    this.LogStr = Res.common_IsBusy;
                }
                else
                {
                    // The busy flag is claimed before the first await, so a second call made while
                    // this query is pending sees it and is rejected.
                    this.IsBusy = true;

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(Res.common_Begin);

                        // The result wraps a QueryResult status and the ResultData payload; only a
                        // successful status with non-null data updates the company list.
                        var adqrLoadDataResult = await this.MainVM.DataQueryMeterUnitWorkRegistMngStatus(projectID: _selectedTargetProject.Payload.ProjectId);
                        var arunresult = adqrLoadDataResult.QueryResult;
                        if (arunresult.IsSuccess)
                        {
                            var dto = adqrLoadDataResult.ResultData;
                            if (dto != null)
                            {
                                //대상 업체 목록
                                this.MeterJobStatusInfoPerCompanies = dto.MeterJobStatusInfoPerCompanies;
                                //UI지연시간
                                await Task.Delay(100);

                                if (!dto.MeterJobStatusInfoPerCompanies.IsNullOrEmpty())
                                {
                                    // Example: with sync id 15 and companies 12 and 15, company 15
                                    // is selected. With sync id 20, which is not in the list, the
                                    // first company (12) is selected. The id then resets to 0, so
                                    // later queries pick the first company.
                                    if (this.SyncProjectCompanyMapId != 0)
                                    {
                                        //SyncUnitWork에 있던 업체
                                        var afindMeterJobStatusInfoPerCompanies = dto.MeterJobStatusInfoPerCompanies.Where(c => c.HisProjectCompanyMap.ProjectCompanyMapId == this.SyncProjectCompanyMapId).FirstOrDefault();
                                        // Setting the selected company here does not by itself run
                                        // the company query; that query runs through
                                        // CompanySelectionChangedCommand.
                                        this.SelectedMeterJobStatusInfoPerCompanies = afindMeterJobStatusInfoPerCompanies ?? dto.MeterJobStatusInfoPerCompanies.First();
                                        this.SyncProjectCompanyMapId = 0;
                                    }
                                    else
                                    {
                                        this.SelectedMeterJobStatusInfoPerCompanies = dto.MeterJobStatusInfoPerCompanies.First();
                                    }

                                }
                            }
                        }
                        else
                        {
                            errorLog = adqrLoadDataResult.ErrorLog;
                            // When the result carries no error text, the message is built from
                            // ResultCode, ResultErrorCodeDisplay and Reason.
                            if (string.IsNullOrWhiteSpace(errorLog))
                                errorLog = $"{errorLog}\r\n- {arunresult.ResultCode}({Res.common_ErrorCode}: {arunresult.ResultErrorCodeDisplay})\r\n- {arunresult.Reason}";
                            else
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {arunresult.ResultCode}({Res.common_ErrorCode}: {arunresult.ResultErrorCodeDisplay})\r\n- {arunresult.Reason}";
                        }


                        // On success errorLog is still null, so LogStr is cleared and the check
                        // below logs nothing.
                        this.LogStr = errorLog;
                        progress?.Report(Res.common_End);
                    }, Res.common_OnQuery);
                }

                // At this point, non-empty LogStr holds either the query's failure text or the
                // busy message set by a rejected call; both are logged as errors.
                if (string.IsNullOrWhiteSpace(this.LogStr) == false)
                {
                    // Only the call that claimed the busy flag releases it; a rejected call must
                    // not free the running query's flag.
                    if (!rejectedAsBusy) this.IsBusy = false;
                    LogUtil.AddLog(this.LogStr, LogType.ERROR);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                this.IsBusy = false;
            }
            finally
            {
                // LogStr and IsBusy are reset on every exit path, including after an exception, so
                // the next query is never blocked. A call rejected as busy leaves them to the running
                // query.
                this.LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) this.IsBusy = false;
            }
        }
        /// <summary>
        /// Loads the worker registration status for SelectedProjectCompanyMapId and passes it to
        /// both child VMs. The busy handling and LogStr handling are the same as in
        /// ProjectWorkRegistMngStatusAsync.
        /// </summary>
        public async Task CompanyWorkManRegistStatusAsync(object? loadParam = null)
        {
            bool rejectedAsBusy = false;
            string? priorLogStr = null;
            //하위 UI들 LoadAsync호출
            try
            {
                string? errorLog = null;
                if (this.IsBusy)
                {
                    rejectedAsBusy = true;
                    priorLogStr = this.LogStr;
                    this.LogStr = Res.common_IsBusy;
                }
                else
                {
                    this.IsBusy = true;

                    // A fresh, empty status VM replaces the previous company's data before the
                    // query. A failed query therefore leaves the empty instance rather than stale
                    // data.
                    MeterUnitWorkerManRegistStatusDtoVM = new MeterUnitWorkerManRegistStatusDtoViewModel();

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(Res.common_Begin);

                        var adqrLoadDataResult = await this.MainVM.DataQueryMeterUnitWorkerManMngRegistStatus(projectcompanymapID: this.SelectedProjectCompanyMapId);
                        var arunresult = adqrLoadDataResult.QueryResult;
                        if (arunresult.IsSuccess)
                        {
                            // The query's own status VM replaces the empty placeholder, and the
                            // same instance is handed to both children.
                            this.MeterUnitWorkerManRegistStatusDtoVM = adqrLoadDataResult.ResultData;
                            // The child loads are discarded tasks. They run concurrently with each
                            // other, and the busy flag can be released while they are still
                            // running.
                            _ = this.MeterUnitWorkManTargetManagementVM.LoadAsync(this._meterUnitWorkerManRegistStatusDtoVM);
                            _ = this.MeterUnitWorkManTargetRefreshVM.LoadAsync(this._meterUnitWorkerManRegistStatusDtoVM);
                        }
                        else
                        {
                            errorLog = adqrLoadDataResult.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                                errorLog = $"{errorLog}\r\n- {arunresult.ResultCode}({Res.common_ErrorCode}: {arunresult.ResultErrorCodeDisplay})\r\n- {arunresult.Reason}";
                            else
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {arunresult.ResultCode}({Res.common_ErrorCode}: {arunresult.ResultErrorCodeDisplay})\r\n- {arunresult.Reason}";
                        }
                        // As in the project query, LogStr stays null on success and carries the
                        // composed error text on failure.
                        this.LogStr = errorLog;
                        progress?.Report(Res.common_End);
                    }, Res.common_OnQuery);
                }

                if (string.IsNullOrWhiteSpace(this.LogStr) == false)
                {
                    if (!rejectedAsBusy) this.IsBusy = false;
                    LogUtil.AddLog(this.LogStr, LogType.ERROR);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                this.IsBusy = false;
            }
            finally
            {
                this.LogStr = rejectedAsBusy ? priorLogStr : "";
                if (!rejectedAsBusy) this.IsBusy = false;
            }
        }
    }
}
