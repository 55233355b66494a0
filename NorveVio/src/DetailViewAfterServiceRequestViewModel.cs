using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using LanvoRix;
using CommunityToolkit.Mvvm.Input;

namespace NorveVio
{
    public class DetailViewAfterServiceRequestViewModel : DorleZo.DialogViewModel
    {
        public DetailViewAfterServiceRequestViewModel(FensaTia.ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "AS요청게시판 - 상세보기 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            TitleText = "AS 요청 게시판 - AS상세";

            // Command properties are created lazily on first read, so referencing them here builds
            // them before the sections are bound.
            RequestTitleSectionVM = new DorleZo.RequestTitleSectionViewModel(this)
            {
                Title = "AS 접수",
                IsRegisterDateEnabled = false,
                IsUserEnabled = false,
                TitleSectionItem1Label = "요청타입",
                TitleSectionItem2Label = "요청대상",

                IsTitleSectionActionEnabled = true,
                IsTitleSectionActionItem1Enabled = true,
                IsTitleSectionActionItem2Enabled = true,
                TitleSectionActionItem1 = "수정",
                TitleSectionActionItem2 = "삭제",
                TitleSectionActionItem1Command = ModifyASRequestCommand,
                TitleSectionActionItem2Command = DeleteASRequestCommand,

                IsTargetSectionExists = true,
                IsTargetSectionItemListExists = false,

                IsContentsSectionExists = true,
                IsContentsSectionAttatchedExists = true,
                ContentsSectionTitle = "요청내용",
                ContentsSectionAttatchedTitle = "첨부사진",
                IsContentsSectionContentsListExists = false,
                ContentsListHeight = 180,
                ContentsSectionShowAttatchedFilesCommand = ShowAttatchedFilesByRequestCommand,
            };

            // TargetSuyonggaInfoList is still null at this point. LoadAsync sets the option
            // command parameter again once the list is known.
            RequestTitleSectionByReplyVM = new DorleZo.RequestTitleSectionViewModel(this)
            {
                Title = "AS 결과",
                IsRegisterDateEnabled = false,
                IsUserEnabled = false,
                TitleSectionItem1Label = "",
                TitleSectionItem2Label = "",

                IsTitleSectionActionEnabled = true,
                IsTitleSectionActionItem1Enabled = true,
                IsTitleSectionActionItem2Enabled = true,
                TitleSectionActionItem1 = "수정",
                TitleSectionActionItem2 = "삭제",
                IsTitleSectionOptionActionItem1Enabled = false,
                TitleSectionOptionActionItem1 = "단말기 설치정보 상세보기",
                TitleSectionActionItem1Command = ModifyASReplyCommand,
                TitleSectionActionItem2Command = DeleteASReplyCommand,
                TitleSectionOptionActionItem1Command = InstallInfoManagementByInstallInfoDetailCommand,
                TitleSectionOptionActionItem1CommandParam = TargetSuyonggaInfoList,

                IsTargetSectionExists = false,
                IsTargetSectionItemListExists = false,

                IsContentsSectionExists = true,
                IsContentsSectionAttatchedExists = true,
                ContentsSectionTitle = "처리내용",
                ContentsSectionSubTitle = "결과",
                SubContents = "",
                ContentsSectionSubTitle2 = "장애사유",
                SubContents2 = "",
                ContentsSectionSubTitle3 = "처리항목",
                SubContents3 = "",
                ContentsSectionAttatchedTitle = "첨부사진",
                IsContentsSectionContentsListExists = false,
                ContentsListHeight = 220,
                ContentsSectionShowAttatchedFilesCommand = ShowAttatchedFilesByReplyCommand,
            };
        }

        #region ViewModel 객체

        public ViewModelMain MainVM { get; init; }
        #endregion

        #region 전달 받은 파라미터 객체
        public LanvoRix.UserItemInfo UserInfo
        {
            get; set;
        }

        private bool _isMultiTarget;
        public bool IsMultiTarget
        {
            get { return _isMultiTarget; }
            set { SetProperty(ref _isMultiTarget, value); }
        }

        private SuyonggaTotalInfoDtoViewModel _targetSuyonggaInfo;
        public SuyonggaTotalInfoDtoViewModel TargetSuyonggaInfo
        {
            get { return _targetSuyonggaInfo; }
            set { SetProperty(ref _targetSuyonggaInfo, value); }
        }

        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _targetSuyonggaInfoList;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> TargetSuyonggaInfoList
        {
            get { return _targetSuyonggaInfoList; }
            set { SetProperty(ref _targetSuyonggaInfoList, value); }
        }

        AfterServiceItemDtoViewModel _afterServiceItem;
        public AfterServiceItemDtoViewModel AfterServiceItem
        {
            get { return _afterServiceItem; }
            set
            {
                // The dependent update runs only when the value actually changes, and it is
                // skipped during construction while the reply section does not exist yet.
                if (SetProperty(ref _afterServiceItem, value))
                {
                    // 처리 UI 업데이트
                    if (RequestTitleSectionByReplyVM != null)
                    {
                        if (_afterServiceItem == null)
                        {
                            // A null item maps to UNDEFINED, which disables the reply option
                            // action through the AsWorkDivision setter.
                            AsWorkDivision = LanvoRix.AsWorkDivision.NONE;
                        }
                        else
                        {
                            AsWorkDivision = _afterServiceItem.AsWorkDivision;
                        }
                    }
                }
            }
        }
        List<AfterServiceItemDtoViewModel> _afterServiceItemList = new List<AfterServiceItemDtoViewModel>();
        public List<AfterServiceItemDtoViewModel> AfterServiceItemList
        {
            get { return _afterServiceItemList; }
            set { SetProperty(ref _afterServiceItemList, value); }
        }
        #endregion

        #region AS공통 타이틀
        DorleZo.RequestTitleSectionViewModel _requestTitleSectionVM;
        public DorleZo.RequestTitleSectionViewModel RequestTitleSectionVM
        {
            get { return _requestTitleSectionVM; }
            set { SetProperty(ref _requestTitleSectionVM, value); }
        }
        #endregion

        #region 처리 타이틀
        DorleZo.RequestTitleSectionViewModel _requestTitleSectionByReplyVM;
        public DorleZo.RequestTitleSectionViewModel RequestTitleSectionByReplyVM
        {
            get { return _requestTitleSectionByReplyVM; }
            set { SetProperty(ref _requestTitleSectionByReplyVM, value); }
        }
        #endregion

        #region 첨부파일목록
        DorleZo.FileItemsViewModel _attatchedFilesVM;
        public DorleZo.FileItemsViewModel AttatchedFilesVM
        {
            get { return _attatchedFilesVM; }
            set { SetProperty(ref _attatchedFilesVM, value); }
        }

        FensaTia.FileInfoViewModel _selectedAttatchedDataItem;
        public FensaTia.FileInfoViewModel SelectedAttatchedDataItem
        {
            get { return _selectedAttatchedDataItem; }
            set { SetProperty(ref _selectedAttatchedDataItem, value); }
        }

        List<FensaTia.FileInfoViewModel> _attatchedFilesByReqList = new();
        public List<FensaTia.FileInfoViewModel> AttatchedFilesByReqList
        {
            get { return _attatchedFilesByReqList; }
            set { SetProperty(ref _attatchedFilesByReqList, value); }
        }

        List<FensaTia.FileInfoViewModel> _attatchedFilesByReplyList = new();
        public List<FensaTia.FileInfoViewModel> AttatchedFilesByReplyList
        {
            get { return _attatchedFilesByReplyList; }
            set { SetProperty(ref _attatchedFilesByReplyList, value); }
        }


        #endregion 첨부파일목록

        #region 추가 데이터

        /// <summary>
        /// AS상태
        /// </summary>
        private LanvoRix.AsStatus _asStatusNow;
        public LanvoRix.AsStatus AsStatusNow
        {
            get { return _asStatusNow; }
            set { SetProperty(ref _asStatusNow, value); }
        }

        /// <summary>
        /// 설치정보 존재여부
        /// </summary>
        private bool? _isDeviceInstallDataExists;
        public bool? IsDeviceInstallDataExists
        {
            get { return _isDeviceInstallDataExists; }
            set { SetProperty(ref _isDeviceInstallDataExists, value); }
        }
        #endregion

        #region AS처리 UI 업데이트

