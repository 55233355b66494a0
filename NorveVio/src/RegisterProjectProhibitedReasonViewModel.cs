/*
 * Drives a dialog that records why the selected customers (Suyongga) may not be designated for a
 * remote project, then submits that reason. The constructor builds three section view models:
 * request title, reason text and attached photos. LoadAsync must then receive a
 * ProjectProhibitSuyonggaQueryParameterDtoViewModel, whose target list fills the title section
 * through UpdateRequestTitleSection. Ok checks the targets and the reason length, asks for
 * confirmation, and runs MainVM.DataQueryProjectProhibitSetReset inside a progress wrapper. On
 * success it broadcasts a reload message and closes; otherwise it shows the collected error.
 * Cancel clears each target's AfterServiceItemEdit, and Dispose tears down the section view
 * models.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;


namespace NorveVio
{
    /// <summary>
    /// 원격사업 지정금지 사유 등록 화면
    /// </summary>
    public class RegisterProjectProhibitedReasonViewModel : DialogViewModel
    {
        #region Fields

        /// <summary>
        /// Set by UpdateRequestTitleSection: true only when more than one target customer is
        /// loaded.
        /// </summary>
        private bool _isMultiTarget = false;   // 복수 타겟여부
        private bool _isRequestExists = false; // 요청 존재여부

        /// <summary>
        /// Starts as NEW, so assigning NEW later raises no change and leaves the constructor's
        /// TitleText in place.
        /// </summary>
        private EditModeType _editMode = EditModeType.NEW;   // 편집, 신규(EditModeType.MODIFY)
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _targetSuyonggaInfoList; // 데이터 작업 대상 수용가 목록
        private RequestTitleSectionViewModel _requestTitleSectionVM;    // 요청대상 및 목적 섹션 VM
        private TextContentsInputViewModel _contentsInputSectionVM; // 작업지시 내용 섹션 VM
        private FileItemsViewModel _attatchedInputSectionVM;         // 첨부사진 섹션 VM 


        #endregion


        #region Constructors

        /// <summary>
        /// Calls MainVM.AppConfig.UserInfo without a null check, so ViewModelMain.Instance must
        /// already hold its config before this view model is built.
        /// </summary>
        public RegisterProjectProhibitedReasonViewModel(ViewModelBase parentViewModel = null) 
            : base(parentViewModel)
        {
            WhoAmI = "원격사업 지정금지 사유 등록 VM";

            // 3. 개체 생성 및 초기 데이터 로드, 메시징
            MainVM = ViewModelMain.Instance;// Singleton Instance
            // UserInfo is read here and by UpdateRequestTitleSection, which dereferences its
            // fields directly, so it must not be null.
            UserInfo = MainVM.AppConfig.UserInfo;

            // 제목 영역
            TitleText = "원격사업 지정금지 사유 등록";

            // 1) 요청 대상
            RequestTitleSectionVM = new RequestTitleSectionViewModel(this)
            {
                Title = "사유 등록",
                IsContentsSectionExists = false,
                IsTargetSectionItemListExists = false, // 대상 목록 섹셕 표시여부
                TargetSectionActionItem1 = "목록보기", // 대상 목록 섹션 헤더 텍스트
                TargetSectionActionItem1Command = ShowSuyonggaListCommand,
                TargetSectionActionItem1CommandParam = TargetSuyonggaInfoList, // 대상 목록 섹션 헤더 클릭 커맨드 파라미터
            };

            // 2) 서비스 요청 내용
            var now = DateTime.Now;
            now.EndOfDay();
            // The reason text is limited to 5..400 characters; Ok enforces these same
            // ContentsMinLength and ContentsMaxLength values before saving.
            ContentsInputSectionVM = new TextContentsInputViewModel(this)
            {
                ContentsMinHeight = 120,
                ContentsLabel = "사업금지 사유",
                ContentsMaxLength = 400,
                ContentsMinLength = 5,
                ContentsMaxHeight = 120, // 최대높이 전체보기 위해 120 고정
                IsSubContentsExists = false,
            };

            // 3) 첨부 파일
            var autoFileSize = MainVM?.IsFileSizeShrinkDisabled == true ? true : false; // 첨부사진 축소기능 무시설정 여부
            // The constructor arguments are passed positionally. autoFileSize is true only when
            // MainVM is non-null and IsFileSizeShrinkDisabled is true, because the
            // null-conditional comparison yields false for a null MainVM.
            AttatchedInputSectionVM = new FileItemsViewModel(false, true, false, true, 5, null, null, true, null, false, autoFileSize, this)
            {
                Title = "첨부사진",
                IsConstraintGuideEnabled = false,
                IsFileDeleteEnabled = true,
                IsFileDownloadEnabled = false,
            };
            // 첨부사진 FileRawData Update
            foreach (var fileRawData in AttatchedInputSectionVM.FileRawDataList)
            {
                // Stamps each file entry present at construction with the current user's ID,
                // sequence ID and the construction time.
                fileRawData.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// VM 초기화 정보
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 사용자 정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 편집, 신규
        /// </summary>
        public EditModeType EditMode
        {
            get => _editMode;
            set
            {
                // SetProperty returns true only when the value actually changes, so the title is
                // rewritten only on a real switch. For example, setting MODIFY replaces the title,
                // while setting NEW on a fresh instance changes nothing.
                if (SetProperty(ref _editMode, value))
                {
                    if (_editMode == EditModeType.MODIFY)
                    {
                        // 타이틀 텍스트
                        base.TitleText = "AS 요청 게시판 - AS접수 (수정)";
                    }
                    else
                    {
                        // 타이틀 텍스트
                        base.TitleText = "AS 요청 게시판 - AS접수";
                    }
                }
            }
        }

        /// <summary>
        /// 요청 대상 복수여부
        /// </summary>
        public bool IsMultiTarget
        {
            get => _isMultiTarget;
            // Written only from LoadAsync's fallback branch and UpdateRequestTitleSection; the
            // view can bind to it to switch between single- and multi-target layouts.
            set => SetProperty(ref _isMultiTarget, value);
        }

        /// <summary>
        /// 요청 존재여부(요청에 대한 서비스 항목 확인여부)
        /// </summary>
        public bool IsRequestExists
        {
            get => _isRequestExists;
            set => SetProperty(ref _isRequestExists, value);
        }

        /// <summary>
        /// 데이터 작업 대상 수용가 목록
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> TargetSuyonggaInfoList
        {
            get => _targetSuyonggaInfoList;
            set => SetProperty(ref _targetSuyonggaInfoList, value);
        }


        /// <summary>
        /// 요청대상 및 목적 섹션 VM
        /// </summary>
        public RequestTitleSectionViewModel RequestTitleSectionVM
        {
            get => _requestTitleSectionVM;
            set => SetProperty(ref _requestTitleSectionVM, value);
        }

        /// <summary>
        /// 작업지시 내용 섹션 VM
        /// </summary>
        public TextContentsInputViewModel ContentsInputSectionVM
        {
            get => _contentsInputSectionVM;
            set => SetProperty(ref _contentsInputSectionVM, value);
        }

        /// <summary>
        /// 첨부사진 섹션 VM
        /// </summary>
        public FileItemsViewModel AttatchedInputSectionVM
        {
            get => _attatchedInputSectionVM;
            set => SetProperty(ref _attatchedInputSectionVM, value);
        }
        #endregion

        #region Commands

        /// <summary>
        /// 대상 수용가 목록 보기
        /// </summary>
        public ICommand ShowSuyonggaListCommand => _showSuyonggaListCommand ??= new RelayCommand<object>(OnShowSuyonggaList, CanShowSuyonggaList);
        /// <summary>
        /// Backing field for the lazily created command. The constructor's first read of
        /// ShowSuyonggaListCommand creates it, so the command already exists when the title section
        /// is wired up.
        /// </summary>
        private RelayCommand<object> _showSuyonggaListCommand = null;

        #endregion

        #region Methods

        #region 명령 처리 관련
        // 3) 명령

        public override bool CanManualView(object obj) => base.CanManualView(obj);
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // After the base handling, asks the overlay to open the manual web menu at
            // ManualLinkUrl.
            this.Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }


        /// <summary>
        /// 대상 수용가 목록 보기 커맨드 파라미터
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool CanShowSuyonggaList(object obj) => true;

        /// <summary>
        /// 대상 수용가 목록 보기
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async void OnShowSuyonggaList(object obj)
        {
            // Always true today, but kept so direct calls go through the same gate as the command
            // binding.
            if (!CanShowSuyonggaList(obj))
                return;

            try
            {
                LogUtil.AddLog($"수용가 목록 보기:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})",
                        LogType.DEBUG);

                LogStr = null;
                IsBusy = true;

                // The parameter is the title section's TargetSectionActionItem1CommandParam, so it
                // only matches once LoadAsync has assigned the target list. Before that it is null
                // and the else branch shows the no-selection alert.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> data)
                {
                    // Opens the search-result list in view-only form: every memo, AS and
                    // install/dump action is off and the OK button is hidden, leaving only the
                    // exit button.
                    var vm = new SuyonggaSearchResultViewModel(MainVM.CustomerInfoVM, false, this, false)
                    {
                        Title = FensaTia.Localization.Res.common_SuyonggaList,
                        OkContents = FensaTia.Localization.Res.common_Select, // 선택 버튼 컨텐츠
                        CancelContents = FensaTia.Localization.Res.common_Exit,   // 종료 버튼 컨텐츠
                        OkButtonWidth = 140,
                        CancelButtonWidth = 140,

                        IsShowMemoEnabled = false,  // 메모 보기 여부
                        IsRegisterMemoEnabled = false, // 메모 등록 여부
                        IsRegisterASEnabled = false,   // AS 등록
                        IsInstallDoneManagementEnabled = false, // 설치 완료 등록
                        IsInstallChangeManagementEnabled = false,   // 교체 등록
                        IsRemoteUnitDumpAsNotAvailableEnabled = false, // AS불가 등록
                        IsRemoteUnitDumpAsLostEnabled = false, // 분실 해체 등록
                        IsRemoteUnitInstallCancelRetrieveEnabled = false, // 설치취소 회수 등록

                        IsOkButtonVisible = false
                    };
                    // The data is loaded into the list before the menu request, so the view shows
                    // the targets as soon as it appears.
                    vm.SuyonggaTotalInfoListVM.LoadData(data);
                    MainVM.RequestMenu(MenuType.수용가검색결과, vm);

                }
                else
                {
                    LogStr = FensaTia.Localization.Res.common_NoSelectedSuyongga;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }

                // IsBusy is also cleared in the catch, because this async void method has no
                // finally and exceptions must not leave the busy state stuck.
                IsBusy = false;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
        }

        // 4) 수행
        public override async void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog($" {OkContents}");

                // editMode, userInfo and now are captured as locals; the query below always sends
                // EditMode NEW regardless of this value.
                EditModeType editMode = EditMode;
                var userInfo = UserInfo;
                var now = DateTime.Now;

                // 1. 요청 대상
                // 대상 영역 입력확인 ==> 해당하는 부분 입력하라고 안내
                if (TargetSuyonggaInfoList.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, $"대상 수용가 없음!");
                    return;
                }

                // 2. 서비스 요청 내용
                // 서비스 요청 내용 작업 완료 여부
                if (!ContentsInputSectionVM.IsContentsExists)
                {
                    DialogManager.Alert(Overlay, $"내용을 입력하세요!");
                    return;
                }
                // Contents is read only after IsContentsExists has returned true.
                if (ContentsInputSectionVM.ContentsMaxLength < ContentsInputSectionVM.Contents.Length)
                {
                    DialogManager.Alert(Overlay, $"{FensaTia.Localization.Res.common_ExceedMaxLength}\r\n- {FensaTia.Localization.Res.common_MaxLength}: {ContentsInputSectionVM.ContentsMaxLength}");
                    return;   // 초과
                }
                if (ContentsInputSectionVM.ContentsMinLength > ContentsInputSectionVM.Contents.Length)
                {
                    DialogManager.Alert(Overlay, $"{FensaTia.Localization.Res.common_BelowMinLength}\r\n- {FensaTia.Localization.Res.common_MinLength}: {ContentsInputSectionVM.ContentsMinLength}");
                    return;   // 미만
                }

                // Nothing is sent unless the user answers YES; any other answer simply falls
                // through to the finally.
                var result = DialogManager.ConfirmSave(Overlay, FensaTia.Localization.Res.common_SaveAsk);
                Console.WriteLine($"확인메시지 결과={result}");
                if (result == DialogReturnType.YES)
                {
                    // 수용가 프로젝트 지정 금지 사유 등록 후 프로젝트 재지정 처리( 원격사업금지(RESET) - 원격사업금지(SET) 순서)
                    var queryParam = new ProjectProhibitSuyonggaQueryParameterDtoViewModel(null)
                    {
                        SuyonggaTotalInfoList = TargetSuyonggaInfoList,
                        ProjectProhibitStatus = RmProhibitFlag.원격사업지정금지,
                        Reason = ContentsInputSectionVM.Contents,
                        SelectedMenuType = MenuType.원격사업_지정금지_사유등록,
                        EditMode = EditModeType.NEW,
                    };

                    // Captured by the lambda below and read after the await, so errors found
                    // inside the progress action decide whether the dialog closes.
                    string errorLog = null;

                    // 2. 수행
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})",
                                LogType.DEBUG);

                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                        // 지정 금지 사유 등록, 지정 처리
                        var registRes = await MainVM.DataQueryProjectProhibitSetReset(queryParam);

                        // A successful query can still contain per-customer failures. For example,
                        // 3 successes and 1 failure set errorLog to show "성공: 3 / 실패: 1", so the
                        // reload is sent but the dialog stays open.
                        if (registRes.QueryResult.IsSuccess)
                        {
                            var successList = registRes.ResultData.SuccessList;
                            var failList = registRes.ResultData.FailList;

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            if (failList != null && failList.Any())
                            {
                                errorLog = $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                            }

                            // 3) 화면 갱신 처리 메시지
                            // 트리구조 항목 Reload 메시지
                            {
                                // Collects the current menu, the last accessed menu, NONE and this
                                // register menu, deduplicated with Distinct. If both menu items
                                // are null, their NONE values merge, leaving [NONE,
                                // 원격사업_지정금지_사유등록]. The message is aimed at the 원격사업_지정금지_목록관리
                                // menu.
                                var reloadMessage = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>
                                        {
                                            MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE,
                                            MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE,
                                            MenuType.NONE,
                                            MenuType.원격사업_지정금지_사유등록
                                        }.Distinct().ToList(),
                                        MenuType.원격사업_지정금지_목록관리);
                                // MessagingService is assigned in InitMessaging, so that must have
                                // run before Ok is used.
                                MessagingService.SendMessage(reloadMessage);
                            }
                        }
                        else
                        {
                            // On query failure, the service's ErrorLog is combined with the result
                            // code, error code display and reason to form the alert text.
                            errorLog = registRes.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {registRes.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {registRes.QueryResult.ResultErrorCodeDisplay})\r\n- {registRes.QueryResult.Reason}";
                            }
                            else
                            {
                                // When the service supplied its own log, the query result details
                                // follow it after a dashed separator line.
                                errorLog += $"\r\n---------------\r\n- {registRes.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {registRes.QueryResult.ResultErrorCodeDisplay})\r\n- {registRes.QueryResult.Reason}";
                            }
                        }

                        // Reports the end marker from inside the action, so the progress UI sees
                        // both begin and end even when the query failed.
                        progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                    }, FensaTia.Localization.Res.common_OnQuery, true, false, false, true);

                    // 4) 실패 항목있으면 다이얼로그 표시
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                        return;
                    }

                    // 5. 성공시 닫기
                    base.Ok(obj);
                }

            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // Runs on every exit, including the early validation returns, so the busy state
                // and log text are always reset.
                LogStr = "";
                IsBusy = false;
            }
        }
        #endregion

        /// <summary>
        /// Closing without saving needs a YES answer. Only then are the edit states on the targets
        /// cleared before the base close.
        /// </summary>
        public override void Cancel(object obj)
        {
            var result = DialogManager.Confirm(Overlay, FensaTia.Localization.Res.common_ExitNoSaveAsk2); //계속 작업 하시겠습니까? 저장하지 않고 작업 창을 종료합니다.
            Console.WriteLine($"확인메시지 결과={result}");
            if (result == DialogReturnType.YES)
            {
                // Clears AfterServiceItemEdit on every target so that edit data abandoned here is
                // not carried back to the list items.
                ResetAfterServiceItemEditInfo(this.TargetSuyonggaInfoList);
                base.Cancel(obj);
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Expects loadParam to be a ProjectProhibitSuyonggaQueryParameterDtoViewModel; any other
        /// value, including null, is reported through LogStr and an alert.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                // The base load runs first, so the base class's initialisation is done before this
                // view model's own state is filled in.
                await base.LoadAsync(loadParam, caller);

                IsBusy = true;
                var cts = new CancellationTokenSource();
                var now = DateTime.Now;

                // 1. 데이터 베이스 처리
                if (loadParam is ProjectProhibitSuyonggaQueryParameterDtoViewModel queryParam)
                {
                    TargetSuyonggaInfoList = queryParam.SuyonggaTotalInfoList;
                    // Reassigned here because at construction time TargetSuyonggaInfoList was
                    // still null, so the "목록보기" action would otherwise get a null parameter.
                    RequestTitleSectionVM.TargetSectionActionItem1CommandParam = TargetSuyonggaInfoList;

                    // 편집, 신규
                    EditMode = queryParam.EditMode;
                }
                else
                {
                    IsMultiTarget = false;
                    // This message is shown by the LogStr check after UpdateRequestTitleSection;
                    // because no targets are set, that method also raises its own empty-list
                    // toast.
                    LogStr = $"loadParam type mismatch: {loadParam}";
                }

                if (!TargetSuyonggaInfoList.IsNullOrEmpty())
                {
                    var selectedSuyonggaInfo = TargetSuyonggaInfoList.First();
                }

                // Called on both paths; with an empty or null list it only sets the date and user
                // line and then shows the toast.
                UpdateRequestTitleSection(TargetSuyonggaInfoList, EditMode);

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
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
                // LogStr ends as null, matching OnShowSuyonggaList, which resets it to null before
                // each use.
                LogStr = "";
                IsBusy = false;
                LogStr = null;
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // 6) 메시징: 추가 컨트롤 등록
            MessagingService = MessagingManager.Instance;   // Singleton Instance
        }



        public override void Destroyed()
        {
            // Releases this view model's sections first, then lets the base run its own teardown.
            Dispose();
            base.Destroyed();
        }


        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard makes repeated Dispose calls skip the section teardown,
            // while base.Dispose is still called each time.
            if (!disposedValue)
            {
                if (disposing)
                {
                    TargetSuyonggaInfoList = null;

                    // Each section is disposed and its property set to null, which also raises
                    // change notifications through the setters.
                    RequestTitleSectionVM?.Dispose();
                    RequestTitleSectionVM = null;
                    ContentsInputSectionVM?.Dispose();
                    ContentsInputSectionVM = null;
                    if (AttatchedInputSectionVM != null)
                    {
                        AttatchedInputSectionVM.Dispose();
                        AttatchedInputSectionVM = null;
                    }
                }
            }

            base.Dispose(disposing);
        }



        #endregion

        #region 기타 함수
        // 2) 화면 구성 요소별 Update 함수
        /// <summary>
        /// 요청 대상 및 목적 섹션 업데이트
        /// </summary>
        /// <param name="editMode"></param>
        private void UpdateRequestTitleSection(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList, EditModeType editMode)
        {
            // RegisterDate is set to the load time on every call, not to any stored date.
            var now = DateTime.Now;
            string errStr = null;

            RequestTitleSectionVM.RegisterDate = now; // 요청은 바로 업데이트(서비스는 수정만 생각하고 시간 처리)

            // 사용자 / 소속 / 전화번호 표시
            var user = UserInfo;
            // Builds one display line: organisation / sub-organisation / name (user ID) /
            // (department phone).
            RequestTitleSectionVM.User = $"{user.Organization} / {user.OrganizationSub} / {user.UserName} ({user.UserID}) / ({user.DepartmentPhoneNumber})";

            // An empty or null list clears IsMultiTarget, logs, shows an important toast and
            // leaves every target field unset.
            if (suyonggaInfoList.IsNullOrEmpty())
            {
                IsMultiTarget = false;
                errStr = $"수용가 정보가 없습니다.";
                LogUtil.AddLog(errStr, LogType.ERROR);
                Overlay.ToastAsync(errStr, NotiLevel.IMPORTANT);
                return;
            }

            // Count() enumerates the sequence; exactly one item gives the detailed single view,
            // and two or more give the list view.
            if (suyonggaInfoList.Count() == 1) // 단일 선택 표시
            {
                IsMultiTarget = false;
                var firstItem = suyonggaInfoList.First();
                {
                    RequestTitleSectionVM.IsTargetSectionItemListExists = false; // 대상 목록 섹셕 표시여부
                    // Items 1 to 3 show name, number and address, each guarded by
                    // null-conditionals so a missing SuyonggaInfo gives null text.
                    RequestTitleSectionVM.TargetSectionItem1 = firstItem?.SuyonggaInfo?.SuyName;
                    RequestTitleSectionVM.TargetSectionItem2 = firstItem?.SuyonggaInfo?.SuyonggaNumber;
                    RequestTitleSectionVM.TargetSectionItem3 = firstItem?.SuyonggaInfo?.SuyAddr1;

                    var remote = firstItem?.RemoteUnitAsCompanyInfo;

                    var meter = firstItem?.MeterUnitAsCompanyInfo;
                
                    {
                        // Item 5 describes the remote unit's company and item 6 the meter unit's.
                        // When the info is null, the item is null and no manager text is appended;
                        // otherwise it reads "company / manager (department phone)".
                        string companyName = null;
                        string manager = null;
                        if (remote != null)
                        {
                            companyName = remote.CompanyName;
                            manager = $"{remote.ManagerName} ({remote.ManagerDepartment} {remote.ManagerPhoneNumber})";
                        }
                        RequestTitleSectionVM.TargetSectionItem5 = companyName;
                        if (!string.IsNullOrWhiteSpace(manager))
                        {
                            RequestTitleSectionVM.TargetSectionItem5 += " / " + manager;
                        }

                        // Reset so that values from the remote unit cannot leak into the meter
                        // unit's text.
                        companyName = null;
                        manager = null;
                        if (meter != null)
                        {
                            companyName = meter.CompanyName;
                            manager = $"{meter.ManagerName} ({meter.ManagerDepartment} {meter.ManagerPhoneNumber})";
                        }
                        RequestTitleSectionVM.TargetSectionItem6 = companyName;
                        if (!string.IsNullOrWhiteSpace(manager))
                        {
                            RequestTitleSectionVM.TargetSectionItem6 += " / " + manager;
                        }
                    }

                }
            }
            else
            {
                IsMultiTarget = true;

                // 대상 목록 표시
                RequestTitleSectionVM.IsTargetSectionItemListExists = true; // 대상 목록 섹셕 표시여부
                // Enables the header action that runs ShowSuyonggaListCommand with the full target
                // list.
                RequestTitleSectionVM.IsTargetSectionActionEnabled = true; // 대상 목록 섹셕 표시여부
                var suyonggaInfos = suyonggaInfoList.Select(i => i.SuyonggaInfo);
                // Each target is shown as "number(name)". Unlike the single-item branch, this does
                // not guard against a null SuyonggaInfo.
                var targetList = suyonggaInfoList
                    .Select(i => $"{i.SuyonggaInfo.SuyonggaNumber}({i.SuyonggaInfo.SuyName})");
                RequestTitleSectionVM.TargetSectionItemList = targetList;
                // Passes the formatted list to AggregatedPrint with displayItemCount 2 to produce
                // the summary text for item 1.
                RequestTitleSectionVM.TargetSectionItem1 = UtilExtensions.AggregatedPrint(RequestTitleSectionVM.TargetSectionItemList, displayItemCount: 2); // 대상 목록 섹션 텍스트

                foreach (var item in suyonggaInfoList)
                {
                }
            }
        }

        /// <summary>
        /// AS 정보 편집 정보 초기화 => ItemViewModel.OnLoadEditInfo 함수 수행 필요
        /// </summary>
        /// <param name="suyonggaTotalInfoList"></param>
        private void ResetAfterServiceItemEditInfo(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList)
        {
            // A null or empty list is skipped, as is each null element inside it.
            if (!suyonggaTotalInfoList.IsNullOrEmpty())
            {
                foreach (var suyonggaTotalInfoDTO in suyonggaTotalInfoList)
                {
                    if (suyonggaTotalInfoDTO != null)
                    {
                        suyonggaTotalInfoDTO.AfterServiceItemEdit = null;
                    }
                }
            }
        }
        #endregion

    }
}
