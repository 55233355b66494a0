/*
 * Requests paged day/hour meter history as SuyonggaTotalInfoDtoViewModel rows. The first method
 * builds its request from the query filter panel: it picks the 수용가, 계량기 and abnormal-sign
 * date-range filters, requires all three, and sends them with the target filter and id list. The
 * second method asks for hourly data for one TargetDateTime and a SuyPkRmList, without reading any
 * filters. Both take the same path: run on a pool thread, copy the paging values, send JSON under
 * their own action type, check the reply's QueryResult and typed payload, and turn exceptions into
 * a failed DataQueryResult.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using DorleZo;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Res = FensaTia.Localization.Res;


namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// Builds a TotalGumchimRequestDTO from the filter panel in the payload and asks for one
        /// page of rows.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterHistoryByDayAndHour(
                                                                                              PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> pageQueryParam
                                                                                              , bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                LogUtil.AddLog($"DataQueryMeterHistoryByDayAndHour: queryParams={pageQueryParam} (ThreadId: { System.Threading.Thread.CurrentThread.ManagedThreadId } / IsBackground: { System.Threading.Thread.CurrentThread.IsBackground })");

                try
                {
                    string? errorLog = null;

                    #region [씨리얼로 변환]

                    if (pageQueryParam == null) throw new NullReferenceException("pageQueryParam");

                    MeterHistoryByDayHourQueryParameterDtoViewModel queryParam = pageQueryParam.Payload;

                    // Groups are matched by their NAME display attribute rather than by enum
                    // value, so any item whose group shows the same name as 수용가 or 계량기 is taken.
                    // The abnormal-sign filter is matched by enum equality instead.
                    var filterSuyongga = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME)
                                            == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));

                    var filterMeter = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME)
                                            == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));

                    var filterAbnormal = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_ABNORMAL_SIGN);
                    // All three filters must be present. If any of them is empty, the exception is
                    // caught below and returned as a failed result, and no request is sent.
                    if (filterSuyongga.IsNullOrEmpty()
                        || filterMeter.IsNullOrEmpty()
                        || filterAbnormal.IsNullOrEmpty()
                        )  throw new ArgumentNullException("수용가,계량기, 이상징후 필터  NULL");

                    // Only the first match of each filter is used. The Where queries are deferred,
                    // so each First() call scans QueryFilterItems again. The abnormal-sign item
                    // supplies the abnormal type, its text and the From/To range together.
                    TotalGumchimRequestDTO? request = new()
                    {
                        TargetFilterType = queryParam.TargetFilter,
                        TargetIdList = queryParam.TargetIdList,
                        FilterSuyonggaInfo = filterSuyongga.First().ToFilterSuyonggaDtoType(),
                        FilterMeterUnitInfo = filterMeter.First().ToFilterMeterUnitDtoType(),

                        AbnormalUsedType = filterAbnormal.First().SelectedAbnormalSign,
                        AbnormalUsedTypeText = filterAbnormal.First().AbnormalSignContent,

                        FromDateTime = filterAbnormal.First().StartDate,
                        ToDateTime = filterAbnormal.First().EndDate,
                    };

                    // Paging values are copied unchanged; 50 items per page and target page 1 go
                    // out as PageRowCount 50 and PageIndex 1.
                    request.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    request.PageIndex = pageQueryParam.TargetPageIndex;

                    #endregion [DTO 변환]

                    #region [항목 조회]
                    var dataQueryMessage = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_TOTAL_INFORMATION, DtoDataType.JSON, request);
                    #endregion [데이터 조회]

                    #region [Data Parsing]

                    var queryProcessResult = dataQueryMessage.QueryResult;

                    // The as cast yields null for a missing payload or one of another type.
                    var resultData = dataQueryMessage.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                    if (queryProcessResult != null && queryProcessResult.IsSuccess)
                    {
                        // A reply that reports success but carries no page object throws here and
                        // reaches the catch.
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // Non-success replies are logged under the meter management label. A null
                        // QueryResult also reaches this branch, and reading Reason then throws
                        // into the catch.
                        errorLog = $"[{ FensaTia.Localization.Res.common_MeterManagement } { FensaTia.Localization.Res.common_Fail }]\r\n-{queryProcessResult.Reason}";
                        LogUtil.AddLog(errorLog);
                        // The popup is queued through BeginInvoke only when showMessagePopup is
                        // true; the log entry is always written.
                        if (showMessagePopup) BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                    }

                    #endregion [Data Parsing]
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryProcessResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    // Any exception in the try block, including the missing-filter one, comes back
                    // as a false RunResult with no data and the message as error text.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// 검침관리/일/시단위통합조회 - 시단위조회 요청
        /// </summary>
        /// <returns></returns>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterHistoryByDayAndHourGetHourData(
                                                                                              PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> pageQueryParam
                                                                                              , bool showMessagePopup = false)
        {
            // Runs on a pool thread like the day query, but only TargetDateTime and SuyPkRmList
            // are read from the payload. The filter panel is not used, so none of the three filter
            // checks apply here.
            return Task.Run(async () =>
            {
                LogUtil.AddLog($"DataQueryMeterHistoryByDayAndHour: queryParams={pageQueryParam} (ThreadId: { System.Threading.Thread.CurrentThread.ManagedThreadId } / IsBackground: { System.Threading.Thread.CurrentThread.IsBackground })");

                try
                {
                    string? errorLog = null;

                    #region [씨리얼로 변환]

                    if (pageQueryParam == null) throw new NullReferenceException("pageQueryParam");

                    MeterHistoryByDayHourQueryParameterDtoViewModel queryParam = pageQueryParam.Payload;

                    // SuyPkRmList goes into the request as given; a null or empty list is not
                    // checked here.
                    HourlyGumchimPerSuyonggaListRequestDTO? request = new()
                    {
                        TargetDateTime = queryParam.TargetDateTime,
                        SuyPkRmList = queryParam.SuyPkRmList,
                    };

                    request.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    request.PageIndex = pageQueryParam.TargetPageIndex;

                    #endregion [DTO 변환]

                    #region [항목 조회]
                    // Uses the hourly action type but expects the same page type as the day query,
                    // so callers can handle both replies alike.
                    var dataQueryMessage = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_HOURLY_GUMCHIM_BY_SUYONGGALIST, DtoDataType.JSON, request);
                    #endregion [데이터 조회]

                    #region [Data Parsing]

                    var queryProcessResult = dataQueryMessage.QueryResult;

                    var resultData = dataQueryMessage.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                    if (queryProcessResult != null && queryProcessResult.IsSuccess)
                    {
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // The failure text names the hourly query, which separates it from the day
                        // query's meter management message.
                        errorLog = $"[검침관리/일/시단위통합조회 - 시단위 조회 { FensaTia.Localization.Res.common_Fail }]\r\n-{queryProcessResult.Reason}";
                        LogUtil.AddLog(errorLog);
                        if (showMessagePopup) BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                    }

                    #endregion [Data Parsing]
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryProcessResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    // As in the day query, exceptions are logged with their stack trace and
                    // returned as a failed result with no data.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
    }
}