        private LanvoRix.AsWorkDivision _asWorkDivision;
        public LanvoRix.AsWorkDivision AsWorkDivision
        {
            get { return _asWorkDivision; }
            set
            {
                if (SetProperty(ref _asWorkDivision, value))
                {
                    // Each known work division sets the option label and enables it. Anything else
                    // disables the action without changing its label.
                    switch (_asWorkDivision)
                    {
                        // Every branch writes to RequestTitleSectionByReplyVM, so the
                        // AsWorkDivision setter must not run before the constructor has created
                        // it.
                        case LanvoRix.AsWorkDivision.원격단말:
                            RequestTitleSectionByReplyVM.TitleSectionOptionActionItem1 = "단말기 설치정보 상세보기";
                            RequestTitleSectionByReplyVM.IsTitleSectionOptionActionItem1Enabled = true;
                            break;
                        case LanvoRix.AsWorkDivision.계량기:
                            RequestTitleSectionByReplyVM.TitleSectionOptionActionItem1 = "계량기 작업정보 상세보기";
                            RequestTitleSectionByReplyVM.IsTitleSectionOptionActionItem1Enabled = false;
                            RequestTitleSectionByReplyVM.IsTitleSectionOptionActionItem1Enabled = true;
                            break;
                        case LanvoRix.AsWorkDivision.설비_함:
                            RequestTitleSectionByReplyVM.TitleSectionOptionActionItem1 = "계량기 설비작업 상세보기(함)";
                            RequestTitleSectionByReplyVM.IsTitleSectionOptionActionItem1Enabled = false;
                            RequestTitleSectionByReplyVM.IsTitleSectionOptionActionItem1Enabled = true;
                            break;
                        case LanvoRix.AsWorkDivision.설비_밸브:
                            RequestTitleSectionByReplyVM.TitleSectionOptionActionItem1 = "계량기 설비작업 상세보기(밸브)";
                            RequestTitleSectionByReplyVM.IsTitleSectionOptionActionItem1Enabled = false;
                            RequestTitleSectionByReplyVM.IsTitleSectionOptionActionItem1Enabled = true;
                            break;

                        default:
                            RequestTitleSectionByReplyVM.IsTitleSectionOptionActionItem1Enabled = false;
                            break;
                    }
                }
            }
        }
        #endregion

        #region 권한 관리
        bool _canRequestModify = false;
        public bool CanRequestModify
        {
            get { return _canRequestModify; }
            set { SetProperty(ref _canRequestModify, value); }
        }

        bool _canRequestDelete = false;
        public bool CanRequestDelete
        {
            get { return _canRequestDelete; }
            set { SetProperty(ref _canRequestDelete, value); }
        }

        bool _canReplyRegister = false;
        public bool CanReplyRegister
        {
            get { return _canReplyRegister; }
            set { SetProperty(ref _canReplyRegister, value); }
        }

        bool _canReplyModify = false;
        public bool CanReplyModify
        {
            get { return _canReplyModify; }
            set { SetProperty(ref _canReplyModify, value); }
        }

        bool _canReplyDelete = false;
        public bool CanReplyDelete
        {
            get { return _canReplyDelete; }
            set { SetProperty(ref _canReplyDelete, value); }
        }
        #endregion

        #region Command - 요청

        RelayCommand<object> _modifyASRequestCommand;
        public System.Windows.Input.ICommand ModifyASRequestCommand
        {
            get
            {
                return _modifyASRequestCommand ??
                    (_modifyASRequestCommand = new RelayCommand<object>((obj) => OnModifyASRequest(obj),
                    (obj) => CanModifyASRequest(obj)));
            }
        }
        private bool CanModifyASRequest(object obj)
        {
            return CanRequestModify;
        }
        private async void OnModifyASRequest(object obj)
        {
            try
            {
                if (!CanModifyASRequest(obj)) { return; }

                LanvoRix.LogUtil.AddLog($"AS요청 수정: obj={obj}", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);

                // 수용가 정보 함께 전달 필요
                if (!TargetSuyonggaInfoList.IsNullOrEmpty())
                {
                    var targetSuyongga = TargetSuyonggaInfoList.FirstOrDefault();

                    if (targetSuyongga != null)
                    {
                        // The previous edit copy is cleared before a new one is made, so an early
                        // return leaves no stale edit object on the shared target.
                        targetSuyongga.AfterServiceItemEdit = null;
                        if (AfterServiceItem == null)
                        {
                            Overlay.ToastAsync($"원본 AS 객체가 없습니다! -> 불가: AfterServiceItem={AfterServiceItem}");
                            return;
                        }
                        else
                        {
                            if (AfterServiceItem != null)
                            {
                                // Two separate copies are made: AfterServiceItem keeps the
                                // original, and AfterServiceItemEdit is the one the edit screen
                                // changes.
                                targetSuyongga.AfterServiceItem = AfterServiceItemDtoViewModel.From(AfterServiceItem);
                                targetSuyongga.AfterServiceItemEdit = AfterServiceItemDtoViewModel.From(AfterServiceItem);
                            }
                        }
                        // This line runs only after the null check above has returned, so
                        // AfterServiceItemEdit has already been set.
                        targetSuyongga.AfterServiceItemEdit.EditMode = LanvoRix.EditModeType.MODIFY;
                        // The edit screen receives the whole target list paired with MODIFY as one
                        // tuple parameter.
                        await Overlay.RequestMenu(LanvoRix.MenuType.AS요청게시판_접수, null, false, null, LanvoRix.MenuType.NONE,
                            (TargetSuyonggaInfoList, LanvoRix.EditModeType.MODIFY));
                    }
                    else
                    {
                        Overlay.ToastAsync("수용가 정보가 없습니다!");
                    }
                }
                else
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
            }
            finally
            {
            }
        }

