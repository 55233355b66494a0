/*
 * Builds and sends three per-customer maintenance queries for the main view model: an AS request
 * board lookup, a monthly charge link history lookup and a communication status detail lookup.
 * Each public method runs on a Task.Run task and reads its filters from the paging wrapper's
 * Payload. It packs them into a request DTO and awaits
 * App.Current.CommunicationService.SendMessage with its own action type. The reply's QueryResult
 * and DtoDataObject are wrapped in a DataQueryResult, with error text added when the server
 * reports failure. Exceptions raised inside the task, including the ones thrown for missing input,
 * are caught there, logged with their stack trace and turned into a failed result with null data,
 * so callers get a result object rather than a faulted task.
 */
using LanvoRix;
using FensaTia.Localization;
using DorleZo;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        #region 유지보수 관리

        /// <summary>
        /// (수용가별종합정보) 유지보수 관리 조회
        /// </summary>
        /// <param name="pageQueryParam"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="NullReferenceException"></exception>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMaintenanceManagementBySuyonggaASRequestStatus(PaginationQueryItemViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // The whole body runs through Task.Run, so the filter walk and the awaited SendMessage
            // stay off the calling thread; errors caught below complete the task with a failed
            // result instead of faulting it.
            return Task.Run(async () =>
            {
                try
                {
                    // The managed thread id and background flag are logged along with the query
                    // parameters, so the trace shows which thread ran the query.
                    LogUtil.AddLog($"{nameof(DataQueryMaintenanceManagementBySuyonggaASRequestStatus)}: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // Stays null on success; only the server-failure branch fills it, and it
                    // becomes the third argument of the returned result.
                    string errorLog = null;

                    // A missing wrapper is reported as NullReferenceException and, like the other
                    // throws below, lands in the catch block and comes back to the caller as a
                    // failed result.
                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    NoticeBoardByAsRequestManagementQueryParameterDtoViewModel queryParam = pageQueryParam.Payload;

                    // Both the selected customer and its SuyonggaInfo must be present, because
                    // SuyPkMain, the key sent to the server, is read from them.
                    if (queryParam.SelectedSuyongga == null)
                    {
                        throw new ArgumentNullException("SelectedCommonMiniViewAlarmItem is NULL");
                    }
                    if (queryParam.SelectedSuyongga.SuyonggaInfo == null)
                    {
                        throw new ArgumentNullException("SelectedCommonMiniViewAlarmItem.SuyonggaInfo is NULL");
                    }

                    var XXSuPkMain = queryParam.SelectedSuyongga.SuyonggaInfo.SuyPkMain;

                    // Where is lazy, so IsNullOrEmpty and each First call below enumerate
                    // QueryFilterItems again at that point.
                    var commonQueryDateRange = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_REQUEST_MANAGEMENT_AS);

                    // These two match by the NAME display attribute rather than by enum value, so
                    // any group whose display name equals that of 수용가 or 계량기 is taken; the next
                    // two compare enum values directly.
                    var findSuyongga = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    var findMeterUnit = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    var findRemoteUnit = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.원격단말기);
                    var findChargingUnit = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.과금정보);

                    // All five filter groups are required; if any one is absent the request is not
                    // sent and the caller gets a failed result carrying this message.
                    if (commonQueryDateRange.IsNullOrEmpty()
                        || findSuyongga.IsNullOrEmpty() || findMeterUnit.IsNullOrEmpty() || findRemoteUnit.IsNullOrEmpty() || findChargingUnit.IsNullOrEmpty())
                    {
                        throw new ArgumentNullException($"기간, 수용가,계량기,원격단말기,과금 필터  NULL");
                    }

                    // Defaults to an empty sequence, so the DTO carries no company status entries
                    // when the toggle filter is missing or has no raw entries.
                    var companyFilterList = Enumerable.Empty<PellaRen.CompanyFilterStatusInfo>();

                    var toggleFilerVM = queryParam.ToggleFilterVM;

                    if (toggleFilerVM != null
                        && !toggleFilerVM.ProcessingResultByRequestTargetStatusRawList.IsNullOrEmpty())
                    {
                        // Copies the on-screen selection back into the raw company status items
                        // before they are sent.
                        foreach (var item in toggleFilerVM.ProcessingResultByRequestTargetStatusRawList)
                        {
                            // The toggle items for this company are those whose ItemKey equals its
                            // CompanyId.
                            var subTargetVMs = toggleFilerVM.ProcessingResultByRequestTargetStatusList.Where(i => i.ItemKey == item.CompanyInfo.CompanyId);

                            // Pairs by position: the i-th AS status of the company takes
                            // IsSelected from the i-th matching toggle item, so both lists must
                            // share order, and the toggle side needs at least as many entries. For
                            // example, a company with three statuses reads the first three toggle
                            // items keyed to it.
                            for (int i = 0; i < item.AsStatusList.Count(); i++)
                            {
                                item.AsStatusList.ElementAt(i).IsChecked = subTargetVMs.ElementAt(i).IsSelected;
                            }
                        }

                        // ToList takes a snapshot of the updated raw list for the DTO.
                        companyFilterList = toggleFilerVM.ProcessingResultByRequestTargetStatusRawList.ToList();
                    }

                    // Each filter value comes from the first item of its group. AsTypeCode null
                    // and AsStatus NONE are fixed here, so this query sends no AS type or status
                    // value. Paging uses ItemsPerPageCount and TargetPageIndex from the wrapper.
                    var dto = new PellaRen.AsBoardPerSuyonggaRequestDTO()
                    {
                        SuyPkMain = XXSuPkMain,

                        TargetFilterType = queryParam.TargetFilter,
                        TargetIdList = queryParam.TargetIdList,

                        FilterSuyonggaInfo = findSuyongga.First().ToFilterSuyonggaDtoType(),
                        FilterMeterUnitInfo = findMeterUnit.First().ToFilterMeterUnitDtoType(),
                        FilterRmUnitInfo = findRemoteUnit.First().ToFilterRemoteUnitDtoType(),
                        FilterChargingInfo = findChargingUnit.First().ToFilterChargingInfoDtoType(),

                        FromDateTime = commonQueryDateRange.First().StartDate,
                        ToDateTime = commonQueryDateRange.First().EndDate,

                        BoardDmlType = commonQueryDateRange.First().SelectedRequestResponseRegisterType,
                        AsReqDateType = commonQueryDateRange.First().SelectedASRequestDateType.Payload,

                        AsTypeCode = null,
                        AsStatus = LanvoRix.AsStatus.NONE,

                        ReqUser = commonQueryDateRange.First().Author,
                        ReqContent = commonQueryDateRange.First().Memo,

                        CompanyFilterStatusList = companyFilterList,

                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    // The action type selects the server operation; the DTO goes as JSON.
                    var resultMessage = await App.Current.CommunicationService.SendMessage(LanvoRix.DtoActionType.SMARTMETERING_MAINTENANCE_GET_ASBOARD_PER_SUYONGGA, DtoDataType.JSON, dto);

                    var runResult = resultMessage.QueryResult;
                    // An as cast, so a reply object of any other type yields null rather than an
                    // exception.
                    var resultData = resultMessage.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    // Success with no usable data counts as an error: the throw below is caught,
                    // and the caller gets a failed result instead of a successful empty one.
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The failure text joins the localized maintenance and fail labels with
                        // the server's Reason on a new line.
                        errorLog = $"[{Res.common_MaintenanceManagement} {Res.common_Fail}]\r\n-{runResult.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // The dialog is queued with BeginInvoke rather than shown from the worker
                        // thread, and the method returns without waiting for it.
                        if (showMessagePopup)
                        {
                            BeginInvoke(new System.Action(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            }));
                        }
                    }

                    // Returned on both paths: on success errorLog is null; on server failure
                    // resultData may be null and errorLog holds the text.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // The stack trace goes only to the log; the returned RunResult and error text
                    // carry just the exception type and message.
                    var logMessage = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                    LogUtil.AddLog($"{logMessage}", LogType.ERROR);

                    var runResult = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");
                    // The ?? guard leaves errorLog as an empty string rather than null if Message
                    // is null.
                    var errorLog = ex.Message ?? "";

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, null, errorLog);
                }
            });
        }

        /// <summary>
        /// (수용가별종합정보) 유지보수관리-월과금연계이력 조회
        /// </summary>
        /// <param name="pageQueryParam"></param>
        /// <param name="showMessagePopup"></param>
        /// <exception cref="NullReferenceException"></exception>
        /// <exception cref="ArgumentNullException"></exception>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMaintenanceManagementBySuyonggaMonthlyCostLinkHistory(PaginationQueryItemViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // Same shape as the AS board query: a background task, the reply wrapped in
            // DataQueryResult, and exceptions turned into a failed result.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryMaintenanceManagementBySuyonggaMonthlyCostLinkHistory)}: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel queryParam = pageQueryParam.Payload;

                    // Only the YEAR_MONTH_BEGIN_END group is needed for this request; its first
                    // item supplies both ends of the range.
                    var findGumchimInfos = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.YEAR_MONTH_BEGIN_END);

                    if (findGumchimInfos.IsNullOrEmpty())
                    {
                        throw new ArgumentNullException("납기년월,수용가,계량기, 과금정보 필터  NULL");
                    }

                    // Start and end pass through ToFirstDayOfMonth and ToLastDayOfMonth before
                    // sending, so the range handed to the server is bounded by month edges rather
                    // than by the exact picked days.
                    var fromDate = findGumchimInfos.First().StartDate.ToFirstDayOfMonth();
                    var toDate = findGumchimInfos.First().EndDate.ToLastDayOfMonth();
                    // A null SelectedSuyongga or SuyonggaInfo throws here and reaches the catch
                    // block as a failed result.
                    var suPKMain = queryParam.SelectedSuyongga.SuyonggaInfo.SuyPkMain;

                    // Only the month range and the customer key are sent; this request has no
                    // paging fields set.
                    var commDTO = new PellaRen.MonthChargeGumchimSendPerSuyonggaRequest()
                    {
                        FromDateTime = fromDate,
                        ToDateTime = toDate,
                        SuyPkMain = suPKMain
                    };

                    var resultMessage = await App.Current.CommunicationService.SendMessage(LanvoRix.DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_MONTH_CHARGE_GUMCHIM_USAGE_PER_SUYONGGA, DtoDataType.JSON, commDTO);

                    var runResult = resultMessage.QueryResult;
                    var resultData = resultMessage.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    // A successful reply whose object is not the expected paged type becomes an
                    // ArgumentNullException and therefore a failed result.
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The failure text is a fixed Korean label, the localized fail word and
                        // the server's Reason on a new line.
                        errorLog = "수용가별종합정보-월과금연계이력 조회 " + Res.common_Fail + "\r\n- " + runResult.Reason;

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // Like the other queries, the popup is queued only when the caller asks
                        // for it.
                        if (showMessagePopup)
                        {
                            BeginInvoke(new System.Action(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            }));
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    var logMessage = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                    LogUtil.AddLog($"{logMessage}", LogType.ERROR);

                    var runResult = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");
                    // The ?? guard leaves errorLog as an empty string rather than null if Message
                    // is null.
                    var errorLog = ex.Message ?? "";

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, null, errorLog);
                }
            });
        }

        /// <summary>
        /// (수용가별종합정보) 유지보수 관리-통신현황 조회
        /// </summary>
        /// <param name="pageQueryParam"></param>
        /// <param name="showMessagePopup"></param>
        /// <exception cref="NullReferenceException"></exception>
        /// <exception cref="ArgumentNullException"></exception>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMaintenanceManagementCommunicationStatusSuyongga(PaginationQueryItemViewModel<QueryFilterByCommStatusInfoBySuyonggaDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // Same background-task and error-to-result pattern as the two queries above.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryMaintenanceManagementCommunicationStatusSuyongga)}: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    // Here both the wrapper and its Payload are checked before use.
                    if (pageQueryParam == null || pageQueryParam.Payload == null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    var queryParam = pageQueryParam.Payload;

                    // The current filter item is read with an as cast; if it is another type the
                    // cast gives null, the first property read below throws, and the caller
                    // receives a failed result.
                    var commonQueryFilter = queryParam.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByAnalysisByCommunicationStatusSuyonggaDtoViewModel;

                    // Each of the three rate filters (receive, gumchim, comm) travels as a use
                    // flag, a threshold value and an over/under compare mode. SuyPkMain uses ?. so
                    // a missing SuyonggaInfo sends a null key instead of throwing, while
                    // OriginalTargetInfo itself is read directly.
                    var dto = new PellaRen.CommunicationStatusAnalysisBySuyonggaDetailRequestDTO()
                    {
                        FromDateTime = commonQueryFilter.StartDate,
                        ToDateTime = commonQueryFilter.EndDate,
                        SuyPkMain = queryParam.SelectedSuyongga.OriginalTargetInfo.SuyonggaInfo?.SuyPkMain,

                        IsUseFilterRcvRate = commonQueryFilter.IsUseReceiveRateFilter,
                        FilterRcvRate = commonQueryFilter.ReceiveRateFilterValue,
                        FilterRcvOverUnderType = commonQueryFilter.SelectedReceiveRateCompareMode,

                        IsUseFilterGumchimRate = commonQueryFilter.IsUseGumchimRateFilter,
                        FilterGumchimRate = commonQueryFilter.GumchimRateFilterValue,
                        FilterGumchimOverUnderType = commonQueryFilter.SelectedGumchimRateCompareMode,

                        IsUseFilterCommRate = commonQueryFilter.IsUseCommRateFilter,
                        FilterCommRate = commonQueryFilter.CommRateFilterValue,
                        FilterCommOverUnderType = commonQueryFilter.SelectedCommRateCompareMode
                    };

                    // The reply is handled the same way as in the two queries above, under the
                    // communication status detail action.
                    var resultMessage = await App.Current.CommunicationService.SendMessage(LanvoRix.DtoActionType.SMARTMETERING_COMMUNICATION_GET_STATUS_ANALYSIS_BY_SUYONGGA_DETAIL, DtoDataType.JSON, dto);

                    var runResult = resultMessage.QueryResult;
                    var resultData = resultMessage.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    // Success without a matching result object is converted into a thrown
                    // exception and so into a failed result.
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The failure text is a fixed Korean label, the localized fail word and
                        // the server's Reason.
                        errorLog = "수용가별종합정보-통신현황 조회 " + Res.common_Fail + "\r\n- " + runResult.Reason;

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(new System.Action(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            }));
                        }
                    }

                    // errorLog is null here on success and holds the failure text otherwise.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    var logMessage = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";

                    LogUtil.AddLog($"{logMessage}", LogType.ERROR);

                    var runResult = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");
                    // The ?? guard leaves errorLog as an empty string rather than null if Message
                    // is null.
                    var errorLog = ex.Message ?? "";

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, null, errorLog);
                }
            });
        }
        #endregion
    }
}
