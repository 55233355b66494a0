/*
 * Four view-model queries fetch paged SuyonggaTotalInfoDtoViewModel rows from the communication
 * service. The first is a daily query driven by the 수용가, 계량기 and abnormal-sign filters. The second
 * is a device-history query driven by a single period filter. The other two are hourly queries,
 * one of which pins the period to a single given time. Each moves its work onto the thread pool
 * with Task.Run, builds a DailyGumchimRequestDTO or HourlyGumchimRequestDTO, sends it as JSON
 * under the daily or hourly action, and casts the reply's DtoDataObject to the paged result type.
 * Service failures are logged, optionally shown in a popup and returned inside the
 * DataQueryResult, and exceptions raised in the body come back as a failed RunResult.
 */
using LanvoRix;
using PellaRen;
using DorleZo;
using System;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;

namespace NorveVio
{
    public partial class ViewModelMain
    {
        /// <summary>
        /// Builds a daily request from the payload's three filters and its paging, then sends it
        /// under the daily action; any exception raised inside the body is returned as a failed
        /// DataQueryResult instead of being thrown to the caller.
        /// </summary>
        public async Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryAreaSuyonggaHistoryByTax(PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return await Task.Run(async () =>
            {
                try
                {
                    // The thread id and IsBackground flag are logged so the log shows that the
                    // body runs on a pool thread rather than on the caller's thread.
                    LogUtil.AddLog($"DataQueryMeterHistoryByDay: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string errorLog = null;

                    // A null argument is turned into an exception here so the catch below reports
                    // it as a failed result with the message pageQueryParam.
                    if (pageQueryParam == null)
                        throw new NullReferenceException("pageQueryParam");

                    var queryParams = pageQueryParam.Payload;
                    // The 수용가 and 계량기 groups are matched by their NAME display attribute, not by
                    // enum value, so any group whose display text equals theirs is picked up too;
                    // the abnormal-sign filter below is matched by enum equality.
                    var smQueryFilter =
                            queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) ==
                                                                                                  QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    var metserQueryFilter =
                            queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) ==
                                                                                                  QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    var abnormalSignQueryFilter =
                           queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_ABNORMAL_SIGN);

                    // All three filters must be present. Where never returns null, so this in
                    // effect tests for an empty match. The string is the ArgumentNullException
                    // parameter name and ends up inside the caught exception's message.
                    if (smQueryFilter.IsNullOrEmpty() || metserQueryFilter.IsNullOrEmpty() || abnormalSignQueryFilter.IsNullOrEmpty())
                        throw new ArgumentNullException("수용가,계량기, 이상징후 필터  NULL");

                    // Only the first match of each filter is used, so duplicate items of the same
                    // group are ignored, and because the Where queries are lazy, each First() call
                    // scans QueryFilterItems again. Paging passes through unchanged:
                    // ItemsPerPageCount 50 and TargetPageIndex 3 become PageRowCount 50 and
                    // PageIndex 3.
                    var queryDto = new DailyGumchimRequestDTO()
                    {
                        TargetFilterType = queryParams.TargetFilter,
                        TargetIdList = queryParams.TargetIdList,
                        FilterSuyonggaInfo = smQueryFilter.First().ToFilterSuyonggaDtoType(),
                        FilterMeterUnitInfo = metserQueryFilter.First().ToFilterMeterUnitDtoType(),
                        AbnormalUsedType = abnormalSignQueryFilter.First().SelectedAbnormalSign,
                        AbnormalUsedTypeText = abnormalSignQueryFilter.First().AbnormalSignContent,
                        FromDateTime = abnormalSignQueryFilter.First().StartDate,
                        ToDateTime = abnormalSignQueryFilter.First().EndDate,
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    // The reply carries both a RunResult and the decoded payload; the payload is
                    // read whatever the outcome, and the as-cast below yields null if it is absent
                    // or of another type.
                    DataQueryDtoResult queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DAILY_GUMCHIM_DATA, DtoDataType.JSON, queryDto);
                    var queryRunResult = queryResult.QueryResult;

                    var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    // Success with no payload is treated as an error: the throw lands in the
                    // catch, which returns a failed result even though the service reported
                    // success.
                    if (queryRunResult != null && queryRunResult.IsSuccess)
                    {
                        if (resultData == null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // On failure, errorLog joins the localized title and fail text with the
                        // service's Reason on a new line; it is both logged and handed back to the
                        // caller, while on success it stays null.
                        errorLog = $"{FensaTia.Localization.Res.common_MeterHistoryByDay} {FensaTia.Localization.Res.common_Fail}\r\n- {queryRunResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // The popup is raised only on request and is handed to BeginInvoke rather
                        // than being shown directly from this pool thread.
                        if (showMessagePopup)
                            BeginInvoke(() => DorleZo.DialogManager.DisplayMessage(Overlay, errorLog));
                    }

                    // resultData is returned on the failure path as well, so callers should judge
                    // the outcome by the RunResult rather than by the payload alone.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryRunResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // The full stack trace goes only to the log; the returned RunResult carries
                    // just the exception type and message, and the error text is the bare message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}", null), null, ex.Message);
                }
            });
        }

