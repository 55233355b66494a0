using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using MelvaNex;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using Google.Protobuf;
using ObvoTo;
using Microsoft.Web.WebView2;
using Microsoft.Web.WebView2.Wpf;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        // 미니뷰의 지역 리스트업용 미니뷰 알림 정보
        public Task<DataQueryResult<Dictionary<string, LabelValueRatioItemViewModel?>?>> FundamentalDataQueryNotiAlarmStat(
            bool showMessagePopup = false)
        {
            // Same pattern as DataQueryMiniViewAlarm: thread-pool execution, no faulting task, and
            // failures reported through the returned RunResult.
            return Task.Run(async () =>
            {
                LogUtil.AddLog($"FundamentalDataQueryNotiAlarmStat: (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                try
                {
                    string? errorLog = null;

                    // A new request with default values is sent each time. The query is chosen by
                    // the named action and data type constants, not by fields on this object.
                    var resultDataQO = new StatNotiRequestDTO(); // Action, Qry중 하나만의 파라미터만 필요한 Request는 Action 값을 따로 입력
                    var resultData = await App.Current.CommunicationService.SendMessage<StatNotiRequestDTO>(
                        (DtoActionType)ActionType__NOTICE_ALARM_STAT,
                            (DtoDataType)QueryType__NOTICE_ALARM_STAT, resultDataQO);

                    var runResult = resultData.QueryResult;
                    var resultDataDtoObject = resultData.DtoDataObject;
                    // The payload is expected to be a dictionary keyed by string, and its values
                    // may themselves be null.
                    var trainfos = resultDataDtoObject as Dictionary<string, LabelValueRatioItemViewModel?>;

                    if (runResult != null &&
                        // 옳은 응답 처리
                        runResult.IsSuccess)
                    {
                        // This check is on the raw payload, not on the cast result. A non-null
                        // payload of another type passes here, and the result then carries null
                        // data with a successful RunResult.
                        if (resultDataDtoObject == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // This message is both logged and, when requested, shown in the popup, and
                        // it is also returned as the result's error text.
                        errorLog = $"[{Res.common_MenuGroupInfoQuery} {Res.common_Fail}]";
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                        if (showMessagePopup)
                        {
                            // The popup is queued on the dispatcher because this lambda runs on a
                            // pool thread, and the task does not wait for it.
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<Dictionary<string, LabelValueRatioItemViewModel?>?>(
                        runResult, trainfos, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}",
                        LogType.ERROR, LogSrcType.PC);

                    // A thrown exception, including the null-payload one above, ends up here as a
                    // failed result with null data. No popup is shown on this path.
                    return new DataQueryResult<Dictionary<string, LabelValueRatioItemViewModel?>?>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
    }
}
