/*
 * Shows a dialog where the user re-confirms which imported items to unregister. LoadAsync takes a
 * sequence of SuyonggaTotalInfoDtoViewModel as its load parameter and gives it to TargetDataVM as
 * the import list. Ok checks that something is selected and asks for confirmation. It then copies
 * the items whose build status matches each selected status label into TargetDataVM's export list
 * and closes the dialog through base.Ok. Cancel closes only after the user agrees to discard.
 * TargetDataVM is created in the constructor, so LoadAsync and Ok rely on it being present.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using FenteTro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 등록해지대상 재확인
    /// </summary>
    public class UnRegisterTargetConfirmViewModel : DialogViewModel
    {
        private RegisterUnregisterTargetDtoViewModel _targetDataVM;

        /// <summary>
        /// MainVM must be set before UserInfo, because UserInfo is read from MainVM.AppConfig.
        /// </summary>
        public UnRegisterTargetConfirmViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "등록해지대상 재확인  VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;


            TitleText = Res.common_UnRegisterTargetConfirm;

            if (TargetDataVM == null)
            {
                // IsRegister is false so the shared target view model works in unregister mode
                // rather than register mode.
                TargetDataVM = new(this) { IsRegister = false };
            }

        }



        #region ViewModel 속성

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }



        /// <summary>
        /// 등록해지대상 VM
        /// </summary>
        public RegisterUnregisterTargetDtoViewModel TargetDataVM
        {
            get => _targetDataVM;
            set => SetProperty(ref _targetDataVM, value);
        }
        #endregion ViewModel 속성



        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // After the base handling, the manual is opened as a web menu at ManualLinkUrl.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, default, ManualLinkUrl);
        }


        /// <summary>
        /// 확인버튼
        /// </summary>
        public override void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog(" " + OkContents);

                // With nothing selected, the method returns before asking for confirmation, so the
                // dialog stays open and the export list keeps its earlier value.
                if (TargetDataVM.SelectedItemCount <= 0)
                {
                    DialogManager.Alert(Overlay, Res.common_NoSelectedItems ?? "");
                    return;
                }

                //확인 메시지
                var dr = DialogManager.ConfirmSave(Overlay, Res.common_UnRegisterAsk);
                Console.WriteLine($"확인메시지 결과={dr}");

                // Only YES builds the export list and closes the dialog; any other answer leaves
                // both unchanged.
                if (dr == DialogReturnType.YES)
                {
                    // Items are grouped by status in the order of the checks below. For example,
                    // if the 설치보류 and 사업비대상 labels are selected, the 사업비대상 items come first even
                    // though 설치보류 is checked later in the UI. Each status is tested once, so an
                    // item with a single BuildStatus is added at most once. If no label flag is
                    // set, the list stays empty and base.Ok still runs.
                    var newItems = new List<SuyonggaTotalInfoDtoViewModel>();

                    if (TargetDataVM.IsBuildStatusProjectNonTargetLabelSelected)
                    {
                        // AddRange on the next line enumerates this filter at once, so the export
                        // list holds a fixed snapshot.
                        var items = TargetDataVM.ImportTargetSuyonggaList.Where(i => i.SuyonggaInfo.BuildStatus == BuildStatus.사업비대상);
                        newItems.AddRange(items);
                    }
                    if (TargetDataVM.IsBuildStatusReplaceReadyLabelSelected)
                    {
                        var items = TargetDataVM.ImportTargetSuyonggaList.Where(i => i.SuyonggaInfo.BuildStatus == BuildStatus.교체대기);
                        newItems.AddRange(items);
                    }
                    if (TargetDataVM.IsBuildStatusInstallPossibleLabelSelected)
                    {
                        var items = TargetDataVM.ImportTargetSuyonggaList.Where(i => i.SuyonggaInfo.BuildStatus == BuildStatus.설치가능);
                        newItems.AddRange(items);
                    }
                    if (TargetDataVM.IsBuildStatusInstallHoldLabelSelected)
                    {
                        var items = TargetDataVM.ImportTargetSuyonggaList.Where(i => i.SuyonggaInfo.BuildStatus == BuildStatus.설치보류);
                        newItems.AddRange(items);
                    }
                    if (TargetDataVM.IsBuildStatusInstalledLabelSelected)
                    {
                        var items = TargetDataVM.ImportTargetSuyonggaList.Where(i => i.SuyonggaInfo.BuildStatus == BuildStatus.설치완료);
                        newItems.AddRange(items);
                    }
                    if (TargetDataVM.IsBuildStatusInstalledAndCheckLabelSelected)
                    {
                        var items = TargetDataVM.ImportTargetSuyonggaList.Where(i => i.SuyonggaInfo.BuildStatus == BuildStatus.AS점검);
                        newItems.AddRange(items);
                    }
                    if (TargetDataVM.IsBuildStatusProjectExcludedLabelSelected)
                    {
                        var items = TargetDataVM.ImportTargetSuyonggaList.Where(i => i.SuyonggaInfo.BuildStatus == BuildStatus.사업제외);
                        newItems.AddRange(items);
                    }

                    //선택된 항목만 출력
                    TargetDataVM.ExportTargetSuyonggaList = newItems;

					//Modal 처리
					base.Ok(obj);        //기본구현
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the dialog stays open and base.Ok is
                // not reached.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        public override void Cancel(object obj)
        {
            // base.Cancel is called only on YES; any other answer keeps the dialog and its
            // selections.
            var dr = DialogManager.Confirm(Overlay, Res.common_ExitDiscardAsk);
            Console.WriteLine($"확인메시지 결과={dr}");

            if (dr == DialogReturnType.YES)
            {
                base.Cancel(obj);
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                // The base load runs first, before the dialog-specific initialisation.
                await base.LoadAsync(loadParam, caller);

                string errorLog = null;

                this.IsBusy = true;
                var cts = new CancellationTokenSource();

                // The work runs inside MainVM's progress wrapper, with Res.common_OnQuery as its
                // message. The lambda reports a begin message and an end message through progress.
                await MainVM.RunActionInProgressAsync(async (IProgress<string> progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report(Res.common_Begin ?? "");

                    #region 초기화

                    // Any load parameter that is not a sequence of SuyonggaTotalInfoDtoViewModel,
                    // including null, goes to the else branch. That branch logs an error and
                    // alerts the user.
                    if (loadParam != null && loadParam is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                    {
                        #region 0. 공통

                        if (items.IsNullOrEmpty())
                        {
                            DialogManager.Alert(Overlay, Res.common_EmptyValue);

                            // This return leaves only the lambda, which skips the end report. The
                            // finally block below still clears IsBusy and LogStr.
                            return;
                        }

                        #endregion 0. 공통

                        #region 1. 초기정보 셋팅

                        progress?.Report("등록해지대상 재확인 초기화");

                        TargetDataVM.ImportTargetSuyonggaList = items;

                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LogStr = errorLog ?? "";
                        }

                        // Any text already in LogStr at this point is shown to the user as an
                        // alert.
                        if (!string.IsNullOrWhiteSpace(LogStr))
                        {
                            DialogManager.Alert(Overlay, LogStr);
                        }

                        #endregion 1. 초기정보 셋팅
                    }
                    else
                    {
                        LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
                        LogUtil.AddLog(LogStr, LogType.ERROR);

                        BeginInvoke(() => DialogManager.Alert(Overlay, LogStr));
                    }

                    progress?.Report(Res.common_End ?? "");

                    #endregion 초기화
                }, Res.common_OnQuery);
            }
            catch (Exception ex)
            {
                // IsBusy is also cleared in finally, so it ends up false on both the normal path
                // and the error path.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                this.IsBusy = false;
            }
            finally
            {
                // LogStr is cleared after every load, so a message from one load is not shown
                // again on the next.
                LogStr = "";
                this.IsBusy = false;
                LogStr = null;
            }
        }


        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The stored LoadParam property is passed on, not the loadParam argument.
            await base.ReLoadAsync(LoadParam, caller);
        }


        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // The messaging service is assigned only after the base setup has run.
            MessagingService = MessagingManager.Instance;
        }




        #region 소멸자
        public override void Destroyed()
        {
            base.Destroyed();
        }




        #endregion 소멸자

    }
}
