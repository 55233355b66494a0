/*
 * Fetches one page of system alarm messages through the communication service and returns the
 * server's result and page data in a DataQueryResult. A single lazily created instance is shared
 * by all callers. The page index and page size come from the query item, and the server and
 * product codes come from its payload. Null input and exceptions produce a failed result. A failed
 * query is logged and its result passed through unchanged.
 */
using LanvoRix;
using FensaTia.Localization;
using FensaTia;
using DorleZo;
using NorveVio;
using System;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using System.Threading;
using PellaRen;
using MelvaNex;

namespace NorveVio
{
    public class NoticeManager : INotice<PaginationQueryItemViewModel<SystemAlaramRequestDtoMessage>, DataQueryResult<PaginationQueryResultItemViewModel<SystemMessageItemViewModel>>>
    {
        private static readonly Lazy<NoticeManager> _instance = new(() => new NoticeManager());
        public static NoticeManager Instance => _instance.Value;

        private string _logStr;

        private NoticeManager()
        {
        }


        public async Task<DataQueryResult<PaginationQueryResultItemViewModel<SystemMessageItemViewModel>>> NoticeQuery(PaginationQueryItemViewModel<SystemAlaramRequestDtoMessage> queryItem, bool showMessagePopup = false)
        {
            return await Task.Run(async () =>
            {
                try
                {

                    string errorLog = null;


                    // A null query item returns a failure at once, with the same text as both
                    // reason and error log, before any request is sent.
                    if (queryItem == null)
                    {
                        errorLog = "queryItem is NULL";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        return new DataQueryResult<PaginationQueryResultItemViewModel<SystemMessageItemViewModel>>(new RunResult(false, errorLog), null, errorLog);
                    }

                    // The payload's authentication codes go only to the log; only the server and
                    // product codes are copied into the request.
                    var alarmInfo = queryItem.Payload;

                    LogUtil.AddLog($"NoticeQuery: AuthenticationCode={alarmInfo.AuthenticationCode} / AuthenticationHardwareUniqueCode={alarmInfo.AuthenticationHardwareUniqueCode} / ProductCode={alarmInfo.ProductCode} / ServerCode={alarmInfo.ServerCode}");

                    // 조건 정보
                    var getDto = new GetSystemAlarmRequestDTO()
                    {
                        PageIndex = queryItem.TargetPageIndex,
                        PageRowCount = queryItem.ItemsPerPageCount,
                        
                        ServerCode = alarmInfo.ServerCode,
                        ProductCode = alarmInfo.ProductCode,
                    };

                    // CancellationToken.None is passed, so this request cannot be cancelled.
                    var result = await App.Current.CommunicationService.SendMessage(DtoActionType.PORTAL_SERVICE_COMMON_GET_SYSTEM_ALARM_LIST, DtoDataType.JSON, getDto, CancellationToken.None, true);
                    var queryResult = result.QueryResult;
                    var resultData = result.DtoDataObject as PaginationQueryResultItemViewModel<SystemMessageItemViewModel>;
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        // A success without a page body counts as an error and reaches the catch
                        // block, which returns a failed result.
                        if (resultData == null)
                            throw new ArgumentNullException("resultData is NULL");

                    }
                    else
                    {
                        LogUtil.AddLog($"{Res.common_NoticeQueryFailed} {Res.common_Fail}{Environment.NewLine}- {queryResult.Reason}", LogType.ERROR);
                    }

                    // On a failed query, the server's result is returned as is, with the page data
                    // possibly null and errorLog still null.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SystemMessageItemViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($@"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SystemMessageItemViewModel>>(new RunResult(false, $@"{ex.GetType()}{Environment.NewLine}{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

    }
}
