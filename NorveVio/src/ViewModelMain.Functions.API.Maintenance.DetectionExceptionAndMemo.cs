/*
 * Wraps four maintenance server calls (two that set alarm-detection exceptions, one that saves
 * customer memos with photo attachments, one that reads memo detail) as background tasks that
 * return a DataQueryResult instead of throwing. Each method runs on Task.Run and follows the same
 * path: log the arguments, check the input, map view models to request DTOs, await
 * CommunicationService.SendMessage, then cast the reply object to the expected response type. A
 * successful RunResult with a reply object of the wrong type is treated as an error. A failed call
 * logs an error text and can queue a dialog on Overlay. Any exception becomes a failed result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using JalbeNex;
using AlraVio;
using DorleZo;
using FenteTro;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// Sends the given exception settings with the alarm-exception action and returns only the
        /// server's SuccessList. When called with showMessagePopup false, callers must read the
        /// returned RunResult to learn of a failure, because nothing is shown to the user.
        /// </summary>
        public Task<DataQueryResult<IEnumerable<DeviceAlarmExceptSettingItemDtoViewModel>>> DataQueryMaintenanceManagementAlarmDetectionTargetManagementSetException(IEnumerable<DeviceAlarmExceptSettingItemDtoViewModel> itemList, bool showMessagePopup = false)
        {
            // The whole body runs on a thread-pool thread, so the calling UI thread is not blocked
            // by the network wait; the log line records the thread id and IsBackground to confirm
            // this.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMaintenanceManagementAlarmDetectionTargetManagementSetException: itemList={itemList} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    // Stays null on success, so a null ErrorLog in the result goes with a
                    // successful call.
                    string errorLog = null!;

                    // A null or empty list is rejected before any request is built; the exception
                    // is caught below and returned as a failed RunResult, never thrown to the
                    // caller.
                    if (itemList.IsNullOrEmpty())
                    {
                        throw new NullReferenceException(nameof(itemList));
                    }

                    // Select is deferred, so ToDtoType runs for each item only when DataList is
                    // enumerated later, not on this line.
                    IEnumerable<DeviceAlarmExceptSetting> reqDataList = itemList.Select(i => i.ToDtoType());
                    DeviceAlarmExceptSettingSetRequestDTO request = new()
                    {
                        DataList = reqDataList
                    };

                    var dt = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_SET_ALARM_EXCEPTION_TARGET_INFO, DtoDataType.JSON, request);

                    RunResult runResult = dt.QueryResult;

                    // The pattern both casts and declares resultData; assigning null when the
                    // reply is missing or of another type leaves the variable definitely assigned
                    // for the code below.
                    if (dt.DtoDataObject is not SetResponseBaseDTO<DeviceAlarmExceptSettingItemDtoViewModel> resultData)
                    {
                        resultData = null!;
                    }

                    // Success needs both a non-null RunResult and IsSuccess true; every other case
                    // goes to the error branch.
                    if (runResult is not null and { IsSuccess: true })
                    {
                        // A server that reports success but sends no usable reply object is turned
                        // into an exception, so the catch block returns it as a failure.
                        if (resultData is null)
                        {
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                        }

                        // Logs the counts the server reported next to the counts actually present
                        // in both lists, which makes any mismatch visible in the log.
                        LogUtil.AddLog($"{nameof(resultData.SuccessCount)}={resultData.SuccessCount} / {nameof(resultData.FailCount)}={resultData.FailCount} / {nameof(resultData.SuccessList)}={resultData.SuccessList.Count()} / {nameof(resultData.FailList)}={resultData.FailList.Count()}");
                    }
                    else
                    {
                        // The message joins a fixed Korean label, the localized common_Fail text
                        // and the server's Reason on a new line.
                        errorLog = "경보감지대상관리-경보제외 예외등록 " + Res.common_Fail + $"{Environment.NewLine}- {runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            // The dialog is queued through BeginInvoke instead of being shown
                            // directly, because this code runs on a background thread; the task
                            // returns without waiting for the dialog.
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // resultData is null on the failure path, so the ?. makes the returned data
                    // null there instead of throwing.
                    return new DataQueryResult<IEnumerable<DeviceAlarmExceptSettingItemDtoViewModel>>(runResult, resultData?.SuccessList, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
                    // The failed RunResult carries the exception type and message; the stack trace
                    // goes only to the log above.
                    return new DataQueryResult<IEnumerable<DeviceAlarmExceptSettingItemDtoViewModel>>(new RunResult(false, $"{ex.GetType()}{Environment.NewLine}{ex.Message}"), null!, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// Takes the same input, sends the same action type and returns the same shape as the
        /// method above; the only difference is the error text, which wraps the label and
        /// common_Fail in square brackets.
        /// </summary>
        public Task<DataQueryResult<IEnumerable<DeviceAlarmExceptSettingItemDtoViewModel>>> DataQueryMaintenanceManagementRegisterAlarmDetectionException(IEnumerable<DeviceAlarmExceptSettingItemDtoViewModel> itemList, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMaintenanceManagementRegisterAlarmDetectionException: itemList={itemList} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string errorLog = null!;

                    // Empty or null input becomes a failed result through the catch block, not an
                    // exception seen by the caller.
                    if (itemList.IsNullOrEmpty())
                    {
                        throw new NullReferenceException(nameof(itemList));
                    }

                    IEnumerable<DeviceAlarmExceptSetting> reqDataList = itemList.Select(i => i.ToDtoType());
                    DeviceAlarmExceptSettingSetRequestDTO request = new()
                    {
                        DataList = reqDataList
                    };
                    var dt = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_SET_ALARM_EXCEPTION_TARGET_INFO, DtoDataType.JSON, request);

                    RunResult runResult = dt.QueryResult;

                    // A reply that is not the expected set-response type leaves resultData null,
                    // which the success branch then turns into an exception.
                    if (dt.DtoDataObject is not SetResponseBaseDTO<DeviceAlarmExceptSettingItemDtoViewModel> resultData)
                    {
                        resultData = null!;
                    }

                    if (runResult is not null and { IsSuccess: true })
                    {
                        if (resultData is null)
                        {
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                        }

                        LogUtil.AddLog($"{nameof(resultData.SuccessCount)}={resultData.SuccessCount} / {nameof(resultData.FailCount)}={resultData.FailCount} / {nameof(resultData.SuccessList)}={resultData.SuccessList.Count()} / {nameof(resultData.FailList)}={resultData.FailList.Count()}");
                    }
                    else
                    {
                        errorLog = $"[{"경보감지대상관리-경보제외 예외등록 " + Res.common_Fail}]{Environment.NewLine}-{runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // Only SuccessList is returned; FailList and the counts appear only in the log
                    // line above.
                    return new DataQueryResult<IEnumerable<DeviceAlarmExceptSettingItemDtoViewModel>>(runResult, resultData?.SuccessList, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<IEnumerable<DeviceAlarmExceptSettingItemDtoViewModel>>(new RunResult(false, $"{ex.GetType()}{Environment.NewLine}{ex.Message}"), null!, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// Saves memos with the given SetType and optional photo attachments, and returns the whole
        /// set response, not just a success list. SetType defaults to INSERT; the error text shows
        /// the same call is also used for update and delete.
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaMemoDtoViewModel>>> DataQueryMaintenanceManagementMemoRegister(IEnumerable<SuyonggaMemoDtoViewModel> memoItemList, 
            SetType setType = SetType.INSERT, 
            bool isMultiTarget = false, 
            IEnumerable<FileInfoViewModel> attatchedPhotoFileInfoList = null!,
            bool allSuccess = true, 
            bool containsData = true, 
            bool showMessagePopup = false)
        {            
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMaintenanceManagementMemoRegister: memoItemList={memoItemList}, setType={setType}, isMultiTarget={isMultiTarget}, attatchedPhotoFileInfoList={attatchedPhotoFileInfoList}, allSuccess ={allSuccess}, containsData={containsData} " +
                                   $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string errorLog = null!;

                    if (memoItemList.IsNullOrEmpty())
                    {
                        throw new NullReferenceException(nameof(memoItemList));
                    }

                    // Deferred like the other mappings: each memo is converted when DataList is
                    // enumerated.
                    IEnumerable<SuyonggaNote> reqDataList = memoItemList.Select(i => i.ToDtoType());

                    // When no attachment list is passed, the ?. leaves SuyonggaNoteFileList null
                    // instead of an empty sequence.
                    IEnumerable<SuyonggaNoteFile> suyonggaNoteFileList = attatchedPhotoFileInfoList?.Select(i => i.ToDtoSuyonggaNoteFileType());

                    // IsDeleteFiles is set to true on every request this method sends, whatever
                    // the other arguments are.
                    SuyonggaNoteSetRequestDTO request = new()
                    {
                        SetType = setType,
                        AllSuccess = allSuccess,
                        ContainsData = containsData,
                        DataList = reqDataList,
                        IsDeleteFiles = true,
                        SuyonggaNoteFileList = suyonggaNoteFileList
                    };

                    // Uses the memo-list action; the reply is expected to be a set response typed
                    // to the memo view model.
                    var dt = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_SET_SUYONGGA_NOTE_LIST, DtoDataType.JSON, request);

                    RunResult runResult = dt.QueryResult;

                    if (dt.DtoDataObject is not SetResponseBaseDTO<SuyonggaMemoDtoViewModel> resultData)
                    {
                        resultData = null!;
                    }

                    // No count logging here; on success the caller gets resultData unchanged and
                    // must inspect its lists and counts.
                    if (runResult is not null and { IsSuccess: true })
                    {
                        if (resultData is null)
                        {
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                        }
                    }
                    else
                    {
                        // The error text has the same bracketed label form, followed by the
                        // server's Reason.
                        errorLog = $"[{"유지관리/수용가 메모 등록/수정/삭제 " + Res.common_Fail}]{Environment.NewLine}-{runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // On failure resultData is null and errorLog is set; on success the reverse
                    // holds.
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaMemoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaMemoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}{Environment.NewLine}{ex.Message}"), null!, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// Fetches memo detail for one customer, keyed only by SuyPkMain from its SuyonggaInfo.
        /// </summary>
        public Task<DataQueryResult<GetResponseBaseDTO<SuyonggaMemoDtoViewModel>>> DataQueryMaintenanceManagementMemoDetail(SuyonggaTotalInfoDtoViewModel targetSuyongga,                
                            bool isIncludeAttachFiles = true,              
                            bool allSuccess = true,
                            bool containsData = true,          
                            bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMaintenanceManagementMemoDetail: targetSuyongga={targetSuyongga}, isIncludeAttachFiles={isIncludeAttachFiles}, allSuccess ={allSuccess}, containsData={containsData} " +
                                   $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string errorLog = null!;

                    // Both the target and its SuyonggaInfo must be non-null, because the key is
                    // read from SuyonggaInfo; either null gives a failed result through the catch
                    // block.
                    if (targetSuyongga == null)
                    {
                        throw new NullReferenceException(nameof(targetSuyongga));
                    }

                    if (targetSuyongga.SuyonggaInfo == null)
                    {
                        throw new NullReferenceException(nameof(targetSuyongga.SuyonggaInfo));
                    }

                    // The request holds the key and nothing else.
                    SuyonggaNoteDetailRequestDTO request = new()
                    {
                        SuyPkMain = targetSuyongga.SuyonggaInfo.SuyPkMain,
                    };

                    var dt = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_NOTE_DETAIL, DtoDataType.JSON, request);

                    RunResult runResult = dt.QueryResult;

                    // The reply must be a get response typed to the memo view model; anything else
                    // leaves resultData null.
                    if (dt.DtoDataObject is not GetResponseBaseDTO<SuyonggaMemoDtoViewModel> resultData)
                    {
                        resultData = null!;
                    }

                    // Same success rule as the set methods: a successful RunResult with no reply
                    // object is turned into a failure.
                    if (runResult is not null and { IsSuccess: true })
                    {
                        if (resultData is null)
                        {
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                        }
                    }
                    else
                    {
                        // Bracketed label for the detail query, joined with common_Fail and the
                        // server's Reason.
                        errorLog = $"[{"유지관리/수용가 메모 상세보기 " + Res.common_Fail}]{Environment.NewLine}-{runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            // Queued through BeginInvoke from the background thread, as in the
                            // other methods; the returned task does not wait for the dialog.
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // The caller receives the whole get response, or null when the call failed.
                    return new DataQueryResult<GetResponseBaseDTO<SuyonggaMemoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
                    // As in every method here, exceptions become a failed RunResult, null data and
                    // the exception message as the error text.
                    return new DataQueryResult<GetResponseBaseDTO<SuyonggaMemoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}{Environment.NewLine}{ex.Message}"), null!, ex.Message ?? "");
                }
            });
        }


   }
}