        /// <summary>
        /// The device history screen's query: its period filter's start and end go out as a
        /// DailyGumchimRequestDTO under the daily reading action.
        /// </summary>
        public async Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryArFlowDeviceHistory(DeviceHistoryQueryParameterDtoViewModel pageQueryParam, bool showMessagePopup = false)
        {
            return await Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMeterHistoryByDay: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string errorLog = null;

                    if (pageQueryParam == null)
                        throw new NullReferenceException("pageQueryParam");

                    // Only the current period filter is read, and the DTO's target, filter,
                    // abnormal-sign and paging fields keep their default values, so the request
                    // carries nothing but the two dates. A null filter object here raises an
                    // exception that the catch returns as a failed result.
                    var dateFilter = pageQueryParam.QueryFilterVM.CurrentQueryFilterItem;
                    var queryDto = new DailyGumchimRequestDTO() { FromDateTime = dateFilter.StartDate, ToDateTime = dateFilter.EndDate };

                    DataQueryDtoResult queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DAILY_GUMCHIM_DATA, DtoDataType.JSON, queryDto);
                    var queryRunResult = queryResult.QueryResult;

                    // Replies are cast to the same paged SuyonggaTotalInfoDtoViewModel type as the
                    // daily query, and the failure message below reuses the daily history title.
                    var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    if (queryRunResult != null && queryRunResult.IsSuccess)
                    {
                        if (resultData == null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        errorLog = $"{FensaTia.Localization.Res.common_MeterHistoryByDay} {FensaTia.Localization.Res.common_Fail}\r\n- {queryRunResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                            BeginInvoke(() => DorleZo.DialogManager.DisplayMessage(Overlay, errorLog));
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryRunResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}", null), null, ex.Message);
                }
            });
        }

        /// <summary>
        /// Follows the same flow as the daily query, but the request is an HourlyGumchimRequestDTO
        /// sent under the hourly action and the failure text uses the hourly title; the period
        /// comes from the abnormal-sign filter's start and end.
        /// </summary>
        public async Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterHistoryByHour(PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return await Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMeterHistoryByHour: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string errorLog = null;

                    if (pageQueryParam == null)
                        throw new NullReferenceException("pageQueryParam");

                    var queryParams = pageQueryParam.Payload;
                    var smQueryFilter =
                            queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) ==
                                                                                                  QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    var metserQueryFilter =
                            queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) ==
                                                                                                  QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    var abnormalSignQueryFilter =
                           queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_ABNORMAL_SIGN);

                    // The same three-filter check as the daily query applies, so an hourly query
                    // with any one of the groups missing never reaches the service.
                    if (smQueryFilter.IsNullOrEmpty() || metserQueryFilter.IsNullOrEmpty() || abnormalSignQueryFilter.IsNullOrEmpty())
                        throw new ArgumentNullException("수용가,계량기, 이상징후 필터  NULL");

                    var queryDto = new HourlyGumchimRequestDTO()
                    {
                        TargetFilterType = queryParams.TargetFilter,
                        TargetIdList = queryParams.TargetIdList,
                        FilterSuyonggaInfo = smQueryFilter.First().ToFilterSuyonggaDtoType(),
                        FilterMeterUnitInfo = metserQueryFilter.First().ToFilterMeterUnitDtoType(),
                        AbnormalUsedType = abnormalSignQueryFilter.First().SelectedAbnormalSign,
                        AbnormalUsedTypeText = abnormalSignQueryFilter.First().AbnormalSignContent,
                        FromDateTime = abnormalSignQueryFilter.First().StartDate,
                        ToDateTime = abnormalSignQueryFilter.First().EndDate,
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    // Only the action type differs from the daily send; the reply is decoded into
                    // the same paged type.
                    DataQueryDtoResult queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_HOURLY_GUMCHIM_DATA, DtoDataType.JSON, queryDto);
                    var queryRunResult = queryResult.QueryResult;

                    var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    if (queryRunResult != null && queryRunResult.IsSuccess)
                    {
                        if (resultData == null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // The hourly title keeps this method's failure text apart from the daily
                        // query's in the log and popup.
                        errorLog = $"{FensaTia.Localization.Res.common_MeterHistoryByHour} {FensaTia.Localization.Res.common_Fail}\r\n- {queryRunResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                            BeginInvoke(() => DorleZo.DialogManager.DisplayMessage(Overlay, errorLog));
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryRunResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}", null), null, ex.Message);
                }
            });
        }
        /// <summary>
        /// Runs the hourly query pinned to one moment: targetDT is sent as both FromDateTime and
        /// ToDateTime, so the abnormal-sign filter's own start and end dates are ignored, though
        /// that filter must still exist because its sign and text are sent.
        /// </summary>
        public async Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterHistoryByHourExcel(PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> pageQueryParam, DateTime targetDT, bool showMessagePopup = false)
        {
            return await Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMeterHistoryByHour: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string errorLog = null;

                    if (pageQueryParam == null)
                        throw new NullReferenceException("pageQueryParam");

                    var queryParams = pageQueryParam.Payload;
                    var smQueryFilter =
                                                queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) ==
                                                                                                                      QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    var metserQueryFilter =
                            queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) ==
                                                                                                  QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    var abnormalSignQueryFilter =
                           queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_ABNORMAL_SIGN);

                    if (smQueryFilter.IsNullOrEmpty() || metserQueryFilter.IsNullOrEmpty() || abnormalSignQueryFilter.IsNullOrEmpty())
                        throw new ArgumentNullException("수용가,계량기, 이상징후 필터  NULL");

                    // Apart from the two dates, the DTO is built exactly as in
                    // DataQueryMeterHistoryByHour, including the same pass-through paging values.
                    var queryDto = new HourlyGumchimRequestDTO()
                    {
                        TargetFilterType = queryParams.TargetFilter,
                        TargetIdList = queryParams.TargetIdList,
                        FilterSuyonggaInfo = smQueryFilter.First().ToFilterSuyonggaDtoType(),
                        FilterMeterUnitInfo = metserQueryFilter.First().ToFilterMeterUnitDtoType(),
                        AbnormalUsedType = abnormalSignQueryFilter.First().SelectedAbnormalSign,
                        AbnormalUsedTypeText = abnormalSignQueryFilter.First().AbnormalSignContent,
                        FromDateTime = targetDT,
                        ToDateTime = targetDT,
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    // The request goes out under the hourly action, as in
                    // DataQueryMeterHistoryByHour.
                    DataQueryDtoResult queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_HOURLY_GUMCHIM_DATA, DtoDataType.JSON, queryDto);
                    var queryRunResult = queryResult.QueryResult;

                    var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    if (queryRunResult != null && queryRunResult.IsSuccess)
                    {
                        if (resultData == null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        errorLog = $"{FensaTia.Localization.Res.common_MeterHistoryByHour} {FensaTia.Localization.Res.common_Fail}\r\n- {queryRunResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                            BeginInvoke(() => DorleZo.DialogManager.DisplayMessage(Overlay, errorLog));
                    }

                    // A failed service call does not throw here, so the caller must inspect the
                    // returned RunResult for each targetDT it queries.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryRunResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // An exception for this moment is logged and absorbed, and the caller receives
                    // a failed result with no payload.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}", null), null, ex.Message);
                }
            });
        }
    }
}
