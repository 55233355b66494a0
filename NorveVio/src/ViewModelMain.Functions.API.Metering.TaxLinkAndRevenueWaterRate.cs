/*
 * Fetches metering analysis data from the server for four queries: the detail of monthly
 * charge-usage transfers, tax reference usage history, and revenue-water-rate block usage together
 * with its detail. Each method wraps the same sequence in Task.Run. It builds a request from the
 * paged query's Payload, awaits CommunicationService.SendMessage with a fixed DtoActionType over
 * JSON, casts DtoDataObject to the expected paged result, and packs the RunResult, the data and
 * the error text into a DataQueryResult. The methods share no helper, so a change to this flow has
 * to be repeated in each one. Both server-reported failures and exceptions thrown inside a body
 * end as a failed result, and an error popup is queued through BeginInvoke only when
 * showMessagePopup is true.
 */
using LanvoRix;
using FensaTia.Localization;
using MelvaNex;
using PellaRen;
using DorleZo;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// Unlike the other three methods, this one assembles its request by hand. Each filter in
        /// the payload is copied onto a MonthChargeGumchimSendDetailRequest under the server's
        /// field names, together with the page size and the target page index, instead of going
        /// through ToDtoType.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterHistoryByTaxMonthUsageLinkDetail(PaginationQueryItemViewModel<TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return Task.Run<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMeterHistoryByTaxMonthUsageLinkDetail: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // A null query throws inside the try and is returned as a failed result rather
                    // than propagated to the caller.
                    if (pageQueryParam == null)
                        throw new NullReferenceException(nameof(pageQueryParam));

                    var queryParamDto = pageQueryParam.Payload;

                    // Only the fields listed here reach the server. A filter added to the query
                    // DTO is sent only once it is mapped in this initializer.
                    var requestMessage = new MonthChargeGumchimSendDetailRequest
                    {
                        NabgiDate = queryParamDto.DueDate, // 납기일자
                        GumchimSendDateTime = queryParamDto.ChargeSendDate,
                        SendWorkerId = queryParamDto.SendWorkerId,
                        GumchimIl = queryParamDto.ChargeBaseDay,
                        TaxGumChimSendStatus = queryParamDto.TaxMeteringSendStatus,
                        PageRowCount = pageQueryParam.ItemsPerPageCount, // 페이지 당 보여줄 행수
                        PageIndex = pageQueryParam.TargetPageIndex, // 타겟 페이지 인덱싱
                    };

                    DataQueryDtoResult dataQueryDtoResult = await App.Current.CommunicationService.SendMessage(
                        DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_MONTH_CHARGE_USAGE_GUMCHIM_DETAIL, DtoDataType.JSON,
                        requestMessage);

                    var runResult = dataQueryDtoResult.QueryResult;

                    // The as cast yields null for a payload of another type; success with null
                    // data is turned into an error by the throw below.
                    PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>? resultData
                        = dataQueryDtoResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    if (runResult != null && runResult.IsSuccess)
                    {
                        // Throwing here routes the missing-data case through the catch, so the
                        // caller gets IsSuccess false and the ArgumentNullException message.
                        ArgumentNullException.ThrowIfNull(resultData, "resultData is NULL");
                    }
                    else
                    {
                        // The failure text is logged and also returned in the DataQueryResult, so
                        // callers can report it even when no popup is requested.
                        errorLog = "월과금사용량연계이력 상세 조회 " + Res.common_Fail + "\r\n- " + runResult.Reason;

                        LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        if (showMessagePopup)
                        {
                            // BeginInvoke queues the dialog and returns at once, so this task
                            // completes without waiting for the user to close it.
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, resultData, errorLog);

                }
                catch (Exception ex)
                {
                    // Only the log receives the stack trace; the returned result carries the
                    // exception type and message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
                       new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}")
                       , null
                       , ex.Message);
                }
            });
        }

        /// <summary>
        /// Requests tax reference usage history. param is not null-checked, so a null argument
        /// fails when Payload is read, and the catch returns it as a failed result.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<TaxMonthUsageHistoryByVelsanixDtoViewModel>>> DataQueryTaxMeterHistoryVelsanix(PaginationQueryItemViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel> param, bool showMessagePopup = false)
        {
            return Task.Run<DataQueryResult<PaginationQueryResultItemViewModel<TaxMonthUsageHistoryByVelsanixDtoViewModel>>>(async () =>
            {

                try
                {
                    LogUtil.AddLog($" 검침관리/월과금사용량분석 담양 / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // The request body is produced entirely by the payload's ToDtoType conversion.
                    var requestMessage = param.Payload.ToDtoType();

                    DataQueryDtoResult dataQueryDtoResult = await App.Current.CommunicationService.SendMessage(
                        DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_TAX_REF_DATA_FOR_OUT, DtoDataType.JSON,
                        requestMessage);

                    var runResult = dataQueryDtoResult.QueryResult;

                    // Any payload type other than the expected paged result becomes null, which
                    // counts as failure when the call reports success.
                    PaginationQueryResultItemViewModel<TaxMonthUsageHistoryByVelsanixDtoViewModel>? resultData
                        = dataQueryDtoResult.DtoDataObject as PaginationQueryResultItemViewModel<TaxMonthUsageHistoryByVelsanixDtoViewModel>;

                    if (runResult != null && runResult.IsSuccess)
                    {
                        ArgumentNullException.ThrowIfNull(resultData, "resultData is NULL");
                    }
                    else
                    {
                        // The text is built from two localized resources, a space, a new line and
                        // "- ", then the server's Reason.
                        errorLog = $"{Res.common_ProjectInfoContents} {Res.common_Fail}\r\n- {runResult.Reason}";

                        LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // errorLog is null here exactly when the server reported success with data.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<TaxMonthUsageHistoryByVelsanixDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // The caught exception becomes a failed result with no data, matching the
                    // shape returned on a server-reported failure.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);

                    return new DataQueryResult<PaginationQueryResultItemViewModel<TaxMonthUsageHistoryByVelsanixDtoViewModel>>(
                       new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}")
                       , null
                       , ex.Message);
                }

            });
        }

        /// <summary>
        /// Fetches block usage for the revenue-water-rate analysis. The detail method below repeats
        /// these steps with a different action and result type.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<LinkedAnalysisRevenueWaterRateDtoViewModel>>> DataQueryLinkedAnalysisRevenueWaterRate(PaginationQueryItemViewModel<LinkedAnalysisRevenueWaterRateQueryParameterDtoViewModel> param, bool showMessagePopup = false)
        {
            return Task.Run<DataQueryResult<PaginationQueryResultItemViewModel<LinkedAnalysisRevenueWaterRateDtoViewModel>>>(async () =>
            {

                try
                {
                    LogUtil.AddLog($"검침관리/유수율분석 / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // Payload conversion supplies every request field; the method reads nothing
                    // else from the wrapper.
                    var requestMessage = param.Payload.ToDtoType();

                    DataQueryDtoResult dataQueryDtoResult = await App.Current.CommunicationService.SendMessage(
                        DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_BLOCK_USAGE, DtoDataType.JSON,
                        requestMessage);

                    var runResult = dataQueryDtoResult.QueryResult;

                    PaginationQueryResultItemViewModel<LinkedAnalysisRevenueWaterRateDtoViewModel>? resultData
                        = dataQueryDtoResult.DtoDataObject as PaginationQueryResultItemViewModel<LinkedAnalysisRevenueWaterRateDtoViewModel>;

                    if (runResult != null && runResult.IsSuccess)
                    {
                        // A missing or mistyped payload on a successful call is turned into a
                        // thrown exception and then into a failed result.
                        ArgumentNullException.ThrowIfNull(resultData, "resultData is NULL");
                    }
                    else
                    {
                        // This message uses a fixed screen title, unlike the resource-based text
                        // in the detail method below.
                        errorLog = "검침관리/유수율분석 " + Res.common_Fail + "\r\n- " + runResult.Reason;

                        LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                // The popup runs through BeginInvoke and receives the same
                                // errorLog string that is returned.
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<LinkedAnalysisRevenueWaterRateDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // The stack trace is logged, but the caller sees only the exception type and
                    // message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);

                    return new DataQueryResult<PaginationQueryResultItemViewModel<LinkedAnalysisRevenueWaterRateDtoViewModel>>(
                       new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}")
                       , null
                       , ex.Message);
                }

            });
        }


        /// <summary>
        /// Detail query paired with the one above: it sends the block-usage detail action and
        /// expects a paged LinkedAnalysisRevenueWaterRateDetailDtoViewModel result.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<LinkedAnalysisRevenueWaterRateDetailDtoViewModel>>> DataQueryLinkedAnalysisRevenueWaterRateDetail(PaginationQueryItemViewModel<LinkedAnalysisRevenueWaterRateDetailQueryParameterDtoViewModel> param, bool showMessagePopup = false)
        {
            return Task.Run<DataQueryResult<PaginationQueryResultItemViewModel<LinkedAnalysisRevenueWaterRateDetailDtoViewModel>>>(async () =>
            {

                try
                {
                    LogUtil.AddLog($" 검침관리/유수율분석 / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    var requestMessage = param.Payload.ToDtoType();

                    DataQueryDtoResult dataQueryDtoResult = await App.Current.CommunicationService.SendMessage(
                        DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_BLOCK_USAGE_DETAIL, DtoDataType.JSON,
                        requestMessage);

                    var runResult = dataQueryDtoResult.QueryResult;

                    PaginationQueryResultItemViewModel<LinkedAnalysisRevenueWaterRateDetailDtoViewModel>? resultData
                        = dataQueryDtoResult.DtoDataObject as PaginationQueryResultItemViewModel<LinkedAnalysisRevenueWaterRateDetailDtoViewModel>;

                    if (runResult != null && runResult.IsSuccess)
                    {
                        // Success without a detail page ends in the catch, so IsSuccess and data
                        // agree in the returned result.
                        ArgumentNullException.ThrowIfNull(resultData, "resultData is NULL");
                    }
                    else
                    {
                        // This uses the same resource-based text as the tax reference query,
                        // followed by the server's Reason on a new line.
                        errorLog = $"{Res.common_ProjectInfoContents} {Res.common_Fail}\r\n- {runResult.Reason}";

                        LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // On success errorLog is null and resultData holds the requested page.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<LinkedAnalysisRevenueWaterRateDetailDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // Every exception in the body, including the ArgumentNullException above, is
                    // logged and returned as a failed result.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);

                    return new DataQueryResult<PaginationQueryResultItemViewModel<LinkedAnalysisRevenueWaterRateDetailDtoViewModel>>(
                       new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}")
                       , null
                       , ex.Message);
                }
            });
        }



    }

}
