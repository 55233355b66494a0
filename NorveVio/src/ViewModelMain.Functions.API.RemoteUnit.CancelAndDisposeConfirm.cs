/*
 * Sends remote-unit asset-management requests through App.Current.CommunicationService and wraps
 * each reply in a DataQueryResult. Each method runs its body through Task.Run and logs its inputs
 * with the current thread id. It then rejects an empty target list, maps each
 * SuyonggaTotalInfoDtoViewModel to its OriginalTargetInfo, and sends a JSON request DTO under a
 * DtoActionType specific to that method. A successful RunResult must carry a SetResponseBaseDTO
 * payload. A failed one produces logged error text and, when showMessagePopup is true, a dialog on
 * Overlay. Any exception raised in the try block comes back as a failed result, so callers check
 * the result rather than catching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using FensaTia.Localization;
using LanvoRix;

using EldaVio;
using PellaRen;
using MelvaNex;

using DorleZo;
using System.Threading;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// DB에서 실시간으로 설치 취소 (회수) 대상 재확인
        /// </summary>
        /// <param name="targetSuyonggaList">TargetInfo 원천 소스 정보</param>
        /// <param name="installCancelReason">설치 취소 사유</param>
        /// <param name="showMessagePopup">true : 오류 메시지 팝업 표시 | false : 화면에 오류 메시지 팝업 표시 안 함</param>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryRemoteUnitInstallCancelRetrieveConfirm(IEnumerable<SuyonggaTotalInfoDtoViewModel> targetSuyonggaList, string installCancelReason, IsRmUnitRecall type, string loaction, string installCancelReasonNote = "", string recallloaction = "", bool showMessagePopup = false)
        {
            // The whole request runs inside Task.Run, so the send and its await happen on a pool
            // thread. The returned Task completes with a DataQueryResult whether the call succeeds
            // or fails, because the try/catch inside converts errors into a result.
            return Task.Run(async () =>
            {
                try
                {
                    // The log records the target count, every cancel and recall argument as
                    // passed, and the thread id and IsBackground flag. For three targets and
                    // default notes it prints targetSuyonggaList=3 with empty
                    // InstallCancelReasonNote and RmUnitRecallLocationNote values.
                    LogUtil.AddLog($" 단말기자산관리/설치취소(회수)대상재확인:" +
                        $" targetSuyonggaList={targetSuyonggaList.Count()} / " +
                        $" InstallCancelReason={installCancelReason} / InstallCancelReasonNote={installCancelReasonNote} / " +
                        $" IsRmUnitRecall={type} / MeterUnitRecallLocation={loaction} / RmUnitRecallLocationNote={recallloaction} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    // An empty list never reaches the server. The ArgumentNullException is caught
                    // below and returned as a failed RunResult whose text holds the exception type
                    // and a message naming targetSuyonggaList.
                    if (targetSuyonggaList.IsNullOrEmpty())
                        throw new ArgumentNullException(nameof(targetSuyonggaList));

                    // Select is deferred, so OriginalTargetInfo is read only when DataList is
                    // enumerated later, for example during serialization. The sequence keeps the
                    // input order, one TargetInfo per view model.
                    IEnumerable<TargetInfo> parameterSuyonggaList = targetSuyonggaList.Select(i => i.OriginalTargetInfo);
                    // The cancel reason, optional note, recall type, loaction and recallloaction
                    // map one-to-one onto the request fields. The optional note and recall
                    // location default to empty strings rather than null.
                    CancelRmUnitInfoInstallRequestDTO sendMessage = new CancelRmUnitInfoInstallRequestDTO()
                    {
                        DataList = parameterSuyonggaList,
                        InstallCancelReason = installCancelReason,
                        InstallCancelReasonNote = installCancelReasonNote,
                        IsRmUnitRecall = type,
                        RmUnitRecallLocation = loaction,
                        RmUnitRecallLocationNote = recallloaction,
                    };

                    // The DTO goes out as JSON under the install-cancel action type. The await
                    // resumes on a pool thread, so the code that follows still runs off the
                    // caller's thread.
                    var sendResult =
                        await App.Current.CommunicationService.SendMessage(
                            DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_CANCEL_RM_UNITINFO_INSTALL,
                            DtoDataType.JSON, sendMessage);

                    RunResult result = sendResult.QueryResult;
                    // The as cast yields null when the reply object is missing or of another type.
                    // No cast exception is thrown here; the null is checked only on the success
                    // branch.
                    var resultData = sendResult.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;
                    {
                        // A success result without payload data is still treated as an error. The
                        // throw lands in the catch, which discards the success RunResult and
                        // returns a failed one.
                        if (result != null && result.IsSuccess)
                        {
                            if (resultData == null)
                                throw new ArgumentNullException($"resultData is NULL");
                        }
                        else
                        {
                            // The error text joins the localized asset-management and fail
                            // strings, then adds the server reason on its own line. A reason "X"
                            // gives "<asset text> <fail text>", a newline and "- X"; that same
                            // string is logged and returned as the error log.
                            errorLog = $"{Res.common_RemoteUnitAssetManagement} {Res.common_Fail}\r\n- {result.Reason}";
                            LogUtil.AddLog(errorLog);

                            if (showMessagePopup)
                            {
                                // The dialog call is handed to BeginInvoke instead of being made
                                // directly on this Task.Run thread. The method returns without
                                // waiting for the dialog to appear.
                                BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                            }
                        }
                    }

                    //완료 표시
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(result, resultData, errorLog);

                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    // The failure RunResult carries the exception type and message but leaves out
                    // the stack trace, which goes only to the log. The data is null and the error
                    // log is ex.Message.
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
                            new RunResult(false,
                            $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// DB에서 실시간으로 설치 취소(회수) 대상 재확인
        /// </summary>
        /// <param name="targetSuyonggaList">TargetInfo 원천 소스 정보</param>
        /// <param name="showMessagePopup">true : 오류 메시지 팝업 표시 | false : 화면에 오류 메시지 팝업 표시 안 함</param>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryRemoteUnitInstallCancelRecovery(IEnumerable<SuyonggaTotalInfoDtoViewModel> targetSuyonggaList, bool showMessagePopup = false)
        {
            // Same pipeline as the install-cancel method, but the request carries only the target
            // list, under the rollback action type. No reason, note or recall arguments are sent.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($" 단말기자산관리/설치취소(회수)대상재확인: targetSuyonggaList={targetSuyonggaList.Count()} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    if (targetSuyonggaList.IsNullOrEmpty())
                        throw new ArgumentNullException(nameof(targetSuyonggaList));

                    IEnumerable<TargetInfo> parameterSuyonggaList = targetSuyonggaList.Select(i => i.OriginalTargetInfo);
                    // This rollback request DTO carries only DataList; no other request fields are
                    // set.
                    var sendMessage = new RollbackInstallCancelRmUnitInfoSetRequestDTO()
                    {
                        DataList = parameterSuyonggaList,
                    };

                    var sendResult =
                        await App.Current.CommunicationService.SendMessage(
                            DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_ROLLBACK_INSTALL_CANCEL_RM_UNITINFO,
                            DtoDataType.JSON, sendMessage);

                    RunResult result = sendResult.QueryResult;
                    var resultData = sendResult.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;
                    {
                        if (result != null && result.IsSuccess)
                        {
                            if (resultData == null)
                                throw new ArgumentNullException($"resultData is NULL");
                        }
                        else
                        {
                            // The failure text starts with a fixed literal rather than the
                            // localized asset-management string that the install-cancel method
                            // uses.
                            errorLog = $"단말기자산관리/설치취소(회수)대상재확인 {Res.common_Fail}\r\n- {result.Reason}";
                            LogUtil.AddLog(errorLog);

                            if (showMessagePopup)
                            {
                                BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                            }
                        }
                    }

                    //완료 표시
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(result, resultData, errorLog);

                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
                            new RunResult(false,
                            $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }


        /// <summary>
        /// DB에서 실시간으로 원격 자산 취소(등록취소) 대상 재확인
        /// </summary>
        /// <param name="targetSuyonggaList">TargetInfo 원천 소스 정보</param>
        /// <param name="reason">사유</param>
        /// <param name="showMessagePopup">true : 오류 메시지 팝업 표시 | false : 화면에 오류 메시지 팝업 표시 안 함</param>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryRemoteUnitAssetRegisterCancelConfirm(IEnumerable<SuyonggaTotalInfoDtoViewModel> targetSuyonggaList, string reason = "", bool showMessagePopup = false)
        {
            // Same pipeline again, sending a registration-cancel request with an optional reason.
            // An omitted reason is logged and sent as an empty string.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"단말기자산관리/자산취소(등록취소)대상재확인: targetSuyonggaList={targetSuyonggaList.Count()} / " +
                                            $" reason={reason} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    if (targetSuyonggaList.IsNullOrEmpty())
                        throw new ArgumentNullException(nameof(targetSuyonggaList));

                    IEnumerable<TargetInfo> parameterSuyonggaList = targetSuyonggaList.Select(i => i.OriginalTargetInfo);
                    // AllSuccess is always sent as true by this method, and the caller cannot
                    // change it.
                    CancelRmUnitInfoRegistrationRequestDTO sendMessage = new CancelRmUnitInfoRegistrationRequestDTO()
                    {
                        DataList = parameterSuyonggaList,
                        Reason = reason,
                        AllSuccess = true
                    };

                    var sendResult =
                        await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_CANCEL_RM_UNITINFO_REGISTRATION,
                            DtoDataType.JSON, sendMessage);

                    RunResult result = sendResult.QueryResult;
                    var resultData = sendResult.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;
                    {
                        if (result != null && result.IsSuccess)
                        {
                            if (resultData == null)
                                throw new ArgumentNullException($"resultData is NULL");
                        }
                        else
                        {
                            // Failure text uses a fixed registration-cancel literal followed by
                            // the localized fail string and the server reason on a new line.
                            errorLog = $"단말기자산관리/자산취소(등록취소)대상재확인 {Res.common_Fail}\r\n- {result.Reason}";
                            LogUtil.AddLog(errorLog);

                            if (showMessagePopup)
                            {
                                BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                            }
                        }
                    }

                    //완료 표시
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(result, resultData, errorLog);

                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
                            new RunResult(false,
                            $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// DB에서 실시간으로 폐기처리(불용) 대상 재확인
        /// </summary>
        /// <param name="targetSuyonggaList">TargetInfo 원천 소스 정보</param>
        /// <param name="showMessagePopup">true : 오류 메시지 팝업 표시 | false : 화면에 오류 메시지 팝업 표시 안 함</param>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryRemoteUnitDumpAsNotAvailableConfirm(IEnumerable<SuyonggaTotalInfoDtoViewModel> targetSuyonggaList, string reason = "", bool showMessagePopup = false)
        {
            // Same pipeline once more, sending a dispose request under the dispose action type. It
            // takes the same optional reason and popup flag as the registration-cancel method.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"단말기자산관리/폐기처리(불용) 대상 재확인: targetSuyonggaList={targetSuyonggaList.Count()} / " +
                                            $" reason={reason} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    if (targetSuyonggaList.IsNullOrEmpty())
                        throw new ArgumentNullException(nameof(targetSuyonggaList));

                    IEnumerable<TargetInfo> parameterSuyonggaList = targetSuyonggaList.Select(i => i.OriginalTargetInfo);
                    // As with registration cancel, the request sends the given reason, defaulting
                    // to empty, and sets AllSuccess to true.
                    DisposeRmUnitInfoUselessRequestDTO sendMessage = new DisposeRmUnitInfoUselessRequestDTO()
                    {
                        DataList = parameterSuyonggaList,
                        Reason = reason,
                        AllSuccess = true
                    };

                    var sendResult =
                        await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_DISPOSE_RM_UNITINFO_USELESS,
                            DtoDataType.JSON, sendMessage);

                    RunResult result = sendResult.QueryResult;
                    var resultData = sendResult.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;
                    {
                        if (result != null && result.IsSuccess)
                        {
                            if (resultData == null)
                                throw new ArgumentNullException($"resultData is NULL");
                        }
                        else
                        {
                            // This failure text alone inserts an extra localized dispose string
                            // between the fixed literal and the fail string, ahead of the server
                            // reason line.
                            errorLog = $"단말기자산관리/폐기처리(불용) 대상 재확인 {Res.common_RemoteUnitDumpAsNotAvailable} {Res.common_Fail}\r\n- {result.Reason}";
                            LogUtil.AddLog(errorLog);

                            if (showMessagePopup)
                            {
                                BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                            }
                        }
                    }

                    //완료 표시
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    // As in the other methods, any exception yields a failed RunResult with null
                    // data, so the returned Task completes normally with a failure result.
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
                            new RunResult(false,
                            $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
    }
}