        RelayCommand<object> _deleteASRequestCommand;
        public System.Windows.Input.ICommand DeleteASRequestCommand
        {
            get
            {
                return _deleteASRequestCommand ??
                    (_deleteASRequestCommand = new RelayCommand<object>((obj) => OnDeleteASRequest(obj),
                    (obj) => CanDeleteASRequest(obj)));
            }
        }
        private bool CanDeleteASRequest(object obj)
        {
            return CanRequestDelete;
        }
        private async void OnDeleteASRequest(object obj)
        {
            try
            {
                if (!CanDeleteASRequest(obj)) { return; }

                LanvoRix.LogUtil.AddLog($"AS요청 삭제: obj={obj}", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);

                // 수용가 정보 함께 전달 필요
                if (!TargetSuyonggaInfoList.IsNullOrEmpty())
                {
                    var targetSuyongga = TargetSuyonggaInfoList.FirstOrDefault();

                    // 확인 메시지
                    var dialogResult = DorleZo.DialogManager.ConfirmSave(Overlay, FensaTia.Localization.Res.common_DeleteAsk);
                    Console.WriteLine($"확인메시지 결과={dialogResult}");

                    if (dialogResult != null && dialogResult == LanvoRix.DialogReturnType.YES)
                    {
                        string errorLog = null;
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LanvoRix.LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LanvoRix.LogType.INFO,
                                LanvoRix.LogSrcType.PC, true);

                            progress?.Report(FensaTia.Localization.Res.common_Begin);

                            EldaVio.SetType apiSetType = EldaVio.SetType.DELETE;
                            LanvoRix.BoardDmlDetailType boardDmlDetailType = LanvoRix.BoardDmlDetailType.요청_삭제;

                            progress?.Report("AS처리 등록");
                            // The whole AfterServiceItemList is sent in a single delete call.
                            // After LoadAsync that list holds the one item returned by the server.
                            var asSaveResult = await MainVM.DataQueryMaintenanceManagementAfterServiceRegister(
                                AfterServiceItemList,
                                false,
                                false,
                                apiSetType, boardDmlDetailType,
                                null,
                                true, true,
                                true
                                );
                            var runResult = asSaveResult.QueryResult;

                            if (runResult.IsSuccess)
                            {
                                var successList = asSaveResult.ResultData.SuccessList;
                                var failList = asSaveResult.ResultData.FailList;

                                LanvoRix.LogUtil.AddLog($"successList={successList?.Count()} / failList={failList?.Count()}", LanvoRix.LogType.INFO,
                                    LanvoRix.LogSrcType.PC, true);
                                if (failList?.Any() == true)
                                {
                                    DorleZo.DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList?.Count()} / 실패: {failList?.Count()}");
                                }

                                // AS 리로딩 (데이터 변경 알림) 메시지 전송
                                // 보내는 객체: 수정한 AS요청 게시판 - 상세보기(this.WhoAmI) -> 받는 객체: AS요청 게시판(MainVM.WhoAmI)
                                var reloadTarget = new FensaTia.DataReloadRequestMessageWithTarget<LanvoRix.MenuType>(new List<LanvoRix.MenuType> { MainVM.CurrentTotalMenuItem?.MenuID ?? LanvoRix.MenuType.NONE, MainVM.LastAccessMenuItem?.MenuID ?? LanvoRix.MenuType.NONE }
                                                      .Distinct()
                                                      .ToList(), LanvoRix.MenuType.AS요청게시판_상세);

                                MessagingService.SendMessage(reloadTarget);
                            }
                            else
                            {
                                // 소속 서버 오류 확인
                                errorLog = asSaveResult.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                                else
                                {
                                    errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                            }

                            progress?.Report(FensaTia.Localization.Res.common_End);
                        }, FensaTia.Localization.Res.common_OnQuery);


                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LanvoRix.LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
                            DorleZo.DialogManager.Alert(Overlay, errorLog);
                        }
                        else
                        {
                            // 창닫기
                            base.Ok(obj);
                        }

                    }
                }
                else
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
            }
            finally
            {
            }
        }

        RelayCommand<object> _showAttatchedFilesByRequestCommand;
        public System.Windows.Input.ICommand ShowAttatchedFilesByRequestCommand
        {
            get
            {
                return _showAttatchedFilesByRequestCommand ??
                    (_showAttatchedFilesByRequestCommand = new RelayCommand<object>((obj) => OnShowAttatchedFilesByRequest(obj),
                    (obj) => CanShowAttatchedFilesByRequest(obj)));
            }
        }
        private bool CanShowAttatchedFilesByRequest(object obj)
        {
            return true;
        }
        private async void OnShowAttatchedFilesByRequest(object obj)
        {
            try
            {
                if (!CanShowAttatchedFilesByRequest(obj)) { return; }

                LanvoRix.LogUtil.AddLog($"요청 첨부파일 보기: obj={obj}", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);

                string errorLog = null;
                string asReqReplyKey;

                if (AfterServiceItem == null)
                {
                    Overlay.ToastAsync("요청 객체가 없습니다!");
                    return;
                }
                if (RequestTitleSectionVM == null)
                {
                    Overlay.ToastAsync("요청 객체가 없습니다! -> 불가");
                    return;
                }
                if (RequestTitleSectionVM.ContentsSectionAttatchedList.IsNullOrEmpty())
                {
                    Overlay.ToastAsync("요청 첨부 파일이 없습니다!");
                    return;
                }

                // The item is copied before reading the key and file lists, so the viewer never
                // works on the view's own item.
                var newAfterServiceItem = AfterServiceItemDtoViewModel.From(AfterServiceItem);
                asReqReplyKey = newAfterServiceItem.ReqKey;

                FensaTia.FileInfoViewModel selectedItem = RequestTitleSectionVM.ContentsSectionAttatchedSelected;

                var isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
                // The files are first filled from local data. The server result then replaces them
                // only if the query succeeds.
                var attatchedFilesVM = new DorleZo.FileItemsViewModel(false, false, false, true, 5, null, null, true, null, false, isFileSizeShrinkDisabled, this)
                {
                    TitleText = "이미지보기",
                    Title = "",
                    MainItemTitle = "사진설명",
                    IsConstraintGuideEnabled = false,

                    IsFileDeleteEnabled = false,
                    IsFileDownloadEnabled = true,
                    IsFileCheckAllEnabled = true,
                    IsFileCheckEnabled = true,

                    OkContents = FensaTia.Localization.Res.common_Download,
                    CancelContents = FensaTia.Localization.Res.common_Exit
                };

                attatchedFilesVM.FileRawDataList.Clear();
                if (!newAfterServiceItem.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
                {
                    List<FensaTia.FileInfoViewModel> tempAttatchedFiles = new();

                    foreach (var i in newAfterServiceItem.AttatchedPhotoFileInfoByRequestList)
                    {
                        // Each file is deep-copied because the viewer is disposed afterwards;
                        // sharing the items would dispose files still shown in this view.
                        tempAttatchedFiles.Add(i.DeepCopy());
                    }

                    attatchedFilesVM.FileRawDataList.AddRange(tempAttatchedFiles);
                }
                else
                {
                    LanvoRix.LogUtil.AddLog($"요청: 원본 이미지 없음 -> 섬네일 대체", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);

                    if (!newAfterServiceItem.AttatchedPhotoFileInfoPreviewByRequestList.IsNullOrEmpty())
                    {
                        List<FensaTia.FileInfoViewModel> tempAttatchedFiles = new();

                        foreach (var i in newAfterServiceItem.AttatchedPhotoFileInfoPreviewByRequestList)
                        {
                            tempAttatchedFiles.Add(i.DeepCopy());
                        }

                        attatchedFilesVM.FileRawDataList.AddRange(tempAttatchedFiles);
                    }
                    else
                    {
                        LanvoRix.LogUtil.AddLog($"요청: 섬네일 이미지 없음", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);
                    }
                }

                await RunActionInProgressAsync(async (progress) =>
                {
                    LanvoRix.LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LanvoRix.LogType.INFO,
                        LanvoRix.LogSrcType.PC, true);

                    progress?.Report(FensaTia.Localization.Res.common_Begin);

                    var dataQueryResult =
                        await MainVM.DataQueryMaintenanceManagementAfterServiceDetailByAttatchedFiles(asReqReplyKey, null, true, true, false);

                    var runResult = dataQueryResult.QueryResult;
                    if (runResult.IsSuccess)
                    {
                        var dataList = dataQueryResult.ResultData.DataList;
                        int fileCCount = dataList.Count();
                        int totalCount = dataQueryResult.ResultData.TotalCount;

                        LanvoRix.LogUtil.AddLog($"totalCount={totalCount} / fileCount={fileCCount}", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);

                        attatchedFilesVM.FileRawDataList.Clear();
                        // The viewer capacity is set to the number of files the server returned,
                        // so zero files gives a capacity of zero.
                        attatchedFilesVM.MaxFileItemsCapacity = fileCCount;
                        if (!dataList.IsNullOrEmpty())
                        {
                            attatchedFilesVM.FileRawDataList.AddRange(dataList);
                        }
                        // The selection is matched again by FileKey, because the server list holds
                        // new instances. If nothing matches, the selection becomes null.
                        selectedItem = selectedItem == null ? null : attatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedItem.FileKey);
                    }
                    else
                    {
                        // 서버 오류 확인
                        errorLog = dataQueryResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                        }
                        else
                        {
                            errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                        }
                    }

                    progress?.Report(FensaTia.Localization.Res.common_End);
                }, FensaTia.Localization.Res.common_OnQuery);


                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    IsBusy = false;

                    LanvoRix.LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
                    DorleZo.DialogManager.Alert(Overlay, errorLog);
                }
                else
                {
                    if (attatchedFilesVM.FileRawDataList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync("파일 목록이 없습니다!");
                        return;
                    }
                    else
                    {
                        await Overlay.RequestMenu(LanvoRix.MenuType.IMAGE_VIEW, attatchedFilesVM, false, null, LanvoRix.MenuType.NONE,
                        selectedItem);
                    }

                    // The viewer is disposed only after RequestMenu returns. An early return for
                    // an empty list skips this step.
                    attatchedFilesVM?.Dispose();
                    attatchedFilesVM = null;
                }
            }
            catch (Exception ex)
            {
                LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
            }
        }
        #endregion

        #region Command - 처리

        RelayCommand<object> _modifyASReplyCommand;
        public System.Windows.Input.ICommand ModifyASReplyCommand
        {
            get
            {
                return _modifyASReplyCommand ??
                    (_modifyASReplyCommand = new RelayCommand<object>((obj) => OnModifyASReply(obj),
                    (obj) => CanModifyASReply(obj)));
            }
        }
        private bool CanModifyASReply(object obj)
        {
            return CanReplyModify;
        }
        private async void OnModifyASReply(object obj)
        {
            try
            {
                if (!CanModifyASReply(obj)) { return; }

                LanvoRix.LogUtil.AddLog($"AS처리 수정: obj={obj}", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);

                // 수용가 정보 함께 전달 필요
                if (!TargetSuyonggaInfoList.IsNullOrEmpty())
                {
                    var targetSuyongga = TargetSuyonggaInfoList.FirstOrDefault();

                    if (targetSuyongga != null)
                    {
                        targetSuyongga.AfterServiceItemEdit = null;
                        if (AfterServiceItem == null)
                        {
                            Overlay.ToastAsync($"원본 AS 객체가 없습니다! -> AfterServiceItem={AfterServiceItem}");
                            return;
                        }
                        else
                        {
                            if (AfterServiceItem != null)
                            {
                                targetSuyongga.AfterServiceItem = AfterServiceItemDtoViewModel.From(AfterServiceItem);
                                targetSuyongga.AfterServiceItemEdit = AfterServiceItemDtoViewModel.From(AfterServiceItem);
                            }
                        }

                        targetSuyongga.AfterServiceItemEdit.EditMode = LanvoRix.EditModeType.MODIFY;

                        if (IsDebugMode)
                        {
                            await Overlay.RequestMenu(LanvoRix.MenuType.AS요청게시판_결과등록, null, false, null, LanvoRix.MenuType.NONE,
                                TargetSuyonggaInfoList);
                        }
                        else
                        {
                            await Overlay.RequestMenu(LanvoRix.MenuType.AS요청게시판_결과등록, null, false, null, LanvoRix.MenuType.NONE,
                                (TargetSuyonggaInfoList, LanvoRix.EditModeType.MODIFY));
                        }
                    }
                    else
                    {
                        Overlay.ToastAsync("수용가 정보가 없습니다!");
                    }
                }
                else
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
            }
            finally
            {
            }
        }

        RelayCommand<object> _deleteASReplyCommand;
        public System.Windows.Input.ICommand DeleteASReplyCommand
        {
            get
            {
                return _deleteASReplyCommand ??
                    (_deleteASReplyCommand = new RelayCommand<object>((obj) => OnDeleteASReply(obj),
                    (obj) => CanDeleteASReply(obj)));
            }
        }
        private bool CanDeleteASReply(object obj)
        {
            return CanReplyDelete;
        }
        private async void OnDeleteASReply(object obj)
        {
            try
            {
                if (!CanDeleteASReply(obj)) { return; }

                LanvoRix.LogUtil.AddLog($"AS처리 삭제: obj={obj}", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);

                // 수용가 정보 함께 전달 필요
                if (!TargetSuyonggaInfoList.IsNullOrEmpty())
                {
                    var targetSuyongga = TargetSuyonggaInfoList.FirstOrDefault();

                    // 확인 메시지
                    var dialogResult = DorleZo.DialogManager.ConfirmSave(Overlay, FensaTia.Localization.Res.common_DeleteAsk);
                    Console.WriteLine($"확인메시지 결과={dialogResult}");

                    if (dialogResult != null && dialogResult == LanvoRix.DialogReturnType.YES)
                    {
                        string errorLog = null;
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LanvoRix.LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LanvoRix.LogType.INFO,
                                LanvoRix.LogSrcType.PC, true);

                            progress?.Report(FensaTia.Localization.Res.common_Begin);

                            EldaVio.SetType apiSetType = EldaVio.SetType.DELETE;
                            // AsResDelete removes only the reply, so this dialog stays open and
                            // reloads through the message sent below.
                            LanvoRix.BoardDmlDetailType boardDmlDetailType = LanvoRix.BoardDmlDetailType.처리_삭제;

                            progress?.Report("AS처리 삭제");
                            var asSaveResult = await MainVM.DataQueryMaintenanceManagementAfterServiceRegister(
                                AfterServiceItemList,
                                false,
                                false,
                                apiSetType, boardDmlDetailType,
                                null,
                                true, true,
                                true
                                );
                            var runResult = asSaveResult.QueryResult;

                            if (runResult.IsSuccess)
                            {
                                var successList = asSaveResult.ResultData.SuccessList;
                                var failList = asSaveResult.ResultData.FailList;

                                LanvoRix.LogUtil.AddLog($"successList={successList?.Count()} / failList={failList?.Count()}", LanvoRix.LogType.INFO,
                                    LanvoRix.LogSrcType.PC, true);
                                if (failList?.Any() == true)
                                {
                                    errorLog = $"일부 항목 처리 실패\r\n- 성공: {successList?.Count()} / 실패: {failList?.Count()}";
                                }

                                // 데이터 변경 알림 메시지 전송
                                // 보내는 객체: AS요청 게시판 - 상세보기(this.WhoAmI) -> 받는 객체: AS요청 게시판(MainVM.WhoAmI)
                                var reloadTarget = new FensaTia.DataReloadRequestMessageWithTarget<LanvoRix.MenuType>(new List<LanvoRix.MenuType> { MainVM.CurrentTotalMenuItem?.MenuID ?? LanvoRix.MenuType.NONE,
                                  MainVM.LastAccessMenuItem?.MenuID ?? LanvoRix.MenuType.NONE, LanvoRix.MenuType.AS요청게시판_상세 }
                                  .Distinct().ToList(), LanvoRix.MenuType.AS요청게시판_상세);

                                MessagingService.SendMessage(reloadTarget);
                            }
                            else
                            {
                                // 소속 서버 오류 확인
                                errorLog = asSaveResult.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                                else
                                {
                                    errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                            }

                            progress?.Report(FensaTia.Localization.Res.common_End);
                        }, FensaTia.Localization.Res.common_OnQuery);


                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LanvoRix.LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
                            DorleZo.DialogManager.Alert(Overlay, errorLog);
                        }

                    }
                }
                else
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
            }
            finally
            {
            }
        }

        RelayCommand<object> _showAttatchedFilesByReplyCommand;
        public System.Windows.Input.ICommand ShowAttatchedFilesByReplyCommand
        {
            get
            {
                return _showAttatchedFilesByReplyCommand ??
                    (_showAttatchedFilesByReplyCommand = new RelayCommand<object>((obj) => OnShowAttatchedFilesByReply(obj),
                    (obj) => CanShowAttatchedFilesByReply(obj)));
            }
        }
        private bool CanShowAttatchedFilesByReply(object obj)
        {
            return true;
        }
        private async void OnShowAttatchedFilesByReply(object obj)
        {
            try
            {
                if (!CanShowAttatchedFilesByReply(obj)) { return; }

                LanvoRix.LogUtil.AddLog($"처리 첨부파일 보기: obj={obj}", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);

                string errorLog = null;
                string asReqReplyKey;

                if (AfterServiceItem == null)
                {
                    Overlay.ToastAsync("요청 객체가 없습니다!");
                    return;
                }
                if (RequestTitleSectionByReplyVM == null)
                {
                    Overlay.ToastAsync("처리 객체가 없습니다! -> 불가");
                    return;
                }
                if (RequestTitleSectionByReplyVM.ContentsSectionAttatchedList.IsNullOrEmpty())
                {
                    Overlay.ToastAsync("요청 첨부 파일이 없습니다!");
                    return;
                }

                var newAfterServiceItem = AfterServiceItemDtoViewModel.From(AfterServiceItem);
                // Reply files are queried with ReplyKey and AsRecordType.REPLY. The request side
                // uses ReqKey and REQUEST.
                asReqReplyKey = newAfterServiceItem.ReplyKey;

                FensaTia.FileInfoViewModel selectedItem = RequestTitleSectionByReplyVM.ContentsSectionAttatchedSelected;

                var isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
                var attatchedFilesVM = new DorleZo.FileItemsViewModel(false, false, false, true, 5, null, null, true, null, false, isFileSizeShrinkDisabled, this)
                {
                    TitleText = "이미지보기",
                    Title = "",
                    MainItemTitle = "사진설명",
                    IsConstraintGuideEnabled = false,

                    IsFileDeleteEnabled = false,
                    IsFileDownloadEnabled = true,
                    IsFileCheckAllEnabled = true,
                    IsFileCheckEnabled = true,

                    OkContents = FensaTia.Localization.Res.common_Download,
                    CancelContents = FensaTia.Localization.Res.common_Exit
                };

                attatchedFilesVM.FileRawDataList.Clear();
                if (!newAfterServiceItem.AttatchedPhotoFileInfoByReplyList.IsNullOrEmpty())
                {
                    List<FensaTia.FileInfoViewModel> tempAttatchedFiles = new();

                    foreach (var i in newAfterServiceItem.AttatchedPhotoFileInfoByReplyList)
                    {
                        tempAttatchedFiles.Add(i.DeepCopy());
                    }

                    attatchedFilesVM.FileRawDataList.AddRange(tempAttatchedFiles);
                }
                else
                {
                    LanvoRix.LogUtil.AddLog($"처리: 원본 이미지 없음 -> 섬네일 대체", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);

                    if (!newAfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList.IsNullOrEmpty())
                    {
                        List<FensaTia.FileInfoViewModel> tempAttatchedFiles = new();

                        foreach (var i in newAfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList)
                        {
                            tempAttatchedFiles.Add(i.DeepCopy());
                        }

                        attatchedFilesVM.FileRawDataList.AddRange(tempAttatchedFiles);
                    }
                    else
                    {
                        LanvoRix.LogUtil.AddLog($"처리: 섬네일 이미지 없음", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);
                    }

                }

                await RunActionInProgressAsync(async (progress) =>
                {
                    LanvoRix.LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LanvoRix.LogType.INFO,
                        LanvoRix.LogSrcType.PC, true);

                    progress?.Report(FensaTia.Localization.Res.common_Begin);

                    var dataQueryResult =
                        await MainVM.DataQueryMaintenanceManagementAfterServiceDetailByAttatchedFiles(asReqReplyKey, null, true, true, false);

                    var runResult = dataQueryResult.QueryResult;
                    if (runResult.IsSuccess)
                    {
                        var dataList = dataQueryResult.ResultData.DataList;
                        int fileCCount = dataList.Count();
                        int totalCount = dataQueryResult.ResultData.TotalCount;

                        LanvoRix.LogUtil.AddLog($"totalCount={totalCount} / fileCount={fileCCount}", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);

                        attatchedFilesVM.FileRawDataList.Clear();
                        attatchedFilesVM.MaxFileItemsCapacity = fileCCount;
                        if (!dataList.IsNullOrEmpty())
                        {
                            attatchedFilesVM.FileRawDataList.AddRange(dataList);
                        }
                        selectedItem = selectedItem == null ? null : attatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedItem.FileKey);
                    }
                    else
                    {
                        // 서버 오류 확인
                        errorLog = dataQueryResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                        }
                        else
                        {
                            errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                        }
                    }

                    progress?.Report(FensaTia.Localization.Res.common_End);
                }, FensaTia.Localization.Res.common_OnQuery);


                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    IsBusy = false;

                    LanvoRix.LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
                    DorleZo.DialogManager.Alert(Overlay, errorLog);
                }
                else
                {
                    if (attatchedFilesVM.FileRawDataList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync("파일 목록이 없습니다!");
                        return;
                    }
                    else
                    {
                        await Overlay.RequestMenu(LanvoRix.MenuType.IMAGE_VIEW, attatchedFilesVM, false, null, LanvoRix.MenuType.NONE,
                        selectedItem);
                    }

                    attatchedFilesVM?.Dispose();
                    attatchedFilesVM = null;
                }
            }
            catch (Exception ex)
            {
                LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
            }
        }

        RelayCommand<object> _installInfoManagementByInstallInfoDetailCommand;
        public System.Windows.Input.ICommand InstallInfoManagementByInstallInfoDetailCommand
        {
            get
            {
                return _installInfoManagementByInstallInfoDetailCommand ??
                    (_installInfoManagementByInstallInfoDetailCommand = new RelayCommand<object>((obj) => OnInstallInfoManagementByInstallInfoDetail(obj),
                    (obj) => CanInstallInfoManagementByInstallInfoDetail(obj)));
            }
        }
        private bool CanInstallInfoManagementByInstallInfoDetail(object obj)
        {
            return true;
        }
        private async void OnInstallInfoManagementByInstallInfoDetail(object obj)
        {
            try
            {
                if (!CanInstallInfoManagementByInstallInfoDetail(obj)) { return; }

                LanvoRix.LogUtil.AddLog($"설치정보 관리 - 설치정보 상세보기: obj={obj} / {AsWorkDivision}", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);

                // This value is computed but unused; every screen in this method opens through
                // Overlay.
                var mainVM = this.ParentViewModel as DorleZo.IOverlay ?? this.Overlay;

                // 선택된 리스트 정보 확인
                if (TargetSuyonggaInfoList.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }
                else
                {
                    var targetSuyongga = TargetSuyonggaInfoList?.FirstOrDefault();
                    var selectedSuyongga = TargetSuyonggaInfo;
                    if (AfterServiceItem == null)
                    {
                        return;
                    }
                    else
                    {
                        // A target opens a detail screen only if it has a non-blank SuyPkMain.
                        if (targetSuyongga != null && targetSuyongga.SuyonggaInfo != null && !string.IsNullOrWhiteSpace(targetSuyongga.SuyonggaInfo.SuyPkMain))
                        {
                            var suyonggaBuildStatus = targetSuyongga.SuyonggaInfo.BuildStatus;
                            var signerUserSeqid = targetSuyongga.ProjectSuyonggaInfo?.RmUnitUesrSeqId;
                            var signerUserInfo = targetSuyongga.ProjectSuyonggaInfo?.RmUnitUserInfo;
                            var suyonggaName = targetSuyongga.SuyonggaInfo?.SuyName;
                            var suyonggaKey = targetSuyongga.SuyonggaInfo?.SuyPkMain;

                            var meterUnitId = targetSuyongga.MeterUnitInfo?.MeterUnitId;
                            var meterUnitKey = targetSuyongga.MeterUnitInfo?.MeterUnitKey;

                            var mngType = LanvoRix.MngType.NONE;

                            // Which detail screen opens depends on the AsWorkDivision that the
                            // AfterServiceItem setter derived. UNDEFINED and other values open
                            // nothing.
                            switch (AsWorkDivision)
                            {
                                case LanvoRix.AsWorkDivision.계량기: // 계량기 작업정보
                                    var parameterMeterUnitWorkInfo = new MeterUnitWorkInfoManagementQueryParameterDtoViewModel()
                                    {
                                        EditMode = LanvoRix.EditModeType.VIEW,
                                        SuyonggaTotalInfo = targetSuyongga,
                                    };
                                    await Overlay.RequestMenu(LanvoRix.MenuType.계량기_작업정보, null, false, null, LanvoRix.MenuType.NONE, parameterMeterUnitWorkInfo);
                                    break;
                                case LanvoRix.AsWorkDivision.설비_함:
                                case LanvoRix.AsWorkDivision.설비_밸브:
                                    // Work-box and valve screens get deep copies of the target
                                    // parts, so changes made there do not touch this view's
                                    // target.
                                    var newTargetSuyongga = new SuyonggaTotalInfoDtoViewModel()
                                    {
                                        CityCdInfo = targetSuyongga.CityCdInfo,
                                        SuyonggaInfo = targetSuyongga.SuyonggaInfo?.DeepCopy(),
                                        HistoryBySuyonggaMaintenance = targetSuyongga.HistoryBySuyonggaMaintenance?.DeepCopy(),

                                        MeterUnitInfo = targetSuyongga.MeterUnitInfo?.DeepCopy(),
                                        MeterModelInfo = targetSuyongga.MeterModelInfo?.DeepCopy(),
                                        MeterManInfo = targetSuyongga.MeterManInfo?.DeepCopy(),
                                        MeterCaliberInfo = targetSuyongga.MeterCaliberInfo?.DeepCopy(),
                                        ProjectCompanyInfoByMeterUnit = targetSuyongga.ProjectCompanyInfoByMeterUnit?.DeepCopy(),
                                        HistoryByMeterUnitMaintenance = targetSuyongga.HistoryByMeterUnitMaintenance?.DeepCopy(),

                                        SuyonggaPhotoOutputItem = targetSuyongga.SuyonggaPhotoOutputItem?.DeepCopy(),
                                        SuyonggaPhotoOutputItem2 = targetSuyongga.SuyonggaPhotoOutputItem2?.DeepCopy(),
                                    };
                                    bool isDataOut = false;
                                    // Only CLIENT_AND_REMOTE marks the data as output. A null
                                    // photo item, NONE, or any other status gives false.
                                    switch (newTargetSuyongga.SuyonggaPhotoOutputItem2?.SaveStatus)
                                    {
                                        case LanvoRix.ImgOutStatus.NONE:
                                        case LanvoRix.ImgOutStatus.미완료:
                                            isDataOut = false;
                                            break;
                                        case LanvoRix.ImgOutStatus.완료:
                                            isDataOut = true;
                                            break;
                                        default:
                                            isDataOut = false;
                                            break;
                                    }

                                    var parameter = new MeterUnitFacilityWorkQueryParameterDtoViewModel()
                                    {
                                        SuyonggaTotalInfo = newTargetSuyongga,
                                        FacilityType = newTargetSuyongga.HistoryBySuyonggaMaintenance?.MngType,
                                        IsDataOut = isDataOut,
                                        Memo = newTargetSuyongga.HistoryBySuyonggaMaintenance?.MngNote,
                                        EditMode = LanvoRix.EditModeType.VIEW,
                                    };
                                    await Overlay.RequestMenu(LanvoRix.MenuType.계량기_설비작업_등록, null, false, null, LanvoRix.MenuType.NONE, parameter);
                                    break;
                                case LanvoRix.AsWorkDivision.원격단말: // 단말기 설치정보
                                    // mngType is still UNDEFINED at this point, so the install
                                    // screen always receives UNDEFINED.
                                    var parameter2 = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel()
                                    {
                                        SuyonggaTotalInfo = targetSuyongga,
                                        MngType = mngType,
                                        EditMode = LanvoRix.EditModeType.MODIFY,
                                    };

                                    await Overlay.RequestMenu(LanvoRix.MenuType.단말기설치정보, null, false, null, LanvoRix.MenuType.NONE, parameter2);

                                    break;
                                default:
                                    break;
                            };
                        }
                        else
                        {
                            Overlay?.ToastAsync("수용가 정보가 없습니다! selectedSuyongga is NULL!");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
            }
        }


        #endregion

        #region PopupMenu OK/Cancel

        public override async void Ok(object obj)
        {
            try
            {
                LanvoRix.LogUtil.AddLog($" {OkContents}", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);

                // IsBusy and LogStr are reset in finally, so every early return also clears the
                // busy state.
                IsBusy = true;
                LogStr = null;

                var editMode = LanvoRix.EditModeType.NEW;

                // 유효성 검사
                if (AfterServiceItem == null)
                {
                    LogStr = "처리등록 불가: AS 정보가 없습니다!";

                    LanvoRix.LogUtil.AddLog(LogStr, LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
                    DorleZo.DialogManager.Alert(Overlay, LogStr);
                    return;
                }
                else
                {
                    // Registering a reply on a WAITING item needs no reply right. Any other status
                    // requires CanReplyRegister.
                    if (AfterServiceItem.AsStatus != LanvoRix.AsStatus.대기)
                    {
                        if (!CanReplyRegister)
                        {
                            LogStr = "처리 등록/수정 권한이 없습니다!";

                            LanvoRix.LogUtil.AddLog(LogStr, LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
                            DorleZo.DialogManager.Alert(Overlay, LogStr);
                            return;
                        }
                    }
                }

                // 수용가 정보 함께 전달 필요
                if (!TargetSuyonggaInfoList.IsNullOrEmpty())
                {
                    var targetSuyongga = TargetSuyonggaInfoList.FirstOrDefault();

                    if (targetSuyongga != null)
                    {
                        targetSuyongga.AfterServiceItemEdit = null;
                        if (AfterServiceItem == null)
                        {
                            Overlay.ToastAsync($"원본 AS 객체가 없습니다! -> 불가: AfterServiceItem={AfterServiceItem}");
                            return;
                        }
                        else
                        {
                            if (AfterServiceItem != null)
                            {
                                targetSuyongga.AfterServiceItem = AfterServiceItemDtoViewModel.From(AfterServiceItem);
                                targetSuyongga.AfterServiceItemEdit = AfterServiceItemDtoViewModel.From(AfterServiceItem);
                            }

                            // A status other than WAITING means a reply already exists, so the
                            // registration screen opens in MODIFY mode. WAITING keeps ADDNEW.
                            if (AfterServiceItem.AsStatus != LanvoRix.AsStatus.대기)
                            {
                                // 수정/삭제
                                editMode = LanvoRix.EditModeType.MODIFY;
                                targetSuyongga.AfterServiceItemEdit.EditMode = LanvoRix.EditModeType.MODIFY;
                            }
                        }

                        // In debug mode the standard work-box screen opens with the bare list
                        // instead of the list paired with an edit mode.
                        if (IsDebugMode)
                        {
                            await Overlay.RequestMenu(LanvoRix.MenuType.AS요청게시판_결과등록, null, false, null, LanvoRix.MenuType.NONE,
                                TargetSuyonggaInfoList);
                        }
                        else
                        {
                            await Overlay.RequestMenu(LanvoRix.MenuType.AS요청게시판_결과등록, null, false, null, LanvoRix.MenuType.NONE,
                                (TargetSuyonggaInfoList, editMode));
                        }
                    }
                    else
                    {
                        Overlay.ToastAsync("수용가 정보가 없습니다!");
                    }
                }
                else
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }

                return;
            }
            catch (Exception ex)
            {
                LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        #endregion

        #region Manual View

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            Overlay.RequestMenu(LanvoRix.MenuType.MANUAL_WEB, null, false, null, LanvoRix.MenuType.NONE,
                ManualLinkUrl, "OnManualView");
        }
        #endregion

        #region FrameworkElement_Load

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                await base.LoadAsync(loadParam, caller);

                string errorLog = null;

                IsBusy = true;

                CancellationTokenSource cts = new();

                AfterServiceItemDetailViewQueryParameterDtoViewModel paramInfo = loadParam as AfterServiceItemDetailViewQueryParameterDtoViewModel;
                if (paramInfo != null)
                {
                    var suyonggaInfoList = paramInfo.TargetSuyonggaInfoList;
                    var maintenanceKey = paramInfo.MaintenanceKey;

                    // The list is copied with ToList, so this view keeps its own list even if the
                    // caller's sequence changes. The items themselves are shared, so edits made to
                    // AfterServiceItemEdit reach the caller's objects.
                    TargetSuyonggaInfoList = suyonggaInfoList.ToList();
                    TargetSuyonggaInfo = TargetSuyonggaInfoList.FirstOrDefault();

                    // The command parameter set in the constructor was captured while the list was
                    // still null, so it has to be assigned again here.
                    RequestTitleSectionByReplyVM.TitleSectionOptionActionItem1CommandParam = TargetSuyonggaInfoList;

                    // Entries without an AfterServiceItem are skipped. The detail query below then
                    // replaces this list with the single server result.
                    AfterServiceItemList = TargetSuyonggaInfoList
                        .Where(i => i.AfterServiceItem != null)
                        .Select(i => AfterServiceItemDtoViewModel.From(i.AfterServiceItem)).ToList();

                    AfterServiceItem = AfterServiceItemList.FirstOrDefault();

                    // The detail query needs either the board key from an item or a maintenance
                    // key. If both are missing, no query is made and an alert is shown.
                    if (AfterServiceItem != null || !string.IsNullOrWhiteSpace(maintenanceKey))
                    {
                        await RunActionInProgressAsync(async (progress) =>
                      {
                          LanvoRix.LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LanvoRix.LogType.INFO,
                              LanvoRix.LogSrcType.PC, true);

                          progress?.Report(FensaTia.Localization.Res.common_Begin);

                          // When AfterServiceItem is null, a null board key is sent and the server
                          // looks the item up by maintenanceKey.
                          var dataQueryResult = await MainVM.DataQueryMaintenanceManagementAfterServiceDetail(AfterServiceItem?.AsBoardKey, maintenanceKey, true, true, true);
                          var runResult = dataQueryResult.QueryResult;

                          if (runResult.IsSuccess)
                          {
                              AfterServiceItemDtoViewModel afterServiceItemResult = dataQueryResult.ResultData;

                              if (afterServiceItemResult != null)
                              {
                                  // Setting AfterServiceItem here also updates AsWorkDivision, and
                                  // with it the label and enabled state of the reply section's
                                  // option action.
                                  AfterServiceItem = afterServiceItemResult;

                                  // The list is cleared and refilled in place, so the delete
                                  // commands send exactly this one server-confirmed item.
                                  AfterServiceItemList.Clear();
                                  AfterServiceItemList.Add(AfterServiceItem);
                              }
                              else
                              {
                                  errorLog = "응답 AS 객체가 NULL입니다";
                                  Overlay.ToastAsync(errorLog);
                                  LogStr = errorLog;
                              }
                          }
                          else
                          {
                              // 서버 오류 확인
                              errorLog = dataQueryResult.ErrorLog;
                              if (string.IsNullOrWhiteSpace(errorLog))
                              {
                                  errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                              }
                              else
                              {
                                  errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                              }

                              LogStr = errorLog;
                          }

                          progress?.Report(FensaTia.Localization.Res.common_End);
                      }, FensaTia.Localization.Res.common_OnQuery);

                        if (AfterServiceItem != null)
                        {
                            // These three statuses switch the dialog into MODIFY mode. Any other
                            // status leaves EditMode as it was.
                            if (AfterServiceItem.AsStatus == LanvoRix.AsStatus.처리불가 ||
                                AfterServiceItem.AsStatus == LanvoRix.AsStatus.완료 ||
                                AfterServiceItem.AsStatus == LanvoRix.AsStatus.처리중)
                            {
                                EditMode = LanvoRix.EditModeType.MODIFY;
                            }
                            AsStatusNow = AfterServiceItem.AsStatus;
                        }
                    }
                    else
                    {
                        LogStr = "AS 정보 또는 유지관리 이력정보가 없습니다";
                    }

                    // 수용가 정보 기준으로 요청자의 대상분야(기계/전기/원격 등)을 기반으로 처리 버튼 활성화 설정
                    UpdateRequestReplyTitleSection(TargetSuyonggaInfoList);
                }
                else
                {
                    IsMultiTarget = false;

                    LogStr = $"loadParam type mismatch: {loadParam}";
                }

                // LogStr gathers load failures from the query and from the parameter checks, and
                // one alert shows them all. The finally block clears it.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LanvoRix.LogUtil.AddLog(LogStr, LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
                    DorleZo.DialogManager.Alert(Overlay, LogStr);
                }
                return;
            }
            catch (Exception ex)
            {
                LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
            }
            finally
            {
                // The finally block always clears LogStr and IsBusy, so callers never see errors
                // left over from a previous load.
                LogStr = "";
                IsBusy = false;

                LogStr = null;
            }
        }

        /// <summary>
        /// 데이터 재로딩
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The reload passes the stored LoadParam, not the argument, so a message-driven reload
            // repeats the original load.
            await base.ReLoadAsync(LoadParam, caller);
        }
        #endregion

        #region Messagig Service

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = FensaTia.MessagingManager.Instance;

            MessagingService.RegisterMessage<FensaTia.DataReloadRequestMessageWithTarget<LanvoRix.MenuType>>(this,
                async (recipient, message) =>
                {
                    LanvoRix.LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LanvoRix.LogType.INFO,
                        LanvoRix.LogSrcType.PC, true);

                    // Only messages whose target list includes 요청처리 trigger a reload. The delete
                    // commands send this target, so a successful delete makes this view reload.
                    if (message != null && message.TargetList.Contains(LanvoRix.MenuType.AS요청게시판_상세))
                    {
                        await ReLoadAsync();
                    }
                });
        }

        #endregion
        #region Destroid

        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // disposedValue comes from the base class. This guard keeps the cleanup from running
            // twice when Destroyed and a close both lead to Dispose.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Targets are only dropped, not disposed, because these objects are shared
                    // with the caller.
                    TargetSuyonggaInfo = null;
                    TargetSuyonggaInfoList = null;

                    AfterServiceItem?.Dispose();
                    AfterServiceItem = null;

                    AfterServiceItemList?.Clear();
                    AfterServiceItemList = null;

                    RequestTitleSectionVM?.Dispose();
                    RequestTitleSectionVM = null;

                    RequestTitleSectionByReplyVM?.Dispose();
                    RequestTitleSectionByReplyVM = null;

                    if (AttatchedFilesVM != null)
                    {
                        AttatchedFilesVM.Dispose();
                        AttatchedFilesVM = null;
                    }

                    SelectedAttatchedDataItem?.Dispose();
                    SelectedAttatchedDataItem = null;
                    AttatchedFilesByReqList?.Clear();
                    AttatchedFilesByReqList = null;
                    AttatchedFilesByReplyList?.Clear();
                    AttatchedFilesByReplyList = null;

                    // The registration made in InitMessaging is removed here; without this, the
                    // messenger would keep the view model alive and keep calling ReLoadAsync after
                    // the dialog closes.
                    MessagingService.UnregisterAllMessages<FensaTia.DataReloadRequestMessageWithTarget<LanvoRix.MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region PublicMethod

        /// <summary>
        /// The method returns early with an alert when the parameter, its SuyonggaInfo, or its
        /// AfterServiceItemLoadaram is null. No query is made in those cases.
        /// </summary>
        public async Task QueryAsync(SuyonggaTotalInfoDtoViewModel queryParam)
        {
            try
            {
                LogStr = null;
                string errorLog = null;

                if (queryParam == null)
                {
                    LogStr = "조회 파라미터가 없습니다!";
                }
                else if (queryParam.SuyonggaInfo == null)
                {
                    LogStr = FensaTia.Localization.Res.common_NoSelectedSuyongga;
                }
                else if (queryParam.AfterServiceItemLoadaram == null)
                {
                    LogStr = $"AS 요청 객체가 없습니다!";
                }
                else
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LanvoRix.LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LanvoRix.LogType.INFO,
                            LanvoRix.LogSrcType.PC, true);

                        progress?.Report(FensaTia.Localization.Res.common_Begin);

                        #region Query
                        var param = queryParam.AfterServiceItemLoadaram;

                        var dataQueryResult = await MainVM.DataQueryMaintenanceManagementAfterServiceDetail(param.AsBoardKey, null, true, true, true);
                        var runResult = dataQueryResult.QueryResult;

                        if (runResult.IsSuccess)
                        {
                            AfterServiceItemDtoViewModel asItemResult = dataQueryResult.ResultData;
                            // The result is assigned before the null check, so a null response
                            // also clears AfterServiceItem and sets AsWorkDivision to UNDEFINED.
                            AfterServiceItem = dataQueryResult.ResultData;
                            if (asItemResult != null)
                            {
                                // 첨부파일 - 수용가사진, 계기사진 출력 관련

                                // 요청
                                var reqAttatchedList = new List<FensaTia.FileInfoViewModel>();
                                if (!AfterServiceItem.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
                                {
                                    // 원본 출력
                                    foreach (var fileInfo in AfterServiceItem.AttatchedPhotoFileInfoByRequestList)
                                    {
                                        reqAttatchedList.Add(fileInfo);
                                    }
                                }
                                else
                                {
                                    LanvoRix.LogUtil.AddLog($"요청: 원본파일 없음 -> 섬네일 사용", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);

                                    if (!AfterServiceItem.AttatchedPhotoFileInfoPreviewByRequestList.IsNullOrEmpty())
                                    {
                                        // 섬네일
                                        foreach (var fileInfo in AfterServiceItem.AttatchedPhotoFileInfoPreviewByRequestList)
                                        {
                                            reqAttatchedList.Add(fileInfo);
                                        }
                                    }
                                    else
                                    {
                                        LanvoRix.LogUtil.AddLog($"요청: 섬네일 없음", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);
                                    }
                                }
                                RequestTitleSectionVM.ContentsSectionAttatchedList = reqAttatchedList;

                                // 처리
                                RequestTitleSectionByReplyVM.Contents = AfterServiceItem.ReplyContentAsAggregated;
                                var replyAttatchedList = new List<FensaTia.FileInfoViewModel>();
                                if (!AfterServiceItem.AttatchedPhotoFileInfoByReplyList.IsNullOrEmpty())
                                {
                                    // 원본 출력
                                    foreach (var fileInfo in AfterServiceItem.AttatchedPhotoFileInfoByReplyList)
                                    {
                                        replyAttatchedList.Add(fileInfo);
                                    }
                                }
                                else
                                {
                                    LanvoRix.LogUtil.AddLog($"처리: 원본파일 없음 -> 섬네일 사용", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);

                                    if (!AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList.IsNullOrEmpty())
                                    {
                                        // 섬네일
                                        foreach (var fileInfo in AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList)
                                        {
                                            replyAttatchedList.Add(fileInfo);
                                        }
                                    }
                                    else
                                    {
                                        LanvoRix.LogUtil.AddLog($"처리: 섬네일 없음", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);
                                    }
                                }
                                RequestTitleSectionByReplyVM.ContentsSectionAttatchedList = replyAttatchedList;
                            }
                            else
                            {
                                Overlay.ToastAsync("응답 AS 객체가 NULL입니다.");
                            }
                        }
                        else
                        {
                            // 소속 서버 오류 확인
                            errorLog = dataQueryResult.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                            else
                            {
                                errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                        }
                        #endregion Query

                        progress?.Report(FensaTia.Localization.Res.common_End);
                    }, FensaTia.Localization.Res.common_OnQuery);
                    LogStr = errorLog;
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;

                    LanvoRix.LogUtil.AddLog(LogStr, LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
                    DorleZo.DialogManager.Alert(Overlay, LogStr);
                }
                return;
            }
            catch (Exception ex)
            {
                LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }
        #endregion

        #region PrivateMethod

        /// <summary>
        /// 요청한 대상 수에 따라서 -> 요청 타이틀 블록(RequestTitleSectionVM) 및 처리 타이틀 블록(RequestTitleSectionByReplyVM) 업데이트 
        /// </summary>
        /// <param name="suyonggaInfoList"></param>
        private void UpdateRequestReplyTitleSection(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList = null)
        {
            var now = DateTime.Now;
            LanvoRix.UserItemInfo userInfo = UserInfo;

            string titleSectionActionOption2Tooltip = null;

            // With no targets, the rights and sections are left untouched and the user is warned.
            if (suyonggaInfoList.IsNullOrEmpty())
            {
                IsMultiTarget = false;

                titleSectionActionOption2Tooltip = "수용가 정보가 없습니다.";
                LanvoRix.LogUtil.AddLog(titleSectionActionOption2Tooltip, LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
                Overlay.ToastAsync(titleSectionActionOption2Tooltip, LanvoRix.NotiLevel.IMPORTANT);
            }
            else
            {
                // The detail fields and the rights are filled only for exactly one target. With
                // more than one target, only a warning is raised and every right stays false.
                if (suyonggaInfoList.Count() == 1)
                {
                    IsMultiTarget = false;

                    var firstSuyonggaInfo = suyonggaInfoList.First();
                    if (AfterServiceItem != null)
                    {
                        if (IsDebugMode)
                        {
                            RequestTitleSectionVM.TitleSectionItem1 = AfterServiceItem.AsTypeCodeInfo?.MstDisplayName ?? $"AsTypeCodeInfo 없음";
                        }
                        else
                        {
                            RequestTitleSectionVM.TitleSectionItem1 = AfterServiceItem.AsTypeCodeInfo?.MstDisplayName;
                        }

                        if (AfterServiceItem?.CompanyInfo == null)
                        {
                            RequestTitleSectionVM.TitleSectionItem2 = "AS이력등록:";
                        }
                        else
                        {
                            RequestTitleSectionVM.TitleSectionItem2 = AfterServiceItem?.CompanyInfo.DeviceType.GetDisplayAttributeInfo(LanvoRix.DisplayAttrType.NAME) + "(" + AfterServiceItem?.CompanyInfo.CompanyName + ")";
                        }
                    }

                    RequestTitleSectionVM.TargetSectionItem1 = firstSuyonggaInfo?.SuyonggaInfo?.SuyName;     // 수용가명
                    RequestTitleSectionVM.TargetSectionItem2 = firstSuyonggaInfo?.SuyonggaInfo?.SuyonggaNumber;  // 연결번호
                    RequestTitleSectionVM.TargetSectionItem3 = firstSuyonggaInfo?.SuyonggaInfo?.SuyAddr1;   // 수용가주소

                    string targetSectionItemCompanyName = null;
                    string targetSectionItemCompanyManagerInfo = null;

                    #region 원격 계약자, 담당자
                    var remoteUnitAsCompanyInfo = firstSuyonggaInfo?.RemoteUnitAsCompanyInfo;
                    var meterUnitAsCompanyInfo = firstSuyonggaInfo?.MeterUnitAsCompanyInfo;
                    targetSectionItemCompanyName = null;
                    targetSectionItemCompanyManagerInfo = null;
                    if (remoteUnitAsCompanyInfo != null)
                    {
                        targetSectionItemCompanyName = remoteUnitAsCompanyInfo.CompanyName;
                        targetSectionItemCompanyManagerInfo = $"{remoteUnitAsCompanyInfo.ManagerName} ({remoteUnitAsCompanyInfo.ManagerDepartment} {remoteUnitAsCompanyInfo.ManagerPhoneNumber})";
                    }
                    RequestTitleSectionVM.TargetSectionItem5 = targetSectionItemCompanyName;  // 원격계약자
                    if (!string.IsNullOrWhiteSpace(targetSectionItemCompanyManagerInfo))
                    {
                        RequestTitleSectionVM.TargetSectionItem5 = RequestTitleSectionVM.TargetSectionItem5 + " / " + targetSectionItemCompanyManagerInfo;
                    }
                    #endregion 원격 계약자, 담당자

                    #region 기계 계약자, 담당자
                    targetSectionItemCompanyName = null;
                    targetSectionItemCompanyManagerInfo = null;
                    if (meterUnitAsCompanyInfo != null)
                    {
                        targetSectionItemCompanyName = meterUnitAsCompanyInfo.CompanyName;
                        targetSectionItemCompanyManagerInfo = $"{meterUnitAsCompanyInfo.ManagerName} ({meterUnitAsCompanyInfo.ManagerDepartment} {meterUnitAsCompanyInfo.ManagerPhoneNumber})";
                    }
                    RequestTitleSectionVM.TargetSectionItem6 = targetSectionItemCompanyName;      // 기계계약자
                    if (!string.IsNullOrWhiteSpace(targetSectionItemCompanyManagerInfo))
                    {
                        RequestTitleSectionVM.TargetSectionItem6 = RequestTitleSectionVM.TargetSectionItem6 + " / " + targetSectionItemCompanyManagerInfo;
                    }
                    #endregion 기계 계약자, 담당자

                    if (AfterServiceItem != null)
                    {
                        RequestTitleSectionVM.TitleTooltip = AfterServiceItem.AsStatus.GetDisplayAttributeInfo(LanvoRix.DisplayAttrType.DESCRIPTION);

                        RequestTitleSectionVM.Contents = AfterServiceItem?.ReqContentAsAggregated;

                        AttatchedFilesByReqList.Clear();
                        if (AfterServiceItem.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
                        {
                            LanvoRix.LogUtil.AddLog($"요청: 원본파일 없음 -> 섬네일 사용", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);

                            if (AfterServiceItem.AttatchedPhotoFileInfoPreviewByRequestList.IsNullOrEmpty())
                            {
                                LanvoRix.LogUtil.AddLog($"요청: 섬네일 없음", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);
                            }
                            else
                            {
                                AttatchedFilesByReqList.AddRange(AfterServiceItem.AttatchedPhotoFileInfoPreviewByRequestList);
                            }
                        }
                        else
                        {
                            AttatchedFilesByReqList.AddRange(AfterServiceItem.AttatchedPhotoFileInfoByRequestList);
                        }

                        // The list is set to null and then reassigned so the section refreshes
                        // even though AttatchedFilesByReqList is the same instance that was just
                        // cleared and refilled.
                        RequestTitleSectionVM.ContentsSectionAttatchedList = null;
                        RequestTitleSectionVM.ContentsSectionAttatchedList = AttatchedFilesByReqList;

                        var reqUserKey = AfterServiceItem.ReqUserSeqId;
                        var reqUserInfo = AfterServiceItem.RequestUserInfo;
                        var asStatus = AfterServiceItem.AsStatus;
                        // Request deletion is blocked only when every reply marker is present
                        // together: a status other than WAITING, NOT_WORKING or UNDEFINED, a reply
                        // user id above zero, a reply time after the Unix epoch, and non-blank
                        // reply content. If any one of these is missing, the request still counts
                        // as deletable. For example, a status past WAITING with an empty
                        // ReplyContent leaves deletion allowed.
                        bool reqModifyForbidden =
                            asStatus != LanvoRix.AsStatus.대기 &&
                            asStatus != LanvoRix.AsStatus.전체 &&
                            asStatus != LanvoRix.AsStatus.NONE &&
                            AfterServiceItem.ReplyUserSeqId > 0 &&
                            AfterServiceItem.ReplyDateTime > DateTime.UnixEpoch &&
                            !string.IsNullOrWhiteSpace(AfterServiceItem.ReplyContent);

                        // 요청 수정/삭제 권한 (관리자(슈퍼계정, AS담당팀 계정)는 수정/삭제 가능, 단 님 계정은 처리정보가 있는 경우 수정/삭제 불가능)
                        if (userInfo.AsCompanyRole)
                        {
                            if (userInfo.UserSeqId == reqUserKey)
                            {
                                CanRequestModify = true; // 모두 수정 가능

                                if (reqModifyForbidden)
                                {
                                    CanRequestDelete = false; // 처리정보 존재시 불가능
                                }
                                else
                                {
                                    CanRequestDelete = true; // 처리정보 미존재시 가능
                                }
                            }
                        }
                        else if (userInfo.AsHighCouncil)
                        {
                            // 통합계정 (수정/삭제는 모두 가능)
                            CanRequestModify = true;
                            CanRequestDelete = true;
                        }
                        else if (userInfo.UserSeqId == reqUserKey)
                        {
                            CanRequestModify = true; // 모두 수정 가능

                            if (reqModifyForbidden)
                            {
                                CanRequestDelete = false; // 처리정보 존재시 불가능
                            }
                            else
                            {
                                CanRequestDelete = true; // 처리정보 미존재시 가능
                            }
                        }
                    }

                    // The rights flags are plain properties, so the commands must be told to query
                    // CanExecute again. Without these calls the buttons keep the state they had
                    // when first bound.
                    _modifyASRequestCommand?.NotifyCanExecuteChanged();
                    _deleteASRequestCommand?.NotifyCanExecuteChanged();

                    // AsStatusNow is assigned in LoadAsync before this method runs, so the reply
                    // block reflects the status from the server response, not the status passed
                    // in.
                    if (AsStatusNow != LanvoRix.AsStatus.전체 &&
                    AsStatusNow != LanvoRix.AsStatus.NONE &&
                    AfterServiceItem != null)
                    {
                        RequestTitleSectionByReplyVM.SubContents = AfterServiceItem.AsStatus.GetDisplayAttributeInfo(LanvoRix.DisplayAttrType.DESCRIPTION);
                        RequestTitleSectionByReplyVM.SubContents2 = AfterServiceItem.ReplyReasonInfo;
                        RequestTitleSectionByReplyVM.SubContents3 = AfterServiceItem.ReplyProcessInfo;
                        RequestTitleSectionByReplyVM.Contents = AfterServiceItem.ReplyContentAsAggregated;

                        AttatchedFilesByReplyList.Clear();
                        if (AfterServiceItem.AttatchedPhotoFileInfoByReplyList.IsNullOrEmpty())
                        {
                            LanvoRix.LogUtil.AddLog($"처리: 원본파일 없음 -> 섬네일 사용", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);

                            if (AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList.IsNullOrEmpty())
                            {
                                LanvoRix.LogUtil.AddLog($"처리: 섬네일 없음", LanvoRix.LogType.INFO, LanvoRix.LogSrcType.PC, true);
                            }
                            else
                            {
                                AttatchedFilesByReplyList.AddRange(AfterServiceItem.AttatchedPhotoFileInfoPreviewByReplyList);
                            }
                        }
                        else
                        {
                            AttatchedFilesByReplyList.AddRange(AfterServiceItem.AttatchedPhotoFileInfoByReplyList);
                        }


                        // The list is set to null first so that a change notification fires even
                        // when the same list instance is assigned again.
                        RequestTitleSectionByReplyVM.ContentsSectionAttatchedList = null;
                        RequestTitleSectionByReplyVM.ContentsSectionAttatchedList = AttatchedFilesByReplyList;


                        var replyUserKey = AfterServiceItem.ReplyUserSeqId;
                        var replyUserInfo = AfterServiceItem.ReplyUserInfo;
                        // The value -1 stands in when the reply user info is null, so a missing
                        // company never matches a real id.
                        int companyKey = AfterServiceItem.ReplyUserInfo?.CompanyID ?? -1;

                        // 처리 수정/삭제 권한 (관리자(슈퍼계정, AS담당팀 계정)는 수정/삭제 가능, 단 AS담당자(유저) 계정은 AS담당자 개인만 가능)
                        if (userInfo.AsCompanyRole)
                        {
                            // AS담당팀(업체) 인경우, AS담당자(유저) 등록계정만 처리 수정/삭제 등록 ("aS담당팀(업체) 계정 및 AS담당자 개인의 수정/삭제/등록"에서 "AS담당자 개인의 수정/삭제/등록"만 가능하도록 변경)
                            if (userInfo.UserSeqId == replyUserKey || userInfo.AuthorityItemInfo.AuthorityType == LanvoRix.AuthorityType.슈퍼관리자)  // 개발자 통합 권한
                            {
                                CanReplyModify = true;
                                CanReplyDelete = true;
                                CanReplyRegister = true;
                            }
                        }
                        else if (userInfo.AsHighCouncil)
                        {
                            // 통합계정 (수정/삭제는 모두 가능)
                            CanReplyModify = true;
                            CanReplyDelete = true;
                            CanReplyRegister = true;
                        }
                        else if (userInfo.UserSeqId == replyUserKey)
                        {
                            CanReplyModify = true;
                            CanReplyDelete = true;
                            CanReplyRegister = true;
                        }

                        // 수정
                        if (AsStatusNow == LanvoRix.AsStatus.처리불가)
                        {
                            IsOkButtonVisible = true; // 불가 처리
                            RequestTitleSectionByReplyVM.IsTitleSectionActionItem1Enabled = false; // 수정 불가
                        }
                        else
                        {
                            IsOkButtonVisible = false; // 일반 출동
                            RequestTitleSectionByReplyVM.IsTitleSectionActionItem1Enabled = true; // 수정 가능
                        }

                        _modifyASReplyCommand?.NotifyCanExecuteChanged();
                        _deleteASReplyCommand?.NotifyCanExecuteChanged();
                    }
                }
                else
                {
                    titleSectionActionOption2Tooltip = "대상 수용가가 1개 초과임!";
                    LanvoRix.LogUtil.AddLog(titleSectionActionOption2Tooltip, LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC, true);
                    Overlay.ToastAsync(titleSectionActionOption2Tooltip, LanvoRix.NotiLevel.IMPORTANT);
                }
            }
        }

        /// <summary>
        /// Null entries in the list are skipped. A null or empty list does nothing.
        /// </summary>
        private void ResetSuyonggaAsEditInfo(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList)
        {
            if (!suyonggaTotalInfoList.IsNullOrEmpty())
            {
                foreach (var i in suyonggaTotalInfoList)
                {
                    if (i != null)
                    {
                        i.AfterServiceItemEdit = null;
                    }
                }
            }
        }

        #endregion



        /// <summary>
        /// Closing with X clears the edit copies that the modify commands left on the shared target
        /// objects, so the caller never sees a stale AfterServiceItemEdit.
        /// </summary>
        protected override void OnCloseRequested()
        {
            // 창닫기 (X): SuyonggaTotalInfoDto.AfterServiceItemEdit 를 null 설정
            ResetSuyonggaAsEditInfo(TargetSuyonggaInfoList);

            base.OnCloseRequested();
        }
    }
}
