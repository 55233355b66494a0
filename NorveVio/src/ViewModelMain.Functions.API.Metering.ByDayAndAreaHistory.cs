/*
 * Fetches one page of SuyonggaTotalInfoDtoViewModel items from the server through three public
 * methods on ViewModelMain, each running its work inside a Task.Run task. Each method reads the
 * filter list in the pagination wrapper's payload and takes the first filter of each of three
 * required groups. It copies their values, with the page size and page index, into a
 * DailyGumchimRequestDTO and sends it through App.Current.CommunicationService. All three build
 * the request the same way and send the same action type. The reply's QueryResult, the typed page
 * and an error text (null on success) are returned in a DataQueryResult, and exceptions in the
 * body become a failed result rather than a faulted task.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
using NorveVio.Views;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// Returns a task whose result carries the server's QueryResult, the typed page of data and
        /// any error text. pageQueryParam must be non-null, and its Payload must hold at least one
        /// filter in each of the suyongga, meter-unit and DATETIME_BEGIN_END_WITH_ABNORMAL_SIGN
        /// groups; otherwise the result is a failure built in the catch block.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterHistoryByDay(PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // Task.Run moves the whole body, including the await on the communication service,
            // onto a thread-pool thread, so a caller on the UI thread can await it without
            // blocking.
            return Task.Run(async () =>
            {
                try
                {
                    // The thread id and background flag record which pool thread ran the query; a
                    // null pageQueryParam interpolates as an empty value here, so this line runs
                    // before the null check below.
                    LogUtil.AddLog($"DataQueryMeterHistoryByDay: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    // Stays null on every successful path and is set only when the reply's
                    // QueryResult is missing or not successful.
                    string? errorLog        = null;
                    if(pageQueryParam is null)
                    {
                        // Caught by the catch block below, which turns it into a failed RunResult
                        // holding the exception type and message.
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    var viewModel           = pageQueryParam.Payload;
                    // Groups are matched by comparing the DESCRIPTION display-attribute text of
                    // each filter's group with that of 수용가, so any group whose description text is
                    // equal also matches here.
                    IEnumerable<QueryFilterBaseDtoViewModel> suyonggaFilters = viewModel.QueryFilterVM.QueryFilterItems.Where(i =>  i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));
                    IEnumerable<QueryFilterBaseDtoViewModel> meterUnitFilters = viewModel.QueryFilterVM.QueryFilterItems.Where(i =>  i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));
                    // Unlike the two lookups above, the event-sign group is matched by direct enum
                    // equality.
                    IEnumerable<QueryFilterBaseDtoViewModel> eventSignFilters = viewModel.QueryFilterVM.QueryFilterItems.Where(i =>  i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_ABNORMAL_SIGN);
                    // All three groups are required, and an empty group throws. Only the first
                    // item of each group is read below, so extra filters in a group have no effect
                    // on the request.
                    if (suyonggaFilters.IsNullOrEmpty() || meterUnitFilters.IsNullOrEmpty() || eventSignFilters.IsNullOrEmpty())
                    {
                        throw new ArgumentNullException("수용가,계량기, 이상징후 필터  NULL");
                    }
                    // The date range, the abnormal-sign selection and its text all come from the
                    // same first event-sign filter. PageRowCount and PageIndex come from the
                    // wrapper, not the payload: for example, ItemsPerPageCount 50 with
                    // TargetPageIndex 2 requests page 2 of 50-row pages.
                    var requestData = new DailyGumchimRequestDTO
                    {
                        TargetFilterType            = viewModel.TargetFilter,
                        TargetIdList                = viewModel.TargetIdList,
                        FilterSuyonggaInfo          = suyonggaFilters.First().ToFilterSuyonggaDtoType(),
                        FilterMeterUnitInfo         = meterUnitFilters.First().ToFilterMeterUnitDtoType(),
                        AbnormalUsedType            = eventSignFilters.First().SelectedAbnormalSign,
                        AbnormalUsedTypeText        = eventSignFilters.First().AbnormalSignContent,
                        FromDateTime                = eventSignFilters.First().StartDate,
                        ToDateTime                  = eventSignFilters.First().EndDate,
                        PageRowCount                = pageQueryParam.ItemsPerPageCount,
                        PageIndex                   = pageQueryParam.TargetPageIndex
                    };

                    // The request is sent as JSON. The awaited reply supplies both a QueryResult
                    // and an untyped DtoDataObject.
                    var resultOrg           =
                        await App.Current.CommunicationService
                                        .SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DAILY_GUMCHIM_DATA,
                                                     DtoDataType.JSON,
                                                     requestData);
                    var queryResult         = resultOrg.QueryResult;
                    // The as cast yields null when DtoDataObject is null or of another type,
                    // instead of throwing.
                    var resultData          = resultOrg.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                    // Success needs a non-null QueryResult whose IsSuccess is true; any other
                    // reply takes the else branch.
                    if (queryResult is not null &&
                        queryResult.IsSuccess)
                    {
                        // A successful reply without a usable page is turned into a failure result
                        // by the catch block.
                        if (resultData is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // Joins the localized history-by-day label and failure word, then a new
                        // line with the server's reason. For example, a Reason of "timeout" gives
                        // "<label> <fail>\r\n- timeout".
                        errorLog           = $"{Res.common_MeterHistoryByDay} {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                        // The popup is optional, but the error is logged on this branch either
                        // way.
                        if (showMessagePopup)
                        {
                            // The dialog is queued through BeginInvoke on Overlay instead of being
                            // shown from the pool thread, and the return below does not wait for
                            // it.
                            BeginInvoke(() => DialogManager.DisplayMessage(Overlay,
                                                                           errorLog));
                        }
                    }
                    // On the failure branch resultData is passed through as is, so it can be
                    // non-null when the cast succeeded despite the failed QueryResult.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // The log keeps the stack trace, while the returned result carries only the
                    // type and message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
                    // The failure result has no data and uses ex.Message as its error text, with
                    // an empty-string fallback.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}")
                                                                                                                  , null
                                                                                                                  , ex.Message ?? ""
                                                                                                                  );
                }
            });
        }

        /// <summary>
        /// Same contract as DataQueryMeterHistoryByDay: the same parameter type, the same required
        /// filter groups and the same request sent with the same action type. What it returns
        /// therefore depends only on the values the caller places in the payload and the wrapper.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryAreaSuyonggaHistoryByDay(PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    // This method logs under the DataQueryMeterHistoryByDay label, so its entries
                    // read like those of the day query.
                    LogUtil.AddLog($"DataQueryMeterHistoryByDay: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string? errorLog        = null;
                    if(pageQueryParam is null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    var viewModel           = pageQueryParam.Payload;
                    // The three lookups follow the same matching rules as the first method:
                    // description text for the suyongga and meter-unit groups, and enum equality
                    // for the event-sign group.
                    IEnumerable<QueryFilterBaseDtoViewModel> suyonggaFilters = viewModel.QueryFilterVM.QueryFilterItems.Where(i =>  i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));
                    IEnumerable<QueryFilterBaseDtoViewModel> meterUnitFilters = viewModel.QueryFilterVM.QueryFilterItems.Where(i =>  i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));
                    IEnumerable<QueryFilterBaseDtoViewModel> eventSignFilters = viewModel.QueryFilterVM.QueryFilterItems.Where(i =>  i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_ABNORMAL_SIGN);
                    // Any missing group ends in the catch block with a failed result, never a
                    // faulted task.
                    if (suyonggaFilters.IsNullOrEmpty() || meterUnitFilters.IsNullOrEmpty() || eventSignFilters.IsNullOrEmpty())
                    {
                        throw new ArgumentNullException("수용가,계량기, 이상징후 필터  NULL");
                    }
                    // TargetFilter and TargetIdList are the only payload fields that are not
                    // filter items; they are copied unchanged into the request.
                    var requestData = new DailyGumchimRequestDTO
                    {
                        TargetFilterType            = viewModel.TargetFilter,
                        TargetIdList                = viewModel.TargetIdList,
                        FilterSuyonggaInfo          = suyonggaFilters.First().ToFilterSuyonggaDtoType(),
                        FilterMeterUnitInfo         = meterUnitFilters.First().ToFilterMeterUnitDtoType(),
                        AbnormalUsedType            = eventSignFilters.First().SelectedAbnormalSign,
                        AbnormalUsedTypeText        = eventSignFilters.First().AbnormalSignContent,
                        FromDateTime                = eventSignFilters.First().StartDate,
                        ToDateTime                  = eventSignFilters.First().EndDate,
                        PageRowCount                = pageQueryParam.ItemsPerPageCount,
                        PageIndex                   = pageQueryParam.TargetPageIndex
                    };

                    // Uses the same daily action type and JSON format as the first method.
                    var resultOrg           =
                        await App.Current.CommunicationService
                                        .SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DAILY_GUMCHIM_DATA,
                                                     DtoDataType.JSON,
                                                     requestData);
                    var queryResult         = resultOrg.QueryResult;
                    // As above, a mismatched or missing DtoDataObject becomes null here and is
                    // rejected only when the reply reports success.
                    var resultData          = resultOrg.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                    if (queryResult is not null &&
                        queryResult.IsSuccess)
                    {
                        if (resultData is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The error text uses the same history-by-day label as the first method.
                        errorLog           = $"{Res.common_MeterHistoryByDay} {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                        if (showMessagePopup)
                        {
                            // Popup handling matches the first method: it is queued only when
                            // showMessagePopup is true, and the result is returned without waiting
                            // for it.
                            BeginInvoke(() => DialogManager.DisplayMessage(Overlay,
                                                                           errorLog));
                        }
                    }
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
                    // Builds the same failure shape as the first method: false RunResult, null
                    // data, message text.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}")
                                                                                                                  , null
                                                                                                                  , ex.Message ?? ""
                                                                                                                  );
                }
            });
        }

        /// <summary>
        /// In this method every request field is the same as in the two methods above, and no field
        /// here changes with the hour.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryAreaSuyonggaHistoryByHour(PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    // Logs under the same DataQueryMeterHistoryByDay label as the other two
                    // methods.
                    LogUtil.AddLog($"DataQueryMeterHistoryByDay: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string? errorLog        = null;
                    if(pageQueryParam is null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    var viewModel           = pageQueryParam.Payload;
                    // Only the first filter found in each group is used further on, so the order
                    // of QueryFilterItems decides which filter supplies the values when a group
                    // has several.
                    IEnumerable<QueryFilterBaseDtoViewModel> suyonggaFilters = viewModel.QueryFilterVM.QueryFilterItems.Where(i =>  i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));
                    IEnumerable<QueryFilterBaseDtoViewModel> meterUnitFilters = viewModel.QueryFilterVM.QueryFilterItems.Where(i =>  i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));
                    IEnumerable<QueryFilterBaseDtoViewModel> eventSignFilters = viewModel.QueryFilterVM.QueryFilterItems.Where(i =>  i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_ABNORMAL_SIGN);
                    if (suyonggaFilters.IsNullOrEmpty() || meterUnitFilters.IsNullOrEmpty() || eventSignFilters.IsNullOrEmpty())
                    {
                        throw new ArgumentNullException("수용가,계량기, 이상징후 필터  NULL");
                    }
                    // FromDateTime and ToDateTime come from the event-sign filter, as in the other
                    // methods. Any limit on the span they cover is not enforced here.
                    var requestData = new DailyGumchimRequestDTO
                    {
                        TargetFilterType            = viewModel.TargetFilter,
                        TargetIdList                = viewModel.TargetIdList,
                        FilterSuyonggaInfo          = suyonggaFilters.First().ToFilterSuyonggaDtoType(),
                        FilterMeterUnitInfo         = meterUnitFilters.First().ToFilterMeterUnitDtoType(),
                        AbnormalUsedType            = eventSignFilters.First().SelectedAbnormalSign,
                        AbnormalUsedTypeText        = eventSignFilters.First().AbnormalSignContent,
                        FromDateTime                = eventSignFilters.First().StartDate,
                        ToDateTime                  = eventSignFilters.First().EndDate,
                        PageRowCount                = pageQueryParam.ItemsPerPageCount,
                        PageIndex                   = pageQueryParam.TargetPageIndex
                    };

                    // Sends the same daily action type as the other two methods.
                    var resultOrg           =
                        await App.Current.CommunicationService
                                        .SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DAILY_GUMCHIM_DATA,
                                                     DtoDataType.JSON,
                                                     requestData);
                    var queryResult         = resultOrg.QueryResult;
                    var resultData          = resultOrg.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                    if (queryResult is not null &&
                        queryResult.IsSuccess)
                    {
                        // As in the other methods, a successful reply must carry a typed page or
                        // the query is reported as failed.
                        if (resultData is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The error text uses the history-by-day label here too.
                        errorLog           = $"{Res.common_MeterHistoryByDay} {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                        if (showMessagePopup)
                        {
                            BeginInvoke(() => DialogManager.DisplayMessage(Overlay,
                                                                           errorLog));
                        }
                    }
                    // On success errorLog is null, and callers can tell the two branches apart by
                    // QueryResult.IsSuccess and errorLog.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
                    // Any exception thrown above, including the explicit null and missing-filter
                    // throws, ends here as a failed result with null data.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}")
                                                                                                                  , null
                                                                                                                  , ex.Message ?? ""
                                                                                                                  );
                }
            });
        }
    }
}
