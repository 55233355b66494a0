/*
 * Holds the handlers for the step commands of the meter unit work info dialog. Each handler first
 * re-checks its matching Can... method and returns quietly if it fails. It then logs its name and
 * argument and changes state shared through the partial class's properties. Step 1 initialization
 * clears the step 1 result and the search keyword after a confirmation. Step 2 proceed clears the
 * error flags and sets the skip flags. Step 2 error view copies the test result detail to the
 * clipboard. Every exception is caught and logged at error level, so none leaves a handler.
 */
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using BelraRia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ObvoTo;
using FenteTro;
using PellaRen;
using MelvaNex;

namespace NorveVio
{
    /// <summary>
    /// 계량기작업정보 ViewModel클래스
    /// </summary>
    public partial class MeterUnitWorkInfoManagementViewModel : DialogViewModel
    {
        #region 커맨드

        /// <summary>
        /// 설치보류 단말기 사용 취소
        /// </summary>
        /// <param name="obj"></param>
        private async void OnIgnoreInstallOnHoldRemoteUnit(object obj)
        {
            try
            {
                // Each handler repeats its guard, so calling it directly while its condition fails
                // does nothing, not even the log line.
                if (CanIgnoreInstallOnHoldRemoteUnit(obj) == false)
                {
                    return;
                }

                // Past the guard this handler only writes a log entry and changes no view model
                // state.
                LogUtil.AddLog($"설치보류 단말기 사용 취소: 1단계: obj={obj}");
            }
            catch (Exception ex)
            {
                // This catch, repeated in every handler, logs the exception type, message and
                // stack trace at error level. Failures end here and are never rethrown.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 확인후 그대로 진행: 1단계
        /// </summary>
        /// <param name="obj"></param>
        private async void OnConfirmAndProceedStep1(object obj)
        {
            try
            {
                if (CanConfirmAndProceedStep1(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"확인후 그대로 진행: 1단계: obj={obj}");

                throw new Exception("사용안함");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 초기화: 1단계
        /// </summary>
        /// <param name="obj"></param>
        private async void OnInitStep1(object obj)
        {
            try
            {
                if (CanInitStep1(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"초기화: 1단계: obj={obj}");

                // The question is shown on Overlay. Only YES goes on, and any other result leaves
                // the step 1 result and the search keyword as they were.
                var result = DialogManager.Confirm(this.Overlay, $"단말기 조회결과가 초기화됩니다.\r\n{Res.common_ProceedAsk}", null, false, false, false, MessageBoxIconType.INFO);
                LogUtil.AddLog($"확인메시지 결과={result}");
                if (result != DialogReturnType.YES)
                {
                    return;
                }

                // Null is used rather than false, a third state beside success and failure.
                // Together with the cleared keyword, it resets the remote unit lookup of step 1.
                this.IsStep1Success = null;
                this.RemoteUnitSearchVM.SearchKeyword = null;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 오류보기/복사: 1단계
        /// </summary>
        /// <param name="obj"></param>
        private async void OnErrorViewCopyStep1(object obj)
        {
            try
            {
                if (CanErrorViewCopyStep1(obj) == false)
                {
                    return;
                }

                // As with the on-hold cancel handler, nothing past the guard acts beyond logging.
                LogUtil.AddLog($"오류보기/복사: 1단계: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 확인후 그대로 진행: 2단계
        /// </summary>
        /// <param name="obj"></param>
        private async void OnConfirmAndProceedStep2(object obj)
        {
            try
            {
                if (CanConfirmAndProceedStep2(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"확인후 그대로 진행: 2단계: obj={obj}");

                // All three step 2 error flags are cleared at once, and both comm test skip flags
                // are set, so the recorded failures no longer stand for this work item.
                this.HasErrorByCommTestReceiveFailed = false;
                this.HasErrorByCommTestMeterFailed = false;
                this.HasErrorByThingNumberMismatch = false;
                this.IsEnvCommTestSkip = true;
                this.IsEnvCommTestSnSkip = true;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 오류보기/복사: 2단계
        /// </summary>
        /// <param name="obj"></param>
        private async void OnErrorViewCopyStep2(object obj)
        {
            try
            {
                if (CanErrorViewCopyStep2(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"오류보기/복사: 2단계: obj={obj}");

                // The null check is on RmUnitTestResultDetail, while the text copied and shown is
                // RmUnitTestResultDetailDisplay. The clipboard is set before the toast, so the
                // toast reports a copy that has already happened.
                if (this.RmUnitTestResultDetail is not null)
                {
                    UtilUI.SetClipboardText(this.RmUnitTestResultDetailDisplay);
                    this.Overlay.ToastAsync($"[오류 정보]\r\n{this.RmUnitTestResultDetailDisplay}\r\n-------------------\r\n오류 내용이 클립보드에 복사되었습니다. Ctrl+V로 오류 내용을 붙여넣을 수 있습니다.", NotiLevel.NORMAL);
                }
                else
                {
                    // With no detail the clipboard is left unchanged and only this notice appears.
                    this.Overlay.ToastAsync("오류 정보가 없습니다!", NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region [비동기] 기타

        // RunActionInProgressAsync(progress) (work result save, 1699): the copy built is the first progress action of OnSave in MeterUnitWorkInfoManagementViewModel.Save.cs
        // RunActionInProgressAsyncAfterServiceRegister(progress) (AS re-request): the copy built is the second progress action of OnSave in MeterUnitWorkInfoManagementViewModel.Save.cs
        #endregion
    }
}
