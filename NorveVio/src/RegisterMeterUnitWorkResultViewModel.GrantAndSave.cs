/*
 * Runs two server actions from this dialog, a multi-key grant and a save of the current
 * work-result item, each inside a progress screen. Both methods follow the same path: check the
 * argument, build a local action that runs the query on a thread-pool task, report begin and end
 * progress, and on success send a reload request message. On query failure they build an error
 * text from the response's error log and its query result code, error code display and reason.
 * That text lives in a local captured by the action. It is written on the background task and
 * returned once RunActionInProgressAsync completes.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio
{
    public partial class RegisterMeterUnitWorkResultViewModel : DialogViewModel
    {
        /// <summary>
        /// The argument must be a sequence of non-blank keys. A null argument, or a list such as
        /// ["A", " "], returns null without any query, the same value a clean success returns.
        /// </summary>
        private async Task<string?> MultipleGrant(object obj)
        {
            // Set only inside the background task; the caller reads it after the awaited progress
            // run ends.
            string errorLog = null;
            var meterSuyonggaMapKeyList = obj as IEnumerable<string>;
            if (meterSuyonggaMapKeyList == null || meterSuyonggaMapKeyList.Any(i => string.IsNullOrWhiteSpace(i)) == true)
            {
                return null;
            }

            // Local function handed to RunActionInProgressAsync, which supplies the progress sink
            // reporting begin and end text.
            Task action(IProgress<string> progress)
            {
                // Task.Run keeps the query and log work off the calling thread.
                return Task.Run(async delegate
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report(Res.common_Begin ?? "");
                    // All keys go in one request with SetType.UPDATE, and one response reports
                    // success and failure lists.
                    var res = await MainVM.DataQueryMeterUnitWorkResultRegisterGrant(meterSuyonggaMapKeyList, SetType.UPDATE);
                    var queryResult = res.QueryResult;

                    if (queryResult.IsSuccess == true)
                    {
                        // Partial failures here are shown through an alert, not through errorLog.
                        // With three keys and one failure, the alert shows 1 and 2 and the method
                        // still returns null.
                        var successList = res.ResultData.SuccessList;
                        var failList = res.ResultData.FailList;
                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                        // A non-empty fail list is alerted with its counts; otherwise the success
                        // message is shown.
                        if (failList.Any())
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"승인 처리 실패: {failList.Count()}건 (성공: {successList.Count()}건)"));
                        else
                            DialogManager.DisplayMessage(Overlay, "승인 성공", null);

                        //Reload
                        var menuList = new List<MenuType> { MenuType.계량기작업결과이력_신설 };
                        // Distinct makes no change to this one-element list.
                        var distinctMenuList = menuList.Distinct().ToList();
                        // The reload names MenuType.계량기작업결과이력_신설_등록 as its target, so listening
                        // views can tell which screen asked for it.
                        var message = new DataReloadRequestMessageWithTarget<MenuType>(distinctMenuList, MenuType.계량기작업결과이력_신설_등록);
                        MessagingService.SendMessage(message);
                    }
                    else
                    {
                        // Failure branch: the returned text starts from the response's error log.
                        errorLog = res.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog) == true)
                        {
                            // With a blank log, the text becomes a line break followed by the
                            // result code, error code display and reason lines.
                            errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                        }
                        else
                        {
                            errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                        }
                    }
                    progress?.Report(Res.common_End ?? "");
                });
            }

            // Awaits until the action finishes and the progress screen closes; the error text (if
            // any) goes back to the caller.
            await RunActionInProgressAsync(action, Res.common_LoadingWait);
            return errorLog;
        }

        /// <summary>
        /// Any argument that is not a UserItemInfo returns null without saving.
        /// </summary>
        private async Task<string?> SaveMeterUnitWorkResult(object obj)
        {
            string errorLog = null;
            var userInfo = obj as UserItemInfo;
            if (userInfo == null)
            {
                return null;
            }

            Task action(IProgress<string> progress)
            {
                return Task.Run(async delegate
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report(Res.common_Begin ?? "");

                    //Query

                    var param = LoadParam as RegisterMeterUnitWorkResultQueryParameterDtoViewModel
                        ?? new RegisterMeterUnitWorkResultQueryParameterDtoViewModel(null);
                    param.RegisterMeterUnitWorkResultItemForSave = RegisterMeterUnitWorkResultItemForSave;

                    var res = await MainVM.DataQueryMeterUnitWorkResultRegister(param, false);
                    var queryResult = res.QueryResult;

                    if (queryResult.IsSuccess == true)
                    {
                        var successList = res.ResultData.SuccessList;
                        var failList = res.ResultData.FailList;
                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                        // Unlike the grant, the save reports partial failure through the returned
                        // text. With 4 successes and 1 failure, it returns the save-failure line
                        // with 4 and 1, and the reload still runs.
                        if (failList.Any())
                        {
                            errorLog = $"계량기 작업결과 저장 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                        }

                        //Reload
                        var menuList = new List<MenuType> { MenuType.계량기작업결과이력_신설, MenuType.계량기작업결과이력_신설_등록 };
                        var distinctMenuList = menuList.Distinct().ToList();
                        var message = new DataReloadRequestMessageWithTarget<MenuType>(distinctMenuList, MenuType.계량기작업결과이력_신설_등록);
                        MessagingService.SendMessage(message);
                    }
                    else
                    {
                        errorLog = res.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog) == true)
                        {
                            errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                        }
                        else
                        {
                            errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                        }
                    }

                    progress?.Report(Res.common_End ?? "");
                });
            }

            // The caller receives null when the save fully succeeded.
            await RunActionInProgressAsync(action, Res.common_LoadingWait);
            return errorLog;
        }
    }
}
