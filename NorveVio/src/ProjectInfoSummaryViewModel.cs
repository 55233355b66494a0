/*
 * Backs a dialog that summarises one project and its construction companies. The constructor
 * builds three things before any load runs: a project content record stamped with the current user
 * and time, a progress pie chart, and a company list that can be filtered by keyword. The commands
 * send the user to other menus through Overlay.RequestMenu, passing SelectedProjectId,
 * SelectedProjectCompanyMapId or both as the load parameter. The unregister command asks for
 * confirmation, runs a batch deregistration through MainVM inside an overlay progress action, and
 * then sends a reload message to other menus. CanWorkBoardLink may leave a message in LogStr, and
 * LoadAsync later reports any such message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using JalbeNex;
using DorleZo;
using FenteTro;

using CommunityToolkit.Mvvm.Input;

using Google.Protobuf;

namespace NorveVio
{
    /// <summary>
    /// NorveVio/ViewModels/화면구분/020.사업관리/ProjectInfoSummaryViewModel.cs
    /// 사업관리 > 사업정보관리 > 사업정보 상세 
    /// ProjectInfoSummaryView의 DefaultViewModel
    /// 
    /// </summary>
    public partial class ProjectInfoSummaryViewModel : DialogViewModel
    {
        //------------------------
        //프로퍼티: 
        //------------------------
        #region .. 프로퍼티 ..
        public ViewModelMain MainVM { get; set; }
        /// <summary>
        /// Set once in the constructor; its UserID fills the save and modify user fields of the
        /// project content record.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }



        /// <summary>
        /// Read by the link commands and the unregister command; a value of zero or below counts as
        /// no project selected.
        /// </summary>
        private int _selectedProjectId = 0;
        public int SelectedProjectId
        {
            get => _selectedProjectId;
            set => SetProperty(ref _selectedProjectId, value);
        }

        /// <summary>
        /// Besides navigation, this id is the only element of the batch sent by OnUnregister.
        /// </summary>
        private int _selectedProjectCompanyMapId = 0;
        public int SelectedProjectCompanyMapId
        {
            get => _selectedProjectCompanyMapId;
            set => SetProperty(ref _selectedProjectCompanyMapId, value);
        }

        /// <summary>
        /// The class only stores these enable flags and raises change notifications for them; none
        /// of the Can... methods read them.
        /// </summary>
        private bool _isChartEnabled = false;
        public bool IsChartEnabled
        {
            get => _isChartEnabled;
            set => SetProperty(ref _isChartEnabled, value);
        }

        private bool _isWorkBoardLinkEnabled = false;
        public bool IsWorkBoardLinkEnabled
        {
            get => _isWorkBoardLinkEnabled;
            set => SetProperty(ref _isWorkBoardLinkEnabled, value);
        }
        private bool _isProjectDetailLinkEnabled = false;
        public bool IsProjectDetailLinkEnabled
        {
            get => _isProjectDetailLinkEnabled;
            set => SetProperty(ref _isProjectDetailLinkEnabled, value);
        }
        private bool _isProjectModifyLinkEnabled = false;
        public bool IsProjectModifyLinkEnabled
        {
            get => _isProjectModifyLinkEnabled;
            set => SetProperty(ref _isProjectModifyLinkEnabled, value);
        }
        private bool _isUnRegisterEnabled = false;
        public bool IsUnRegisterEnabled
        {
            get => _isUnRegisterEnabled;
            set => SetProperty(ref _isUnRegisterEnabled, value);
        }

        /// <summary>
        /// Created in the constructor and not reset to null anywhere in the class, so
        /// OnProjectInfoDetailLink and OnUnregister dereference it with the null-forgiving
        /// operator.
        /// </summary>
        private ProjectContentDtoViewModel? _projectContentInfo;
        public ProjectContentDtoViewModel? ProjectContentInfo
        {
            get => _projectContentInfo;
            set => SetProperty(ref _projectContentInfo, value);
        }

        /// <summary>
        /// Holds the progress pie chart, titled with Res.common_ProgressStatus and emptied of
        /// segments at construction.
        /// </summary>
        private PieChartViewModel? _buildStatusChartVM;
        public PieChartViewModel? BuildStatusChartVM
        {
            get => _buildStatusChartVM;
            set => SetProperty(ref _buildStatusChartVM, value);
        }


        /// <summary>
        /// Company list whose items are shown by build company name; the constructor attaches a
        /// filter and logging handlers to it.
        /// </summary>
        private ItemsControlViewModel<object, ProjectCompanyInfoDtoViewModel>? _remoteUnitCompanyInfoListVM;
        public ItemsControlViewModel<object, ProjectCompanyInfoDtoViewModel>? RemoteUnitCompanyInfoListVM
        {
            get => _remoteUnitCompanyInfoListVM;
            set => SetProperty(ref _remoteUnitCompanyInfoListVM, value);
        }
        #endregion .. 프로퍼티 ..
        //------------------------
        //명령어: 
        //------------------------
        #region .. 명령어 ..
        private RelayCommand<object>? _projectCompletionManagementLinkCommand;
        /// <summary>
        /// Each command is built the first time it is read and then cached by ??=, so the same
        /// instance, with its Can... delegate, is handed back on every later read.
        /// </summary>
        public ICommand ProjectCompletionManagementLinkCommand =>
        _projectCompletionManagementLinkCommand ??= new RelayCommand<object>(OnProjectCompletionManagementLink, CanProjectCompletionManagementLink);

        private RelayCommand<object>? _projectInfoDetailLinkCommand;
        public ICommand ProjectInfoDetailLinkCommand =>
        _projectInfoDetailLinkCommand ??= new RelayCommand<object>(OnProjectInfoDetailLink, CanProjectInfoDetailLink);


        private RelayCommand<object>? _installStatusLinkCommand;
        public ICommand InstallStatusLinkCommand =>
          _installStatusLinkCommand ??= new RelayCommand<object>(OnInstallStatusLink, CanInstallStatusLink);

        private RelayCommand<object>? _projectInfoModifyLinkCommand;
        public ICommand ProjectInfoModifyLinkCommand =>
        _projectInfoModifyLinkCommand ??= new RelayCommand<object>(OnProjectInfoModifyLink, CanProjectInfoModifyLink);

        private RelayCommand<object>? _workBoardLinkCommand;
        public ICommand WorkBoardLinkCommand =>
        _workBoardLinkCommand ??= new RelayCommand<object>(OnWorkBoardLink, CanWorkBoardLink);

        private RelayCommand<object>? _unregisterCommand;
        public ICommand UnregisterCommand =>
        _unregisterCommand ??= new RelayCommand<object>(OnUnregister, CanUnregister);


        #endregion .. 명령어 ..
        //------------------------
        //생성자: 
        //------------------------
        #region .. 생성자 ..
        public ProjectInfoSummaryViewModel(UserItemInfo userItemInfo, ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            // The label this view model reports as WhoAmI.
            WhoAmI = "사업내용개요  VM";

            UserInfo = userItemInfo;


            //초기 표시 대상을 설정하는 코드는 InitiaizeVM에 작성하기로 한다. LoadAsyn에서 실행하므로
            //시작 메뉴 순서에 따라 여기서 초기 표시 대상을 결정하게 되면 나머지 메뉴에서도 동일한 대상만 표시되므로
            //LoadAsyn에서 시작메뉴 여부 확인 후 실행되는 InitiaizeVM에서 실행하도록 하는 것이다. 프로그램 본격 실행은 InitiaizeVM에서 함


            #region .. 값 설정이 필요한 전체 시트정보 인스턴스 생성 ..

            if (ProjectContentInfo == null)
            {
                // The outer record and the nested ProjectInfo get the same user for both save and
                // modify, but DateTime.Now is read separately for each field, so the four
                // timestamps can differ by a few ticks.
                ProjectContentInfo = new ProjectContentDtoViewModel(this)
                {
                    SaveUserID = UserInfo.UserID,
                    SaveTime = DateTime.Now,
                    ModifyUserID = UserInfo.UserID,
                    ModifyTime = DateTime.Now,
                    ProjectInfo = new ProjectInfoDtoViewModel()
                    {
                        SaveUserID = UserInfo.UserID,
                        SaveTime = DateTime.Now,
                        ModifyUserID = UserInfo.UserID,
                        ModifyTime = DateTime.Now,
                    }
                };

            }
            #endregion .. 값 설정이 필요한 전체 시트정보 인스턴스 생성 ..
            #region .. 설치현황 PieChart 인스턴스 생성 ..
            // During construction the backing field starts null, so this branch runs; clearing
            // segments again just after it leaves the chart empty in either case.
            if (BuildStatusChartVM == null)
            {
                BuildStatusChartVM = new PieChartViewModel(this);
                BuildStatusChartVM.ClearPieChartSegmentVM();
                BuildStatusChartVM.ChartTitle = Res.common_ProgressStatus;
            }

            BuildStatusChartVM.ClearPieChartSegmentVM();
            #endregion .. 설치현황 PieChart 인스턴스 생성 ..
            #region .. 구축관리업체 관리 ..
            if (RemoteUnitCompanyInfoListVM == null)
            {
                // Items are displayed by BuildCompanyName and grouped by BuildCompanyId turned
                // into text; for example an id of 12 gives the category "12".
                RemoteUnitCompanyInfoListVM = new ItemsControlViewModel<object, ProjectCompanyInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item => item.BuildCompanyName,
                    GetItemCategoryDelegate = item => $"{item.BuildCompanyId}"

                };



                // 들어온 SearchKeyword를 대상 Item 필터로 지정
                RemoteUnitCompanyInfoListVM.Filter = obj =>
                {
                    // Objects that are not company DTOs always pass the filter, so only company
                    // items are narrowed by the keyword.
                    if (obj is ProjectCompanyInfoDtoViewModel companyInfo)
                    {
                        // The keyword is read each time the filter runs, so a new SearchKeyword
                        // takes effect the next time the view applies the filter.
                        var keyword = RemoteUnitCompanyInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                            return true;

                        // Lowercasing both sides makes the match ignore case: the keyword "ABC"
                        // keeps an item named "xAbcx". ToLower follows the current culture.
                        keyword = keyword.ToLower();
                        return companyInfo.BuildCompanyName.ToLower().Contains(keyword);
                    }

                    return true;
                };
                // The handler only writes the selection mode and the removal details to the log;
                // it does not change any state.
                RemoteUnitCompanyInfoListVM.DataItemRemoved += (sender, e) =>
                {
                    LogUtil.AddLog($"DataItemRemoved / {RemoteUnitCompanyInfoListVM.SelectionMode} / IsRemoved={e.IsRemoved} / RemovedItemsCount={e.RemovedItemsCount}");
                };
                //InitializeVM 및 LoadAsync 실행
                RemoteUnitCompanyInfoListVM.InitiaizeVM();
                // A constructor cannot await, so the Task returned here is not awaited; the three
                // handlers below are attached after this load has been started.
                RemoteUnitCompanyInfoListVM.LoadAsync();

                RemoteUnitCompanyInfoListVM.ItemCollectionChanged += (sender, e) =>
                {
                    // The log line reports the current number of items in the view along with the
                    // collection action and the old and new item counts.
                    var view = RemoteUnitCompanyInfoListVM.ItemCollectionView;
                    if (view != null)
                    {
                        LogUtil.AddLog($"ItemCollectionChanged / Total Count: {view.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count}");
                    }
                };

                RemoteUnitCompanyInfoListVM.ItemSelectionChanged += (sender, e) =>
                {
                    LogUtil.AddLog($"ItemSelectionChanged / {RemoteUnitCompanyInfoListVM.SelectionMode} / {e.Items.Count()}");

                    // Only the first selected item is used. Its build and manufacturer company
                    // names are joined with a slash, for example "Alpha/Beta", and stored as
                    // PaginationInfo.
                    var selectedSteelGuardInfo = e.Items.FirstOrDefault();
                    if (selectedSteelGuardInfo != null)
                    {
                        RemoteUnitCompanyInfoListVM.PaginationInfo = selectedSteelGuardInfo.Payload.BuildCompanyName + "/" + selectedSteelGuardInfo.Payload.ManufacturerCompanyName;
                    }
                };
            }
            #endregion .. 구축관리업체 관리 ..
        }
        #endregion .. 생성자 ..
        //------------------------
        //메인 명령어(가능여부) 및 실행
        //------------------------
        #region .. 메인 명령어(가능여부) 및 실행 ..
        #region .. 사용설명서(조회) ..
        //사용설명서(조회) 버튼이 Prohibit제어 무시하고 항상 링크 클릭하게 되어 별도 CanManualView 만들어서 처리함
        public override bool CanManualView(object? obj) => base.CanManualView(obj); // no CanManualView checking
        /// <summary>
        /// Runs the base handler and then opens the manual by requesting MenuType.NONE with
        /// ManualLinkUrl as the load parameter.
        /// </summary>
        public override void OnManualView(object? obj)
        {
            base.OnManualView(obj); // no CanManualView checking
            //업체원격검침시스템 사용설명서 실행(경로는 실행파일(DLL)폴더 밑 ProgramUseHelp에 넣어두도록 함)
            Overlay.RequestMenu(MenuType.NONE, loadParam: ManualLinkUrl);
        }
        #endregion .. 사용설명서(조회) ..
        #region .. 작업목록(링크) ..
        /// <summary>
        /// Always returns true, so the guard at the top of OnProjectCompletionManagementLink never
        /// returns early.
        /// </summary>
        private bool CanProjectCompletionManagementLink(object? obj)
        {
            return true;
        }
        /// <summary>
        /// Because the method is async void, all of its work sits inside try so that exceptions end
        /// up in the error log rather than leaving the method.
        /// </summary>
        private async void OnProjectCompletionManagementLink(object? obj)
        {
            //운영사 관리자는 업체를 무조건 선택해야 하므로
            if (!CanProjectCompletionManagementLink(obj))
                return;

            try {
                LogUtil.AddLog($"준공관리 링크: obj={obj}");

                // The check uses &&, so the alert appears only when both ids are zero or below.
                // With project id 0 and map id 5 the check passes, and 0 is then sent as the load
                // parameter.
                if (SelectedProjectId <= 0 && SelectedProjectCompanyMapId <= 0)
                {
                    DialogManager.Alert(Overlay, $"업체 노드를 선택하세요");
                    return;
                }

                // Only the project id is sent to the completion management menu; the company map
                // id is not passed.
                await Overlay.RequestMenu(MenuType.사업별준공관리, loadParam: SelectedProjectId);

            } catch (Exception ex) {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            } finally { }
        }
        private bool CanProjectInfoDetailLink(object? obj)
        {
            return true;
        }

        private async void OnProjectInfoDetailLink(object? obj)
        {
            if (!CanProjectInfoDetailLink(obj))
                return;
            try
            {
                LogUtil.AddLog($"사업정보상세 링크: obj={obj}");

                // The id comes from the project content record, not from SelectedProjectId, so
                // this link follows whatever project the record holds.
                var projectId = ProjectContentInfo!.ProjectInfo.ProjectId;

                await Overlay.RequestMenu(MenuType.사업정보등록관리_상세보기, loadParam: projectId);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
            finally { }

        }
        private bool CanInstallStatusLink(object? obj)
        {
            return true;
        }

        private async void OnInstallStatusLink(object? obj)
        {
            if (!CanInstallStatusLink(obj))
                return;
            try
            {
                LogUtil.AddLog($"설치 현황 링크: obj={obj}");

                if (SelectedProjectId <= 0 && SelectedProjectCompanyMapId <= 0)
                {
                    DialogManager.Alert(Overlay, $"업체 노드를 선택하세요");
                    return;
                }


                // Both ids go to the install status detail menu together, wrapped in a query
                // parameter DTO.
                var parameter = new InstallStatusDetailHistoryQueryParameterDtoViewModel
                {
                    SelectedProjectId = SelectedProjectId,
                    SelectedProjectCompanyMapId = SelectedProjectCompanyMapId
                };


                await Overlay.RequestMenu(MenuType.설치현황상세내역, loadParam: parameter);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
            finally { }

        }


        private bool CanProjectInfoModifyLink(object? obj)
        {
            return true;
        }

        private async void OnProjectInfoModifyLink(object? obj)
        {
            if (!CanProjectInfoModifyLink(obj))
                return;
            try
            {
                LogUtil.AddLog($"신규사업정보등록 링크: obj={obj}");

                // The tuple order is (project id, company map id); the work board is named as the
                // menu the modify screen comes from.
                var rqParam = new ValueTuple<int, int>(SelectedProjectId, SelectedProjectCompanyMapId);
                await Overlay.RequestMenu(MenuType.사업정보등록관리, fromMenu: MenuType.사업관리업무게시판, loadParam: rqParam);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
            finally { }

        }
        private bool CanWorkBoardLink(object? obj)
        {
            // Users whose authority target is 업체 cannot use this link. Besides returning false,
            // the method leaves the reason in LogStr, and LoadAsync reports any non-empty LogStr
            // as an error log entry and an alert.
            if (MainVM.AppConfig.AuthorityTarget == AuthorityTarget.업체)
            {
                LogStr = $"{Res.common_Error_Authority} / 사용불가 => {MainVM.AppConfig.AuthorityTarget}";
                LogUtil.AddLog(LogStr);
                return false;
            }
            return true;
        }

        private async void OnWorkBoardLink(object? obj)
        {
            if (!CanWorkBoardLink(obj))
                return;

            try {
                LogUtil.AddLog($"업무게시판 링크: obj={obj}");

                // Unlike the other links, this one checks only the project id, because the work
                // board is opened for a project.
                if (SelectedProjectId <= 0)
                {
                    DialogManager.Alert(Overlay, $"사업 노드를 선택하세요");
                    return;
                }

                await Overlay.RequestMenu(MenuType.사업관리업무게시판, loadParam: SelectedProjectId);

            } catch (Exception ex) {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
            finally { }
        }

        private bool CanUnregister(object? obj)
        {
            return true;
        }


        private async void OnUnregister(object? obj)
        {
            if (!CanUnregister(obj))
                return;

            try {
                LogUtil.AddLog($"등록해지: obj={obj}");


                string xfMessage = $"'교체대기/설치가능/설치보류'건을 사업에서 등록해지 하시겠습니까? \r\n등록해지 후 원상복구가 되지않습니다.";

                // Only OK or YES goes on to deregister; any other dialog result ends the command
                // with no change.
                var confirm = DialogManager.Confirm(Overlay, xfMessage, iconType: MessageBoxIconType.WARN);
                if (confirm != DialogReturnType.OK && confirm != DialogReturnType.YES)
                {
                    return;
                }



                // 조회를 시작합니다. (화면 전체에 조회모드 표시). (화면에 표시되어있는 내용은 변경됨)
                var overlay = ParentViewModel as IOverlay;
                if (overlay == null)
                    overlay = Overlay;

                // All the deregistration work runs inside the progress action, which shows
                // Res.common_OnQuery while it runs; progress may be null, hence the ?. calls.
                await overlay.RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

                    progress?.Report(Res.common_Begin ?? "");

                    string? errorLog = null;

                    #region .. 등록해지 투입 ..

                    progress?.Report($"등록해지");
                    var 대표자User = ProjectContentInfo!.ProjectCompayInfoList;
                    // The batch holds one id, SelectedProjectCompanyMapId, and that id is not
                    // checked for being zero or below before it is sent.
                    List<int> suyongIds = new() {SelectedProjectCompanyMapId};

                    // The call returns a list of successes and a list of failures. A successful
                    // query result can still carry failed ids, and these are counted in the log
                    // and alerted.
                    var uploadReturn = await MainVM.DataQuerySuyonggaDeregisterManagementDeregisterByBatch(suyongIds);
                    var queryResult2 = uploadReturn.QueryResult;
                    if (queryResult2.IsSuccess)
                    {
                        // When the query succeeds, ResultData is taken to be present and both
                        // lists are read from it.
                        var 성공리스트 = uploadReturn.ResultData!.SuccessList;
                        var 실패리스트 = uploadReturn.ResultData!.FailList;
                        LogUtil.AddLog($"successList={성공리스트.Count()} / failList={실패리스트.Count()}");
                        // For example, with no successes and one failure the message reads "성공: 0
                        // / 실패: 1".
                        if (실패리스트.Any())
                        {
                            errorLog = $"일부 수용가 처리 실패\r\n- 성공: {성공리스트.Count()} / 실패: {실패리스트.Count()}";
                        }

                        //해지된 건으로 수용가 리스트 갱신
                        var message = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.설치현황종합정보, MenuType.사업별준공관리}.Distinct().ToList(), MenuType.사업별수용가등록관리_등록취소);
                        // Sending depends on MessagingService, which InitMessaging sets to the
                        // shared MessagingManager instance.
                        MessagingService.SendMessage(message);
                    }
                    else
                    {
                        // When the query fails, the error text starts from the returned ErrorLog
                        // and adds the result code, the displayed error code and the reason.
                        errorLog = uploadReturn.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}\r\n- {queryResult2.ResultCode}({Res.common_ErrorCode}: {queryResult2.ResultErrorCodeDisplay})\r\n- {queryResult2.Reason}";
                        }
                        else
                        {
                            errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResult2.ResultCode}({Res.common_ErrorCode}: {queryResult2.ResultErrorCodeDisplay})\r\n- {queryResult2.Reason}";
                        }
                    }

                    // On full success errorLog stays null, so no alert appears. Failures are
                    // reported only through this alert and are not logged.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        DialogManager.Alert(Overlay, message: errorLog);
                    }

                    // Reports the end marker after the alert, so the progress text finishes only
                    // after any failure has been shown.
                    progress?.Report(Res.common_End ?? "");

                    #endregion .. 등록해지 투입 ..
                }, message: Res.common_OnQuery);

            } catch (Exception ex) {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
            finally { }
        }

        #endregion .. 작업목록(작업목록 수정/입력/전체내려받기/작업목록 결과 전체 내려받기/작업확정) 및 전체조회 및 부가기능(링크) ..
        #endregion .. 메인 명령어(가능여부) 및 실행 ..
        #region .. IsBusy 관련 ..
        #endregion .. IsBusy 관련 ..
        #region .. InitiaizeVM ..
        /// <summary>
        /// Adds nothing to the base initialisation; the constructor has already built the record,
        /// the chart and the list.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        #endregion .. InitiaizeVM ..
        #region .. LoadAsync ..
        //이 메뉴에서는 (메뉴찾아가서 최초)조회가 안됨. 왜냐면 신규작성메뉴와 수정화면을 공유하기 때문에 무지하게 꼬임.
        //따라서 그건 AutoReturn 개념을 구현할 필요가 있다고 판단되어 구현하기로 함

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base load runs first; any message that CanWorkBoardLink left in LogStr is then
            // written to the error log and shown as an alert.
            await base.LoadAsync(loadParam, caller);

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, logType: LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        #endregion .. LoadAsync ..
        #region .. ReLoadAsync ..
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(loadParam: LoadParam, caller);

        }

        #endregion .. ReLoadAsync ..
        #region .. InitMessaging ..
        //메시지 구독 및 처리 인스턴스 등록: 메서드 호출 타이밍은 InitForContent메서드 등에서 인스턴스 생성 직후 등이 유리함(생성자에서는 화면구성요소가 아직 다 초기화 안 된 경우가 있어 이후 작업시 문제가 있음)
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // The base setup runs first, and then MessagingService is set to the singleton;
            // OnUnregister relies on this for its reload message.
            base.InitMessaging(caller);

            //MessagingService 서비스 기본 제공 인스턴스: 싱글톤 인스턴스를 MessagingService에 할당
            MessagingService = MessagingManager.Instance;
        }

        #endregion .. InitMessaging ..
        #region .. Destroyed ..
        public override void Destroyed()
        {
            // Teardown is left entirely to the base class.
            base.Destroyed();
        }
        #endregion .. Destroyed ..
    }
}
