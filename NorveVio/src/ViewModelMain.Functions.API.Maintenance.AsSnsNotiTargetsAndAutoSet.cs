/*
 * Sends maintenance requests that register or remove AS status SNS alarm targets, save or delete
 * one alarm setting and resend alarms, and reads and writes the automatic AS reception setting for
 * communication anomalies. Each public method runs its work inside Task.Run, logs its arguments
 * with the current thread, builds one request DTO and awaits
 * App.Current.CommunicationService.SendMessage with its own DtoActionType and a JSON payload. It
 * then casts DtoDataObject to the response type it expects. Every method wraps the outcome in a
 * DataQueryResult holding the RunResult, the cast data and an error text that stays null on
 * success. Exceptions raised in the body are logged and come back as a failed RunResult, and a
 * failure can also show a message on this view model's Overlay.
 */
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;

using LanvoRix;
using FensaTia;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio
{
    partial class ViewModelMain
    {
        #region - AS접수현황 SNS 알림

        /// <summary>
        /// AS접수현황 SNS 알림  - [대상관리] 등록 / 삭제
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>>> DataQueryAsRequestStatusSnsNotiTargetManagementRegisterUnregister(
            IEnumerable<int> companyIdList,
            SetType setType = SetType.BULK_UPDATE, bool allSuccess = true,
            bool containsData = true, bool showMessagePopup = false)
        {
            // Task.Run moves the whole exchange onto a thread-pool thread, so the send and the
            // logging do not run on the caller's thread. Exceptions in the body end in the catch
            // below and become a failed result instead of a faulted task.
            return Task.Run(async () =>
            {
                try
                {
                    // The entry trace is logged at WARN level, with the thread id and IsBackground
                    // flag showing which pool thread ran the call.
                    LanvoRix.LogUtil.AddLog($"{nameof(DataQueryAsRequestStatusSnsNotiTargetManagementRegisterUnregister)}:" +
                        $" companyIdList={companyIdList}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}" +
                        $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.WARN);

                    // errorLog is filled only in the failure branch, so a null error text in the
                    // returned result goes with a successful call.
                    string? errorLog = null;

                    // An empty or missing list is rejected before any request is built. The
                    // exception is caught below, so the caller gets a failed result whose error
                    // text is the parameter name, not a thrown exception.
                    if (companyIdList.IsNullOrEmpty())
                    {
                        throw new NullReferenceException(nameof(companyIdList));
                    }

                    // One request carries the whole id list. The caller's setType chooses the
                    // server operation and defaults to BULK_UPDATE here, while AllSuccess and
                    // ContainsData are passed through unchanged.
                    var request = new AsStatusSnsAlarmTargetSetRequestDTO
                    {
                        SetType = setType,
                        AllSuccess = allSuccess,
                        ContainsData = containsData,
                        DataList = companyIdList
                    };

                    // Its QueryResult tells whether the server call worked, and DtoDataObject
                    // holds the reply payload that is read next.
                    var asStatusSnsAlarmTargetSetResult = await App.Current.CommunicationService.SendMessage<AsStatusSnsAlarmTargetSetRequestDTO>
                        (LanvoRix.DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_STATUS_SNS_ALARM_TARGET, LanvoRix.DtoDataType.JSON, request);

                    var result = asStatusSnsAlarmTargetSetResult.QueryResult;
                    // The as cast yields null when the payload is missing or has another type,
                    // which the success branch treats as an error.
                    var resultData = asStatusSnsAlarmTargetSetResult.DtoDataObject as SetResponseBaseDTO<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>;

                    // Success needs a non-null RunResult with IsSuccess set and a payload of the
                    // expected type. A successful RunResult with no usable payload throws, and the
                    // catch reports that as a failed RunResult.
                    if (result != null && result.IsSuccess)
                    {
                        if (resultData is null)
                        {
                            throw new System.ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // For example, with a Reason of "timeout" the text is the Korean operation
                        // label, a space, the localized failure word, a line break and "-
                        // timeout". The same text is logged, optionally shown and returned as the
                        // error.
                        errorLog = "AS접수현황SNS알림관리-대상관리-등록/삭제 " + Res.common_Fail + "\r\n- " + result.Reason;

                        LanvoRix.LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        // The code runs on a pool thread, so the dialog is passed to BeginInvoke
                        // instead of being shown directly.
                        if (showMessagePopup)
                            BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                    }

                    // On failure the data is whatever the cast produced and may be non-null even
                    // though the RunResult failed, so callers should check the RunResult before
                    // using the data.
                    return new DataQueryResult<SetResponseBaseDTO<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // This logs every exception from the body, including the deliberate throws
                    // above, with its type, message and stack trace.
                    LanvoRix.LogUtil.AddLog(
                        $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                        LanvoRix.LogType.ERROR);
                    // The failed RunResult carries the type and message but not the stack trace.
                    // The data is null and the error text is the exception message.
                    return new DataQueryResult<SetResponseBaseDTO<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>>(
                        new LanvoRix.RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"),
                        null,
                        ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// AS접수현황 SNS 알림  - [대상관리] 알림설정 저장
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>>> DataQueryAsRequestStatusSnsNotiTargetManagementSaveNotiConfig(
            AsRequestStatusSnsNotificationHistoryInfoDtoViewModel item, bool isRegister,
            bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LanvoRix.LogUtil.AddLog($"{nameof(DataQueryAsRequestStatusSnsNotiTargetManagementSaveNotiConfig)}:" +
                        $" item={item}, isRegister={isRegister}, allSuccess ={allSuccess}, containsData={containsData}" +
                        $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.WARN);

                    string? errorLog = null;

                    // A null item is rejected before ToDtoType is called on it. The throw becomes
                    // a failed result in the catch.
                    if (item is null)
                    {
                        throw new NullReferenceException(nameof(item));
                    }

                    // isRegister chooses the set type: true sends BULK_UPDATE and false sends
                    // DELETE. The single item is converted with ToDtoType and placed in
                    // ListNoticeAsStatus.
                    var request = new AsStatusSnsAlarmSetRequestDTO
                    {
                        SetType = isRegister ? SetType.BULK_UPDATE : SetType.DELETE,
                        ListNoticeAsStatus = item.ToDtoType(),
                        AllSuccess = allSuccess,
                        ContainsData = containsData
                    };

                    // The action type here is SET_AS_STATUS_SNS_ALARM, not the target action used
                    // by the register and unregister call, yet the reply is read into the same
                    // SetResponseBaseDTO type.
                    var asStatusSnsAlarmTargetSetResult = await App.Current.CommunicationService.SendMessage<AsStatusSnsAlarmSetRequestDTO>
                        (LanvoRix.DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_STATUS_SNS_ALARM, LanvoRix.DtoDataType.JSON, request);

                    var result = asStatusSnsAlarmTargetSetResult.QueryResult;
                    var resultData = asStatusSnsAlarmTargetSetResult.DtoDataObject as SetResponseBaseDTO<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>;

                    // As with the target call, a successful reply whose payload cannot be cast is
                    // thrown and reported as a failure.
                    if (result != null && result.IsSuccess)
                    {
                        if (resultData is null)
                        {
                            throw new System.ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // This label has no space before the failure word, unlike the other
                        // methods. Otherwise the text has the same shape and is logged, shown and
                        // returned the same way.
                        errorLog = "AS접수현황SNS알림관리-대상관리-알림설정 저장" + Res.common_Fail + "\r\n- " + result.Reason;

                        LanvoRix.LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        if (showMessagePopup)
                            BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                    }

                    return new DataQueryResult<SetResponseBaseDTO<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LanvoRix.LogUtil.AddLog(
                        $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                        LanvoRix.LogType.ERROR);
                    return new DataQueryResult<SetResponseBaseDTO<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>>(
                        new LanvoRix.RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"),
                        null,
                        ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// AS접수현황 SNS 알림  - 재전송
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<int>>> DataQueryAsRequestStatusSnsNotiReSend(
            IEnumerable<int> companyIdList, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LanvoRix.LogUtil.AddLog($"{nameof(DataQueryAsRequestStatusSnsNotiReSend)}: companyIdList={companyIdList} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.WARN);

                    string? errorLog = null;

                    // The id list goes into DataList without the empty check that register and
                    // unregister make, so an empty list is passed to the send as given.
                    var request = new SendAsStatusSnsAlarmSetRequestDTO
                    {
                        DataList = companyIdList
                    };

                    var asStatusSnsAlarmTargetSetResult = await App.Current.CommunicationService.SendMessage<SendAsStatusSnsAlarmSetRequestDTO>
                        (LanvoRix.DtoActionType.SMARTMETERING_MAINTENANCE_SET_SEND_AS_STATUS_SNS_ALARM, LanvoRix.DtoDataType.JSON, request);

                    var result = asStatusSnsAlarmTargetSetResult.QueryResult;
                    // The resend reply is cast to SetResponseBaseDTO<int>, so its payload holds
                    // integers rather than notification history items.
                    var resultData = asStatusSnsAlarmTargetSetResult.DtoDataObject as SetResponseBaseDTO<int>;

                    if (result != null && result.IsSuccess)
                    {
                        if (resultData is null)
                        {
                            throw new System.ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The failure text is built, logged and optionally shown the same way as
                        // in the other SNS methods, with its own operation label.
                        errorLog = "AS접수현황 SNS 알림 관리 전체/부분 재전송 " + Res.common_Fail + "\r\n- " + result.Reason;

                        LanvoRix.LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        if (showMessagePopup)
                            BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                    }

                    return new DataQueryResult<SetResponseBaseDTO<int>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LanvoRix.LogUtil.AddLog(
                        $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                        LanvoRix.LogType.ERROR);
                    return new DataQueryResult<SetResponseBaseDTO<int>>(
                        new LanvoRix.RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"),
                        null,
                        ex.Message ?? "");
                }
            });
        }

        #endregion

        #region - 통신이상 AS접수 자동설정

        /// <summary>
        /// 통신이상 AS접수 자동설정 - 조회
        /// </summary>
        public Task<DataQueryResult<CommAnomalyASRegisterAutoSetItemDtoViewModel>> DataQueryGetCommAnomalyASRegisterAutoSet(bool isFirst = true, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LanvoRix.LogUtil.AddLog($"{nameof(DataQueryGetCommAnomalyASRegisterAutoSet)}: isFirst={isFirst} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.WARN);

                    string? errorLog = null;

                    // No fields are set on the request, so the action type alone identifies this
                    // query.
                    var request = new AsBoardAutoReceptSettingRequestDTO
                    {

                    };

                    // The GET action reads the setting that
                    // DataQuerySetCommAnomalyASRegisterAutoSet writes with the matching SET
                    // action.
                    var asBoardAutoReceptSettingResult = await App.Current.CommunicationService.SendMessage<AsBoardAutoReceptSettingRequestDTO>
                        (LanvoRix.DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_BOARD_AUTO_RECEPT_SETTING, LanvoRix.DtoDataType.JSON, request);

                    var result = asBoardAutoReceptSettingResult.QueryResult;
                    // A successful reply with no settings converts to null: the server holds none yet.
                    var resultData = asBoardAutoReceptSettingResult.DtoDataObject as CommAnomalyASRegisterAutoSetItemDtoViewModel;

                    // Only a missing or failed RunResult counts as an error here. A successful
                    // reply with null data is returned as a success, whereas the set methods throw
                    // in that case.
                    if (result is null || !result.IsSuccess)
                    {
                        errorLog = "[통신이상 AS접수 자동설정 조회 " + Res.common_Fail + "]\r\n-" + result.Reason;

                        LanvoRix.LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        if (showMessagePopup)
                            BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                    }

                    // Callers therefore need to handle a successful result whose data is null.
                    return new DataQueryResult<CommAnomalyASRegisterAutoSetItemDtoViewModel>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LanvoRix.LogUtil.AddLog(
                        $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                        LanvoRix.LogType.ERROR);
                    return new DataQueryResult<CommAnomalyASRegisterAutoSetItemDtoViewModel>(
                        new LanvoRix.RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"),
                        null,
                        ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// 통신이상 AS접수 자동설정 - 설정
        /// </summary>
        public Task<DataQueryResult<SetResponseSingleBaseDto<CommAnomalyASRegisterAutoSetItemDtoViewModel>>> DataQuerySetCommAnomalyASRegisterAutoSet(CommAnomalyASRegisterAutoSetItemDtoViewModel autoSetItem,
            SetType setType = SetType.DELETE,
            bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LanvoRix.LogUtil.AddLog($"{nameof(DataQuerySetCommAnomalyASRegisterAutoSet)}:" +
                        $" autoSetItemList={autoSetItem}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}, showMessagePopup={showMessagePopup}" +
                        $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.WARN);

                    string? errorLog = null;

                    // A null item is rejected before ToDtoType is called on it. The throw becomes
                    // a failed result in the catch.
                    if (autoSetItem is null)
                    {
                        throw new NullReferenceException(nameof(autoSetItem));
                    }

                    // ToDtoType converts the view-model item into the DTO object that is sent as
                    // Data.
                    var viewModel = autoSetItem.ToDtoType();

                    // setType defaults to DELETE in this method, so a caller that leaves it out
                    // asks the server to delete the setting rather than save it.
                    var request = new AsBoardAutoReceptSettingSetRequestDTO
                    {
                        SetType = setType,
                        ContainsData = containsData,
                        Data = viewModel
                    };

                    var asBoardAutoReceptSettingResult = await App.Current.CommunicationService.SendMessage<AsBoardAutoReceptSettingSetRequestDTO>
                        (LanvoRix.DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_BOARD_AUTO_RECEPT_SETTING, LanvoRix.DtoDataType.JSON, request);

                    var result = asBoardAutoReceptSettingResult.QueryResult;
                    // The reply is cast to the single-item SetResponseSingleBaseDto, not the
                    // SetResponseBaseDTO used by the SNS methods.
                    var resultData = asBoardAutoReceptSettingResult.DtoDataObject as SetResponseSingleBaseDto<CommAnomalyASRegisterAutoSetItemDtoViewModel>;

                    // A successful RunResult without a payload of that type throws here and is
                    // returned as a failure by the catch.
                    if (result != null && result.IsSuccess)
                    {
                        if (resultData is null)
                        {
                            throw new System.ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The failure text is logged, optionally shown through BeginInvoke and
                        // returned as the error of the result.
                        errorLog = "통신이상 AS접수 자동설정 저장 " + Res.common_Fail + "\r\n- " + result.Reason;

                        LanvoRix.LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        if (showMessagePopup)
                            BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                    }

                    return new DataQueryResult<SetResponseSingleBaseDto<CommAnomalyASRegisterAutoSetItemDtoViewModel>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LanvoRix.LogUtil.AddLog(
                        $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                        LanvoRix.LogType.ERROR);
                    // As in the other methods, the data is null and the error text is the
                    // exception message.
                    return new DataQueryResult<SetResponseSingleBaseDto<CommAnomalyASRegisterAutoSetItemDtoViewModel>>(
                        new LanvoRix.RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"),
                        null,
                        ex.Message ?? "");
                }
            });
        }

        #endregion
    }
}
