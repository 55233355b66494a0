/*
 * Shows one work-board request and its reply in a dialog, with edit, delete, attachment-viewing
 * and confirm actions for each half. LoadAsync accepts a SuyonggaTotalInfoDtoViewModel and wraps
 * it in a one-element TargetSuyonggaInfoList. QueryAsync then fills WorkBoardItem and the two
 * title-section view models from that row's WorkBoardItemLoadaram, and UpdateRequestTitleSection
 * fills the date, user and target fields. The section view models hold the command instances
 * created here, so their buttons run the handlers below, and those handlers all work on the first
 * list entry. The delete handlers call the server and then send a
 * DataReloadRequestMessageWithTarget; the handler registered in InitMessaging answers that message
 * with ReLoadAsync.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using MelvaNex;
using AlraVio;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JalbeNex;

using Res = FensaTia.Localization.Res;
namespace NorveVio
{
    /// <summary>
    /// 업무관리게시판 상세보기 뷰모델
    /// </summary>
    public class DetailViewWorkBoardItemRequestViewModel : DialogViewModel
    {
        #region 전역 변수, 속성..
        #region ★기본★
        // MainViewModel
        public ViewModelMain MainVM { get; init; }

        // 사용자 정보
        public UserItemInfo UserInfo { get; set; }

        #endregion ★기본★

        #region ★상세★
        // 일괄적용 여부 속성 변경 알림 이벤트 발생
        private bool _isMultiTarget;
        /// <summary>
        /// Set false by LoadAsync when it gets the wrong parameter type, and by
        /// UpdateRequestTitleSection for zero or one target. It is set true only when that method
        /// sees two or more targets.
        /// </summary>
        public bool IsMultiTarget
        {
            get
            {
                return _isMultiTarget;
            }
            set
            {
                SetProperty(ref _isMultiTarget, value, nameof(IsMultiTarget));
            }
        }

        // 수용가 객체
        private SuyonggaTotalInfoDtoViewModel _targetSuyonggaInfo;
        /// <summary>
        /// Holds the row passed to LoadAsync; its WorkBoardItemLoadaram is the item QueryAsync
        /// displays. Dispose drops this reference without disposing the object.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel TargetSuyonggaInfo
        {
            get
            {
                return _targetSuyonggaInfo;
            }
            set
            {
                SetProperty(ref _targetSuyonggaInfo, value, nameof(TargetSuyonggaInfo));
            }
        }

        // 대상 수용가 정보 목록 속성 변경 알림 이벤트 발생
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _targetSuyonggaInfoList;
        /// <summary>
        /// LoadAsync builds this as a one-element list around TargetSuyonggaInfo. Every edit,
        /// delete and confirm handler reads only its first element, while ResetSuyonggaAsEditInfo
        /// walks every element.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> TargetSuyonggaInfoList
        {
            get
            {
                return _targetSuyonggaInfoList;
            }
            set
            {
                SetProperty(ref _targetSuyonggaInfoList, value, nameof(TargetSuyonggaInfoList));
            }
        }

        // AS 객체
        private WorkBoardItemDtoViewModel _workBoardItem;
        /// <summary>
        /// QueryAsync sets this from WorkBoardItemLoadaram through WorkBoardItemDtoViewModel.From.
        /// Every handler refuses to go on while it is null, and the attachment viewers take ReqKey
        /// or ReplyKey and the photo lists from it. Dispose disposes it and clears it.
        /// </summary>
        public WorkBoardItemDtoViewModel WorkBoardItem
        {
            get
            {
                return _workBoardItem;
            }
            set
            {
                SetProperty(ref _workBoardItem, value, nameof(WorkBoardItem));
            }
        }

        // AS 요청 상세: 요청 제목 섹션 뷰모델 속성 변경 이벤트 발생
        private RequestTitleSectionViewModel _requestTitleSectionVM;
        /// <summary>
        /// Holds the request half of the dialog, built in the constructor. Its two action buttons
        /// are bound to ModifyASRequestCommand and DeleteASRequestCommand. QueryAsync fills its
        /// contents and its attachment list.
        /// </summary>
        public RequestTitleSectionViewModel RequestTitleSectionVM
        {
            get
            {
                return _requestTitleSectionVM;
            }
            set
            {
                SetProperty(ref _requestTitleSectionVM, value, nameof(RequestTitleSectionVM));
            }
        }

        // AS 처리: 처리 제목 섹션 뷰모델 속성 변경 이벤트 발생
        private RequestTitleSectionViewModel _requestTitleSectionByReplyVM;
        /// <summary>
        /// Holds the reply half, laid out like the request section but bound to the reply commands
        /// and the reply attachment viewer. QueryAsync also puts the work status display name into
        /// its SubContents.
        /// </summary>
        public RequestTitleSectionViewModel RequestTitleSectionByReplyVM
        {
            get
            {
                return _requestTitleSectionByReplyVM;
            }
            set
            {
                SetProperty(ref _requestTitleSectionByReplyVM, value, nameof(RequestTitleSectionByReplyVM));
            }
        }

        // 요청: 파일 아이템 뷰모델 속성 변경 이벤트 발생
        private FileItemsViewModel _attatchedFilesVM;
        /// <summary>
        /// Rebuilt each time either attachment viewer opens, and then handed to the IMAGE_VIEW menu
        /// as its view model. Dispose releases whichever instance is current at that point.
        /// </summary>
        public FileItemsViewModel AttatchedFilesVM
        {
            get
            {
                return _attatchedFilesVM;
            }
            set
            {
                SetProperty(ref _attatchedFilesVM, value, nameof(AttatchedFilesVM));
            }
        }

        // 요청: 선택된 파일 정보 객체 속성 변경 알림 이벤트 발생
        private FileInfoViewModel _selectedAttatchedDataItem;
        public FileInfoViewModel SelectedAttatchedDataItem
        {
            get
            {
                return _selectedAttatchedDataItem;
            }
            set
            {
                SetProperty(ref _selectedAttatchedDataItem, value, nameof(SelectedAttatchedDataItem));
            }
        }

        // AS 요청 수정 명령.
        private RelayCommand<object> _modifyASRequestCommand;
        /// <summary>
        /// Created on the first get and then cached, so the instance the constructor hands to
        /// RequestTitleSectionVM is the same one every later get returns. CanModifyASRequest always
        /// returns true, so the command is never disabled.
        /// </summary>
        public ICommand ModifyASRequestCommand
        {
            get => _modifyASRequestCommand ?? (_modifyASRequestCommand = new RelayCommand<object>(OnModifyASRequest, CanModifyASRequest));
        }

        // AS 요청 삭제 명령.
        private RelayCommand<object> _deleteASRequestCommand;
        /// <summary>
        /// Lazily created and cached like the other commands; the constructor binds it to the
        /// request section's second action button.
        /// </summary>
        public ICommand DeleteASRequestCommand
        {
            get => _deleteASRequestCommand ?? (_deleteASRequestCommand = new RelayCommand<object>(OnDeleteASRequest, CanDeleteASRequest));
        }

        // AS 처리 수정 명령.
        private RelayCommand<object> _modifyASReplyCommand;
        /// <summary>
        /// Cached on the first get; the constructor binds it to the first action button of the
        /// reply section.
        /// </summary>
        public ICommand ModifyASReplyCommand
        {
            get => _modifyASReplyCommand ?? (_modifyASReplyCommand = new RelayCommand<object>(OnModifyASReply, CanModifyASReply));
        }

        // AS 처리 삭제 명령.
        private RelayCommand<object> _deleteASReplyCommand;
        /// <summary>
        /// Cached on the first get; the constructor binds it to the second action button of the
        /// reply section.
        /// </summary>
        public ICommand DeleteASReplyCommand
        {
            get => _deleteASReplyCommand ?? (_deleteASReplyCommand = new RelayCommand<object>(OnDeleteASReply, CanDeleteASReply));
        }

        // AS 요청 첨부파일 보기 명령.
        private RelayCommand<object> _showAttatchedFilesByRequestCommand;
        /// <summary>
        /// Bound by the constructor as the request section's
        /// ContentsSectionShowAttatchedFilesCommand, so the request attachment list opens the
        /// viewer.
        /// </summary>
        public ICommand ShowAttatchedFilesByRequestCommand
        {
            get => _showAttatchedFilesByRequestCommand ?? (_showAttatchedFilesByRequestCommand = new RelayCommand<object>(OnShowAttatchedFilesByRequest, CanShowAttatchedFilesByRequest));
        }

        // AS 처리 첨부파일 보기 명령.
        private RelayCommand<object> _showAttatchedFilesByReplyCommand;
        /// <summary>
        /// Bound by the constructor as the reply section's
        /// ContentsSectionShowAttatchedFilesCommand, so the reply attachment list opens the viewer.
        /// </summary>
        public ICommand ShowAttatchedFilesByReplyCommand
        {
            get => _showAttatchedFilesByReplyCommand ?? (_showAttatchedFilesByReplyCommand = new RelayCommand<object>(OnShowAttatchedFilesByReply, CanShowAttatchedFilesByReply));
        }

        #endregion ★상세★

        #endregion 전역 변수, 속성..

        #region 초기화
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public DetailViewWorkBoardItemRequestViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            this.WhoAmI = $"업무관리게시판 - 상세보기   VM";

            MainVM = ViewModelMain.Instance;
            // Reads UserInfo from the app config once, at construction. UpdateRequestTitleSection
            // reads AppConfig.UserInfo again on each call rather than using this property.
            UserInfo = MainVM.AppConfig.UserInfo;

            // AS 요청 제목 섹션
            RequestTitleSectionVM = new(this)
            {
                Title = $"문의/요청 등록",

                IsRegisterDateEnabled = false,
                IsUserEnabled = false,

                TitleSectionItem1Label = $"구분",
                TitleSectionItem1 = $"---",
                TitleSectionItem2Label = $"요청대상",
                TitleSectionItem2 = $"-----",

                #region 제목섹션 액션
                IsTitleSectionActionEnabled = true,
                IsTitleSectionActionItem1Enabled = true,
                IsTitleSectionActionItem2Enabled = true,
                TitleSectionActionItem1 = $"수정",
                TitleSectionActionItem2 = $"삭제",

                TitleSectionActionItem1Command = ModifyASRequestCommand,
                TitleSectionActionItem2Command = DeleteASRequestCommand,
                #endregion 제목섹션 액션

                #region 대상섹션 관련
                IsTargetSectionExists = false,
                IsTargetSectionItemListExists = false,
                #endregion 대상섹션 관련

                #region 내용섹션 관련
                IsContentsSectionExists = true,
                IsContentsSectionAttatchedExists = true,

                ContentsSectionTitle = $"문의/요청내용",

                ContentsSectionAttatchedTitle = $"첨부파일",

                IsContentsSectionContentsListExists = false,

                ContentsListHeight = 120,

                ContentsSectionShowAttatchedFilesCommand = ShowAttatchedFilesByRequestCommand,
                #endregion 내용섹션 관련
            };

            // Starts the request contents with fixed text. QueryAsync replaces Contents whenever
            // it runs, so this text stays only when the query never runs.
            RequestTitleSectionVM.Contents = $"\r\n" + $"///////////////////////////////////////////////////////////////////////" + $"\r\n" + $"svn://repo.example/WMS/Trunk";

            // AS 처리 제목 섹션
            RequestTitleSectionByReplyVM = new(this)
            {
                Title = $"문의/요청 답변",

                #region 제목섹션 액션
                IsTitleSectionActionEnabled = true,
                IsTitleSectionActionItem1Enabled = true,
                IsTitleSectionActionItem2Enabled = true,
                TitleSectionActionItem1 = $"수정",
                TitleSectionActionItem2 = $"삭제",

                TitleSectionActionItem1Command = ModifyASReplyCommand,
                TitleSectionActionItem2Command = DeleteASReplyCommand,
                #endregion 제목섹션 액션

                IsRegisterDateEnabled = false,
                IsUserEnabled = false,

                #region 대상섹션 관련
                IsTargetSectionExists = false,
                IsTargetSectionItemListExists = false,
                #endregion 대상섹션 관련

                #region 내용섹션 관련
                IsContentsSectionExists = true,
                IsContentsSectionAttatchedExists = true,

                ContentsSectionTitle = $"처리내용",
                ContentsSectionSubTitle = $"결과",

                ContentsSectionAttatchedTitle = $"첨부파일",

                IsContentsSectionContentsListExists = false,

                ContentsListHeight = 180,

                ContentsSectionShowAttatchedFilesCommand = ShowAttatchedFilesByReplyCommand,
                #endregion 내용섹션 관련
            };

            // Starts the reply contents with fixed text as well; QueryAsync overwrites it with
            // ReplyContentAsAggregated.
            RequestTitleSectionByReplyVM.Contents = $"\r\n" + $"1. 형상관리 계정입니다." + $"\r\n" + $"$ git config --global user.name \"Sample User\"" + $"\r\n" + $"$ git config --global user.email user@mail.example" + $"\r\n";
        }
        #endregion 초기화

        #region 메서드...
        /// <summary>
        /// 페이지 수동보기(설정에 등록된 페이지 바로 이동) 조건 판단.
        /// </summary>
        public override bool CanManualView(object obj)
        {
            // Keeps the base rule unchanged.
            return base.CanManualView(obj);
        }

        /// <summary>
        /// 페이지 수동보기(설정에 등록된 페이지 바로 이동).
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // Runs the base handling first. It then asks this dialog's Overlay for a MANUAL_WEB
            // menu at ManualLinkUrl, with asDialog false. The returned task is not awaited.
            IOverlayExtension.RequestMenu(Overlay, MenuType.MANUAL_WEB, null, asDialog: false, null, MenuType.NONE, ManualLinkUrl, caller: "OnManualView");
        }

        //
        // AS 요청 명령.
        //

        /// <summary>
        /// AS 요청 수정
        /// 조건 판단.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanModifyASRequest(object obj)
        {
            // Always returns true, so the recheck at the top of OnModifyASRequest never stops the
            // handler.
            return true;
        }
        /// <summary>
        /// AS 요청 수정
        /// 처리.
        /// </summary>
        /// <param name="obj"></param>
        private async void OnModifyASRequest(object obj)
        {
            // The handler is async void because RelayCommand invokes it as an Action. The catch
            // block keeps any exception inside the method and only logs it, so the user sees
            // nothing when something fails here.
            try
            {
                if (!CanModifyASRequest(obj)) return;

                LogUtil.AddLog($"업무 요청 수정: obj={obj}");

                // A null or empty target list toasts the no-selection message. A null first entry
                // toasts that there is no customer information. Only the first entry is ever
                // edited.
                if (!TargetSuyonggaInfoList.IsNullOrEmpty())
                {
                    var firstItem = TargetSuyonggaInfoList.FirstOrDefault();
                    if (firstItem is not null)
                    {
                        var originWorkItem = firstItem.WorkBoardItemLoadaram;

                        // WorkBoardItemEdit is cleared before the null check. If the check then
                        // fails, the row is left with no edit object rather than an old one.
                        firstItem.WorkBoardItemEdit = null;

                        if (originWorkItem is null || WorkBoardItem is null)
                        {
                            Overlay.ToastAsync($"원본 업무 객체가 없습니다! -> 불가: asItem={originWorkItem} / AfterServiceItem={WorkBoardItem}");

                            return;
                        }

                        // This only raises a toast when WorkBoardItem and the row's loaded item
                        // are the same object, and the handler carries on either way. QueryAsync
                        // builds WorkBoardItem with From, so whether the two match depends on what
                        // From returns.
                        if (object.ReferenceEquals(originWorkItem, WorkBoardItem))
                        {
                            Overlay.ToastAsync($"asItem == AfterServiceItem");
                        }

                        // The edit object is built from the loaded item and flagged MODIFY. Both
                        // steps happen before the menu opens, so the row already carries its edit
                        // object when the menu receives the target list.
                        firstItem.WorkBoardItemEdit = WorkBoardItemDtoViewModel.From(originWorkItem);
                        firstItem.WorkBoardItemEdit.EditMode = EditModeType.MODIFY;

                        // Opens the request-registration menu on Overlay. Its parameter is a tuple
                        // of the whole target list and MODIFY. The call is awaited, so an
                        // exception from it reaches the catch below.
                        await IOverlayExtension.RequestMenu(Overlay, MenuType.업무관리게시판_문의_요청등록, null, false, null, MenuType.NONE, (TargetSuyonggaInfoList, EditModeType.MODIFY), caller: $"OnModifyASRequest");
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
                // Logs the exception type, message and stack trace at ERROR level under this
                // handler's name.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR, caller: $"OnModifyASRequest");
            }
        }

        /// <summary>
        /// AS 요청 삭제
        /// 조건 판단.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanDeleteASRequest(object obj)
        {
            // Always returns true, so the delete button is always enabled.
            return true;
        }
        /// <summary>
        /// AS 요청 삭제
        /// 처리.
        /// </summary>
        /// <param name="obj"></param>
        private async void OnDeleteASRequest(object obj)
        {
            try
            {
                if (!CanDeleteASRequest(obj)) return;

                LogUtil.AddLog($"업무 요청 삭제: obj={obj}");

                if (!TargetSuyonggaInfoList.IsNullOrEmpty())
                {
                    var firstItem = TargetSuyonggaInfoList.FirstOrDefault();
                    if (firstItem is not null)
                    {
                        // Confirmation is asked before anything changes. Any answer other than
                        // YES, including no answer at all (null), leaves the row and the server
                        // untouched.
                        var messageBoxResult = DialogManager.Confirm(self: Overlay, message: Res.common_DeleteAsk);
                        Console.WriteLine($"확인메시지 결과={messageBoxResult}");
                        if (messageBoxResult.HasValue && messageBoxResult.Value == DialogReturnType.YES)
                        {
                            // From here on the steps match OnModifyASRequest: clear the edit
                            // object, null-check, then rebuild the edit object, this time flagged
                            // DELETE.
                            var originWorkItem = firstItem.WorkBoardItemLoadaram;

                            firstItem.WorkBoardItemEdit = null;

                            if (originWorkItem is null || WorkBoardItem is null)
                            {
                                Overlay.ToastAsync($"원본 업무 객체가 없습니다! -> 불가: workItem={originWorkItem} / WorkBoardItem={WorkBoardItem}");

                                return;
                            }

                            if (object.ReferenceEquals(originWorkItem, WorkBoardItem))
                            {
                                Overlay.ToastAsync($"workItem == WorkBoardItem");
                            }

                            firstItem.WorkBoardItemEdit = WorkBoardItemDtoViewModel.From(originWorkItem);
                            firstItem.WorkBoardItemEdit.EditMode = EditModeType.DELETE;   // 삭제

                            // The server call receives the loaded item itself, not the edit object
                            // just built. The list always holds exactly that one item.
                            List<WorkBoardItemDtoViewModel> workboardItemList = [];
                            workboardItemList.Add(originWorkItem);

                            string errorLog = null;
                            // errorLog is written inside the progress action and read after the
                            // await. A failed register call therefore stops the method before the
                            // edit reset and the reload message.
                            await RunActionInProgressAsync(async (progress) =>
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

                                progress?.Report(Res.common_Begin ?? "");

                                progress?.Report($"업무 요청 삭제");
                                // Calls the register with SetType.DELETE and detail type 요청_삭제.
                                // The reply delete calls the same method with 처리_삭제 instead.
                                var dqr = await MainVM.DataQueryMaintenanceManagementWorkBoardRegister(workboardItemList, EldaVio.SetType.DELETE, BoardDmlDetailType.요청_삭제);
                                if (!dqr.QueryResult.IsSuccess) errorLog = dqr.ErrorLog;

                                progress?.Report(Res.common_End ?? "");
                            }, Res.common_OnQuery);

                            // On failure the error is logged and shown in an alert. The edit info
                            // is not reset and no reload message is sent.
                            if (!string.IsNullOrWhiteSpace(errorLog))
                            {
                                LogUtil.AddLog(errorLog, logType: LogType.ERROR, caller: $"OnDeleteASRequest");
                                DialogManager.Alert(self: Overlay, message: errorLog);

                                return;
                            }

                            // AS 수정 정보 초기화
                            ResetSuyonggaAsEditInfo(TargetSuyonggaInfoList);

                            // The refresh list names the detail view, so this class's own
                            // InitMessaging handler matches it and calls ReLoadAsync. Distinct
                            // followed by ToList gives the message a separate list, so later
                            // changes to refreshMenuList cannot reach the receivers.
                            List<MenuType> refreshMenuList = new()
                            {
                                MenuType.업무관리게시판_상세보기,
                            };

                            // 객체 복사
                            var cloneData = refreshMenuList.Distinct();
                            // 리스트
                            var cloneDataList = cloneData.ToList();

                            // The second argument is the detail-view MenuType. Handlers in this
                            // class decide only from TargetList.
                            DataReloadRequestMessageWithTarget<MenuType> toMessage = new(cloneDataList, MenuType.업무관리게시판_상세보기);
                            MessagingService.SendMessage(toMessage);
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
                // As in the other handlers, an exception is logged and the dialog stays as it was.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR, caller: $"OnDeleteASRequest");
            }
        }

        //
        // AS 처리 명령.
        //

        /// <summary>
        /// AS 처리 수정
        /// 조건 판단.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanModifyASReply(object obj)
        {
            // Always returns true, so the reply edit button is always enabled.
            return true;
        }
        /// <summary>
        /// AS 처리 수정
        /// 처리.
        /// </summary>
        /// <param name="obj"></param>
        private async void OnModifyASReply(object obj)
        {
            try
            {
                if (!CanModifyASReply(obj)) return;

                LogUtil.AddLog($"AS처리 수정: obj={obj}");

                if (!TargetSuyonggaInfoList.IsNullOrEmpty())
                {
                    var firstItem = TargetSuyonggaInfoList.FirstOrDefault();
                    if (firstItem is not null)
                    {
                        var originWorkItem = firstItem.WorkBoardItemLoadaram;

                        // The preparation is the same as in OnModifyASRequest: clear the edit
                        // object, null-check, then rebuild it from the loaded item and flag it
                        // MODIFY.
                        firstItem.WorkBoardItemEdit = null;

                        if (originWorkItem is null || WorkBoardItem is null)
                        {
                            Overlay.ToastAsync($"원본 AS 객체가 없습니다! -> 불가: workItem={originWorkItem} / WorkBoardItem={WorkBoardItem}");

                            return;
                        }

                        if (object.ReferenceEquals(originWorkItem, WorkBoardItem))
                        {
                            Overlay.ToastAsync($"workItem == WorkBoardItem");
                        }

                        firstItem.WorkBoardItemEdit = WorkBoardItemDtoViewModel.From(originWorkItem);
                        // Unlike the request edit, the menu below receives the single first row
                        // rather than the whole list.
                        firstItem.WorkBoardItemEdit.EditMode = EditModeType.MODIFY;

                        // The reply registration screen takes the target row itself.
                        await IOverlayExtension.RequestMenu(Overlay, MenuType.업무관리게시판_처리등록, null, false, null, MenuType.NONE, firstItem, caller: $"OnModifyASReply");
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
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR, caller: $"OnModifyASReply");
            }
        }

        /// <summary>
        /// AS 처리 삭제
        /// 조건 판단.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanDeleteASReply(object obj)
        {
            // Always returns true, so the reply delete button is always enabled.
            return true;
        }
        /// <summary>
        /// AS 처리 삭제
        /// 처리.
        /// </summary>
        /// <param name="obj"></param>
        private async void OnDeleteASReply(object obj)
        {
            try
            {
                if (!CanDeleteASReply(obj)) return;

                LogUtil.AddLog($"AS처리 삭제: obj={obj}");

                if (!TargetSuyonggaInfoList.IsNullOrEmpty())
                {
                    var firstItem = TargetSuyonggaInfoList.FirstOrDefault();
                    if (firstItem is not null)
                    {
                        // Confirmation comes first here too. Only an explicit YES continues.
                        var messageBoxResult = DialogManager.Confirm(self: Overlay, message: Res.common_DeleteAsk);
                        Console.WriteLine($"확인메시지 결과={messageBoxResult}");
                        if (messageBoxResult.HasValue && messageBoxResult.Value == DialogReturnType.YES)
                        {
                            var originWorkItem = firstItem.WorkBoardItemLoadaram;

                            firstItem.AfterServiceItemEdit = null;

                            if (originWorkItem is null || WorkBoardItem is null)
                            {
                                Overlay.ToastAsync($"원본 업무 객체가 없습니다! -> 불가: workItem={originWorkItem} / WorkBoardItem={WorkBoardItem}");

                                return;
                            }

                            if (object.ReferenceEquals(originWorkItem, WorkBoardItem))
                            {
                                Overlay.ToastAsync($"workItem == WorkBoardItem");
                            }

                            // The edit object is rebuilt and flagged DELETE. The server call below
                            // is still given the loaded item.
                            firstItem.WorkBoardItemEdit = WorkBoardItemDtoViewModel.From(originWorkItem);
                            firstItem.WorkBoardItemEdit.EditMode = EditModeType.DELETE;   // 삭제

                            List<WorkBoardItemDtoViewModel> workboardItemList = [];
                            workboardItemList.Add(originWorkItem);

                            string errorLog = null;
                            await RunActionInProgressAsync(async (progress) =>
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

                                progress?.Report(Res.common_Begin ?? "");

                                progress?.Report($"업무 처리 삭제");
                                // Uses the same register method as the request delete, with detail
                                // type 처리_삭제 and the one loaded item.
                                var dqr = await MainVM.DataQueryMaintenanceManagementWorkBoardRegister(workboardItemList, EldaVio.SetType.DELETE, BoardDmlDetailType.처리_삭제);
                                if (!dqr.QueryResult.IsSuccess) errorLog = dqr.ErrorLog;

                                progress?.Report(Res.common_End ?? "");
                            }, Res.common_OnQuery);

                            // A failed delete shows its error and returns before the reset and the
                            // message.
                            if (!string.IsNullOrWhiteSpace(errorLog))
                            {
                                LogUtil.AddLog(errorLog, logType: LogType.ERROR, caller: $"OnDeleteASReply");
                                DialogManager.Alert(self: Overlay, message: errorLog);

                                return;
                            }

                            // AS 수정 정보 초기화
                            ResetSuyonggaAsEditInfo(TargetSuyonggaInfoList);

                            // This list names only 업무관리게시판_처리등록. The InitMessaging handler in this
                            // class looks for 업무관리게시판_상세보기 in TargetList, so it does not reload on
                            // this message; only receivers that look for 처리등록 react.
                            List<MenuType> refreshMenuList = new()
                            {
                                MenuType.업무관리게시판_처리등록,
                            };

                            // 객체 복사
                            var cloneData = refreshMenuList.Distinct();
                            // 리스트
                            var cloneDataList = cloneData.ToList();

                            DataReloadRequestMessageWithTarget<MenuType> toMessage = new(cloneDataList, MenuType.업무관리게시판_상세보기);
                            MessagingService.SendMessage(toMessage);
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
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR, caller: $"OnDeleteASReply");
            }
        }

        //
        // 첨부파일 명령.
        //

        /// <summary>
        /// AS 요청 첨부파일 보기
        /// 조건 판단.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanShowAttatchedFilesByRequest(object obj)
        {
            // Always returns true, so the request attachment command is always enabled.
            return true;
        }
        /// <summary>
        /// AS 요청 첨부파일 보기
        /// 처리.
        /// </summary>
        /// <param name="obj"></param>
        private async void OnShowAttatchedFilesByRequest(object obj)
        {
            try
            {
                if (!CanShowAttatchedFilesByRequest(obj)) return;

                LogUtil.AddLog($"요청 첨부파일 보기: obj={obj}");

                string errorLog = null;

                // Three guards run in order: a loaded WorkBoardItem, the request section, and a
                // non-empty attachment list on that section. Each failure toasts and returns
                // before any query or viewer setup.
                if (WorkBoardItem is null)
                {
                    Overlay.ToastAsync("요청 객체가 없습니다!");

                    return;
                }

                if (RequestTitleSectionVM is null)
                {
                    Overlay.ToastAsync("요청 객체가 없습니다! -> 불가");

                    return;
                }

                if (RequestTitleSectionVM.ContentsSectionAttatchedList.IsNullOrEmpty())
                {
                    Overlay.ToastAsync("요청 첨부 파일이 없습니다!");

                    return;
                }

                // asItem0 comes from WorkBoardItemDtoViewModel.From(WorkBoardItem). Its ReqKey is
                // the key for the attachment query, and its request photo lists seed the viewer.
                var asItem0 = WorkBoardItemDtoViewModel.From(WorkBoardItem);
                var asReqReplyKey = asItem0.ReqKey;

                // Holds the file chosen in the request section. It is passed to IMAGE_VIEW as the
                // starting item and, after a successful query, is found again by FileKey.
                var selectedItem = RequestTitleSectionVM.ContentsSectionAttatchedSelected;

                // Comes out false when MainVM is null. It is passed to the viewer together with
                // the other constructor arguments.
                bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;    // 이미지 축소 비활성화 여부
                // Builds a new viewer for each call, set up for download only: file delete is off,
                // download and the check boxes are on, and the OK and cancel buttons are labelled
                // download and exit.
                AttatchedFilesVM = new(false, false, false, true, 5, null, null, true, null, false, isFileSizeShrinkDisabled, this)
                {
                    TitleText = $"이미지보기",
                    Title = $"",

                    MainItemTitle = $"사진설명",

                    IsConstraintGuideEnabled = false,

                    IsFileDeleteEnabled = false,
                    IsFileDownloadEnabled = true,

                    IsFileCheckAllEnabled = true,
                    IsFileCheckEnabled = true,

                    OkContents = Res.common_Download,
                    CancelContents = Res.common_Exit,
                };

                // The new list is cleared before seeding, so only the copies added below are in
                // it.
                AttatchedFilesVM.FileRawDataList.Clear();

                // Seeds the list with a DeepCopy of each original request photo, or of each
                // preview when there are no originals. For example, 0 originals and 2 previews
                // give 2 copied previews. This seed is what the viewer shows if the query below
                // fails.
                if (!asItem0.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
                {
                    List<FileInfoViewModel> cloneDataList = [];
                    foreach (var data in asItem0.AttatchedPhotoFileInfoByRequestList)
                    {
                        cloneDataList.Add(data.DeepCopy());
                    }

                    AttatchedFilesVM.FileRawDataList.AddRange(cloneDataList);
                }
                else    // 원본 이미지가 없을 경우 섬네일 정보로 대체
                {
                    LogUtil.AddLog($"요청: 원본 이미지 없음 -> 섬네일 대체");

                    if (!asItem0.AttatchedPhotoFileInfoPreviewByRequestList.IsNullOrEmpty())
                    {
                        List<FileInfoViewModel> cloneFilesList = [];
                        foreach (var data in asItem0.AttatchedPhotoFileInfoPreviewByRequestList)
                        {
                            cloneFilesList.Add(data.DeepCopy());
                        }

                        AttatchedFilesVM.FileRawDataList.AddRange(cloneFilesList);
                    }
                    else
                    {
                        LogUtil.AddLog($"요청: 섬네일 이미지 없음");
                    }
                }

                // Runs the attachment query under the progress display, with common_OnQuery as its
                // text.
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report(Res.common_Begin ?? "");

                    #region 동작영역
                    // Passing ReqKey fetches the request's files. The reply viewer passes ReplyKey
                    // to the same method.
                    var queryResult2 = await MainVM.DataQueryMaintenanceManagementAfterServiceDetailByAttatchedFiles(asReqReplyKey);
                    if (queryResult2.QueryResult.IsSuccess)
                    {
                        var queryResultDataList = queryResult2.ResultData.DataList;

                        int readCount = queryResultDataList.Count();
                        int totalCount = queryResult2.ResultData.TotalCount;
                        LogUtil.AddLog($"totalCount={totalCount} / fileCount={readCount}");

                        // On success the seeded copies are dropped and the list holds exactly the
                        // returned files. MaxFileItemsCapacity is set to the number returned, so 4
                        // files give a capacity of 4. With 0 files the list stays empty and the
                        // check after the progress turns that into a toast.
                        AttatchedFilesVM.FileRawDataList.Clear();
                        AttatchedFilesVM.MaxFileItemsCapacity = readCount;

                        if (!queryResultDataList.IsNullOrEmpty())
                        {
                            AttatchedFilesVM.FileRawDataList.AddRange(queryResultDataList);
                        }

                        // The list now holds the objects returned by the query, not the earlier
                        // copies, so the selection is found again by FileKey. The result is null
                        // when no returned file has that key, or when nothing was selected.
                        selectedItem = selectedItem == null ? null : AttatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedItem.FileKey);
                    }
                    else
                    {
                        // On failure the seeded list is kept. When the server's ErrorLog is blank,
                        // the message becomes a line break followed by one line with the result
                        // code and its display error code and one line with the reason.
                        errorLog = queryResult2.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}" + "\r\n" + $"- {queryResult2.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult2.QueryResult.ResultErrorCodeDisplay})" + "\r\n" + $"- {queryResult2.QueryResult.Reason}";
                        }
                        else
                        {
                            errorLog = errorLog + $"\r\n" + $"---------------" + $"\r\n" + $"{errorLog}" + "\r\n" + $"- {queryResult2.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult2.QueryResult.ResultErrorCodeDisplay})" + "\r\n" + $"- {queryResult2.QueryResult.Reason}";
                        }
                    }
                    #endregion 동작영역

                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery);

                // An error is shown but does not end the method. If the seed list held files, the
                // viewer still opens with them after the alert.
                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    IsBusy = false;

                    LogUtil.AddLog(errorLog, logType: LogType.ERROR, caller: $"OnShowAttatchedFilesByRequest");
                    DialogManager.Alert(self: Overlay, message: errorLog);
                }

                // The list is empty here when both seed lists were empty and the query failed, or
                // when the query returned no files.
                if (AttatchedFilesVM.FileRawDataList.IsNullOrEmpty())
                {
                    Overlay.ToastAsync($"파일 목록이 없습니다!");

                    return;
                }

                // Opens the viewer non-modally, with AttatchedFilesVM as its view model and
                // selectedItem as its parameter; selectedItem may be null.
                await IOverlayExtension.RequestMenu(Overlay, MenuType.IMAGE_VIEW, AttatchedFilesVM, false, null, MenuType.NONE, selectedItem, caller: $"OnShowAttatchedFilesByRequest");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR, caller: $"OnShowAttatchedFilesByRequest");
            }
        }

        /// <summary>
        /// AS 처리 첨부파일 보기
        /// 조건 판단.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanShowAttatchedFilesByReply(object obj)
        {
            // Always returns true, so the reply attachment command is always enabled.
            return true;
        }
        /// <summary>
        /// AS 처리 첨부파일 보기
        /// 처리.
        /// </summary>
        /// <param name="obj"></param>
        private async void OnShowAttatchedFilesByReply(object obj)
        {
            try
            {
                if (!CanShowAttatchedFilesByReply(obj)) return;

                LogUtil.AddLog($"처리 첨부파일 보기: obj={obj}");

                string errorLog = null;

                // The flow matches OnShowAttatchedFilesByRequest, but uses the reply section, the
                // reply photo lists and ReplyKey.
                if (WorkBoardItem is null)
                {
                    Overlay.ToastAsync("요청 객체가 없습니다!");

                    return;
                }

                if (RequestTitleSectionByReplyVM is null)
                {
                    Overlay.ToastAsync("처리 객체가 없습니다! -> 불가");

                    return;
                }

                if (RequestTitleSectionByReplyVM.ContentsSectionAttatchedList.IsNullOrEmpty())
                {
                    Overlay.ToastAsync("요청 첨부 파일이 없습니다!");

                    return;
                }

                var asItem0 = WorkBoardItemDtoViewModel.From(WorkBoardItem);
                // ReplyKey picks the reply's attachment set in the same query method the request
                // viewer uses.
                var asReqReplyKey = asItem0.ReplyKey;

                // Holds the selection from the reply section's attachment list, matched again by
                // FileKey once the query succeeds.
                var selectedItem = RequestTitleSectionByReplyVM.ContentsSectionAttatchedSelected;

                bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;    // 이미지 축소 비활성화 여부
                AttatchedFilesVM = new(false, false, false, true, 5, null, null, true, null, false, isFileSizeShrinkDisabled, this)
                {
                    TitleText = $"이미지보기",
                    Title = $"",

                    MainItemTitle = $"사진설명",

                    IsConstraintGuideEnabled = false,

                    IsFileDeleteEnabled = false,
                    IsFileDownloadEnabled = true,

                    IsFileCheckAllEnabled = true,
                    IsFileCheckEnabled = true,

                    OkContents = Res.common_Download,
                    CancelContents = Res.common_Exit,
                };

                AttatchedFilesVM.FileRawDataList.Clear();

                // Seeds the viewer with copies of the original reply photos, or of the reply
                // previews when there are no originals.
                if (!asItem0.AttatchedPhotoFileInfoByReplyList.IsNullOrEmpty())
                {
                    List<FileInfoViewModel> cloneDataList = [];
                    foreach (var data in asItem0.AttatchedPhotoFileInfoByReplyList)
                    {
                        cloneDataList.Add(data.DeepCopy());
                    }

                    AttatchedFilesVM.FileRawDataList.AddRange(cloneDataList);
                }
                else    // 원본 이미지가 없을 경우 섬네일 정보로 대체
                {
                    LogUtil.AddLog($"처리: 원본 이미지 없음 -> 섬네일 대체");

                    if (!asItem0.AttatchedPhotoFileInfoPreviewByReplyList.IsNullOrEmpty())
                    {
                        List<FileInfoViewModel> cloneFilesList = [];
                        foreach (var data in asItem0.AttatchedPhotoFileInfoPreviewByReplyList)
                        {
                            cloneFilesList.Add(data.DeepCopy());
                        }

                        AttatchedFilesVM.FileRawDataList.AddRange(cloneFilesList);
                    }
                    else
                    {
                        LogUtil.AddLog($"처리: 섬네일 이미지 없음");
                    }
                }

                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report(Res.common_Begin ?? "");

                    #region 동작영역
                    // Runs the same query as the request viewer, keyed by ReplyKey.
                    var queryResult2 = await MainVM.DataQueryMaintenanceManagementAfterServiceDetailByAttatchedFiles(asReqReplyKey);
                    if (queryResult2.QueryResult.IsSuccess)
                    {
                        var queryResultDataList = queryResult2.ResultData.DataList;

                        int readCount = queryResultDataList.Count();
                        int totalCount = queryResult2.ResultData.TotalCount;
                        LogUtil.AddLog($"totalCount={totalCount} / fileCount={readCount}");

                        // On success the list is replaced by the returned files, and the capacity
                        // equals their count.
                        AttatchedFilesVM.FileRawDataList.Clear();
                        AttatchedFilesVM.MaxFileItemsCapacity = readCount;

                        if (!queryResultDataList.IsNullOrEmpty())
                        {
                            AttatchedFilesVM.FileRawDataList.AddRange(queryResultDataList);
                        }

                        // The selection is found again by FileKey among the objects the query
                        // returned. The result is null when no file matches or nothing was
                        // selected.
                        selectedItem = selectedItem == null ? null : AttatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedItem.FileKey);
                    }
                    else
                    {
                        errorLog = queryResult2.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}" + "\r\n" + $"- {queryResult2.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult2.QueryResult.ResultErrorCodeDisplay})" + "\r\n" + $"- {queryResult2.QueryResult.Reason}";
                        }
                        else
                        {
                            errorLog = errorLog + $"\r\n" + $"---------------" + $"\r\n" + $"{errorLog}" + "\r\n" + $"- {queryResult2.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult2.QueryResult.ResultErrorCodeDisplay})" + "\r\n" + $"- {queryResult2.QueryResult.Reason}";
                        }
                    }
                    #endregion 동작영역

                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery);

                // The error is shown, and the viewer may still open with the seeded copies.
                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    IsBusy = false;

                    LogUtil.AddLog(errorLog, logType: LogType.ERROR, caller: $"OnShowAttatchedFilesByReply");
                    DialogManager.Alert(self: Overlay, message: errorLog);
                }

                // An empty list here means no files came from either the seed or the query.
                if (AttatchedFilesVM.FileRawDataList.IsNullOrEmpty())
                {
                    Overlay.ToastAsync($"파일 목록이 없습니다!");

                    return;
                }

                await IOverlayExtension.RequestMenu(Overlay, MenuType.IMAGE_VIEW, AttatchedFilesVM, false, null, MenuType.NONE, selectedItem, caller: $"OnShowAttatchedFilesByReply");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR, caller: $"OnShowAttatchedFilesByReply");
            }
        }

        /// <summary>
        /// (수요가) AS 처리
        /// 확인 명령.
        /// </summary>
        /// <param name="obj"></param>
        public override async void Ok(object obj)
        {
            // Confirms the dialog by opening reply registration for the first target, but only
            // while the work is not done.
            try
            {
                LogUtil.AddLog($" {OkContents}");

                // IsBusy is raised for the whole method. The finally block always lowers it and
                // clears LogStr, including on the early returns.
                IsBusy = true;
                LogStr = null;

                if (!TargetSuyonggaInfoList.IsNullOrEmpty())
                {
                    var firstItem = TargetSuyonggaInfoList.FirstOrDefault();
                    if (firstItem is not null)
                    {
                        var originWorkItem = firstItem.WorkBoardItemLoadaram;

                        // The guards match the edit handlers: clear the edit object, then require
                        // both the loaded item and WorkBoardItem.
                        firstItem.WorkBoardItemEdit = null;

                        if (originWorkItem is null || WorkBoardItem is null)
                        {
                            Overlay.ToastAsync($"원본 업무 객체가 없습니다! -> 불가: workItem={originWorkItem} / WorkBoardItem={WorkBoardItem}");

                            return;
                        }

                        if (object.ReferenceEquals(originWorkItem, WorkBoardItem))
                        {
                            Overlay.ToastAsync($"workItem == WorkBoardItem");
                        }

                        #region 진행상황 (IsDone)
                        // Done state is read from WorkBoardItem, not from the row's loaded item.
                        // Reply registration opens only while IsDone is false; a finished request
                        // only shows a toast.
                        var isWorkDone = WorkBoardItem.IsDone;
                        #endregion 진행상황 (IsDone)

                        #region 업무구분
                        var wbi0 = WorkBoardItem.WorkItemType;
                        #endregion 업무구분

                        if (!isWorkDone)
                        {
                            // The edit object is flagged MODIFY, so the registration screen works
                            // on an existing item.
                            firstItem.WorkBoardItemEdit = WorkBoardItemDtoViewModel.From(originWorkItem);
                            firstItem.WorkBoardItemEdit.EditMode = EditModeType.MODIFY;

                            // The menu is requested on MainVM rather than on this dialog's
                            // Overlay, with the whole target list as its parameter. base.Ok runs
                            // after the await and is skipped on every other path, including the
                            // done case.
                            await IOverlayExtension.RequestMenu(MainVM, MenuType.업무관리게시판_처리등록, null, false, null, MenuType.NONE, TargetSuyonggaInfoList, caller: $"Ok");

                            base.Ok(obj);
                        }
                        else
                        {
                            Overlay.ToastAsync($"업무 요청이 완료되었습니다. 처리등록이 불가합니다. -> 진입불가");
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
                // The catch block sets the same values the finally block sets again right after.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR, caller: $"Ok");

                LogStr = $"";

                IsBusy = false;
            }
            finally
            {
                LogStr = $"";

                IsBusy = false;
            }
        }



        /// <summary>
        /// 데이터 초기화.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// (수요가) AS 처리
        /// 첫 로드시 처리.
        /// </summary>
        /// <param name="loadParam"></param>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                // The base load runs first. IsBusy is then held until finally clears it.
                await base.LoadAsync(loadParam, caller);

                IsBusy = true;

                CancellationTokenSource cancellationToken = new();

                // Only a SuyonggaTotalInfoDtoViewModel is accepted. Any other value, null
                // included, leaves TargetSuyonggaInfo and the list unchanged and stores a
                // type-mismatch message.
                if (loadParam is SuyonggaTotalInfoDtoViewModel param1)
                {
                    TargetSuyonggaInfo = param1;

                    // The target list always has exactly one element when it is built here.
                    TargetSuyonggaInfoList = new List<SuyonggaTotalInfoDtoViewModel>() { TargetSuyonggaInfo };

                    // The detail query runs only when WorkBoardItemLoadaram (the board row's work item) is set.
                    // Otherwise the message is stored and shown as an alert below.
                    if (TargetSuyonggaInfo.WorkBoardItemLoadaram is not null)
                    {
                        // 수용가: 수용가 객체 <- 수용가 번호 / AS: AS 객체 <- AS 번호
                        await QueryAsync(param1);
                    }
                    else
                    {
                        // Without a loaded work item no query runs. The message is kept for the
                        // alert further down.
                        LogStr = $"업무 요청 객체가 없습니다!";
                    }
                }
                else
                {
                    IsMultiTarget = false;

                    LogStr = $"loadParam type mismatch: {loadParam}";
                }

                // This runs on every path, even after a wrong parameter. With a null or empty list
                // it only sets the date and user line.
                UpdateRequestTitleSection(TargetSuyonggaInfoList);

                // QueryAsync's finally block sets LogStr to an empty string, so this alert never
                // fires after a query ran. It reports only the two messages set in this method.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, logType: LogType.ERROR, caller: $"LoadAsync");
                    DialogManager.Alert(self: Overlay, message: LogStr);
                }

                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR, caller: $"LoadAsync");

                IsBusy = false;
            }
            finally
            {
                // Whatever path ran, LogStr ends as null and IsBusy as false.
                LogStr = $"";

                IsBusy = false;

                // 로그 문자열 초기화
                LogStr = null;
            }
        }

        /// <summary> 전달된 Load param들을 기준으로 데이터 갱신 </summary>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName]string caller = "")
        {
            // Passes the stored LoadParam property, not the loadParam argument, to the base
            // reload.
            await base.ReLoadAsync(loadParam: LoadParam, caller);
        }

        /// <summary>
        /// 메시징 초기화.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller: caller);

            // The shared MessagingManager instance is used both for the registration below and for
            // the unregister in Dispose.
            MessagingService = MessagingManager.Instance;

            //
            // 데이터 Reload 요청(with Target) 메시지 처리기
            //

            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                // Logs the recipient, sender and instance ID for every message received. Only
                // messages whose TargetList contains the detail view, such as the one
                // OnDeleteASRequest sends, lead to a reload.
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                if(message is not null)
                {
                    if(message.TargetList.Contains(MenuType.업무관리게시판_상세보기))
                    {
                        await ReLoadAsync(null, $"InitMessaging");
                    }
                }
            });
        }

        /// <summary>
        /// 메모리 수동 소거.
        /// </summary>
        public override void Destroyed()
        {
            #region 자원 해제
            // Dispose runs before base.Destroyed, so the section view models and the message
            // registration are released first.
            Dispose();
            #endregion 자원 해제

            base.Destroyed();
        }


        /// <summary>
        /// 메모리 수동 소거.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Owned view models are disposed and nulled only when disposing is true and
            // disposedValue is still false. The base call at the end runs in every case.
            if (!disposedValue)
            {
                if (disposing)
                {
                    #region 관리되는 리소스 삭제
                    // The target row and list are only dropped. WorkBoardItem, both sections, the
                    // viewer and the selected file are disposed before they are cleared.
                    TargetSuyonggaInfo = null;
                    TargetSuyonggaInfoList = null;

                    WorkBoardItem?.Dispose(); WorkBoardItem = null;

                    RequestTitleSectionVM?.Dispose(); RequestTitleSectionVM = null;
                    RequestTitleSectionByReplyVM?.Dispose(); RequestTitleSectionByReplyVM = null;

                    if (AttatchedFilesVM is not null)
                    {
                        AttatchedFilesVM.Dispose(); AttatchedFilesVM = null;
                    }
                    SelectedAttatchedDataItem?.Dispose(); SelectedAttatchedDataItem = null;

                    // 메시지 해제.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    #endregion 관리되는 리소스 삭제
                }
            }

            // 부모로 넘김.
            base.Dispose(disposing);
        }

        /// <summary> AS 상세정보 조회 </summary>
        public async Task QueryAsync(SuyonggaTotalInfoDtoViewModel queryParam)
        {
            try
            {
                // LogStr is cleared so that only a message from this call can trigger the alert
                // below.
                LogStr = null;

                // LogStr takes the first failing check among a null parameter, a missing
                // SuyonggaInfo and a missing WorkBoardItemLoadaram. The progress action runs only
                // when all three pass.
                if (queryParam is null)
                {
                    LogStr = $"조회 파라미터가 없습니다!";
                }
                else if (queryParam.SuyonggaInfo is null)
                {
                    LogStr = Res.common_NoSelectedSuyongga ?? "";
                }
                else if (queryParam.WorkBoardItemLoadaram is null)
                {
                    LogStr = $"업무 요청 객체가 없습니다!";
                }
                else
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        #region 동작영역
                        // The board row's work item is shown directly, since this method runs no
                        // server query for it. WorkBoardItem is built from that item with From.
                        var currWorkItem = queryParam.WorkBoardItemLoadaram;
                        // No work-board detail query exists, so the sections show the board row's work item, as the AS
                        // detail shows the item its query returns.
                        WorkBoardItem = WorkBoardItemDtoViewModel.From(currWorkItem);
                        RequestTitleSectionVM.Contents = currWorkItem.ReqContentAsAggregated;
                        // Original request photos are used when there are any, otherwise the
                        // previews. For example, 0 originals and 3 previews give the section the 3
                        // previews.
                        RequestTitleSectionVM.ContentsSectionAttatchedList = currWorkItem.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty() ? currWorkItem.AttatchedPhotoFileInfoPreviewByRequestList : currWorkItem.AttatchedPhotoFileInfoByRequestList;
                        // The reply section's subtitle shows the NAME display attribute of the
                        // item's WorkStatus.
                        RequestTitleSectionByReplyVM.SubContents = currWorkItem.WorkStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                        RequestTitleSectionByReplyVM.Contents = currWorkItem.ReplyContentAsAggregated;
                        // The reply attachment list follows the same choice: originals when
                        // present, otherwise previews.
                        RequestTitleSectionByReplyVM.ContentsSectionAttatchedList = currWorkItem.AttatchedPhotoFileInfoByReplyList.IsNullOrEmpty() ? currWorkItem.AttatchedPhotoFileInfoPreviewByReplyList : currWorkItem.AttatchedPhotoFileInfoByReplyList;
                        #endregion 동작영역

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);
                }

                // Alerts only for the parameter checks. Exceptions are logged by the catch block
                // without an alert.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;

                    LogUtil.AddLog(LogStr, logType: LogType.ERROR, caller: $"QueryAsync");
                    DialogManager.Alert(self: Overlay, message: LogStr);
                }

                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR, caller: $"QueryAsync");

                IsBusy = false;
            }
            finally
            {
                // Runs on every exit, so LogStr is always an empty string afterwards.
                LogStr = $"";

                IsBusy = false;
            }
        }

        /// <summary>
        /// 요청 제목 섹션 갱신.
        /// </summary>
        private void UpdateRequestTitleSection(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList = null)
        {
            // The register date is the time of this call, not a date stored on the item.
            RequestTitleSectionVM.RegisterDate = DateTime.Now;

            UserItemInfo userInfo0 = MainVM.AppConfig.UserInfo;
            // Rebuilt from AppConfig.UserInfo on every call: organization, sub-organization, user
            // name with user ID, and department phone.
            RequestTitleSectionVM.User = $"{userInfo0.Organization} / {userInfo0.OrganizationSub} / {userInfo0.UserName} ({userInfo0.UserID}) / ({userInfo0.DepartmentPhoneNumber})";

            // 수용가 선택 없을 경우 취소.
            if (suyonggaInfoList.IsNullOrEmpty())
            {
                // With no targets the method returns here and the target fields keep their earlier
                // values.
                IsMultiTarget = false;

                return;
            }

            // Count() enumerates the sequence. A single target fills the fixed target fields, and
            // two or more switch the section to list form.
            if (suyonggaInfoList.Count() == 1)
            {
                IsMultiTarget = false;

                var item = suyonggaInfoList.First();

                RequestTitleSectionVM.IsTargetSectionItemListExists = false;

                // The null-conditional reads leave a field null when the item or its SuyonggaInfo
                // is null.
                RequestTitleSectionVM.TargetSectionItem1 = item?.SuyonggaInfo?.SuyName;
                RequestTitleSectionVM.TargetSectionItem2 = item?.SuyonggaInfo?.SuyonggaNumber;
                RequestTitleSectionVM.TargetSectionItem3 = item?.SuyonggaInfo?.SuyAddr1;

                // 원격업체 정보
                var remoteCompanyInfo = item?.RemoteUnitAsCompanyInfo;
                // 계량기업체 정보
                var meterCompanyInfo = item?.MeterUnitAsCompanyInfo;

                string companyName = null;
                string managerContact = null;

                #region 원격계량검증 업체명
                // The contact string always contains parentheses, so it is non-blank exactly when
                // the company info exists, and the " / contact" suffix is added exactly then. For
                // example, CompanyName X and ManagerName M give "X / M (department phone)"; with
                // no info the field is null.
                if (remoteCompanyInfo is not null)
                {
                    companyName = remoteCompanyInfo.CompanyName;
                    managerContact = $"{remoteCompanyInfo.ManagerName} ({remoteCompanyInfo.ManagerDepartment} {remoteCompanyInfo.ManagerPhoneNumber})";
                }

                RequestTitleSectionVM.TargetSectionItem5 = companyName;
                if (!string.IsNullOrWhiteSpace(managerContact))
                {
                    RequestTitleSectionVM.TargetSectionItem5 = RequestTitleSectionVM.TargetSectionItem5 + " / " + managerContact;
                }

                // Both values are reset so the meter company's fields start empty rather than
                // carrying the remote company's.
                companyName = null;
                managerContact = null;

                if (meterCompanyInfo is not null)
                {
                    companyName = meterCompanyInfo.CompanyName;
                    managerContact = $"{meterCompanyInfo.ManagerName} ({meterCompanyInfo.ManagerDepartment} {meterCompanyInfo.ManagerPhoneNumber})";
                }

                // Item 6 follows the same rule with the meter company's info.
                RequestTitleSectionVM.TargetSectionItem6 = companyName;
                if (!string.IsNullOrWhiteSpace(managerContact))
                {
                    RequestTitleSectionVM.TargetSectionItem6 = RequestTitleSectionVM.TargetSectionItem6 + " / " + managerContact;
                }
                #endregion 원격계량검증 업체명
            }
            else
            {
                // For two or more targets the section shows the item list and enables its target
                // action.
                IsMultiTarget = true;

                RequestTitleSectionVM.IsTargetSectionItemListExists = true;
                RequestTitleSectionVM.IsTargetSectionActionEnabled = true;

                var suyonggaInfoList0 = suyonggaInfoList.Select(i => i.SuyonggaInfo);

                // Each entry is formatted as SuyonggaNumber(SuyName). The sequence is lazy, so it
                // is evaluated each time it is read, starting with AggregatedPrint on the next
                // line.
                RequestTitleSectionVM.TargetSectionItemList = suyonggaInfoList.Select(i => i.SuyonggaInfo.SuyonggaNumber + "(" + i.SuyonggaInfo.SuyName + ")");
                // Item 1 gets AggregatedPrint of that list, called with "," and 3 among its
                // arguments.
                RequestTitleSectionVM.TargetSectionItem1 = RequestTitleSectionVM.TargetSectionItemList.AggregatedPrint(false, ",", 3, "항목");
            }
        }

        /// <summary>
        /// AS 수정 정보 초기화
        /// </summary>
        /// <param name="suyonggaTotalInfoList"></param>
        private void ResetSuyonggaAsEditInfo(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList)
        {
            // A null list and null entries are skipped. Each remaining entry's
            // AfterServiceItemEdit is set to null.
            if (!suyonggaTotalInfoList.IsNullOrEmpty())
            {
                foreach (var item in suyonggaTotalInfoList)
                {
                    if (item is not null)
                    {
                        item.AfterServiceItemEdit = null;
                    }
                }
            }
        }

        protected override void OnCloseRequested()
        {
            // The edit info of every target is reset before the base close handling runs.
            ResetSuyonggaAsEditInfo(TargetSuyonggaInfoList);

            base.OnCloseRequested();
        }
        #endregion 메서드...
    }
}
