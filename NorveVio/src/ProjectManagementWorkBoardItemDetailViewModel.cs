/*
 * Drives a dialog that views, creates or edits one project work-board item, along with its
 * contents text and its attached files. LoadAsync takes a ProjectWorkBoardItemDtoViewModel as its
 * load parameter and works on a copy of it. Depending on EditMode, it either queries the stored
 * item and its files through MainVM, or stamps the copy with the current user and time. Ok checks
 * the title and contents, copies the contents and files into the item, and sends it to MainVM to
 * be saved; on success it broadcasts a reload message and closes. Error text from every stage
 * collects in LogStr, which is logged and shown as an alert, so EditMode must be set before
 * LoadAsync runs because both the file section and the load path branch on it.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace NorveVio
{
    public class ProjectManagementWorkBoardItemDetailViewModel : DialogViewModel
    {

        /// <summary>
        /// Backing field of EditMode. Writing it directly skips the setter, so neither the
        /// attachment-section reconfiguration nor the change notification happens.
        /// </summary>
        public EditModeType _editMode;
        public Dictionary<int, FileInfoViewModel> _originalAttachedFilesDict = new Dictionary<int, FileInfoViewModel>();

        /// <summary>
        /// Starts as an empty DTO built with null, so bindings see a non-null object until
        /// LoadAsync replaces it.
        /// </summary>
        private ProjectWorkBoardItemDtoViewModel _projectWorkBoardItemInfo = new ProjectWorkBoardItemDtoViewModel(null);
        private IEnumerable<WorkBoardType> _workBoardTypeList;
        private WorkBoardType _workBoardTypeSelect = WorkBoardType.전체;
        private TextContentsInputViewModel _contentsInputSectionVM;
        private FileItemsViewModel _attatchedInputSectionVM;
        private RelayCommand<object> _excelExportCommand;
        private RelayCommand<object> _queryCommand;


        public ProjectManagementWorkBoardItemDetailViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "사업관리업무게시판 항목상세 VM";

            MainVM = ViewModelMain.Instance;
            // The user is captured once here; every later DML stamp in Ok, LoadAsync and
            // UpdateUserInfo uses this object.
            UserInfo = MainVM.AppConfig.UserInfo;

            // Enum.GetValues<T> returns every member; the Where filter is evaluated lazily each
            // time the sequence is enumerated.
            WorkBoardTypeList = Enum.GetValues<WorkBoardType>()
                                                .Where(i => i != WorkBoardType.전체);

            // Construction time, used only to stamp file items that already exist in the freshly
            // built attachment section.
            var _selectViewTimeBase = DateTime.Now;
            var _selecteViewNextDayTimeBase = _selectViewTimeBase.EndOfDay();

            // The editor allows 5 to 200 characters; Ok enforces these two limits itself before
            // saving.
            ContentsInputSectionVM = new TextContentsInputViewModel(this)
            {
                ContentsMinHeight = 120d,
                ContentsLabel = "참고 내용",
                ContentsMaxLength = 200,
                ContentsMinLength = 5,
                ContentsMaxHeight = 120d,
                IsSubContentsExists = false,
            };

            // Falls back to false when MainVM is null, so the file section then keeps its
            // size-shrink behaviour enabled.
            var _isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
            // The object initializer runs after the constructor and sets the editing defaults:
            // deleting on, downloading and previewing off. The EditMode setter and LoadAsync
            // change these later.
            AttatchedInputSectionVM = new FileItemsViewModel(
                                                        false,
                                                        true,
                                                        false,
                                                        true,
                                                        5,
                                                        null,
                                                        null,
                                                        false,
                                                        null,
                                                        false,
                                                        _isFileSizeShrinkDisabled,
                                                        this)
            {
                Title = "첨부파일",
                IsConstraintGuideEnabled = true,
                IsFileDeleteEnabled = true,
                IsFileDownloadEnabled = false,
                AddButtonTitle = "첨부파일",
                IsFilePreviewEnabled = false
            };
            // Stamps every file item the section already holds with the construction-time user
            // data; Ok stamps them again with ModifyTimeBase before saving.
            foreach (var fileItem in AttatchedInputSectionVM.FileRawDataList)
            {
                fileItem.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, _selectViewTimeBase, UserInfo);
            }
        }

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// Set at the start of LoadAsync. Ok uses it as the DML timestamp and as BaseYearMonth, so
        /// a save carries the load time, not the click time.
        /// </summary>
        public DateTime ModifyTimeBase { get; set; }

        public EditModeType EditMode
        {
            get { return _editMode; }
            set
            {
                // The value is stored first, so the switch below configures the attachment section
                // for the new mode.
                SetProperty(ref _editMode, value);
                switch (_editMode)
                {
                    // VIEW makes the section read-only, turns deletion and the constraint guide
                    // off, and clears the add-button title.
                    case EditModeType.VIEW:
                        AttatchedInputSectionVM.IsReadOnly = true;
                        AttatchedInputSectionVM.IsPositional = true;
                        AttatchedInputSectionVM.IsFileDeleteEnabled = false;
                        AttatchedInputSectionVM.IsConstraintGuideEnabled = false;
                        AttatchedInputSectionVM.AddButtonTitle = null;
                        break;
                    // NEW and MODIFY turn editing and deletion back on but do not restore the
                    // constraint guide or the add-button title. After a switch from VIEW, those
                    // keep the values VIEW gave them.
                    case EditModeType.NEW:
                        AttatchedInputSectionVM.IsReadOnly = false;
                        AttatchedInputSectionVM.IsPositional = true;
                        AttatchedInputSectionVM.IsFileDeleteEnabled = true;
                        break;
                    case EditModeType.MODIFY:
                        AttatchedInputSectionVM.IsReadOnly = false;
                        AttatchedInputSectionVM.IsPositional = true;
                        AttatchedInputSectionVM.IsFileDeleteEnabled = true;
                        break;
                    // DELETE, and any other value, leaves the section as it was.
                    default:
                        break;
                }
            }
        }

        public ProjectWorkBoardItemDtoViewModel ProjectWorkBoardItemInfo
        {
            get { return _projectWorkBoardItemInfo; }
            set { SetProperty(ref _projectWorkBoardItemInfo, value); }
        }

        public IEnumerable<WorkBoardType> WorkBoardTypeList
        {
            get { return _workBoardTypeList; }
            set { SetProperty(ref _workBoardTypeList, value); }
        }

        public WorkBoardType WorkBoardTypeSelect
        {
            get { return _workBoardTypeSelect; }
            set { SetProperty(ref _workBoardTypeSelect, value); }
        }

        public Dictionary<int, FileInfoViewModel> OriginalAttachedFilesDict
        {
            get { return _originalAttachedFilesDict; }
            set { SetProperty(ref _originalAttachedFilesDict, value); }
        }

        public TextContentsInputViewModel ContentsInputSectionVM
        {
            get { return _contentsInputSectionVM; }
            set { SetProperty(ref _contentsInputSectionVM, value); }
        }

        public FileItemsViewModel AttatchedInputSectionVM
        {
            get { return _attatchedInputSectionVM; }
            set { SetProperty(ref _attatchedInputSectionVM, value); }
        }

        /// <summary>
        /// The command is created on first access and reused afterwards; CanExcelExport decides
        /// whether it can run.
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);

        #region ********************************* VIEWMODEL BASE: DEFAULT OVERRIDE **********************************

        public override bool CanManualView(object obj) => base.CanManualView(obj);
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // Opens the manual page as a web menu, using ManualLinkUrl.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }

        public override void Cancel(object obj)
        {
            base.Cancel(obj);
        }

        /// <summary>
        ///     OK
        /// </summary>
        /// <param name="obj">OK 버튼시: 조회(또는 추가/저장) 완료 후 콜백</param>
        public async override void Ok(object obj)
        {
            // VIEW closes at once through base.Ok. NEW and MODIFY both await the same save
            // routine. DELETE does nothing, so the dialog stays open.
            switch (EditMode)
            {
                case EditModeType.VIEW:
                    base.Ok(obj);
                    break;

                case EditModeType.NEW:
                    // This local function is declared inside the NEW section, but MODIFY can call
                    // it because all switch sections share one scope. The checks run in order:
                    // null item, set type not INSERT/UPDATE, blank title, then missing contents.
                    // The first three set LogStr and fall through to the final alert; missing
                    // contents alerts and returns at once.
                    async Task SaveProjectWorkBoardItem(EditModeType editType)
                    {
                        // Cleared so that only errors from this save decide whether the dialog
                        // closes; anything left from LoadAsync is dropped.
                        LogStr = null;
                        if (ProjectWorkBoardItemInfo is null)
                        {
                            LogStr = @"업무 게시판 추가/수정  ProjectWorkBoardItemInfo is NULL";
                        }
                        else if (ProjectWorkBoardItemInfo.ItemSetType != SetType.INSERT &&
                             ProjectWorkBoardItemInfo.ItemSetType != SetType.UPDATE)
                        {
                            LogStr = $"업무 게시판 추가/수정 타입 오류(INSERT or UPDATE 로 설정 하세요): ItemSetType ={ProjectWorkBoardItemInfo.ItemSetType}";
                        }
                        else if (string.IsNullOrWhiteSpace(ProjectWorkBoardItemInfo.Title))
                        {
                            LogStr = Res.common_EnterTitle;
                        }
                        else if (!ContentsInputSectionVM.IsContentsExists)
                        {
                            DialogManager.Alert(Overlay, "내용을 입력하세요!", null, false, false);
                            return;
                        }
                        else
                        {
                            if (ContentsInputSectionVM.IsContentsExists)
                            {
                                // With limits 5 and 200, a 201-character text triggers the maximum
                                // alert and a 3-character text the minimum alert. Both return
                                // without saving.
                                if (ContentsInputSectionVM.ContentsMaxLength < ContentsInputSectionVM.Contents.Length)
                                {
                                    DialogManager.Alert(Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {ContentsInputSectionVM.ContentsMaxLength}", null, false, false); ;
                                    return;
                                }
                                if (ContentsInputSectionVM.ContentsMinLength > ContentsInputSectionVM.Contents.Length)
                                {
                                    DialogManager.Alert(Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {ContentsInputSectionVM.ContentsMinLength}", null, false, false); ;
                                    return;
                                }
                            }

                            // If the contents are blank by this test, only a toast is shown and
                            // the save still goes ahead.
                            if (string.IsNullOrWhiteSpace(ContentsInputSectionVM.Contents))
                            {
                                ToastAsync("입력 내용이 없습니다!", NotiLevel.IMPORTANT);
                            }

                            ProjectWorkBoardItemInfo.Content = ContentsInputSectionVM.Contents;
                            
                                
                            // The item is stamped with the current user and ModifyTimeBase.
                            ProjectWorkBoardItemInfo.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, ModifyTimeBase, UserInfo);
                            ProjectWorkBoardItemInfo.BaseYearMonth = ModifyTimeBase;
                            // The item's WorkBoardKey becomes every file's CustomKey, which links
                            // the files to the item. For NEW this is the UUID made in LoadAsync.
                            var customFileKey = ProjectWorkBoardItemInfo.WorkBoardKey;
                            if (!AttatchedInputSectionVM.FileRawDataList.IsNullOrEmpty())
                            {
                                foreach (var file in AttatchedInputSectionVM.FileRawDataList)
                                {
                                    file.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, ModifyTimeBase, UserInfo);
                                    file.CustomKey = customFileKey;
                                }
                            }
                            // The section's FileRawDataList is assigned to the item as its
                            // attachment list.
                            ProjectWorkBoardItemInfo.AttachedFileInfoList = AttatchedInputSectionVM.FileRawDataList;

                            // The save runs inside the progress wrapper and reports begin and end
                            // messages through progress.
                            await RunActionInProgressAsync(async (progress) =>
                                {
                                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                                    progress?.Report(Res.common_Begin);
                                    // The whole item, including its attachment list, is passed to
                                    // MainVM for the set query.
                                    var dataQueryResult = await MainVM.FundamentalDataQuerySetProjectWorkBoardItem(ProjectWorkBoardItemInfo);
                                    var runResult = dataQueryResult.QueryResult;
                                    if (runResult.IsSuccess)
                                    {
                                        // Distinct leaves this one-element list unchanged. The
                                        // message is built from the board menu list and the detail
                                        // menu type and sent only after a successful save.
                                        var _menuKeepWorkIds = new List<MenuType> { MenuType.사업관리업무게시판 }.Distinct().ToList();
                                        var reloadMessageTarget = new DataReloadRequestMessageWithTarget<MenuType>(_menuKeepWorkIds, MenuType.사업관리업무게시판_상세보기);
                                        MessagingService.SendMessage(reloadMessageTarget);
                                    }
                                    else
                                    {
                                        var logStr2 = dataQueryResult.ErrorLog;
                                        // The first failure message starts with the fail header.
                                        // If LogStr already holds text, the new detail is appended
                                        // after a dashed separator.
                                        if (string.IsNullOrWhiteSpace(LogStr))
                                        {
                                            LogStr = $"{Res.common_Fail}\r\n{logStr2}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}"; ;
                                        }
                                        else
                                        {
                                            LogStr += $"\r\n---------------\r\n{logStr2}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}"; ;
                                        }

                                    }
                                    progress?.Report(Res.common_End);
                                }
                            , Res.common_OnQuery);
                        }


                        // The dialog closes only when no error text has collected. Otherwise the
                        // text is logged and alerted, and the dialog stays open so the user can
                        // correct the input.
                        if (string.IsNullOrWhiteSpace(LogStr))
                        {
                            base.Ok(obj);
                        }
                        else
                        {
                            LogUtil.AddLog(LogStr, LogType.ERROR);
                            DialogManager.Alert(Overlay, LogStr, null, false, false); ;
                        }
                    }

                    await SaveProjectWorkBoardItem(EditMode);
                    break;

                case EditModeType.MODIFY:
                    await SaveProjectWorkBoardItem(EditMode);
                    break;

                case EditModeType.DELETE:
                    break;
            }
        }


        private bool CanExcelExport(object obj)
        {
            // Always true, so the guard inside OnExcelExport never returns early.
            return true;
        }
        private void OnExcelExport(object obj)
        {
            // Export only writes a debug log of the parameter; any exception is logged with its
            // type, message and stack trace, not rethrown.
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }

                LogUtil.AddLog($"엑셀 내보내기: obj={obj}", LogType.DEBUG);
            }
            catch (Exception _ex)
            {
                LogUtil.AddLog($"{_ex.GetType()}\r\n{_ex.Message}\r\n{_ex.StackTrace}", LogType.ERROR);
            }
        }


        #endregion ViewModelBase

        #region ********************************* VIEWMODEL BASE: LOAD/INIT/MESSAGING **********************************

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        ///     업무 게시판 상세  조회/추가/수정
        /// </summary>
        /// <param name="loadParam"></param>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base load runs first. ModifyTimeBase is then fixed for this dialog session.
            await base.LoadAsync(loadParam, caller);
            ModifyTimeBase = DateTime.Now;

            // Company-role users are refused. The alert and the close are posted at Background
            // priority so they run after this load returns.
            if (UserInfo.AsCompanyRole)
            {
                var logStr = $@"{Res.common_Error_Authority} / 사용불가 => {MainVM.AppConfig.AuthorityTarget}";
                LogUtil.AddLog(logStr, LogType.ERROR);
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, logStr, null, false, false);
                    RequestClose();
                }, DispatcherPriority.Background);
                return;
            }

            // With no usable user, the alert is shown at once and the close is posted with a 300
            // ms delay.
            if (UserInfo == null || string.IsNullOrWhiteSpace(UserInfo.UserID))
            {
                LogStr = Res.common_Error_UserID + @" : UserInfo or UserID is NULL/EMPTY"; ;
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr, null, false, false);
                BeginInvoke(async () =>
                {
                    await Task.Delay(300);
                    RequestClose();
                });
                return;
            }

            // The as cast yields null for null or for any other type, which sends control to the
            // type-mismatch branch below.
            var loadVM = loadParam as ProjectWorkBoardItemDtoViewModel;

            if (loadVM is not null)
            {
                // The working item is replaced by the result of From(loadVM), so edits go to that
                // object.
                ProjectWorkBoardItemInfo = ProjectWorkBoardItemDtoViewModel.From(loadVM);

                // VIEW enables download, then queries the stored item and files. The section entry
                // at each index i is then replaced by the fetched file at the same index, so
                // pairing is by position.
                if (EditMode == EditModeType.VIEW)
                {
                    AttatchedInputSectionVM.IsFileDownloadEnabled = true;
                    await QueryProjectWorkBoardItemDetail(this.EditMode);
                    if (!ProjectWorkBoardItemInfo.AttachedFileInfoList.IsNullOrEmpty())
                    {
                        for (int i = 0; i < ProjectWorkBoardItemInfo.AttachedFileInfoList.Count(); i++)
                        {
                            var sourceFileItem = AttatchedInputSectionVM.FileRawDataList.ElementAt(i);
                            var replaceFileItem = ProjectWorkBoardItemInfo.AttachedFileInfoList.ElementAt(i);

                            AttatchedInputSectionVM.ReplaceFileItem(replaceFileItem, sourceFileItem);
                        }
                    }
                }
                else
                {
                    AttatchedInputSectionVM.IsFileDownloadEnabled = false;

                    // The item and its files are stamped with the user and ModifyTimeBase before
                    // the mode-specific steps.
                    UpdateUserInfo();

                    if (EditMode == EditModeType.NEW)
                    {
                        // A wrong set type is only logged here. LogStr keeps the message, the
                        // final block alerts it, and loading continues.
                        if (ProjectWorkBoardItemInfo.ItemSetType != SetType.INSERT)
                        {
                            LogStr = $@"업무 게시판 추가/수정 타입 오류(INSERT 로 설정 하세요): ItemSetType ={ProjectWorkBoardItemInfo.ItemSetType}";
                            LogUtil.AddLog(LogStr, LogType.ERROR);
                        }
                        // A fresh UUID becomes the new item's key; Ok later copies it into each
                        // file's CustomKey.
                        ProjectWorkBoardItemInfo.WorkBoardKey = Util.CreateUniqueKeyOnUUID();
                    }

                    if (EditMode == EditModeType.MODIFY)
                    {
                        if (ProjectWorkBoardItemInfo.ItemSetType != SetType.UPDATE)
                        {
                            LogStr = $"업무 게시판 추가/수정 타입 오류(UPDATE 로 설정 하세요): ItemSetType ={ProjectWorkBoardItemInfo.ItemSetType}";
                            LogUtil.AddLog(LogStr, LogType.ERROR);
                        }
                        // The stored contents are copied into the editor before the detail query
                        // replaces ProjectWorkBoardItemInfo.
                        ContentsInputSectionVM.Contents = ProjectWorkBoardItemInfo.Content;

                        // As in VIEW, fetched files replace the section's entries by matching
                        // index after the query.
                        await QueryProjectWorkBoardItemDetail(this.EditMode);
                        if (!ProjectWorkBoardItemInfo.AttachedFileInfoList.IsNullOrEmpty())
                        {
                            for (int i = 0; i < ProjectWorkBoardItemInfo.AttachedFileInfoList.Count(); i++)
                            {
                                var sourceFileItem = AttatchedInputSectionVM.FileRawDataList.ElementAt(i);
                                var replaceFileItem = ProjectWorkBoardItemInfo.AttachedFileInfoList.ElementAt(i);

                                AttatchedInputSectionVM.ReplaceFileItem(replaceFileItem, sourceFileItem);
                            }
                        }
                    }


                    if (EditMode == EditModeType.DELETE)
                    {
                        throw new NotImplementedException("EditModeType.DELETE");
                    }
                }
            }
            else
            {
                // Any non-DTO parameter is reported, joined to earlier text with the dashed
                // separator if LogStr is not empty.
                var logStr2 = $@"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = logStr2 ?? ""; ;
                }
                else
                {
                    LogStr += "\r\n---------------\r\n" + logStr2;
                }
            }

            // Everything collected during loading, such as set-type errors or a file-count
            // mismatch, is shown in one alert at the end.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr, null, false, false); ;
            }
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // Set after the base setup; Ok uses this service to send its reload message.
            MessagingService = MessagingManager.Instance;
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        public override void Destroyed()
        {
            // This view model is disposed before the base teardown runs.
            Dispose();
            base.Destroyed();
        }


        #region IDisposable Support
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard means the attachment section is disposed at most once.
            // Nulling it afterwards makes AttatchedInputSectionVM return null from then on, and
            // the base Dispose still runs every time.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    this.AttatchedInputSectionVM?.Dispose();
                    AttatchedInputSectionVM = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion IDisposable Support

        #endregion ViewModelBase

        /// <summary>
        /// Fetches the item by ProjectId and WorkBoardKey and, on success, replaces
        /// ProjectWorkBoardItemInfo with the result. A null result throws inside the progress
        /// action.
        /// </summary>
        private async Task QueryProjectWorkBoardItemDetail(EditModeType editMode)
        {
            await this.RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                progress?.Report(Res.common_Begin);
                var dataQueryResult = await MainVM.FundamentalDataQueryProjectWorkBoardItemDetail(ProjectWorkBoardItemInfo.ProjectId, ProjectWorkBoardItemInfo.WorkBoardKey);
                var runResult = dataQueryResult.QueryResult;
                if (runResult.IsSuccess)
                {
                    ProjectWorkBoardItemInfo = dataQueryResult.ResultData;
                    if (ProjectWorkBoardItemInfo is null) { throw new NullReferenceException(nameof(dataQueryResult.ResultData)); }

                    // The fetched item gets its set type from the mode: MODIFY gives UPDATE, so
                    // Ok's check passes, and VIEW gives NONE.
                    ProjectWorkBoardItemInfo.ItemSetType = editMode switch
                    {
                        EditModeType.NEW => SetType.INSERT,
                        EditModeType.MODIFY => SetType.UPDATE,
                        EditModeType.DELETE => SetType.DELETE,
                        EditModeType.VIEW => SetType.NONE,
                        _ => SetType.NONE,
                    };

                    var items = ProjectWorkBoardItemInfo.AttachedFileInfoList.ToList();
                    // Only files with a non-blank FileKey are counted. Example: AttachedFileCount
                    // 3 with two keyed entries gives logCount 2, so a mismatch is logged and left
                    // in LogStr for LoadAsync to alert.
                    var targetCount = ProjectWorkBoardItemInfo.AttachedFileCount;
                    var logCount = ProjectWorkBoardItemInfo.AttachedFileInfoList.Where(i => !string.IsNullOrWhiteSpace(i.FileKey)).Count();
                    if (targetCount != logCount)
                    {
                        LogStr = $@"File Count Mismatch! ProjectWorkBoardItemInfo.AttachedFileCount != ProjectWorkBoardItemInfo.AttachedFileInfoList.Count!: AttachedFileCount={targetCount} / AttachedFileInfoList.Count ={logCount}";
                        LogUtil.AddLog(LogStr, LogType.ERROR);
                    }

                    // This branches on the EditMode property, not the editMode parameter; both
                    // current callers pass this.EditMode.
                    switch (EditMode)
                    {
                        case EditModeType.VIEW:
                            foreach (var item in ProjectWorkBoardItemInfo.AttachedFileInfoList)
                            {
                                // VIEW adds each fetched file to the section as it is.
                                AttatchedInputSectionVM.AddFileItem(item);
                            }
                            break;
                        case EditModeType.MODIFY:
                            foreach (var item in ProjectWorkBoardItemInfo.AttachedFileInfoList)
                            {
                                // MODIFY looks up section items with the same file index and uses
                                // the first match as the source. If none is found, the problem is
                                // appended to LogStr and the file is not added.
                                var files = AttatchedInputSectionVM.TakeItemsOnSameFileIndex(item);
                                if (files.IsNullOrEmpty())
                                {
                                    var logStr2 = @"동일 인덱스/시퀀스(file.FileIndex})의 기존 파일 항목이 없음!";
                                    if (string.IsNullOrWhiteSpace(LogStr))
                                    {
                                        LogStr = logStr2 ?? ""; ;
                                    }
                                    else
                                    {
                                        LogStr += "\r\n---------------\r\n" + logStr2;
                                    }
                                    LogUtil.AddLog(LogStr, LogType.ERROR);
                                }
                                else
                                {
                                    var fileSourceItem = files.First();
                                    AttatchedInputSectionVM.AddFileItem(item, fileSourceItem);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // On failure the message is built in the same joined form and shown as a
                    // toast. LogStr is then cleared, so it does not reach LoadAsync's final alert.
                    var logStr2 = dataQueryResult.ErrorLog;
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = $"{logStr2}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}"; ;
                    }
                    else
                    {
                        LogStr += $"\r\n---------------\r\n{logStr2}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}"; ;
                    }

                    //Toast 알림
                    Overlay.ToastAsync(LogStr);
                    LogStr = null;
                }

                // Runs after both branches. It uses ProjectId and WorkBoardKey from the fetched
                // item on success, or from the loaded copy on failure, and its result is not used
                // here.
                await MainVM.FundamentalDataQueryProjectWorkBoardAttachedFiles(ProjectWorkBoardItemInfo.ProjectId, ProjectWorkBoardItemInfo.WorkBoardKey);

                progress?.Report(Res.common_End);
            }
            , Res.common_AttachedFile);
        }

        private void UpdateUserInfo()
        {
            // The item is always stamped; its files are stamped only when AttachedFileCount is
            // above zero and the list is not null or empty.
            ProjectWorkBoardItemInfo.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, ModifyTimeBase, UserInfo);

            if (ProjectWorkBoardItemInfo.AttachedFileCount > 0)
            {
                if (!ProjectWorkBoardItemInfo.AttachedFileInfoList.IsNullOrEmpty())
                {
                    foreach (var item in ProjectWorkBoardItemInfo.AttachedFileInfoList)
                    {
                        item.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, ModifyTimeBase, UserInfo);
                    }
                }
            }
        }
    }
}
