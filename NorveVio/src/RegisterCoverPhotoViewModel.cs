/*
 * Drives a dialog that registers cover photos for one selected customer (SelectedSuyonggaInfo), in
 * either the remote-terminal or the meter project mode. LoadAsync reads a
 * RegisterCoverPhotoQueryParameterDtoViewModel, picks the project type from its menu type and
 * builds a FileItemsViewModel with five labelled photo slots. The photo-view and sample-photo
 * commands are wired into that file section. Ok validates the customer and the photo count, stamps
 * each added photo with the current user, and saves after confirmation. On success it broadcasts a
 * reload message to the related menus and closes the dialog; on failure it shows the collected
 * error text and keeps the dialog open.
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

using Res = FensaTia.Localization.Res;
namespace NorveVio
{
    /// <summary>
    /// 대표사진 등록 팝업 VM
    /// </summary>
    public class RegisterCoverPhotoViewModel : DialogViewModel
    {
        #region Constructors (생성자)

        /// <summary>
        /// 생성자
        /// </summary>
        public RegisterCoverPhotoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // Identity string used by the base view model; the title set next is later extended
            // with the customer title in LoadAsync.
            WhoAmI = "대표사진 등록 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = "대표사진 등록";
            var now = DateTime.Now.EndOfDay();
        }
        #endregion Constructors (생성자)

        #region Fields

        /// <summary>
        /// Customer whose cover photos are registered; Ok and LoadAsync both require its
        /// SuyonggaInfo.SuyPkMain to be non-blank.
        /// </summary>
        SuyonggaTotalInfoDtoViewModel _selectedSuyonggaInfo;
        bool _isMultiTarget;
        /// <summary>
        /// Photo slot section built by InitAttatchedFileSectionVM; it is replaced on each load and
        /// disposed in Dispose.
        /// </summary>
        FileItemsViewModel _attatchedFileSectionVM;

        /// <summary>
        /// Slot labels for remote-terminal mode, one per photo slot, in display order; the marker
        /// list below must stay the same length because the two are passed side by side to
        /// FileItemsViewModel.
        /// </summary>
        List<string> placeHoldersByRmUnit = new List<string> { "원격단말기 QR코드", "계량기 지침/기물번호", "계량기함 전경", "설치환경 전경", "주소/호수" };
        /// <summary>
        /// Marker flags paired with the labels above; the number of true entries sets both the slot
        /// count and, in Ok, the minimum photo count (five true entries give 5).
        /// </summary>
        List<bool> placeHoldersMarkedByRmUnit = new List<bool> { true, true, true, true, true };

        /// <summary>
        /// Slot labels for meter mode, used when ProjectSearchType is not 원격단말기사업.
        /// </summary>
        List<string> placeHoldersByMeterUnit = new List<string> { "신규 계량기", "설치지침/기물번호", "계량기함 전경", "설치환경 전경", "주소/호수" };
        /// <summary>
        /// Marker flags for meter mode; also five true entries, so both modes currently need 5
        /// photos.
        /// </summary>
        List<bool> placeHoldersMarkedByMeterUnit = new List<bool> { true, true, true, true, true };

        /// <summary>
        /// Starts as 원격단말기사업, matching the initial WorkMngTypeResult, so the two agree before any
        /// load sets the project type.
        /// </summary>
        ProjectSearchType _projectSearchType = ProjectSearchType.원격단말기사업;
        MngType _workMngType = MngType.NONE;
        MngRst _workMngRst = MngRst.NONE;
        MngTypeResult _workMngTypeResult = MngTypeResult.원격단말기_신규설치_설치완료;

        /// <summary>
        /// Backing fields for the lazily created commands; each is built once on first access and
        /// reused, so the file section always holds the same instance.
        /// </summary>
        AsyncRelayCommand<object> _showSamplePhotoCommand;
        AsyncRelayCommand<object> _photoShowCommand;

        #endregion Fields

        #region Properties

        /// <summary>
        /// 메인 VM
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 사용자 정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 프로젝트 조회 타입
        /// </summary>
        public ProjectSearchType ProjectSearchType
        {
            get => _projectSearchType;
            set
            {
                // The result type is recomputed only when the value actually changes; assigning
                // the same project type again leaves WorkMngTypeResult as it is.
                if (SetProperty(ref _projectSearchType, value))
                {
                    if (_projectSearchType == ProjectSearchType.원격단말기사업)
                    {
                        // The remote-terminal install result drives which sample photos
                        // OnShowSamplePhoto shows.
                        WorkMngTypeResult = MngTypeResult.원격단말기_신규설치_설치완료;
                    }
                    else if (_projectSearchType == ProjectSearchType.계량기사업)
                    {
                        WorkMngTypeResult = MngTypeResult.계량기_신규설치_설치완료;
                    }
                    else
                    {
                        // Any other project type falls back to the remote-terminal result, so the
                        // sample screen always gets a valid value.
                        WorkMngTypeResult = MngTypeResult.원격단말기_신규설치_설치완료;
                    }
                }
            }
        }

        /// <summary>
        /// 선택 작업 유형
        /// </summary>
        public MngType WorkMngType
        {
            get => _workMngType;
            set => SetProperty(ref _workMngType, value);
        }

        /// <summary>
        /// 선택 결과 유형
        /// </summary>
        public MngRst WorkMngRst
        {
            get => _workMngRst;
            set => SetProperty(ref _workMngRst, value);
        }

        /// <summary>
        /// 작업 결과 유형
        /// </summary>
        public MngTypeResult WorkMngTypeResult
        {
            get => _workMngTypeResult;
            set => SetProperty(ref _workMngTypeResult, value);
        }

        /// <summary>
        /// 선택된 수용가 정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyonggaInfo
        {
            get => _selectedSuyonggaInfo;
            set => SetProperty(ref _selectedSuyonggaInfo, value);
        }

        /// <summary>
        /// 일괄 설치변경 관리 여부
        /// </summary>
        public bool IsMultiTarget
        {
            get => _isMultiTarget;
            set => SetProperty(ref _isMultiTarget, value);
        }

        /// <summary>
        /// 대표사진 첨부 파일 섹션 뷰모델
        /// </summary>
        public FileItemsViewModel AttatchedFileSectionVM
        {
            get => _attatchedFileSectionVM;
            set => SetProperty(ref _attatchedFileSectionVM, value);
        }
        #endregion Properties

        #region Action Commands

        /// <summary>
        /// 사진 예시 보기 커맨드
        /// </summary>
        public IAsyncRelayCommand<object> ShowSamplePhotoCommand => _showSamplePhotoCommand ??= new AsyncRelayCommand<object>(OnShowSamplePhoto, CanShowSamplePhoto);

        /// <summary>
        /// 사진 보기 커맨드
        /// </summary>
        public IAsyncRelayCommand<object> PhotoShowCommand => _photoShowCommand ??= new AsyncRelayCommand<object>(OnPhotoShow, CanPhotoShow);

        #endregion Action Commands

        #region Ovewrride

        /// <summary>
        /// (override) 개별화면 도움말 커맨드 처리 가능여부
        /// </summary>
        /// <param name="obj">이벤트 파라메터</param>
        /// <returns>커맨드 처리 여부</returns>
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// (override) 개별화면 도움말 커맨드 실행 처리
        /// </summary>
        /// <param name="obj">이벤트 파라메터</param>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // Opens the web manual for this screen on the dialog's own overlay after the base
            // handling runs.
            IOverlayExtension.RequestMenu(Overlay, MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl, nameof(OnManualView));
        }

        /// <summary>
        /// 수용가 목록 보기 가능여부
        /// </summary>
        /// <param name="obj">이벤트 파라메터</param>
        /// <returns>처리 가능여부</returns>
        public bool CanShowSuyonggaList(object obj)
        {
            return true;
        }

        /// <summary>
        /// 수용가 목록 보기
        /// </summary>
        /// <param name="obj">이벤트 파라메터</param>
        public async void OnShowSuyonggaList(object obj)
        {
            // Runs as async void, so every exception is caught here and logged; IsBusy is reset in
            // both the normal and the error path.
            try
            {
                if (!CanShowSuyonggaList(obj))
                {
                    return;
                }

                LogUtil.AddLog($"수용가 목록 보기:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                LogStr = null;
                IsBusy = true;

                // 선택 대상 수용가 리스트
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetSuyonggaInfoList)
                {
                    // 수용가 목록 초기화 후 출력
                    var suyonggaSearchResultVM = new SuyonggaSearchResultViewModel(MainVM.CustomerInfoVM, false, this, false)
                    {
                        Title = Res.common_SuyonggaList,
                        OkContents = Res.common_Select,
                        CancelContents = Res.common_Exit,
                        OkButtonWidth = 140,
                        CancelButtonWidth = 140,
                        IsShowMemoEnabled = false,
                        IsRegisterMemoEnabled = false,
                        IsRegisterASEnabled = false,
                        IsInstallDoneManagementEnabled = false,
                        IsInstallChangeManagementEnabled = false,
                        IsRemoteUnitDumpAsNotAvailableEnabled = false,
                        IsRemoteUnitDumpAsLostEnabled = false,
                        IsRemoteUnitInstallCancelRetrieveEnabled = false,
                        IsOkButtonVisible = false,
                    };

                    // Loads the passed customers into the list before the menu is shown, so the
                    // list opens already filled.
                    suyonggaSearchResultVM.SuyonggaTotalInfoListVM.LoadData(targetSuyonggaInfoList);

                    // The list opens on the main view model's overlay rather than this dialog's,
                    // with every per-row action and the OK button turned off, so it only shows the
                    // data.
                    IOverlayExtension.RequestMenu(MainVM, MenuType.수용가검색결과, suyonggaSearchResultVM, false, null, MenuType.NONE, null, nameof(OnShowSuyonggaList));
                }
                else
                {
                    LogStr = Res.common_NoSelectedSuyongga;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }

                IsBusy = false;
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
        }

        /// <summary>
        /// 사진 예시 보기 가능여부
        /// </summary>
        /// <param name="obj">이벤트 파라메터</param>
        /// <returns>처리 가능여부</returns>
        public bool CanShowSamplePhoto(object obj)
        {
            return true;
        }

        /// <summary>
        /// 사진 예시 보기
        /// </summary>
        /// <param name="obj">이벤트 파라메터</param>
        public async Task OnShowSamplePhoto(object obj)
        {
            try
            {
                if (!CanShowSamplePhoto(obj))
                {
                    return;
                }

                LogUtil.AddLog($"사진 예시: {ProjectSearchType}", LogType.DEBUG);

                // 사진 예시 화면 출력
                IOverlayExtension.RequestMenu(MainVM, MenuType.유지관리_작업사진촬영예시, null, false, null, MenuType.NONE, WorkMngTypeResult, nameof(OnShowSamplePhoto));
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 사진 보기 가능 여부
        /// </summary>
        /// <param name="obj">이벤트 파라메터</param>
        /// <returns></returns>
        public bool CanPhotoShow(object obj)
        {
            return true;
        }

        /// <summary>
        /// 사진 보기
        /// </summary>
        /// <param name="obj">이벤트 파라메터</param>
        public async Task OnPhotoShow(object obj)
        {
            try
            {
                if (!CanPhotoShow(obj))
                {
                    return;
                }

                LogUtil.AddLog($"사진 보기: {ProjectSearchType}", LogType.DEBUG);

                // SelectedFileItem may be null (no photo selected); the viewer then opens with no
                // preselection.
                var selectedItem = AttatchedFileSectionVM.SelectedFileItem;
                var selectedItemFileKey = selectedItem?.FileKey;
                var selectedItemCustomParams = selectedItem?.CustomKey;

                // Builds a new section with the same slot layout as the current mode, then turns
                // on download and turns off checking for read-only viewing.
                FileItemsViewModel selectedItemsVM = InitAttatchedFileSectionVM(ProjectSearchType == ProjectSearchType.원격단말기사업);
                selectedItemsVM.IsFileDownloadEnabled = true;
                selectedItemsVM.IsFileCheckEnabled = false;
                selectedItemsVM.IsFileCheckAllEnabled = false;

                // Copies each current file item into the slot at the same index of the new
                // section; this relies on both sections having the same number of slots, which
                // holds because both come from the same placeholder lists.
                for (int i = 0; i < AttatchedFileSectionVM.FileRawDataList.Count(); i++)
                {
                    var oldItem = selectedItemsVM.FileRawDataList.ElementAt(i);
                    var newItem = AttatchedFileSectionVM.FileRawDataList.ElementAt(i);
                    selectedItemsVM.ReplaceFileItem(newItem, oldItem);
                }

                // Looks the selection up again by FileKey in the copied section, so the viewer
                // opens on the same photo; if nothing was selected it stays null.
                selectedItem = selectedItem == null ? null : selectedItemsVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedItem.FileKey);

                // Awaited so that exceptions from opening the viewer reach the catch below.
                await IOverlayExtension.RequestMenu(Overlay, MenuType.IMAGE_VIEW, selectedItemsVM, false, null, MenuType.NONE, selectedItem, nameof(OnPhotoShow));
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// (override) 확인
        /// </summary>
        /// <param name="obj">이벤트 파라메터</param>
        public override async void Ok(object obj)
        {
            // Runs as async void, so the try/finally is what resets LogStr and IsBusy on every
            // exit, including the early returns.
            try
            {
                LogUtil.AddLog($" {OkContents}", LogType.INFO);

                // 선택 수용가 체크
                if (SelectedSuyonggaInfo == null || string.IsNullOrWhiteSpace(SelectedSuyonggaInfo?.SuyonggaInfo?.SuyPkMain))
                {
                    DialogManager.Alert(Overlay, "대상 수용가 없음!");
                    return;
                }

                // 첨부된 파일이 없으면 확인 시 경고
                if (AttatchedFileSectionVM == null || AttatchedFileSectionVM.FileRawDataList.IsNullOrEmpty() || AttatchedFileSectionVM.FileItemCount <= 0)
                {
                    var reason = Res.common_NoSelectedPhotos;
                    Overlay.ToastAsync(reason);
                    return;
                }

                // 추가된 사진 필터링
                var attatchedFileInfoList = AttatchedFileSectionVM.FileRawDataList.Where(i => !i.IsDummy);

                // 추가된 항목이 있는 경우
                if (!attatchedFileInfoList.IsNullOrEmpty())
                {
                    // 원격단말기 단위여부
                    var isRmUnit = ProjectSearchType == ProjectSearchType.원격단말기사업;

                    // 맵 키
                    string mapKey = null;

                    // 최소 사진 갯수
                    var minPhotoCount = 1;

                    // 등록된 사진 갯수
                    var photoCount = AttatchedFileSectionVM.FileItemCount;

                    // Picks the minimum count and the map key for the mode: the remote-terminal
                    // mode reads ProjectSuyonggaInfo.MapKey, the meter mode reads
                    // HistoryByMeterUnitMaintenance.MeterSuyonggaMapKey, and either may come back
                    // null.
                    if (isRmUnit)
                    {
                        minPhotoCount = placeHoldersMarkedByMeterUnit.Count(x => x == true);
                        mapKey = SelectedSuyonggaInfo.ProjectSuyonggaInfo?.MapKey;
                    }
                    else
                    {
                        minPhotoCount = placeHoldersMarkedByRmUnit.Count(x => x == true);
                        mapKey = SelectedSuyonggaInfo.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
                    }


                    // 등록된 사진이 부족한 경우
                    if (photoCount < minPhotoCount)
                    {
                        Overlay.ToastAsync($"사진을 등록하세요! 최소 {minPhotoCount}장의 사진 등록이 필요합니다!");
                        return;
                    }

                    var suyPkMain = SelectedSuyonggaInfo?.SuyonggaInfo?.SuyPkMain;
                    // A single timestamp is taken so that every photo in this save gets the same
                    // DML time.
                    var nowTime = DateTime.Now;

                    // Stamps the user id, sequence id and time on each photo before the confirm
                    // dialog, so they are set even if the user then declines.
                    attatchedFileInfoList.ForEach(i =>
                    {
                        i.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, nowTime, UserInfo);
                    });

                    // Nothing is saved unless the user answers YES; any other answer leaves the
                    // dialog open.
                    var askSaveResult = DialogManager.ConfirmSave(Overlay, Res.common_SaveAsk);
                    if (askSaveResult == DialogReturnType.YES)
                    {
                        string errorLog = null;

                        // errorLog is captured by the lambda and read after the await; a non-blank
                        // value means the dialog must stay open.
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                            progress?.Report(Res.common_Begin);

                            // Sends the project type, customer key, map key and the filtered
                            // photos in one query; the result has a run status plus success and
                            // fail lists.
                            var queryResult = await MainVM.DataQueryMaintenanceManagementRegisterCoverPhoto(ProjectSearchType, suyPkMain, mapKey, attatchedFileInfoList, true, true, false);
                            var runResult = queryResult.QueryResult;

                            if (runResult.IsSuccess)
                            {
                                var successList = queryResult.ResultData.SuccessList;
                                var failList = queryResult.ResultData.FailList;

                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.INFO);
                                // A partial failure still counts as an error, so the dialog stays
                                // open and the success and fail counts are shown, e.g. "성공: 3 /
                                // 실패: 2".
                                if (failList.Any())
                                {
                                    errorLog = $"대표사진 등록 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                                }

                                // Either menu falls back to MenuType.NONE when there is no current
                                // or last menu item.
                                var currentMenu = MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE;
                                var lastMenu = MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE;
                                // The set is the current menu, the last accessed menu and
                                // UploadFile, with duplicates removed. When there is no current or
                                // last menu, MenuType.NONE takes that slot.
                                var tempMenus = new List<MenuType> { currentMenu, lastMenu, MenuType.대표사진등록 }.Distinct();
                                tempMenus = tempMenus.ToList();

                                // Asks the listed menus to reload, with 대표사진등록 as the source;
                                // MessagingService is the instance set in InitMessaging.
                                var messageInfo = new DataReloadRequestMessageWithTarget<MenuType>(tempMenus, MenuType.대표사진등록);
                                MessagingService.SendMessage(messageInfo);
                            }
                            else
                            {
                                // On a failed run, the error text is built from the query's
                                // ErrorLog plus the result code, the displayed error code and the
                                // reason.
                                errorLog = queryResult.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                            }

                            progress?.Report(Res.common_End);
                        },
                        Res.common_OnQuery);

                        // Both a failed run and a partial failure end here with an alert; only an
                        // empty errorLog reaches base.Ok, which closes the dialog.
                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            DialogManager.Alert(Overlay, errorLog);
                            return;
                        }

                        base.Ok(obj);
                    }
                }
                else
                {
                    // Reached when every item in the list is a placeholder, even if the count
                    // checks above passed.
                    Overlay.ToastAsync("사진을 등록하세요");
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
                LogStr = "";
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// (override) 취소
        /// </summary>
        /// <param name="obj">이벤트 파라메터</param>
        public override void Cancel(object obj)
        {
            // Closing without saving needs confirmation; any answer other than YES keeps the
            // dialog open.
            var result = DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2);
            Console.WriteLine($"확인메시지 결과={result}");

            if (result == DialogReturnType.YES)
            {
                base.Cancel(obj);
            }
        }

        /// <summary>
        /// (override) VM 초기화
        /// </summary>
        /// <param name="caller">호출자</param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// (override) 로드
        /// </summary>
        /// <param name="loadParam">로드 파라메터</param>
        /// <param name="caller">호출자</param>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                // The base load runs first, and the project-type setup below relies on what it
                // prepares, such as Overlay.
                await base.LoadAsync(loadParam, caller);

                IsBusy = true;

                var cancelSource = new CancellationTokenSource();

                switch (loadParam)
                {
                    // Only this parameter type sets up the dialog; anything else, including null,
                    // goes to the default branch.
                    case RegisterCoverPhotoQueryParameterDtoViewModel registerCoverPhotoQueryParameter:
                        SelectedSuyonggaInfo = registerCoverPhotoQueryParameter.SuyonggaTotalInfo;

                        // 대상 수용가 미확인
                        if (SelectedSuyonggaInfo == null || string.IsNullOrWhiteSpace(SelectedSuyonggaInfo?.SuyonggaInfo?.SuyPkMain))
                        {
                            // A missing customer only shows a toast; loading goes on, and Ok later
                            // refuses to save.
                            Overlay?.ToastAsync("대상 수용가가 없습니다!");
                        }
                        else
                        {
                            TitleText = $"{TitleText}        {SelectedSuyonggaInfo?.SuyonggaInfo?.SuyonggaTitle}";
                        }

                        // 원격 단말기 일때
                        if (registerCoverPhotoQueryParameter.SelectedMenuType == MenuType.대표사진등록_원격단말기)
                        {
                            ProjectSearchType = ProjectSearchType.원격단말기사업;
                        }
                        // 계량기 일 때
                        else if (registerCoverPhotoQueryParameter.SelectedMenuType == MenuType.대표사진등록_계량기)
                        {
                            ProjectSearchType = ProjectSearchType.계량기사업;
                        }
                        else
                        {
                            // For any other menu type the project type keeps its previous value,
                            // and the section below is built for whichever mode that is.
                            LogUtil.AddLog($"loadParam type mismatch: {loadParam}", LogType.ERROR);
                        }

                        // The section is rebuilt after the project type is settled, so its slots
                        // match the mode that was chosen.
                        AttatchedFileSectionVM = InitAttatchedFileSectionVM(ProjectSearchType == ProjectSearchType.원격단말기사업);

                        break;

                    default:
                        IsMultiTarget = false;
                        // Setting LogStr here makes the check below log the mismatch and show an
                        // alert.
                        LogStr = $"loadParam type mismatch: {loadParam}";

                        break;
                }

                // 메시지 표시
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // Clears the message and the busy flag on every exit, so a failed load does not
                // leave the dialog blocked.
                LogStr = "";
                IsBusy = false;
                LogStr = null;
            }
        }

        /// <summary>
        /// (override) 재로드
        /// </summary>
        /// <param name="loadParam">로드 파라메터</param>
        /// <param name="caller">호출자</param>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Reloading simply hands off to the base reload.
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// (override) 메시지 등록
        /// </summary>
        /// <param name="caller">호출자</param>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // Set after the base registration; Ok uses this instance to send its reload request.
            MessagingService = MessagingManager.Instance;
        }

        #endregion Ovewrride

        /// <summary>
        /// (override) 파기
        /// </summary>
        public override void Destroyed()
        {
            // Releases this view model's own resources before the base teardown runs.
            Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// (override) Dispose
        /// </summary>
        /// <param name="disposing">Dispose operation flag</param>
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard makes repeated calls skip the cleanup here, while
            // base.Dispose is still called every time.
            if (!disposedValue)
            {
                if (disposing)
                {
                    SelectedSuyonggaInfo = null;

                    if (AttatchedFileSectionVM != null)
                    {
                        // The file section is owned by this view model, so it is disposed here
                        // before the reference is cleared.
                        AttatchedFileSectionVM.Dispose();
                        AttatchedFileSectionVM = null;
                    }
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 대표사진 목록 뷰모델 초기화
        /// </summary>
        /// <param name="isRmUnit">원격단말기 단위여부</param>
        /// <param name="mngType">선택 작업 유형</param>
        private FileItemsViewModel InitAttatchedFileSectionVM(bool isRmUnit, MngType mngType = MngType.NONE)
        {
            // One timestamp is shared by every initial slot item stamped below.
            var now = DateTime.Now;
            var title = "현장설치 사진";
            // The slot limit equals the number of marked placeholders, five for each mode with the
            // current lists.
            var maxFileCount = placeHoldersMarkedByRmUnit.Count(x => x == true);

            var placeHolders = placeHoldersByRmUnit;
            var placeHoldersMarked = placeHoldersMarkedByRmUnit;

            // Any mode other than remote-terminal uses the meter labels and markers.
            if (!isRmUnit)
            {
                maxFileCount = placeHoldersMarkedByMeterUnit.Count(x => x == true);
                placeHolders = placeHoldersByMeterUnit;
                placeHoldersMarked = placeHoldersMarkedByMeterUnit;
            }

            // A missing MainVM counts as image shrinking left on.
            var isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
            // Photo view and the sample action are wired back to this view model's commands, so
            // tapping a photo runs OnPhotoShow and the "예시" button runs OnShowSamplePhoto.
            var viewModel = new FileItemsViewModel(false, true, false, true, maxFileCount, placeHolders, placeHoldersMarked, true, null, false, isFileSizeShrinkDisabled, this)
            {
                Title = title,
                IsConstraintGuideEnabled = false,
                IsFileDeleteEnabled = true,
                IsFileDownloadEnabled = false,
                IsFileShowEnabled = true,
                IsFileCheckAllEnabled = false,
                IsFileCheckEnabled = false,
                FileShowCommand = PhotoShowCommand,
                IsSubActionEnabled = true,
                IsSubAction2Enabled = false,
                SubActionItem1 = "예시",
                SubActionItem1Command = ShowSamplePhotoCommand,
            };

            // Stamps the items the new section starts with, its placeholder slots, with the
            // current user and time.
            foreach (var item in viewModel.FileRawDataList)
            {
                item.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);
            }

            return viewModel;
        }
    }
}
