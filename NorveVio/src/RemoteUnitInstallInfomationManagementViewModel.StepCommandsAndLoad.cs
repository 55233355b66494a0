/*
 * Command handlers for a dialog that walks a remote unit's install record through steps
 * (communication test, received-data views, photo example and viewer), plus its load, reload,
 * messaging and close lifecycle. LoadAsync checks the query parameter, resets the step flags, runs
 * QueryAsync, and uses the resulting record's BuildStatus to set the installed and on-hold flags
 * before publishing SelectedSuyongga. A reload message clears the selections and the comm-test
 * flag, then reloads from the stored LoadParam. On close, a reload request goes out for the
 * install-info menu if SendUpdateNoti is set. Each command handler here catches and logs its own
 * exceptions instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Threading.Tasks.Sources;
using System.Windows;
using System.Windows.Media.Animation;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using FenteTro;
using Google.Protobuf;
using Grpc.Core;
using static System.Runtime.InteropServices.JavaScript.JSType;

namespace NorveVio
{
    public partial class RemoteUnitInstallInfomationManagementViewModel : DialogViewModel
    {
        #region 사전단말기 사용

        // OnUseBeforeRemoteUnit(): the copy built is in RemoteUnitInstallInfomationManagementViewModel.RemoteUnitUseAndAddress.cs

        #endregion 사전단말기 사용

        #region 설치 완료 보류 단말기 사용

        private bool CanUseInstallOnHoldRemoteUnit(object obj) => true;
        // OnUseInstallOnHoldRemoteUnit(): the copy built is in RemoteUnitInstallInfomationManagementViewModel.RemoteUnitUseAndAddress.cs

        #endregion 설치 완료 보류 단말기 사용

        #region 설치 보류 단말기 무시

        private bool CanIgnoreInstallOnHoldRemoteUnit(object obj) => true;
        // OnIgnoreInstallOnHoldRemoteUnit(): the copy built is in RemoteUnitInstallInfomationManagementViewModel.StepConfirmAndErrorCopy.cs

        #endregion 설치 보류 단말기 무시

        #region 1단계: 점검결과 처리

        private bool CanConfirmAndProceedStep1(object obj) => true;
        // OnConfirmAndProceedStep1(): the copy built is in RemoteUnitInstallInfomationManagementViewModel.StepConfirmAndErrorCopy.cs

        private bool CanInitStep1(object obj) => true;
        // OnInitStep1(): the copy built is in RemoteUnitInstallInfomationManagementViewModel.StepInitAndSave.cs

        private bool CanErrorViewCopyStep1(object obj) => true;
        // OnErrorViewCopyStep1(): the copy built is in RemoteUnitInstallInfomationManagementViewModel.StepConfirmAndErrorCopy.cs

        #endregion 1단계: 점검결과 처리

        #region 2단계: 통신시험
        private bool CanConfirmAndProceedStep2(object obj) => true;
        // OnConfirmAndProceedStep2(): the copy built is in RemoteUnitInstallInfomationManagementViewModel.StepConfirmAndErrorCopy.cs

        private bool CanInitStep2(object obj) => true;
        // OnInitStep2(): the copy built is in RemoteUnitInstallInfomationManagementViewModel.StepInitAndSave.cs

        private bool CanErrorViewCopyStep2(object obj) => HasErrorByCommTestReceiveFailed || HasErrorByEtcAsStep2;
        // OnErrorViewCopyStep2(): the copy built is in RemoteUnitInstallInfomationManagementViewModel.StepConfirmAndErrorCopy.cs

        private bool CanCommTest(object obj) => true;
        /// <summary>
        /// Runs the step-2 communication test for the unit chosen in the remote-unit search. A
        /// blank key stops the handler before any progress UI opens. Because the method is async
        /// void, the catch below is the only place its failures are seen.
        /// </summary>
        private async void OnCommTest(object obj)
        {
            try
            {
                if (!CanCommTest(obj))
                {
                    return;
                }

                LogUtil.AddLog($"통신시험: 2단계: obj={obj}", LogType.INFO, LogSrcType.PC);

                string errorLog = null;

                // The key comes from SelectedSuyonggaByRemoteUnitSearch, not from
                // SelectedSuyongga. Any null link in the chain gives null, which the blank check
                // below treats as no selection.
                var remoteUnitKey = SelectedSuyonggaByRemoteUnitSearch?.RemoteUnitInfo?.RemoteUnitKey;

                if (string.IsNullOrWhiteSpace(remoteUnitKey))
                {
                    errorLog = "선택한 단말기가 없습니다! 먼저 단말기를 선택하세요!";
                    LogUtil.AddLog(errorLog, LogType.WARN);
                    // The toast is not awaited, so the handler returns at once while the message
                    // shows.
                    Overlay.ToastAsync(errorLog, NotiLevel.IMPORTANT);
                    return;
                }

                await RunActionInProgressAsync(async p =>
                {
                    // The test goes through the program's communication-test API
                    // (OnCommTest(progress, remoteUnitKey) in RemoteUnitInstallInfomationManagementViewModel.MeterUnitFilesCommTestAndSave.cs).
                    await OnCommTest(p, remoteUnitKey);

                    // Force save becomes enabled after every test attempt, whether it passed or
                    // failed.
                    IsForceSaveEnabled = true;

                }, "통신시험", true);

                // The test's own failures are alerted inside OnCommTest(progress, remoteUnitKey);
                // this alert reports errorLog once the progress action has finished.
                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(Overlay, errorLog);
                }
            }
            catch (Exception ex)
            {
                // Logs the exception type, message and stack trace as one error entry. No alert is
                // shown, so the user sees nothing beyond whatever the progress action already
                // reported.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanViewReceiveData(object obj) => true;
        /// <summary>
        /// Opens the received-data analysis menu and passes the selected search result as its load
        /// parameter. Without a selected unit key it only warns and opens nothing.
        /// </summary>
        private async void OnViewReceiveData(object obj)
        {
            try
            {
                if (!CanViewReceiveData(obj))
                {
                    return;
                }

                LogUtil.AddLog($"수신 내역보기(분석/원본): 2단계: obj={obj}", LogType.INFO, LogSrcType.PC);

                if (string.IsNullOrWhiteSpace(SelectedSuyonggaByRemoteUnitSearch?.RemoteUnitInfo?.RemoteUnitKey))
                {
                    var message = "선택한 단말기가 없습니다! 먼저 단말기를 선택하세요!";
                    LogUtil.AddLog(message, LogType.WARN);
                    Overlay.ToastAsync(message, NotiLevel.IMPORTANT);
                    return;
                }

                // The selected search result object is passed as a whole, not only its key, so the
                // menu gets the same instance the dialog holds.
                await Overlay.RequestMenu(MenuType.통신원본분석, loadParam: SelectedSuyonggaByRemoteUnitSearch);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanViewReceiveDataAsRaw(object obj) => true;
        /// <summary>
        /// Opens the same analysis menu as OnViewReceiveData but with no load parameter and no
        /// check for a selected unit, so it works with nothing selected.
        /// </summary>
        private async void OnViewReceiveDataAsRaw(object obj)
        {
            try
            {
                if (!CanViewReceiveDataAsRaw(obj))
                {
                    return;
                }

                LogUtil.AddLog($"수신정보원본보기: 2단계: obj={obj}", LogType.INFO, LogSrcType.PC);

                await Overlay.RequestMenu(MenuType.통신원본분석);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        #endregion 2단계: 통신시험


        #region 3단계: 수정사항 저장

        private bool CanSavePosition(object obj) => true;
        // OnSavePosition(): the copy built is in RemoteUnitInstallInfomationManagementViewModel.RemoteUnitUseAndAddress.cs

        private bool CanSearchAddress(object obj) => true;
        // OnSearchAddress(): the copy built is in RemoteUnitInstallInfomationManagementViewModel.RemoteUnitUseAndAddress.cs

        #endregion 3단계: 수정사항 저장


        #region 4단계: 사진 첨부

        private bool CanShowPhotoExample(object obj) => true;
        /// <summary>
        /// Shows the sample work photos for step 4. The example type is fixed, so the same examples
        /// appear whatever MngTypeByLoad the dialog was loaded with.
        /// </summary>
        private async void OnShowPhotoExample(object obj)
        {
            try
            {
                if (!CanShowPhotoExample(obj))
                {
                    return;
                }

                LogUtil.AddLog($"예시사진보기: 4단계: obj={obj}", LogType.INFO, LogSrcType.PC);

                // MngTypeResult is a different enum from the MngType used in LoadAsync; the
                // install-complete example value is hard-coded here.
                var mngType = MngTypeResult.원격단말기_신규설치_설치완료;
                await Overlay.RequestMenu(MenuType.유지관리_작업사진촬영예시, loadParam: mngType);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        public bool CanPhotoShow(object obj) => true;
        /// <summary>
        /// Public and Task-returning, unlike the async void handlers, so callers can await the
        /// viewer. Exceptions are still caught and logged here, so an awaiting caller never sees
        /// them.
        /// </summary>
        public async Task OnPhotoShow(object obj)
        {
            try
            {
                if (!CanPhotoShow(obj))
                {
                    return;
                }

                var fileRawDataList = AttatchedFilesVM.FileRawDataList;
                var currentSelectedFileItem = AttatchedFilesVM.SelectedFileItem;

                // With no attached files the user gets a normal-level toast and no viewer opens.
                if (fileRawDataList.IsNullOrEmpty())
                {
                    Overlay?.ToastAsync("파일 목록이 없습니다!", NotiLevel.NORMAL);
                    return;
                }

                // With files present but none selected, the method returns without a message or a
                // viewer.
                if (currentSelectedFileItem != null)
                {
                    // FileKey is captured before the list is copied so the selection can be found
                    // again in the copy. CustomKey is read but not used later in this method.
                    var fileKey = currentSelectedFileItem.FileKey;
                    var customKey = currentSelectedFileItem.CustomKey;

                    var isFileSizeShrinkDisabled = this.MainVM?.IsFileSizeShrinkDisabled ?? false;
                    // Builds a separate, temporary viewer model rather than reusing
                    // AttatchedFilesVM. Deletion is off, while download and per-file checking are
                    // on, so the viewer cannot remove files from the dialog's list.
                    var attatchedFilesVM = new FileItemsViewModel(false, false, false, true, 5, null, null, true, null, false, isFileSizeShrinkDisabled, this)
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

                    // Clearing first makes sure the viewer list holds only the entries added
                    // below.
                    attatchedFilesVM.FileRawDataList.Clear();

                    var fileRawDataList2 = new List<FileInfoViewModel>();
                    foreach (var fileRawDataInfo in fileRawDataList)
                    {
                        // Each entry goes in through DeepCopy instead of the same instance, so the
                        // viewer works on its own entries and not the dialog's.
                        fileRawDataList2.Add(fileRawDataInfo.DeepCopy());
                    };

                    attatchedFilesVM.FileRawDataList.AddRange(fileRawDataList2);
                    // The selection is looked up again by FileKey in the copied list, so the
                    // viewer opens on an entry of the list it shows. No match passes null.
                    currentSelectedFileItem = attatchedFilesVM.FileRawDataList.FirstOrDefault(i => i.FileKey == fileKey);
                    // The matched entry from the copied list is sent as the load parameter so the
                    // viewer can open on it.
                    await Overlay.RequestMenu(MenuType.IMAGE_VIEW, attatchedFilesVM, loadParam: currentSelectedFileItem);

                    // The temporary viewer model is disposed once RequestMenu returns. It was
                    // created only for this call and is not stored anywhere else.
                    attatchedFilesVM?.Dispose();
                    attatchedFilesVM = null;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        #endregion 4단계: 사진 첨부

        #region 저장
        private bool CanSave(object obj) => true;
        // OnSave(): the copy built is in RemoteUnitInstallInfomationManagementViewModel.StepInitAndSave.cs

        #endregion 저장

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base load runs first. The checks below need a query parameter whose
            // SuyonggaTotalInfo has a SuyonggaInfo with a non-blank SuyPkMain; anything else falls
            // through to the type-mismatch error.
            await base.LoadAsync(loadParam, caller);

            if (loadParam is RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel param &&
                param.SuyonggaTotalInfo is { SuyonggaInfo: { } } suyongga &&
                !string.IsNullOrWhiteSpace(suyongga.SuyonggaInfo.SuyPkMain))
            {
                this.MngTypeByLoad = param.MngType;
                this.EditMode = param.EditMode;

                // The loss/disposal management type must be read-only. Any other EditMode is shown
                // as a toast and then forced to VIEW instead of rejecting the load.
                if (this.MngTypeByLoad == MngType.원격단말기_폐기처리_분실
                    && this.EditMode != EditModeType.VIEW)
                {
                    Overlay.ToastAsync($"읽기전용 모드 초기값 불일치: MngTypeByLoad={this.MngTypeByLoad} / EditMode={this.EditMode}", NotiLevel.NORMAL);
                    this.EditMode = EditModeType.VIEW;
                }

                // This is a provisional status taken from the parameter; it is replaced at the
                // status line below, after the query.
                this.BuildStatusNow = suyongga.SuyonggaInfo.BuildStatus;
                // Step 1 starts undecided (null) with a single error entry saying the unit-info
                // lookup has not run yet. Steps 2 to 5 start as satisfied.
                IsStep1Success = null;
                ErrorByStep1List = new InstallCompletionInfoErrorType[] { InstallCompletionInfoErrorType.단말기정보조회미수행 };
                IsStep2Success = true; //쿼리로 가져온 임시 단계이므로 필수항목 만족상태로 초기화
                IsStep3Success = true; //쿼리로 가져온 임시 단계이므로 필수항목 만족상태로 초기화
                IsStep4Success = true; //쿼리로 가져온 임시 단계이므로 필수항목 만족상태로 초기화
                IsStep5Success = true; //쿼리로 가져온 임시 단계이므로 필수항목 만족상태로 초기화

                await QueryAsync(suyongga);

                // When the query produced a record, its SuyonggaTotalInfo replaces the
                // parameter's. In debug mode a null replacement is refused with a toast and the
                // parameter's record is kept. Outside debug mode the replacement is taken even
                // when null, and the check below then logs it.
                if (InstallCompleteInfomationManagementInfo != null)
                {
                    if (IsDebugMode)
                    {
                        if (InstallCompleteInfomationManagementInfo?.SuyonggaTotalInfo != null)
                        {
                            suyongga = InstallCompleteInfomationManagementInfo.SuyonggaTotalInfo;
                        }
                        else
                        {
                            Overlay.ToastAsync("InstallCompleteInfomationManagementInfo.SuyonggaTotalInfo is NULL", NotiLevel.NORMAL);
                        }
                    }
                    else
                    {
                        suyongga = InstallCompleteInfomationManagementInfo.SuyonggaTotalInfo;
                    }
                }

                if (suyongga == null || suyongga.SuyonggaInfo == null || string.IsNullOrWhiteSpace(suyongga.SuyonggaInfo.SuyPkMain))
                {
                    LogUtil.AddLog("suyonggaTotalInfo is NULL afterQueryAsync(suyonggaTotalInfo)", LogType.ERROR);
                }

                // A missing record or SuyonggaInfo falls back to a cast BuildStatus value instead
                // of throwing, and that value is also stored in BuildStatusNow.
                var status = this.BuildStatusNow = suyongga?.SuyonggaInfo?.BuildStatus ?? (BuildStatus)(-3);

                // The flags are decided by unit key and status. For example, a key with status
                // 설치보류 gives Hold true and Installed false, and a key with AS점검 or 설치완료 gives
                // Installed true. A blank key, or any other status, clears both flags.
                if (!string.IsNullOrWhiteSpace(suyongga?.RemoteUnitInfo?.RemoteUnitKey))
                {
                    if (status == BuildStatus.AS점검 || status == BuildStatus.설치완료)
                    {
                        HasInstalledRemoteUnit = true;
                        HasInstalledRemoteUnitByHold = false;
                    }
                    else if (status == BuildStatus.설치보류)
                    {
                        HasInstalledRemoteUnit = false;
                        HasInstalledRemoteUnitByHold = true;
                    }
                    else
                    {
                        HasInstalledRemoteUnit = false;
                        HasInstalledRemoteUnitByHold = false;
                    }
                }
                else
                {
                    HasInstalledRemoteUnit = false;
                    HasInstalledRemoteUnitByHold = false;
                }

                // The null-forgiving operator silences the compiler only; if the replacement above
                // was null, null is assigned here.
                this.SelectedSuyongga = suyongga!;

                // For AS processing and for loss/disposal, the previously installed unit is put
                // into use automatically, through the same command the user would otherwise
                // trigger.
                if (this.MngTypeByLoad == MngType.AS처리
                    || this.MngTypeByLoad == MngType.원격단말기_폐기처리_분실)
                {
                    UseBeforeRemoteUnitCommand?.Execute(null);
                }

                // Force save starts enabled but hidden. It is shown only to users without the
                // AS-company role, outside VIEW mode, who are high-council users or have
                // administrator authority.
                IsForceSaveEnabled = true;
                IsForceSaveVisible = false;

                if (!UserInfo.AsCompanyRole
                    && this.EditMode != EditModeType.VIEW
                    && (UserInfo.AsHighCouncil || UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.관리자))
                {
                    IsForceSaveVisible = true;
                }
            }
            else
            {
                LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
            }

            // Runs after either branch. Any non-blank LogStr at this point, including the
            // type-mismatch text set just above, is logged as an error and alerted.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // The loadParam argument is ignored; the reload always uses the stored LoadParam.
            await base.ReLoadAsync(this.LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // The service must be assigned before registering, because the registration and
            // OnCloseRequested both go through MessagingService.
            MessagingService = MessagingManager.Instance;

            // The async void handler lets the reload be awaited inside the callback. The messaging
            // call itself does not wait for the reload to finish.
            this.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async void (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.INFO, LogSrcType.PC);
                // Only reload requests whose target list includes this menu's type trigger a
                // reload; other targets are logged and ignored.
                if (message != null && message.TargetList.Contains(MenuType.단말기설치정보))
                {
                    // The backing fields are cleared directly rather than through the properties,
                    // so the reload starts with no selected record and no search selection.
                    this._selectedSuyongga = null;
                    this._selectedSuyonggaByRemoteUnitSearch = null;

                    // The reloaded dialog starts with the communication test marked as not done.
                    this.IsStep2CommTestDone = false;

                    await ReLoadAsync(caller: nameof(this.InitMessaging));
                }
            });
        }

        public override void Destroyed()
        {
            // Disposes this view model before the base teardown runs.
            Dispose();
            base.Destroyed();
        }

        protected override void OnCloseRequested()
        {
            // When SendUpdateNoti is set, closing broadcasts a request to reload all common base
            // data for the install-info menu. Otherwise the dialog closes without sending
            // anything.
            if (this.SendUpdateNoti)
            {
                MessagingService.SendMessage(new CommonBaseDataReloadRequestMessage<MenuType, CommonBaseDataType>(MenuType.단말기설치정보, new List<CommonBaseDataType> { CommonBaseDataType.ALL }));
            }

            base.OnCloseRequested();
        }
    }
}
