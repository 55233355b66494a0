/*
 * Fetches one page of customer and meter records for three metering search screens: real-time
 * readings, usage over a date range, and alarm status. Each method runs on a thread-pool task and
 * builds a request DTO from the pagination wrapper's payload and page settings. It sends the
 * request as JSON through App.Current.CommunicationService under its own action type and casts the
 * reply to a paginated view-model list. A server-side failure produces an error log and an
 * optional popup, and an exception thrown inside the task is caught and becomes a failed RunResult
 * with null data.
 */
using LanvoRix;
using BelraRia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using JalbeNex;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Xpf.Map;
using Google.Protobuf;
using Grpc.Net.Client;
using Grpc.Net.Client.Web;
using Microsoft.Web.WebView2.Wpf;
using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using FensaTia;
using DevExpress.Map;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace NorveVio
{
    public sealed partial class ViewModelMain
    {
        #region METERING - Gumchim



        /// <summary>
        /// Queries the real-time reading page. It takes the first customer, meter and
        /// reading-status filter from the payload and clamps the day count into the filter's own
        /// limits. It then sends the request and wraps the outcome in a DataQueryResult.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>
            DataQueryMeterHistoryByRealTime(PaginationQueryItemViewModel<MeterHistoryByRealTimeQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // Task.Run moves the whole query, including the awaited send, off the caller's thread.
            // Because of this, the popup below must be marshalled back with BeginInvoke.
            return Task.Run(async () =>
            {
                try
                {
                    // The thread id and background flag are logged to confirm the query is running
                    // on a pool thread, not the UI thread.
                    LogUtil.AddLog($"DataQueryMeterHistoryByRealTime: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                    // Stays null on success, so the returned result carries no error text unless
                    // the server reports a failure.
                    string errorLog = null;
                    if (pageQueryParam == null)
                    {
                        // This throw, like the others in the try block, is caught below, so the
                        // caller receives a failed result rather than a faulted task.
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }


                    var queryReqData = pageQueryParam.Payload;

                    // Customer and meter groups are matched by comparing the display-attribute
                    // NAME strings, not the enum values. Any group whose name text equals the
                    // customer (or meter) group's name is included.
                    var suyonggaFilters = queryReqData.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    var meterFilters = queryReqData.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    // The reading-status filter, by contrast, is matched by exact enum value.
                    var measuredFilters = queryReqData.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.검침관리종합정보_실시간검침조회);

                    // All three filter groups must contain at least one item. Otherwise the thrown
                    // exception turns into a failed result without contacting the server.
                    if (suyonggaFilters.IsNullOrEmpty() || meterFilters.IsNullOrEmpty() || measuredFilters.IsNullOrEmpty())
                        throw new ArgumentNullException("수용가,계량기, 검침 필터  NULL");

                    // Only the first item of each group is used; any further items with the same
                    // group are ignored.
                    var measuredFilter = measuredFilters.First();
                    var maxCount = measuredFilter.FaucetByCommTestResultTypeDayMaxCount;
                    var minCount = measuredFilter.FaucetByCommTestResultTypeDayMinCount;
                    var withinCount = measuredFilter.FaucetByCommTestResultTypeDayCount;

                    // Clamps the day count into [min, max]. For example, with min 1 and max 7, a
                    // value of 10 becomes 7 and a value of 0 becomes 1. If min exceeds max, the
                    // second check runs last, so the result is min.
                    if (withinCount > maxCount)
                        withinCount = maxCount;
                    if (withinCount < minCount)
                        withinCount = minCount;

                    // Status, anomaly, communication and fault-condition filters are copied
                    // straight from the single reading-status filter item.
                    var request = new RealTimeGumchimRequestDTO
                    {
                        TargetFilterType = queryReqData.TargetFilter,
                        TargetIdList = queryReqData.TargetIdList,
                        FilterSuyonggaInfo = suyonggaFilters.First().ToFilterSuyonggaDtoType(),
                        FilterMeterUnitInfo = meterFilters.First().ToFilterMeterUnitDtoType(),

                        // 수용가/계량기 상태 필터
                        DeviceStatus = measuredFilter.DeviceStatusAlarm,

                        // 이상상태 필터 
                        AbnormalStatus = measuredFilter.AbnormalUsaged,

                        // 통신상태
                        CommStatusType = measuredFilter.CommunicationStatus,

                        GumChimFaultConditionType = measuredFilter.FaucetByCommTestResultType,

                        WithinDay = withinCount,
                    };

                    // Paging values come from the wrapper rather than the payload, and they are
                    // set after the initializer on the DTO's paging properties.
                    request.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    request.PageIndex = pageQueryParam.TargetPageIndex;

                    // 결과 처리
                    var resultDataMessage = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_REAL_TIME_GUMCHIM_DATA, DtoDataType.JSON, request);

                    // QueryResult carries the server's success flag and reason. DtoDataObject is
                    // cast with `as`, so a reply of another type yields null instead of throwing.
                    var runResult = resultDataMessage.QueryResult;
                    var resultData = resultDataMessage.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    // A successful reply with no usable data is treated as an error by throwing
                    // into the catch block, so the caller never sees success paired with null
                    // data.
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The message combines the localized screen name, the word for failure,
                        // and the server's reason on a new line.
                        errorLog = $"[{Res.common_MeterHistoryByRealTime} {Res.common_Fail}]\r\n-{runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);
                        if (showMessagePopup)
                        {
                            // BeginInvoke posts the popup to the dispatcher without waiting, so
                            // the task returns its result whether or not the dialog has been
                            // shown.
                            base.BeginInvoke(new System.Action(() =>
                                DialogManager.DisplayMessage(base.Overlay, errorLog)
                            ));
                        }
                    }

                    // Returned for both success and server-reported failure. On failure, errorLog
                    // holds the logged message and the data is whatever the cast produced.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                    // The failure text holds the exception type and message, the data is null, and
                    // the error string falls back to empty if the message is null.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }


        // 한시간 사용량 시간별 사용량       -> 기간 검색   MeterHistoryByUsageByPeriod


        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>
            DataQueryMeterHistoryByUsageByPeriod(PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // Runs the query on a pool thread, following the same pattern as the real-time query
            // above.
            return Task.Run(async () =>
            {
                try
                {
                    // Logs the calling thread's details for the usage-by-period query in the same
                    // way as the first method.
                    LogUtil.AddLog($"DataQueryMeterHistoryByUsageByPeriod: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                    string errorLog = null;
                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }


                    var queryReqData = pageQueryParam.Payload;

                    var suyonggaFilters = queryReqData.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    var meterFilters = queryReqData.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    // The date-range filter is matched by exact enum value, while customer and
                    // meter groups are still compared by display name.
                    var abnormalFilters = queryReqData.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_ABNORMAL_SIGN);

                    // All three groups must be present. The thrown exception is converted to a
                    // failed result by the catch below.
                    if (suyonggaFilters.IsNullOrEmpty() || meterFilters.IsNullOrEmpty() || abnormalFilters.IsNullOrEmpty())
                        throw new ArgumentNullException("수용가,계량기, 이상징후 필터  NULL");

                    // Builds a per-cycle usage request. The anomaly sign, its text and the from/to
                    // dates all come from the first date-range filter item.
                    var request = new GumchimPerCycleRequestDTO
                    {
                        TargetFilterType = queryReqData.TargetFilter,
                        TargetIdList = queryReqData.TargetIdList,
                        FilterSuyonggaInfo = suyonggaFilters.First().ToFilterSuyonggaDtoType(),
                        FilterMeterUnitInfo = meterFilters.First().ToFilterMeterUnitDtoType(),

                        AbnormalUsedType = abnormalFilters.First().SelectedAbnormalSign,
                        AbnormalUsedTypeText = abnormalFilters.First().AbnormalSignContent,

                        FromDateTime = abnormalFilters.First().StartDate,
                        ToDateTime = abnormalFilters.First().EndDate,
                    };

                    // Page size and index are taken from the wrapper, not from the payload.
                    request.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    request.PageIndex = pageQueryParam.TargetPageIndex;

                    // 결과 처리
                    var resultDataMessage = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_PER_CYCLE_DATA, DtoDataType.JSON, request);

                    var runResult = resultDataMessage.QueryResult;
                    var resultData = resultDataMessage.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    // Success with null data is turned into a thrown error, the same as in the
                    // first method.
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // Uses the localized usage-comparison title in the failure message sent to
                        // the log and the popup.
                        errorLog = $"{Res.common_UsageComparisonByPeriod} {Res.common_Fail}\r\n- {runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);
                        if (showMessagePopup)
                        {
                            // Shows the popup on the dispatcher only when the caller asked for it.
                            base.BeginInvoke(new System.Action(() =>
                                DialogManager.DisplayMessage(base.Overlay, errorLog)
                            ));
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                    // Converts any exception into a failed result with null data.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        // 월간비용 사용량 비교분석   -> 기간 검색   MeterHistoryByUsageCompareMonth


        // DataQueryMeterHistoryByMonthlyCostUsageAanlysis(): the copy built is in ViewModelMain.Functions.API.Metering.MonthlyCostUsageAnalysis.cs

        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>
            DataQueryMeterHistoryByAlertAbnormalAlarmStatus(PaginationQueryItemViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // Runs the alarm-status query on a pool thread.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMeterHistoryByAlertAbnormalAlarmStatus: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                    string errorLog = null;
                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    // Unlike the other two methods, the payload converts itself with ToDtoType, so
                    // no filter groups are checked here before the request is sent.
                    var request = pageQueryParam.Payload.ToDtoType();
                    // Paging values from the wrapper overwrite whatever the converted DTO held.
                    request.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    request.PageIndex = pageQueryParam.TargetPageIndex;

                    // 결과 처리
                    var resultDataMessage = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_ALARM_DATA, DtoDataType.JSON, request);

                    var runResult = resultDataMessage.QueryResult;
                    var resultData = resultDataMessage.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    // Success with null data is still rejected by throwing into the catch block.
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // Uses the localized alarm-status title in the failure message.
                        errorLog = $"{Res.common_MeterHistoryByAlertAbnormalAlarmStatus} {Res.common_Fail}\r\n- {runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);
                        if (showMessagePopup)
                        {
                            base.BeginInvoke(new System.Action(() =>
                                DialogManager.DisplayMessage(base.Overlay, errorLog)
                            ));
                        }
                    }

                    // Returns the server result, the cast data and the error text together.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                    // Any exception, including the null-data rejection above, ends here as a
                    // failed result.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        #endregion METERING - Gumchum
    }
}
