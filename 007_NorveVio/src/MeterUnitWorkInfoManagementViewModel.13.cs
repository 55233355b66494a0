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
                // The guard repeats the CanExecute check because this handler can be reached
                // without the command's own check.
                if (CanIgnoreInstallOnHoldRemoteUnit(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"설치보류 단말기 사용 취소: 1단계: obj={obj}");
            }
            catch (Exception ex)
            {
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

                var result = DialogManager.Confirm(this.Overlay, $"단말기 조회결과가 초기화됩니다.\r\n{Res.common_ProceedAsk}", null, false, false, false, MessageBoxIconType.INFO);
                LogUtil.AddLog($"확인메시지 결과={result}");
                // Any answer other than Yes, including closing the dialog, leaves the terminal
                // search result as it is.
                if (result != DialogReturnType.YES)
                {
                    return;
                }

                // Null, not false, puts step 1 back to "not yet run" so neither the success nor
                // the failure state shows after the reset.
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

                // Clearing all three error flags and setting both skip flags together lets step 2
                // go on as if the communication test had passed. If any flag is left set, the step
                // stays blocked.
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

                // The check is on the detail object but the copied text is its display form. The
                // toast shows the same text that went to the clipboard.
                if (this.RmUnitTestResultDetail is not null)
                {
                    UtilUI.SetClipboardText(this.RmUnitTestResultDetailDisplay);
                    // The toast task is discarded so the command does not wait for the
                    // notification to close.
                    _ = this.Overlay.ToastAsync($"[오류 정보]\r\n{this.RmUnitTestResultDetailDisplay}\r\n-------------------\r\n오류 내용이 클립보드에 복사되었습니다. Ctrl+V로 오류 내용을 붙여넣을 수 있습니다.", NotiLevel.NORMAL);
                }
                else
                {
                    _ = this.Overlay.ToastAsync("오류 정보가 없습니다!", NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region [비동기] 기타

        /// <summary>
        /// 비동기 작업을 수행합니다.
        /// </summary>
        /// <param name="progress"></param>
        /// <returns></returns>
        private async Task RunActionInProgressAsync(IProgress<string>? progress)
        {
            try
            {
                // The thread id and background flag show in the debug log whether this step ran on
                // the UI thread.
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                //쿼리 시작
                progress?.Report($"{Res.common_Query}: {Res.common_Begin}");

                var dq = new RegisterMeterUnitWorkResultQueryParameterDtoViewModel();
                // The work result item is passed on as-is; this method does not check or change
                // its contents.
                dq.RegisterMeterUnitWorkResultItemForSave = ased.RegisterMeterUnitWorkResultItem;

                //기준정보 조회
                var dqr = await ased.MainVM.DataQueryMeterUnitWorkResultRegister(dq, isLastFlag: false);
                if (dqr.QueryResult.IsSuccess == true)
                {
                    var successList = dqr.ResultData.SuccessList;
                    var failList = dqr.ResultData.FailList;

                    // On success only the counts are logged. Individual failed items do not set
                    // errorLog.
                    LogUtil.AddLog($"successList={successList?.Count()} / failList={failList?.Count()}");
                }
                else
                {
                    // errorLog is overwritten, not appended, so it holds only the failure from
                    // this call. It is set only on failure, so a caller that clears it beforehand
                    // can treat non-empty as failed.
                    this.errorLog = $"{dqr.ErrorLog}\r\n- {dqr.QueryResult.ResultCode}({Res.common_ErrorCode}: {dqr.QueryResult.ResultErrorCodeDisplay})\r\n- {dqr.QueryResult.Reason}";
                }


                //쿼리 끝
                progress?.Report($"{Res.common_Query}: {Res.common_End}");
            }
            catch (Exception ex)
            {
                // Rethrowing keeps the original stack, so the caller that runs this with progress
                // reporting handles the error instead of it being swallowed here.
                throw;
            }
        }
        /// <summary>
        /// 비동기 작업을 수행합니다.
        /// </summary>
        /// <param name="progress"></param>
        /// <returns></returns>
        private async Task RunActionInProgressAsyncAfterServiceRegister(IProgress<string>? progress)
        {
            try
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                //쿼리 시작
                progress?.Report($"{Res.common_Query}: {Res.common_Begin}");

                //리스트 objList에 넣기
                var objList = new List<AfterServiceItemDtoViewModel>();


                //----------------------------------------
                var vm = new AfterServiceItemDtoViewModel();
                //A/S 서버로 데이터를 보내려면 기본적으로 아래 속성들을 세팅
                vm.RequestDateTime = now;
                // With no customer selected the key is sent as an empty string, not null.
                vm.SuyPkMain = this.ased.SelectedSuyongga?.SuyonggaInfo?.SuyPkMain ?? "";
                //회사정보
                vm.CompanyId = 0;
                vm.CompanyInfo = null;
                vm.AsBoardId = 0;
                // Board, request and reply keys are each a fresh UUID on every call, so running
                // this twice files two separate requests.
                vm.AsBoardKey = Util.CreateUniqueKeyOnUUID();
                vm.AsStatus = AsStatus.대기;
                vm.AsTypeCode = this.ased.AsTypeByCommonCodeSelected?.MstCode;
                //요청
                vm.ReqKey = Util.CreateUniqueKeyOnUUID();
                vm.ReqUserSeqId = this.userInfo.UserSeqId;
                vm.RequestDateTime = this.now;
                vm.RequestUserInfo = userInfo;
                // Fault reason and handling must both be selected before this runs, since their
                // display names are read without a null check. Example: "장애사유:A\r\n처리항목:B".
                var reqContent = $"장애사유:{ased.AsFaultReasonSelected.MstDisplayName}\r\n처리항목:{ased.AsFaultHandleSelected.MstDisplayName}";
                // Notes are added only when they hold visible text, giving a third line such as
                // "\r\n특이내용:C". Blank or whitespace notes add nothing.
                if (string.IsNullOrWhiteSpace(ased.AbnormalContent) == false)
                {
                    reqContent += $"\r\n특이내용:{ased.AbnormalContent}";
                }
                vm.ReqContent = reqContent;
                //응답
                vm.ReplyKey = Util.CreateUniqueKeyOnUUID();
                // Reply fields stay empty or default because the status is Request and no reply
                // exists yet.
                vm.ReplyUserSeqId = 0;
                vm.ReplyDateTime = default;
                vm.ReplyUserInfo = null;
                vm.ReplyContent = null;
                vm.ReplyReasonCode = null;
                vm.ReplyReasonInfo = null;
                vm.ReplyProcessCode = null;
                vm.ReplyProcsyviZa = null;
                vm.AttatchedPhotoFileInfoByReplyList = null;
                // Audit fields use the same user and timestamp as the request, so both record the
                // same moment.
                vm.UpdateBaseDmlData(this.userInfo.UserID, this.userInfo.UserSeqId, this.now, this.userInfo);

                //리스트 objList에 넣기
                objList.Add(vm);
                //----------------------------------------

                var setType = SetType.INSERT;
                var detailSelectType = BoardDmlDetailType.요청_추가;
                // Insert with a one-item list. The request photo list comes from the item itself
                // and is not set above.
                var dqr = await ased.MainVM.DataQueryMaintenanceManagementAfterServiceRegister(objList, isEffectiveDmlObj: true, isLastFlag: true, undSetType: setType, detailSelectType, vm.AttatchedPhotoFileInfoByRequestList);

                //결과 처리
                var qr = dqr.QueryResult;
                if (qr.IsSuccess == true)
                {
                    var successList = dqr.ResultData.SuccessList;
                    var failList = dqr.ResultData.FailList;

                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                }
                else
                {
                    this.errorLog = dqr.ErrorLog;
                    // Rule for building the error text: if the server log is blank, the result
                    // code and reason still get recorded, so errorLog is never left empty on
                    // failure. If the log has text, the code and reason are appended below a
                    // dashed separator.
                    if(string.IsNullOrWhiteSpace(this.errorLog) == true)
                    {
                        this.errorLog = $"{this.errorLog}\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";
                    }
                    else
                    {
                        this.errorLog += $"\r\n---------------\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";
                    }
                }


                //쿼리 끝
                progress?.Report($"{Res.common_Query}: {Res.common_End}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion
    }
}
