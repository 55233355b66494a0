/*
 * Drives the dialog for recording a processing result (reply) against one work board request and
 * for modifying or deleting that request. The constructor builds a read-only request title section
 * and an editable reply section (text, status combo, attachments). LoadAsync must run first: it
 * takes a SuyonggaTotalInfoDtoViewModel, keeps its loaded work item in WorkBoardItem and a From
 * copy in WorkBoardItemList, and fetches reply attachments by ReplyKey. UpdateRequestTitleSection
 * then fills both sections. Ok validates the reply input, copies values onto WorkBoardItemList,
 * submits it through MainVM as an UPDATE, clears the edit state on the targets and sends a reload
 * message.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using SciChart.Charting;
using SciChart.Data.Model;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Marshalling;
using System.Runtime.Versioning;
using System.Text.Json.Nodes;
using System.Windows;
using System.Windows.Input;
using static LanvoRix.UtilExtensions;
using Res = FensaTia.Localization.Res;

namespace NorveVio;

/// <summary>
/// 업무관리항목 등록 화면용 뷰모델
/// </summary>
public class RegisterWorkBoardItemRequestResultViewModel : DialogViewModel
{
    /// <summary>
    /// Builds every section view model before any data is loaded, so the view can bind at once. The
    /// command getters referenced in the initializers create their RelayCommand instances here on
    /// first access, and later reads of those properties return the same instances.
    /// </summary>
    public RegisterWorkBoardItemRequestResultViewModel(
        ViewModelBase? parentViewModel = null
        ) : base(parentViewModel)
    {
        WhoAmI = "업무관리게시판 - 처리등록 VM";

        // MainVM is the shared singleton instance. UserInfo keeps the reference read at this
        // moment, so if AppConfig.UserInfo is later replaced by another object this property still
        // holds the old one. UpdateRequestTitleSection, by contrast, reads
        // MainVM.AppConfig.UserInfo again each time it runs.
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;

        #region 요청내역
        // The request section is display-only: register date and user editing are turned off, and
        // TitleSectionItem1 and TitleSectionItem2 start empty until UpdateRequestTitleSection
        // fills them from WorkBoardItem. Its two action buttons are wired to the modify and delete
        // commands, and its attachment action opens the request attachment viewer.
        RequestTitleSectionVM = new RequestTitleSectionViewModel(this)
        {
            Title = "문의/요청 등록",
            IsRegisterDateEnabled = false,
            IsUserEnabled = false,
            TitleSectionItem1Label = "구분",
            TitleSectionItem1 = "",
            TitleSectionItem2Label = "요청대상",
            TitleSectionItem2 = "",
            IsTitleSectionActionEnabled = true,
            IsTitleSectionActionItem1Enabled = true,
            IsTitleSectionActionItem2Enabled = true,
            TitleSectionActionItem1 = "수정",
            TitleSectionActionItem2 = "삭제",
            TitleSectionActionItem1Command = ModifyASRequestCommand,
            TitleSectionActionItem2Command = DeleteASRequestCommand,
            IsTargetSectionExists = false,
            IsTargetSectionItemListExists = false,
            IsContentsSectionExists = true,
            IsContentsSectionAttatchedExists = true,
            ContentsSectionTitle = "문의/요청내용",
            ContentsSectionAttatchedTitle = "첨부파일",
            IsContentsSectionContentsListExists = false, //요청 앨범은 항상 단건
            ContentsListHeight = 120,
            ContentsSectionShowAttatchedFilesCommand = ShowAttatchedFilesByRequestCommand,
        };
        // Initial contents text for the request section. UpdateRequestTitleSection overwrites it
        // with WorkBoardItem.ReqContentAsAggregated, but only when a single target with a non-null
        // WorkBoardItem is loaded. In every other case this text stays visible.
        RequestTitleSectionVM.Contents = "\r\n///////////////////////////////////////////////////////////////////////\r\nsvn://repo.example/ProjectSystem/Trunk\r\nsvn://203.0.113.14/WMS/Trunk";
        #endregion

        #region 처리내역
        // The reply section gets its own title section with the content and target blocks switched
        // off. The reply text and reply files live in ContentsInputSectionVM and
        // AttatchedInputSectionVM, which are assigned just below.
        RequestSectionByReplyVM = new RequestSectionViewModel(this);
        RequestSectionByReplyVM.RequestTitleSectionVM = new RequestTitleSectionViewModel(this)
        {
            Title = "문의/요청 처리",
            IsContentsSectionExists = false,
            IsTargetSectionExists = false,
            IsTargetSectionItemListExists = false,
        };
        RequestSectionByReplyVM.IsSubActionSectionVisible = false;

        // A single timestamp is taken here so that every initial reply file item is stamped with
        // the same time by UpdateBaseDmlData at the end of the constructor.
        var now = DateTime.Now;
        var nowToDayMax = now.EndOfDay();

        // Builds the status combo items from WorkStatus. Both the 전체 value and the value 0 are
        // dropped, the remaining values are ordered by their numeric value, and each is mapped to
        // its display name. The combo therefore shows only concrete statuses and never the
        // aggregate choice.
        var workStatusNames = Enum.GetValues<WorkStatus>()
        .Where(i => i != WorkStatus.전체 && i != 0)
        .OrderBy(i => i)
        .Select(i => i.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        .ToList();

        // The reply text must be 5 to 200 characters long; Ok checks these same limits again
        // before saving. The status combo is the only sub-input that is enabled. Its default
        // selection is the display name of WorkStatus.처리중, so Ok's check for an empty status
        // passes unless the user clears it.
        RequestSectionByReplyVM.ContentsInputSectionVM = new TextContentsInputViewModel(this)
        {
            ContentsMinHeight = 120,
            ContentsLabel = "처리 내용",
            ContentsMaxLength = 200,
            ContentsMinLength = 5,
            ContentsMaxHeight = 120,
            IsSubContentsExists = true,
            IsSubContentsTextBoxEnabled = false,
            IsSubContentsNumberTextBoxEnabled = false,
            IsSubContentsComboBoxEnabled = true,
            SubContentsItemList = workStatusNames,
            SubContents = WorkStatus.처리중.GetDisplayAttributeInfo(DisplayAttrType.NAME),
        };
        // Upload area for reply files. Deletion is allowed and download is turned off, which is
        // the reverse of the viewer instances built in the show-attachment handlers.
        RequestSectionByReplyVM.AttatchedInputSectionVM = new FileItemsViewModel(false, true, false, true, 5, null, null, false, null, false, false, this)
        {
            Title = "첨부파일",
            IsConstraintGuideEnabled = true,
            IsFileDeleteEnabled = true,
            IsFileDownloadEnabled = false,
            AddButtonTitle = "첨부파일",
        };

        // Stamps the current user and the constructor timestamp onto any file items the input list
        // already holds. If the list is empty the loop does nothing. Ok stamps the items again
        // with WorkBoardItem.ModifyTime before saving.
        foreach (var fileItem in RequestSectionByReplyVM.AttatchedInputSectionVM.FileRawDataList) 
        {
            fileItem.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo, false);
        }
        #endregion
    }

    /// <summary>
    /// 메인메뉴 추출
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// 사용자 정보
    /// </summary>
    public UserItemInfo UserInfo { get; set; }

    #region 뷰모델 속성
    /// <summary>
    /// In every path of LoadAsync and UpdateRequestTitleSection this flag is assigned false. Ok
    /// reads it only into a discard.
    /// </summary>
    private bool _isMultiTarget = false;
    /// <summary>
    /// [상시 아님] 다중 수용가에 대한 수정(일괄 등록) 모드 여부
    /// </summary>
    public bool IsMultiTarget
    {
        get => _isMultiTarget; set => SetProperty(ref _isMultiTarget, value);
    }

    /// <summary>
    /// Set by LoadAsync from its load parameter and cleared in Dispose.
    /// </summary>
    private SuyonggaTotalInfoDtoViewModel _targetSuyonggaInfo = null;
    /// <summary>
    /// 대상 AS 수용가 정보
    /// </summary>
    public SuyonggaTotalInfoDtoViewModel TargetSuyonggaInfo
    {
        get => _targetSuyonggaInfo; set => SetProperty(ref _targetSuyonggaInfo, value);
    }

    /// <summary>
    /// LoadAsync sets this to a one-element list that wraps TargetSuyonggaInfo. The modify and
    /// delete handlers act only on its first entry. ResetWorkBoardItemEditInfo walks the whole
    /// list. Both handlers test it with IsNullOrEmpty before use and show a "no selection" toast
    /// when it is empty.
    /// </summary>
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _targetSuyonggaInfoList = null;
    /// <summary>
    /// 대상 AS 수용가 정보 리스트
    /// </summary>
    public IEnumerable<SuyonggaTotalInfoDtoViewModel> TargetSuyonggaInfoList
    {
        get => _targetSuyonggaInfoList; set => SetProperty(ref _targetSuyonggaInfoList, value);
    }

    private List<SuyonggaMemoDtoViewModel> _suyonggaMemoList = [];
    /// <summary>
    /// 수용가 메모 정보
    /// </summary>
    public List<SuyonggaMemoDtoViewModel> SuyonggaMemoList
    {
        get => _suyonggaMemoList; set => SetProperty(ref _suyonggaMemoList, value);
    }

    /// <summary>
    /// After LoadAsync this refers to TargetSuyonggaInfo.WorkBoardItemLoadaram itself, not to a
    /// From copy. Ok writes reply times, contents and reply files onto this object and then copies
    /// selected fields onto the entries of WorkBoardItemList, which are what gets submitted.
    /// </summary>
    private WorkBoardItemDtoViewModel _workBoardItem = null;
    /// <summary>
    /// 업무관리항목 정보
    /// </summary>
    public WorkBoardItemDtoViewModel WorkBoardItem
    {
        get => _workBoardItem; set => SetProperty(ref _workBoardItem, value);
    }

    /// <summary>
    /// Holds the From copies built by LoadAsync, one per target. Ok stamps user and time data onto
    /// each entry and passes the whole list to DataQueryMaintenanceManagementWorkBoardRegister. Ok
    /// also reads the EditMode of its first entry to choose between the add and modify detail
    /// types.
    /// </summary>
    private List<WorkBoardItemDtoViewModel> _workBoardItemList = [];
    /// <summary>
    /// 업무관리항목 정보 리스트
    /// </summary>
    public List<WorkBoardItemDtoViewModel> WorkBoardItemList
    {
        get => _workBoardItemList; set => SetProperty(ref _workBoardItemList, value);
    }

    private RequestSectionViewModel? _requestSectionByReplyVM = null;
    /// <summary>
    /// AS 별 항목 정보 == DB: WorkBoard
    /// </summary>
    public RequestSectionViewModel? RequestSectionByReplyVM
    {
        get => _requestSectionByReplyVM; set => SetProperty(ref _requestSectionByReplyVM, value);
    }

    private RequestTitleSectionViewModel _requestTitleSectionVM = null;
    /// <summary>
    /// AS 별 항목 정보 == DB: WorkBoard
    /// </summary>
    public RequestTitleSectionViewModel RequestTitleSectionVM
    {
        get => _requestTitleSectionVM; set => SetProperty(ref _requestTitleSectionVM, value);
    }

    private RequestTitleSectionViewModel _requestTitleSectionByReplyVM = null;
    /// <summary>
    /// AS 별 항목 정보 == DB: WorkBoard
    /// </summary>
    public RequestTitleSectionViewModel RequestTitleSectionByReplyVM
    {
        get => _requestTitleSectionByReplyVM; set => SetProperty(ref _requestTitleSectionByReplyVM, value);
    }

    /// <summary>
    /// Rebuilt on every run of a show-attachments handler and handed to the IMAGE_VIEW menu as its
    /// target view model. Dispose releases whichever instance was created last.
    /// </summary>
    private FileItemsViewModel _attatchedFilesVM = null;
    /// <summary>
    /// 첨부파일 목록
    /// [1] 요청별 [2] 처리별
    /// </summary>
    public FileItemsViewModel AttatchedFilesVM
    {
        get => _attatchedFilesVM; set => SetProperty(ref _attatchedFilesVM, value);
    }

    /// <summary>
    /// Disposed and cleared in Dispose; none of the handlers assigns it.
    /// </summary>
    private FileInfoViewModel _selectedAttatchedDataItem = null;
    /// <summary>
    /// 선택 첨부파일 항목 정보
    /// </summary>
    public FileInfoViewModel? SelectedAttatchedDataItem
    {
        get => _selectedAttatchedDataItem; set => SetProperty(ref _selectedAttatchedDataItem, value);
    }

    /// <summary>
    /// LoadAsync clears this list and refills it with the reply attachments fetched by ReplyKey.
    /// UpdateRequestTitleSection copies it into WorkBoardItem.AttatchedPhotoFileInfoByReplyList
    /// whenever it is non-empty. If the fetch fails, the list keeps whatever it held before.
    /// </summary>
    private List<FileInfoViewModel> _attatchedFilesList = [];
    /// <summary>
    /// 첨부파일 엔티티 리스트
    /// </summary>
    public List<FileInfoViewModel> AttatchedFilesList
    {
        get => _attatchedFilesList; set => SetProperty(ref _attatchedFilesList, value);
    }
    #endregion


    #region 뷰모델 명령
    /// <summary>
    /// Each command is created on the first read of its property and cached in its field. Its Can
    /// method returns true unconditionally, so the command is enabled at all times.
    /// </summary>
    private RelayCommand<object>? _modifyASRequestCommand = null;
    /// <summary>
    /// 요청내용 수정 명령
    /// </summary>
    public ICommand ModifyASRequestCommand =>
        _modifyASRequestCommand ?? (_modifyASRequestCommand = new RelayCommand<object>(OnModifyASRequest, CanModifyASRequest));

    /// <summary>
    /// The constructor wires this command to the request section's second action button.
    /// </summary>
    private RelayCommand<object>? _deleteASRequestCommand = null;
    /// <summary>
    /// 요청내용 삭제 명령
    /// </summary>
    public ICommand DeleteASRequestCommand =>
        _deleteASRequestCommand ?? (_deleteASRequestCommand = new RelayCommand<object>(OnDeleteASRequest, CanDeleteASRequest));

    /// <summary>
    /// The constructor wires this command to the request section's attachment action, so it opens
    /// files that belong to the request.
    /// </summary>
    private RelayCommand<object>? _showAttatchedFilesByRequestCommand = null;
    /// <summary>
    /// 첨부파일 보기 명령
    /// </summary>
    public ICommand ShowAttatchedFilesByRequestCommand =>
        _showAttatchedFilesByRequestCommand ?? (_showAttatchedFilesByRequestCommand = new RelayCommand<object>(OnShowAttatchedFilesByRequest, CanShowAttatchedFilesByRequest));

    /// <summary>
    /// Same lazy pattern as the other commands. It points to the handler that fetches files by
    /// ReplyKey.
    /// </summary>
    private RelayCommand<object>? _showAttatchedFilesByReplyCommand = null;
    /// <summary>
    /// 첨부파일 보기 명령
    /// </summary>
    public ICommand ShowAttatchedFilesByReplyCommand =>
        _showAttatchedFilesByReplyCommand ?? (_showAttatchedFilesByReplyCommand = new RelayCommand<object>(OnShowAttatchedFilesByReply, CanShowAttatchedFilesByReply));
    #endregion


    #region 뷰모델 메서드
    /// <summary>
    /// 매뉴얼보기 명령: 매뉴얼로 직접 이동
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool CanManualView(object obj) => base.CanManualView(obj);

    /// <summary>
    /// 매뉴얼보기 명령: 매뉴얼로 직접 이동
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override void OnManualView(object obj)
    {
        // Runs the base behaviour first, then asks the overlay to open the web manual menu with
        // ManualLinkUrl as its load parameter.
        base.OnManualView(obj);

        Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
    }

    /// <summary>
    /// AS요청 수정 실행 가능 여부
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanModifyASRequest(object obj)
    {
        // Returns true unconditionally, so the guard at the top of OnModifyASRequest never stops
        // execution.
        return true;
    }

    /// <summary>
    /// AS요청 수정
    /// </summary>
    /// <param name="obj"></param>
    private async void OnModifyASRequest(object obj)
    {
        // The handler is async void, so nothing awaits it. Any exception ends up in this catch,
        // which only writes a log entry and shows nothing to the user.
        try
        {
            if (!CanModifyASRequest(obj))
            {
                return;
            }

            LogUtil.AddLog($"AS요청 수정: obj={obj}");

            // Only the first target is used, even though the whole list is later passed to the
            // registration menu.
            if (TargetSuyonggaInfoList.IsNullOrEmpty() == false)
            {
                var suyonggaInfo = TargetSuyonggaInfoList.FirstOrDefault();

                if (suyonggaInfo != null)
                {
                    // workItem is the object loaded for this target. Clearing AfterServiceItemEdit
                    // here means no stale edit of that kind is carried into the menu opened below.
                    var workItem = suyonggaInfo.WorkBoardItemLoadaram;

                    suyonggaInfo.AfterServiceItemEdit = null;

                    if (workItem == null 
                        || WorkBoardItem == null)
                    {
                        Overlay.ToastAsync($"원본 업무관리항목 객체가 없습니다! -> 불가: workItem={workItem} / WorkBoardItem={WorkBoardItem}");
                        return;
                    }

                    // This toast is diagnostic only, and execution continues either way. LoadAsync
                    // assigns WorkBoardItem from this same WorkBoardItemLoadaram, so the two
                    // normally refer to the same object.
                    if (workItem == WorkBoardItem)
                    {
                        Overlay.ToastAsync($"workItem == WorkBoardItem");
                    }

                    // The modify copy is placed on the target itself. The registration menu opened
                    // next receives TargetSuyonggaInfoList, so it reaches this copy through the
                    // list's first entry. The original workItem is left untouched.
                    suyonggaInfo.WorkBoardItemEdit = WorkBoardItemDtoViewModel.From(workItem);
                    suyonggaInfo.WorkBoardItemEdit.EditMode = EditModeType.MODIFY;

                    await Overlay.RequestMenu(MenuType.업무관리게시판_문의_요청등록,
                        loadParam: (TargetSuyonggaInfoList, EditModeType.NEW));
                }
                else
                {
                    Overlay.ToastAsync($"수용가 정보가 없습니다!");
                }
            }
            else
            {
                // Shown when LoadAsync never received a valid target or the list is empty.
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }

    /// <summary>
    /// AS요청 삭제 실행 가능 여부
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanDeleteASRequest(object obj)
    {
        // Returns true unconditionally, so the delete confirmation below is always offered.
        return true;
    }

    /// <summary>
    /// AS요청 삭제
    /// </summary>
    /// <param name="obj"></param>
    private async void OnDeleteASRequest(object obj)
    {
        try
        {
            if (!CanDeleteASRequest(obj))
            {
                return;
            }

            LogUtil.AddLog($"AS요청 삭제: obj={obj}");

            if (TargetSuyonggaInfoList.IsNullOrEmpty() == false)
            {
                // As in the modify handler, only the first target is acted on.
                var suyonggaInfo = TargetSuyonggaInfoList.FirstOrDefault();

                if (suyonggaInfo != null)
                {
                    // Only a YES answer continues. Any other answer leaves the item as it is and
                    // shows no message.
                    var confirmResult = DialogManager.Confirm(Overlay, Res.common_DeleteAsk);

                    Console.WriteLine($"확인메시지 결과={confirmResult}");
                    if (confirmResult == DialogReturnType.YES)
                    {
                        var workItem = suyonggaInfo.WorkBoardItemLoadaram;

                        suyonggaInfo.AfterServiceItemEdit = null;

                        if (workItem == null
                            || WorkBoardItem == null)
                        {
                            Overlay.ToastAsync($"원본 AS 객체가 없습니다! -> 불가: workItem={workItem} / WorkBoardItem={WorkBoardItem}");
                            return;
                        }

                        if (workItem == WorkBoardItem)
                        {
                            Overlay.ToastAsync($"workItem == WorkBoardItem");
                        }

                        // A DELETE-mode copy is stored on the target, but the list sent to the
                        // server holds the original workItem. The copy stays on the target until
                        // ResetWorkBoardItemEditInfo clears it after a successful call.
                        suyonggaInfo.WorkBoardItemEdit = WorkBoardItemDtoViewModel.From(workItem);
                        suyonggaInfo.WorkBoardItemEdit.EditMode = EditModeType.DELETE;
                        var submitWorkBoardList = new List<WorkBoardItemDtoViewModel>();
                        submitWorkBoardList.Add(workItem);

                        // errorLog is captured by the lambda and is read only after
                        // RunActionInProgressAsync has been awaited, so any value written inside
                        // the action is visible to the check below.
                        string? errorLog = null;
                        await RunActionInProgressAsync(
                        asyncAction: async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
                            progress?.Report(Res.common_Begin ?? "");

                            progress?.Report("업무요청 삭제");
                            // Deletion goes through the same register call that Ok uses, told
                            // apart by SetType.DELETE and the 요청_삭제 detail type.
                            var dqr = await MainVM.DataQueryMaintenanceManagementWorkBoardRegister(submitWorkBoardList, EldaVio.SetType.DELETE, BoardDmlDetailType.요청_삭제);
                            if (!dqr.QueryResult.IsSuccess) errorLog = dqr.ErrorLog;

                            progress?.Report(Res.common_End ?? "");
                        },
                        message: Res.common_OnQuery!);

                        // On failure the error is logged and shown, and the edit copies remain on
                        // the targets. On success they are cleared and a reload is requested.
                        if (string.IsNullOrWhiteSpace(errorLog) == false)
                        {
                            LogUtil.AddLog(errorLog, logType: LogType.ERROR);

                            DialogManager.Alert(Overlay, errorLog);
                            return;
                        }
                        else
                        {
                            ResetWorkBoardItemEditInfo(TargetSuyonggaInfoList);

                            // The reload list has a single entry, the detail view menu, so
                            // Distinct changes nothing here. The second argument names this
                            // processing-registration menu. This dialog is not closed after a
                            // delete.
                            var dataReloadReq =
                                new DataReloadRequestMessageWithTarget<MenuType>(
                                new List<MenuType>
                                {
                                    MenuType.업무관리게시판_상세보기,
                                }.Distinct().ToList(),
                                MenuType.업무관리게시판_처리등록);

                            MessagingService.SendMessage(dataReloadReq);
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync($"수용가 정보가 없습니다!");
                }
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }

    /// <summary>
    /// 요청 첨부파일 보기 실행 가능 여부
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanShowAttatchedFilesByRequest(object obj)
    {
        // Returns true unconditionally, so the three early checks in the handler below are the
        // real gate.
        return true;
    }

    /// <summary>
    /// 요청 첨부파일 보기
    /// </summary>
    /// <param name="obj"></param>
    private async void OnShowAttatchedFilesByRequest(object obj)
    {
        try
        {
            if (!CanShowAttatchedFilesByRequest(obj))
            {
                return;
            }

            LogUtil.AddLog($"요청 첨부파일 보기: obj={obj}");

            // Filled inside the progress action and checked after it has been awaited, the same
            // way as in the other handlers.
            string? errorLog = null;
            if (WorkBoardItem == null)
            { 
                Overlay.ToastAsync($"요청 객체가 없습니다!");
                return;
            }

            if (RequestTitleSectionVM == null)
            {
                Overlay.ToastAsync($"요청 객체가 없습니다! -> 불가");
                return;
            }

            // The request section must list at least one attachment. Of that list, only the
            // current selection is used later, to choose which file the viewer opens on.
            if (RequestTitleSectionVM.ContentsSectionAttatchedList.IsNullOrEmpty())
            {
                Overlay.ToastAsync($"요청 첨부 파일이 없습니다!");
                return;
            }
            // workBoardItem is built from WorkBoardItem with From. Its ReqKey picks which
            // attachments are fetched, and its two request attachment lists provide the fallback
            // items.
            var workBoardItem = WorkBoardItemDtoViewModel.From(WorkBoardItem);
            var asReqReplyKey = workBoardItem.ReqKey;
            // The current selection is remembered here so that, once fetched files replace the
            // list, the viewer can open on the file with the same FileKey.
            var selectedItem = RequestTitleSectionVM.ContentsSectionAttatchedSelected;
            var isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
            // The viewer is built fresh each time with deletion off, download and check boxes on,
            // and the OK/Cancel labels changed to download/exit. isFileSizeShrinkDisabled falls
            // back to false when MainVM is null.
            AttatchedFilesVM = new FileItemsViewModel(false, false, false, true, 5, null, null, true, null, false, isFileSizeShrinkDisabled, this)
            {
                TitleText = "이미지보기",
                Title = "",
                MainItemTitle = "사진설명",
                IsConstraintGuideEnabled = false,
                IsFileDeleteEnabled = false,
                IsFileDownloadEnabled = true,
                IsFileCheckAllEnabled = true,
                IsFileCheckEnabled = true,
                OkContents = Res.common_Download,
                CancelContents = Res.common_Exit,
            };

            // Emptied first so that only the fallback items prepared below are present before the
            // fetch.
            AttatchedFilesVM.FileRawDataList.Clear();

            // Fallback order is original request photos first, then preview thumbnails. Each item
            // is passed through DeepCopy. Whatever is placed here stays in the list if the fetch
            // below fails, so the viewer can still open with it.
            if (!workBoardItem.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
            {
                var query
                    = from i in workBoardItem.AttatchedPhotoFileInfoByRequestList
                      select i.DeepCopy();

                AttatchedFilesVM.FileRawDataList.AddRange(query);
            }
            else
            {
                LogUtil.AddLog($"요청: 원본 이미지 없음 -> 섬네일 대체");

                if (!workBoardItem.AttatchedPhotoFileInfoPreviewByRequestList.IsNullOrEmpty())
                {
                    var query
                    = from i in workBoardItem.AttatchedPhotoFileInfoPreviewByRequestList
                      select i.DeepCopy();

                    AttatchedFilesVM.FileRawDataList.AddRange(query);
                }
                else
                {
                    LogUtil.AddLog($"요청: 섬네일 이미지 없음");
                }
            }
            
            // A successful fetch replaces the fallback list. MaxFileItemsCapacity is set to the
            // fetched count, so 3 fetched files give capacity 3. If the fetch returns nothing,
            // both the list and the capacity become empty or zero, and the check further down
            // shows a toast instead of opening the viewer.
            await RunActionInProgressAsync(
            asyncAction: async (progress) =>
            {
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                progress?.Report(Res.common_Begin ?? "");
                /// 2. 첨부파일: 바이너리 데이터 로딩
                var attatchedFilesResult = await MainVM.DataQueryMaintenanceManagementAfterServiceDetailByAttatchedFiles(
                                                        asReqReplyKey,
                                                        null);
                var attatchedFilesRunResult = attatchedFilesResult.QueryResult;
                if (attatchedFilesRunResult.IsSuccess)
                {
                    var attatchedFilesData = attatchedFilesResult.ResultData.DataList;
                    var attatchedFilesDataCount = attatchedFilesData.Count();
                    var attatchedFilesDataTotalCount = attatchedFilesResult.ResultData.TotalCount;
                    LogUtil.AddLog($"totalCount={attatchedFilesDataTotalCount} / fileCount={attatchedFilesDataCount}");

                    AttatchedFilesVM.FileRawDataList.Clear();
                    AttatchedFilesVM.MaxFileItemsCapacity = attatchedFilesDataCount;
                    if (attatchedFilesData.IsNullOrEmpty() == false)
                    {
                        AttatchedFilesVM.FileRawDataList.AddRange(attatchedFilesData);
                    }
                    // Maps the remembered selection to the fetched item with the same FileKey. If
                    // there was no selection, or no fetched item has that key, selectedItem
                    // becomes null and is passed to the viewer as null.
                    selectedItem = selectedItem == null ? null : AttatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedItem.FileKey);
                }
                else
                {
                    // On failure the fallback items are left in place, so after the alert below
                    // the viewer can still open with them.
                    errorLog = attatchedFilesResult.ErrorLog;
                    if (string.IsNullOrWhiteSpace(errorLog))
                    {
                        errorLog = $"{errorLog}\r\n- {attatchedFilesRunResult.ResultCode}({Res.common_ErrorCode}: {attatchedFilesRunResult.ResultErrorCodeDisplay})\r\n- {attatchedFilesRunResult.Reason}";
                    }
                    else
                    {
                        errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {attatchedFilesRunResult.ResultCode}({Res.common_ErrorCode}: {attatchedFilesRunResult.ResultErrorCodeDisplay})\r\n- {attatchedFilesRunResult.Reason}";
                    }
                }

                progress?.Report(Res.common_End ?? "");
            },
            message: Res.common_OnQuery!);

            // The error is shown, but execution continues, so the viewer may still open with the
            // fallback items.
            if (string.IsNullOrWhiteSpace(errorLog) == false)
            {
                IsBusy = false;
                LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                DialogManager.Alert(Overlay, errorLog);
            }

            // Covers both an empty fetch result and a failed fetch with no fallback items.
            if (AttatchedFilesVM.FileRawDataList.IsNullOrEmpty())
            {
                Overlay.ToastAsync($"파일 목록이 없습니다!");
                return;
            }

            // The viewer receives this dialog's AttatchedFilesVM as its target and the matched
            // selection as its load parameter. The caller string names this handler.
            await Overlay.RequestMenu(MenuType.IMAGE_VIEW, targetViewModel: AttatchedFilesVM,
                loadParam: selectedItem, caller: "OnShowAttatchedFilesByRequest");
        }
        catch (Exception ex)
        {
            // As in the other async void handlers, an exception is only logged.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }

    /// <summary>
    /// 처리 첨부파일 보기 실행 가능 여부
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanShowAttatchedFilesByReply(object obj)
    {
        // Returns true unconditionally.
        return true;
    }

    /// <summary>
    /// 처리 첨부파일 보기
    /// </summary>
    /// <param name="obj"></param>
    private async void OnShowAttatchedFilesByReply(object obj)
    {
        try
        {
            if (!CanShowAttatchedFilesByReply(obj))
            {
                return;
            }

            LogUtil.AddLog($"처리 첨부파일 보기: obj={obj}");

            string? errorLog = null;
            // The three checks below stop the handler with a toast. The third one requires at
            // least one file in the reply upload area.
            if (WorkBoardItem == null)
            { 
                Overlay.ToastAsync($"처리 객체가 없습니다!");
                return;
            }

            if (RequestTitleSectionByReplyVM == null)
            {
                Overlay.ToastAsync($"처리 객체가 없습니다! -> 불가");
                return;
            }

            if (RequestSectionByReplyVM.AttatchedInputSectionVM == null ||
               RequestSectionByReplyVM.AttatchedInputSectionVM.FileRawDataList.IsNullOrEmpty())
            {
                Overlay.ToastAsync($"처리 첨부 파일이 없습니다!");
                return;
            }
            var workBoardItem = WorkBoardItemDtoViewModel.From(WorkBoardItem);
            // The fetch in this handler is keyed by ReplyKey, while the request handler uses
            // ReqKey.
            var asReqReplyKey = workBoardItem.ReplyKey;
            var selectedItem = RequestTitleSectionVM.ContentsSectionAttatchedSelected;
            var isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
            AttatchedFilesVM = new FileItemsViewModel(false, false, false, true, 5, null, null, true, null, false, isFileSizeShrinkDisabled, this)
            {
                TitleText = "이미지보기",
                Title = "",
                MainItemTitle = "사진설명",
                IsConstraintGuideEnabled = false,
                IsFileDeleteEnabled = false,
                IsFileDownloadEnabled = true,
                IsFileCheckAllEnabled = true,
                IsFileCheckEnabled = true,
                OkContents = Res.common_Download,
                CancelContents = Res.common_Exit,
            };
            AttatchedFilesVM.FileRawDataList.Clear();
            if (!workBoardItem.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
            {
                var query
                    = from i in workBoardItem.AttatchedPhotoFileInfoByRequestList
                      select i.DeepCopy();

                AttatchedFilesVM.FileRawDataList.AddRange(query);
            }
            else
            {
                LogUtil.AddLog($"요청: 원본 이미지 없음 -> 섬네일 대체");
                if (!workBoardItem.AttatchedPhotoFileInfoPreviewByRequestList.IsNullOrEmpty())
                {
                    var query
                    = from i in workBoardItem.AttatchedPhotoFileInfoPreviewByRequestList
                      select i.DeepCopy();

                    AttatchedFilesVM.FileRawDataList.AddRange(query);
                }
                else
                {
                    LogUtil.AddLog($"요청: 섬네일 이미지 없음");
                }
            }

            // Same fetch-and-replace flow as the request handler: success replaces the list and
            // sets the capacity to the fetched count, and failure keeps the fallback items and
            // fills errorLog.
            await RunActionInProgressAsync(
            asyncAction: async (progress) =>
            {
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                progress?.Report(Res.common_Begin ?? "");
                /// 2. 첨부파일: 바이너리 데이터 로딩
                var attatchedFilesResult = await MainVM.DataQueryMaintenanceManagementAfterServiceDetailByAttatchedFiles(
                                                        asReqReplyKey,
                                                        null);
                var attatchedFilesRunResult = attatchedFilesResult.QueryResult;
                if (attatchedFilesRunResult.IsSuccess)
                {
                    var attatchedFilesData = attatchedFilesResult.ResultData.DataList;
                    var attatchedFilesDataCount = attatchedFilesData.Count();
                    var attatchedFilesDataTotalCount = attatchedFilesResult.ResultData.TotalCount;
                    LogUtil.AddLog($"totalCount={attatchedFilesDataTotalCount} / fileCount={attatchedFilesDataCount}");

                    AttatchedFilesVM.FileRawDataList.Clear();
                    AttatchedFilesVM.MaxFileItemsCapacity = attatchedFilesDataCount;
                    if (attatchedFilesData.IsNullOrEmpty() == false)
                    {
                        AttatchedFilesVM.FileRawDataList.AddRange(attatchedFilesData);
                    }
                    selectedItem = selectedItem == null ? null : AttatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedItem.FileKey);
                }
                else
                {
                    errorLog = attatchedFilesResult.ErrorLog;
                    if (string.IsNullOrWhiteSpace(errorLog))
                    {
                        errorLog = $"{errorLog}\r\n- {attatchedFilesRunResult.ResultCode}({Res.common_ErrorCode}: {attatchedFilesRunResult.ResultErrorCodeDisplay})\r\n- {attatchedFilesRunResult.Reason}";
                    }
                    else
                    {
                        errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {attatchedFilesRunResult.ResultCode}({Res.common_ErrorCode}: {attatchedFilesRunResult.ResultErrorCodeDisplay})\r\n- {attatchedFilesRunResult.Reason}";
                    }
                }

                progress?.Report(Res.common_End ?? "");
            },
            message: Res.common_OnQuery!);

            // Shows the error but continues, so the viewer may still open with the fallback items.
            if (string.IsNullOrWhiteSpace(errorLog) == false)
            {
                IsBusy = false;
                LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                DialogManager.Alert(Overlay, errorLog);
            }

            // The viewer opens only when at least one file is left after the fetch step.
            if (AttatchedFilesVM.FileRawDataList.IsNullOrEmpty())
            {
                Overlay.ToastAsync($"파일 목록이 없습니다!");
                return;
            }

            await Overlay.RequestMenu(MenuType.IMAGE_VIEW, targetViewModel: AttatchedFilesVM,
                loadParam: selectedItem, caller: "OnShowAttatchedFilesByReply");
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
        }
    }

    /// <summary>
    /// 확인
    /// </summary>
    /// <param name="obj"></param>
    public override async void Ok(object obj)
    {
        try
        {
            // Logs the label of the OK button.
            LogUtil.AddLog($" {OkContents}");

            // WorkBoardItem is assigned only by LoadAsync, so this check stops a save when no
            // valid target was loaded.
            if (WorkBoardItem == null)
            {
                DialogManager.Alert(Overlay, Res.common_InputIsNullOrEmpty ?? "");
                return;
            }

            // Both the save time and the modify time come from the request section's RegisterDate.
            // The loop further down copies them onto every submitted entry.
            WorkBoardItem.SaveTime = RequestTitleSectionVM.RegisterDate;
            WorkBoardItem.ModifyTime = RequestTitleSectionVM.RegisterDate;
            // === 처리내역 계열 ===
            if (string.IsNullOrWhiteSpace(RequestSectionByReplyVM.ContentsInputSectionVM.SubContents))
            {
                // The status combo value must not be blank.
                DialogManager.Alert(Overlay, "처리 결과 항목이 없습니다! -> 진입불가");
                return;
            }

            // The reply text must exist before the length checks further down are applied.
            if (!RequestSectionByReplyVM.ContentsInputSectionVM.IsContentsExists)
            {
                DialogManager.Alert(Overlay, "내용을 입력하세요!");
                return;
            }

            WorkBoardItem.ReqContent = RequestSectionByReplyVM.ContentsInputSectionVM.Contents;

            // === 첨부파일 계열 ===
            if (RequestSectionByReplyVM.AttatchedInputSectionVM == null ||
                RequestSectionByReplyVM.AttatchedInputSectionVM.FileRawDataList.IsNullOrEmpty() ||
                RequestSectionByReplyVM.AttatchedInputSectionVM.FileItemCount <= 0)
            {
                // No reply files is only a notice: saving continues, and WorkBoardItem keeps the
                // reply file list it already had.
                Overlay.ToastAsync($"{Res.common_NoSelectedPhotos}");
            }
            else
            {
                // Each reply file is stamped with the current user and WorkBoardItem.ModifyTime,
                // and then the list is copied into
                // WorkBoardItem.AttatchedPhotoFileInfoByReplyList. This happens before the length
                // checks, so a later return leaves these changes on WorkBoardItem.
                RequestSectionByReplyVM.AttatchedInputSectionVM.FileRawDataList.ForEach(i =>
                {
                    i.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, WorkBoardItem.ModifyTime, UserInfo, false);
                });

                WorkBoardItem.AttatchedPhotoFileInfoByReplyList = RequestSectionByReplyVM.AttatchedInputSectionVM.FileRawDataList.ToList();
            }

            // === 텍스트 처리내용 계열 ===
            if (RequestSectionByReplyVM.ContentsInputSectionVM.IsContentsExists)
            {
                // 입력 길이 제한
                if (RequestSectionByReplyVM.ContentsInputSectionVM.ContentsMaxLength < RequestSectionByReplyVM.ContentsInputSectionVM.Contents.Length)
                {
                    // Reached when the reply text is longer than ContentsMaxLength, which is 200
                    // from the constructor. For example, 201 characters stops the save here, while
                    // exactly 200 passes.
                    DialogManager.Alert(Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {RequestSectionByReplyVM.ContentsInputSectionVM.ContentsMaxLength}");
                    return;
                }

                if (RequestSectionByReplyVM.ContentsInputSectionVM.ContentsMinLength > RequestSectionByReplyVM.ContentsInputSectionVM.Contents.Length)
                {
                    // Reached when the reply text is shorter than ContentsMinLength, which is 5.
                    // For example, 4 characters stops the save here, while 5 passes. The same
                    // return behaviour as the maximum check applies.
                    DialogManager.Alert(Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {RequestSectionByReplyVM.ContentsInputSectionVM.ContentsMinLength}");
                    return;
                }
            }

            
            // Where is lazy, so every entry gets the same query object. IsDummy is evaluated again
            // each time an entry's list is enumerated, not once here.
            var safePhotoFileInfoList = WorkBoardItem.AttatchedPhotoFileInfoByRequestList.Where(i => !i.IsDummy);
            
            // The entries of WorkBoardItemList are what is submitted. This loop brings
            // WorkBoardItem's contents and request files onto them and stamps the current user.
            foreach (var currentWorkBoard in WorkBoardItemList)
            {
                currentWorkBoard.ReqContent = WorkBoardItem.ReqContent;
                currentWorkBoard.AttatchedPhotoFileInfoByRequestList = safePhotoFileInfoList;

                // When IsDone is false, only the modify fields are stamped. When IsDone is true,
                // both the save and the modify fields are stamped with the times from
                // WorkBoardItem and the current user.
                if (currentWorkBoard.IsDone == false)
                {
                    // 수정
                    currentWorkBoard.ModifyTime = WorkBoardItem.ModifyTime;
                    currentWorkBoard.ModifyUserID = UserInfo.UserID;
                    currentWorkBoard.ModifyUserSequenceID = UserInfo.UserSeqId;
                    currentWorkBoard.ModifyUserInfo = UserInfo;
                }
                else
                {
                    currentWorkBoard.SaveTime = WorkBoardItem.SaveTime;
                    currentWorkBoard.ModifyTime = WorkBoardItem.ModifyTime;
                    currentWorkBoard.SaveUserID = UserInfo.UserID;
                    currentWorkBoard.SaveUserSequenceID = UserInfo.UserSeqId;
                    currentWorkBoard.SaveUserInfo = UserInfo;
                    currentWorkBoard.ModifyUserID = UserInfo.UserID;
                    currentWorkBoard.ModifyUserInfo = UserInfo;
                    currentWorkBoard.ModifyUserSequenceID = UserInfo.UserSeqId;
                }

                // Each reply file on an entry gets that entry's WorkBoardKey as CustomKey, and its
                // FileID is set to 0, before submission.
                if (!currentWorkBoard.AttatchedPhotoFileInfoByReplyList.IsNullOrEmpty())
                {
                    foreach (var attatchedFile in currentWorkBoard.AttatchedPhotoFileInfoByReplyList)
                    {
                        attatchedFile.CustomKey = currentWorkBoard.WorkBoardKey;
                        attatchedFile.FileID = 0;
                    }
                }
            }

            _ = IsMultiTarget; // 다중 대상 여부

            // Only a YES answer submits. Any other answer leaves the dialog open with every change
            // made above still on WorkBoardItem and on the list entries.
            var confirmBeforeSaveResult = DialogManager.ConfirmSave(Overlay, Res.common_SaveAsk);

            Console.WriteLine($"확인메시지 결과={confirmBeforeSaveResult}");
            if (confirmBeforeSaveResult == DialogReturnType.YES)
            {
                string? errorLog = null;
                await RunActionInProgressAsync(
                asyncAction: async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
                    progress?.Report(Res.common_Begin ?? "");

                    // The detail type is chosen from the first entry's EditMode. LoadAsync creates
                    // exactly one entry per target, so this reads the entry for the single target.
                    var isModify = WorkBoardItemList.FirstOrDefault().EditMode == EditModeType.MODIFY;

                    progress?.Report("업무처리 등록");
                    // Sent as SetType.UPDATE. The detail type is 처리_수정 when that entry is in
                    // MODIFY mode and 처리_추가 otherwise.
                    var dqr = await MainVM.DataQueryMaintenanceManagementWorkBoardRegister(WorkBoardItemList, EldaVio.SetType.UPDATE, isModify ? BoardDmlDetailType.처리_수정 : BoardDmlDetailType.처리_추가);
                    if (!dqr.QueryResult.IsSuccess) errorLog = dqr.ErrorLog;

                    progress?.Report(Res.common_End ?? "");
                },
                message: Res.common_OnQuery!);

                // On failure the dialog stays open with the error shown. On success the edit
                // copies on the targets are cleared, a reload is requested and the dialog is
                // completed.
                if (string.IsNullOrWhiteSpace(errorLog) == false)
                {
                    LogUtil.AddLog(errorLog, logType: LogType.ERROR);

                    DialogManager.Alert(Overlay, errorLog);
                    return;
                }
                else
                {
                    ResetWorkBoardItemEditInfo(TargetSuyonggaInfoList);

                    // Reload targets are the current menu, the last accessed menu and the board
                    // menu. A missing menu item contributes 0, and Distinct removes duplicates, so
                    // if the current and last menus are the same it appears only once.
                    var dataReloadReq =
                        new DataReloadRequestMessageWithTarget<MenuType>(
                        new List<MenuType>
                        {
                            MainVM.CurrentTotalMenuItem?.MenuID ?? 0,
                            MainVM.LastAccessMenuItem?.MenuID ?? 0,
                            MenuType.유지관리종합정보_업무관리게시판,
                        }.Distinct().ToList(),
                        MenuType.업무관리게시판_처리등록);

                    MessagingService.SendMessage(dataReloadReq);

                    // Reached only after a successful save, so a failed save never completes the
                    // dialog.
                    base.Ok(obj);
                }
            }
        }
        catch (Exception ex)
        {
            // As an async void override, this method is awaited by nobody, so exceptions are
            // logged here. The finally block resets LogStr and IsBusy again on every exit,
            // including the early returns above.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);                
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
    /// 취소
    /// </summary>
    /// <param name="obj"></param>
    public override void Cancel(object obj)
    {
        // Only a YES answer clears the edit copies on the targets and cancels. Any other answer
        // keeps the dialog open without changes.
        var confirmNoSaveResult = DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2);

        Console.WriteLine($"확인메시지 결과={confirmNoSaveResult}");
        if (confirmNoSaveResult == DialogReturnType.YES)
        {
            ResetWorkBoardItemEditInfo(TargetSuyonggaInfoList);
            base.Cancel(obj);
        }
    }

    /// <summary>
    /// ViewModel 초기화
    /// </summary>
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// 데이터 로딩비동기 메소드
    /// </summary>
    /// <returns></returns>
    public override async Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        try
        {
            // The base load runs before this class reads the load parameter.
            await base.LoadAsync(loadParam, caller);
            string? errorLog = null;
            // IsBusy is set here and cleared in finally on every exit.
            IsBusy = true;
            var cancellationTokenSource = new CancellationTokenSource();
            
            // Only a SuyonggaTotalInfoDtoViewModel is accepted. Any other value, null included,
            // leaves the targets unset and produces the alert below.
            if (loadParam is SuyonggaTotalInfoDtoViewModel suyonggaInfo)
            {
                // === 대상 수용가 계열 ===
                TargetSuyonggaInfo = suyonggaInfo;
                TargetSuyonggaInfoList = [TargetSuyonggaInfo];

                // === 업무관리항목 계열 ===
                WorkBoardItemList = TargetSuyonggaInfoList.Select(i => WorkBoardItemDtoViewModel.From(i.WorkBoardItemLoadaram)).ToList();
                WorkBoardItem = WorkBoardItemList.FirstOrDefault();

                // When a loaded item exists, WorkBoardItem is switched from the list's copy to the
                // loaded object itself, and the reply attachments for it are fetched.
                if (TargetSuyonggaInfo.WorkBoardItemLoadaram != null)
                {
                    WorkBoardItem = TargetSuyonggaInfo.WorkBoardItemLoadaram;

                    await RunActionInProgressAsync(
                    asyncAction: async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
                        progress?.Report(Res.common_Begin ?? "");

                        // Reply attachments are fetched by the loaded item's ReplyKey.
                        var asReqReplyKey = WorkBoardItem.ReplyKey;

                        var attatchedFilesResult = await MainVM.DataQueryMaintenanceManagementAfterServiceDetailByAttatchedFiles(
                                                                asReqReplyKey,
                                                                null);

                        var attatchedFilesRunResult = attatchedFilesResult.QueryResult;
                        if (attatchedFilesRunResult.IsSuccess)
                        {
                            var attatchedFilesData = attatchedFilesResult.ResultData.DataList;
                            var attatchedFilesDataCount = attatchedFilesData.Count();
                            var attatchedFilesDataTotalCount = attatchedFilesResult.ResultData.TotalCount;
                            LogUtil.AddLog($"totalCount={attatchedFilesDataTotalCount} / fileCount={attatchedFilesDataCount}", logType: LogType.DEBUG);

                            // The list is cleared and refilled only on success. On failure it
                            // keeps what it held before, and UpdateRequestTitleSection may then
                            // copy those older items into WorkBoardItem.
                            AttatchedFilesList.Clear();
                            if (attatchedFilesData.IsNullOrEmpty() == false)
                            {
                                AttatchedFilesList.AddRange(attatchedFilesData);
                            }
                        }
                        else
                        {
                            errorLog = attatchedFilesResult.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {attatchedFilesRunResult.ResultCode}({Res.common_ErrorCode}: {attatchedFilesRunResult.ResultErrorCodeDisplay})\r\n- {attatchedFilesRunResult.Reason}";
                            }
                            else
                            {
                                errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {attatchedFilesRunResult.ResultCode}({Res.common_ErrorCode}: {attatchedFilesRunResult.ResultErrorCodeDisplay})\r\n- {attatchedFilesRunResult.Reason}";
                            }
                        }
                        
                        progress?.Report(Res.common_End ?? "");
                    }, 
                    message: Res.common_OnQuery!);

                    // Errors and an empty file list only produce messages. Loading continues to
                    // UpdateRequestTitleSection in both cases.
                    if (string.IsNullOrWhiteSpace(errorLog) == false)
                    {
                        IsBusy = false;
                        LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                    }

                    if (AttatchedFilesList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync($"처리 첨부 파일 목록이 없습니다!");
                    }
                }
                else
                {
                    // This message is shown by the alert below once UpdateRequestTitleSection has
                    // run.
                    LogStr = $"업무 항목 객체가 없습니다.";
                }
            }
            else
            {
                // A wrong parameter type still goes on to UpdateRequestTitleSection. It receives
                // whatever TargetSuyonggaInfoList already held, which is null on a first load.
                IsMultiTarget = false;
                LogStr = $"loadParam type mismatch: {loadParam}";
            }

            // === 요청/처리내역 계열 ===
            UpdateRequestTitleSection(TargetSuyonggaInfoList);

            if (string.IsNullOrWhiteSpace(LogStr) == false)
            {
                LogUtil.AddLog(LogStr, logType: LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
                // 조회가 실패되어도 화면을 바로 닫지 않는다
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            IsBusy = false;
        }
        finally
        {            
            // LogStr is reset in finally, so a message from this load never carries into the next
            // call.
            LogStr = "";
            IsBusy = false;
            LogStr = null!;
        }
    }

    /// <summary>
    /// ViewModel 재로딩
    /// </summary>
    /// <returns></returns>
    public override async Task ReLoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        await base.ReLoadAsync(LoadParam, caller);
    }

    /// <summary>
    /// 메시지 송수신 등록
    /// </summary>
    public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        // The messaging service is assigned after the base initialisation. The delete handler and
        // Ok send their reload requests through it.
        base.InitMessaging(caller);

        base.MessagingService = MessagingManager.Instance;
    }

    /// <summary>
    /// 리소스 해제
    /// </summary>
    public override void Destroyed()
    {
        // Dispose runs this class's cleanup before the base teardown.
        Dispose();
        base.Destroyed();
    }

    /// <summary>
    /// 리소스 해제 - true
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        // Cleanup is guarded by disposedValue, which this class never sets itself, and
        // base.Dispose is called in every case.
        if (!disposedValue)
        {
            if (disposing)
            {
                // === 대상 수용가 계열 ===
                TargetSuyonggaInfo = null;
                if (TargetSuyonggaInfoList != null)
                {
                    TargetSuyonggaInfoList = null;
                }

                // === 수용가 메모 계열 ===
                if (SuyonggaMemoList != null)
                {
                    SuyonggaMemoList.Clear();
                    SuyonggaMemoList = null!;
                }

                // WorkBoardItem is the loaded object taken from
                // TargetSuyonggaInfo.WorkBoardItemLoadaram. Disposing it here disposes that object
                // on the caller's target as well, even though TargetSuyonggaInfo has already been
                // set to null.
                WorkBoardItem?.Dispose();
                WorkBoardItem = null;

                // === 업무관리항목 계열 ===
                if (!WorkBoardItemList.IsNullOrEmpty())
                {
                    // These are the From copies made in LoadAsync. Null entries are skipped by the
                    // null-conditional call.
                    foreach (var item in WorkBoardItemList)
                    {
                        item?.Dispose();
                    }
                    WorkBoardItemList = null!;
                }

                // === 요청/처리내역 계열 ===
                RequestSectionByReplyVM?.Dispose();
                RequestSectionByReplyVM = null!;

                RequestTitleSectionVM?.Dispose();
                RequestTitleSectionVM = null!;

                RequestTitleSectionByReplyVM?.Dispose();
                RequestTitleSectionByReplyVM = null!;

                // === 첨부파일 계열 ===
                AttatchedFilesVM?.Dispose();
                AttatchedFilesVM = null!;

                SelectedAttatchedDataItem?.Dispose();
                SelectedAttatchedDataItem = null;
            }
        }

        base.Dispose(disposing);
    }

#endregion

    #region 비동기 조회
    /// <summary>
    /// 초기파일 조회
    /// </summary>
    /// <param name="queryParam"></param>
    /// <returns></returns>
    public async Task QueryAsync(SuyonggaTotalInfoDtoViewModel queryParam)
    {
        try
        {
            // Cleared first so that the check below reports only the messages set in this call.
            LogStr = null!;

            // Checks run in order: the parameter, then its SuyonggaInfo, then its
            // AfterServiceItemLoadaram. The first failure sets LogStr, and the progress action is
            // skipped.
            if (queryParam == null)
            {
                LogStr = "조회 파라미터가 없습니다!";
            }
            else if (queryParam.SuyonggaInfo == null) 
            {
                LogStr = Res.common_NoSelectedSuyongga ?? "";
            }
            else if (queryParam.AfterServiceItemLoadaram == null)
            {
                LogStr = "업무 요청 객체가 없습니다!";
            }
            else
            {
                await RunActionInProgressAsync(
                asyncAction: async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
                    progress?.Report(Res.common_Begin ?? "");

                    progress?.Report(Res.common_End ?? "");
                }, 
                message: Res.common_OnQuery!);
            }

            // A validation message is logged and shown in an alert. The finally block resets it
            // afterwards.
            if (string.IsNullOrWhiteSpace(LogStr) == false)
            {
                IsBusy = false;
                LogUtil.AddLog(LogStr, logType: LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            IsBusy = false;
        }
        finally
        {
            LogStr = "";
            IsBusy = false;
        }
    }

    /// <summary>
    /// RequestTitleSectionVM 갱신
    /// </summary>
    /// <param name="suyonggaInfoList"></param>
    private void UpdateRequestTitleSection(IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaInfoList = null)
    {
        // A null or empty list only resets the flag, so both sections keep whatever they showed
        // before.
        if (suyonggaInfoList.IsNullOrEmpty())
        {
            IsMultiTarget = false;
        }
        else
        {
            // Only the single-target case fills the sections. Lists with two or more entries fall
            // through without any change.
            if (suyonggaInfoList.Count() == 1)
            {
                // === 단건 === 
                IsMultiTarget = false;
                SuyonggaTotalInfoDtoViewModel suyonggaInfo = suyonggaInfoList.First();

                RequestTitleSectionVM.IsTargetSectionItemListExists = false;
                // The null-conditional chain leaves these items null when the target or its
                // SuyonggaInfo is missing.
                RequestTitleSectionVM.TargetSectionItem1 = suyonggaInfo?.SuyonggaInfo?.SuyName;
                RequestTitleSectionVM.TargetSectionItem2 = suyonggaInfo?.SuyonggaInfo?.SuyonggaNumber;
                RequestTitleSectionVM.TargetSectionItem3 = suyonggaInfo?.SuyonggaInfo?.SuyAddr1;

                var remoteUnit = suyonggaInfo?.RemoteUnitAsCompanyInfo; //원격검침업체
                var meterUnit = suyonggaInfo?.MeterUnitAsCompanyInfo; // 상수도계량기업체
                string? tempCompanyName1 = null;
                string? tempCompanyName1Manager = null;

                // Produces "company / manager (department phone)". For example, CompanyName A with
                // manager B, department C and phone D gives "A / B (C D)". The manager text always
                // contains the parentheses, so the suffix is always added when a unit exists. With
                // no unit, the item is null.
                if (remoteUnit != null)
                {
                    tempCompanyName1 = remoteUnit.CompanyName;
                    tempCompanyName1Manager = $"{remoteUnit.ManagerName} ({remoteUnit.ManagerDepartment} {remoteUnit.ManagerPhoneNumber})";
                }
                RequestTitleSectionVM.TargetSectionItem5 = tempCompanyName1;
                if (!string.IsNullOrWhiteSpace(tempCompanyName1Manager))
                {
                    RequestTitleSectionVM.TargetSectionItem5 += $" / {tempCompanyName1Manager}";
                }

                // The temporary variables are reset so that, when there is no meter unit, item 6
                // does not repeat the remote unit's values.
                tempCompanyName1 = null;
                tempCompanyName1Manager = null;
                if (meterUnit != null)
                {
                    tempCompanyName1 = meterUnit.CompanyName;
                    tempCompanyName1Manager = $"{meterUnit.ManagerName} ({meterUnit.ManagerDepartment} {meterUnit.ManagerPhoneNumber})";
                }
                RequestTitleSectionVM.TargetSectionItem6 = tempCompanyName1;
                if (!string.IsNullOrWhiteSpace(tempCompanyName1Manager))
                {
                    RequestTitleSectionVM.TargetSectionItem6 += $" / {tempCompanyName1Manager}";
                }

                //처리자
                RequestSectionByReplyVM.RequestTitleSectionVM.RegisterDate = DateTime.Now;
                var userInfo = MainVM.AppConfig.UserInfo;
                RequestSectionByReplyVM.RequestTitleSectionVM.User = $"{userInfo.Organization} / {userInfo.OrganizationSub} / {userInfo.UserName} ({userInfo.UserID}) / ({userInfo.DepartmentPhoneNumber})";

                #region 등록 화면 사용되는 AS 요청항목 등록 수정내용
                // When WorkBoardItem is null, the request type, target and contents keep their
                // earlier values.
                if (WorkBoardItem != null)
                {
                    //===필수 항목===
                    RequestTitleSectionVM.TitleSectionItem1 = WorkBoardItem.WorkItemType.GetDisplayAttributeInfo(DisplayAttrType.NAME); //작업구분

                    string? companyInfoString = null!;

                    if (WorkBoardItem.CompanyInfo == null)
                    {
                        // The exception leaves this method and is logged by LoadAsync's catch. The
                        // request label, contents and reply fields after this point are then not
                        // filled.
                        throw new ArgumentNullException(nameof(WorkBoardItem.CompanyInfo));
                    }

                    if (suyonggaInfo.ProjectCompanyInfo == null)
                    {
                        // A missing ProjectCompanyInfo only raises an important-level toast, and
                        // filling continues.
                        Overlay.ToastAsync("구축사 ID 획득 실패 -> ProjectCompanyInfo is NULL", NotiLevel.IMPORTANT);
                    }

                    // The device type picks a fixed label for three types. For example, 계량기 with
                    // company X gives "계량기업체(X)". Any other type uses its display name followed by
                    // the company name in parentheses.
                    if (WorkBoardItem.CompanyInfo.DeviceType == DeviceType.단말기)
                    {
                        companyInfoString = $"단말기업체({WorkBoardItem.CompanyInfo.CompanyName})";
                    }
                    else if(WorkBoardItem.CompanyInfo.DeviceType == DeviceType.계량기)
                    {
                        companyInfoString = $"계량기업체({WorkBoardItem.CompanyInfo.CompanyName})";
                    }
                    else if (WorkBoardItem.CompanyInfo.DeviceType == DeviceType.계량기_단말기)
                    {
                        companyInfoString = $"계량기/단말기업체({WorkBoardItem.CompanyInfo.CompanyName})";
                    }
                    else
                    {
                        companyInfoString = $"{WorkBoardItem.CompanyInfo.DeviceType.GetDisplayAttributeInfo(DisplayAttrType.NAME)}({WorkBoardItem.CompanyInfo.CompanyName})";
                    }
                    
                    RequestTitleSectionVM.TitleSectionItem2 = companyInfoString;

                    //===기본 항목===
                    //[공통] 요청 및 처리 관련 내용:요청-WorkBoard.ReqContent/처리-WorkBoard.ReplyContent
                    RequestTitleSectionVM.Contents = WorkBoardItem.ReqContentAsAggregated;

                    // Loads the existing aggregated reply text so that a modify starts from what
                    // was saved before.
                    RequestSectionByReplyVM.ContentsInputSectionVM.Contents = WorkBoardItem.ReplyContentAsAggregated;
                    RequestSectionByReplyVM.ContentsInputSectionVM.SubContents = WorkBoardItem.WorkStatus.ToString();

                    //처리 첨부파일
                    if(!AttatchedFilesList.IsNullOrEmpty())
                    {
                        // Fetched reply files override the item's own list, but only when the
                        // fetch returned at least one file.
                        WorkBoardItem.AttatchedPhotoFileInfoByReplyList = AttatchedFilesList.ToList();
                    }

                    // Pairs items by position: the i-th item of the upload area with the i-th item
                    // of the source list, which is the previews when there are no full files. The
                    // upload area must already hold at least as many items as the source list.
                    // Otherwise ElementAt throws, and LoadAsync's catch logs it.
                    if (WorkBoardItem.AttatchedPhotoFileInfoByReplyList.IsNullOrEmpty())
                    {
                        if (!WorkBoardItem.AttatchedPhotoFileInfoPreviewByReplyList.IsNullOrEmpty())
                        {
                            for (int i = 0; i < WorkBoardItem.AttatchedPhotoFileInfoPreviewByReplyList.Count(); i++)
                            {
                                var newFileInfo = RequestSectionByReplyVM.AttatchedInputSectionVM.FileRawDataList.ElementAt(i);
                                var oriFileInfo = WorkBoardItem.AttatchedPhotoFileInfoPreviewByReplyList.ElementAt(i);
                                RequestSectionByReplyVM.AttatchedInputSectionVM.ReplaceFileItem(oriFileInfo, newFileInfo);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < WorkBoardItem.AttatchedPhotoFileInfoByReplyList.Count(); i++)
                        {
                            var newFileInfo = RequestSectionByReplyVM.AttatchedInputSectionVM.FileRawDataList.ElementAt(i);
                            var oriFileInfo = WorkBoardItem.AttatchedPhotoFileInfoByReplyList.ElementAt(i);
                            RequestSectionByReplyVM.AttatchedInputSectionVM.ReplaceFileItem(oriFileInfo, newFileInfo);
                        }
                    }
                }
                #endregion
            }
        }
    }
    /// <summary>
    /// 업무관리항목 편집 상태 초기화
    /// </summary>
    /// <param name="suyonggaTotalInfoList"></param>
    private void ResetWorkBoardItemEditInfo(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList)
    {
        // A null or empty list is ignored, and null entries are skipped. Each remaining target
        // loses its WorkBoardItemEdit, which the modify and delete handlers set.
        if (!suyonggaTotalInfoList.IsNullOrEmpty())
        {
            foreach (var suyonggaTotalInfoDTOViewModel in suyonggaTotalInfoList)
            {
                if (suyonggaTotalInfoDTOViewModel != null)
                {
                    suyonggaTotalInfoDTOViewModel.WorkBoardItemEdit = null;
                }
            }
        }
    }
    #endregion
}
