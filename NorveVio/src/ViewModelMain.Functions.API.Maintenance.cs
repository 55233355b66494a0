/*
 * Runs two paged queries for the remote-target change board. One fetches a summary keyed by target
 * filter and target ids. The other fetches the customer rows and adds date, customer, meter,
 * remote-terminal and charging filters. Each takes a PaginationQueryItemViewModel whose Payload
 * supplies the filters and whose ItemsPerPageCount and TargetPageIndex become the request's
 * PageRowCount and PageIndex. Both run on Task.Run, await CommunicationService.SendMessage with a
 * JSON request, and require a successful result with a payload of the expected type. Each outcome,
 * including exceptions raised inside the try, is returned as a DataQueryResult rather than a
 * faulted task.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;

namespace NorveVio;

public sealed  partial class ViewModelMain
{
    #region [유지관리/원격대상변동현황]

    /// <summary>
    /// [원격대상변동현황]  원격대상 변동 요약정보 조회
    /// </summary>
    public Task<DataQueryResult<ChangeStatusOfRemoteTargetNoticeBoardToggleFilterDtoViewModel>> DataQueryMaintenanceManagementNoticeBoardByChangeStatusOfRemoteTargetOverview(
       PaginationQueryItemViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
    {
        // Work is pushed to Task.Run so the caller awaits only the returned task; the log records
        // the worker thread id and whether it is a background thread.
        return Task.Run(async () =>
        {
            LogUtil.AddLog($"DataQueryMaintenanceManagementNoticeBoardByChangeStatusOfRemoteTargetOverview: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

            // Null unless the request fails; then it carries the text returned to the caller.
            string? errorLog = null;
            try
            {
                // A missing parameter object is thrown into the catch below, so the caller still
                // gets a DataQueryResult with a false RunResult.
                if (pageQueryParam == null)
                    throw new NullReferenceException(nameof(pageQueryParam));

                var payload = pageQueryParam.Payload;

                // The summary request carries only the target filter, target ids and paging, and
                // no query filter items are read here. For example, 50 items per page with target
                // index 2 asks the server for the page at index 2 holding up to 50 rows.
                var requestDTO = new RmTargetChangeStatusOverviewRequestDTO
                {
                    TargetFilterType = payload.TargetFilter,
                    TargetIdList = payload.TargetIdList,
                    PageRowCount = pageQueryParam.ItemsPerPageCount,
                    PageIndex = pageQueryParam.TargetPageIndex
                };

                var result = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_GET_REMOTE_TARGET_CHANGE_STATUS_OVERVIEW, DtoDataType.JSON, requestDTO);


                var queryResult = result.QueryResult;
                // The as cast yields null for a missing or differently typed reply, and the
                // success branch turns that into a failure.
                var resultData = result.DtoDataObject as ChangeStatusOfRemoteTargetNoticeBoardToggleFilterDtoViewModel;

                // Success means a non-null result with IsSuccess set; a null payload in that case
                // is thrown into the catch.
                if (queryResult != null && queryResult.IsSuccess)
                {
                    if (resultData == null)
                        throw new ArgumentNullException("resultData is NULL");
                }
                else
                {
                    // Also reached when queryResult itself is null; the message joins the
                    // localized failure word with the server's reason.
                    errorLog = $"유지관리/원격대상변동현황게시판 - 요약정보 조회 {Res.common_Fail}\r\n- {queryResult.Reason}";

                    LogUtil.AddLog(errorLog);
                    if (showMessagePopup)
                    {
                        // Shown only on request, and queued via BeginInvoke instead of being shown
                        // directly from the worker.
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                return new DataQueryResult<ChangeStatusOfRemoteTargetNoticeBoardToggleFilterDtoViewModel>(queryResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                return new DataQueryResult<ChangeStatusOfRemoteTargetNoticeBoardToggleFilterDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }

    /// <summary>
    /// [원격대상변동현황] 원격대상 변동 전체 저보 조회
    /// </summary>
    public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMaintenanceManagementNoticeBoardByChangeStatusOfRemoteTarget(
   PaginationQueryItemViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            LogUtil.AddLog($"DataQueryMaintenanceManagementNoticeBoardByChangeStatusOfRemoteTarget: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

            string? errorLog = null;
            try
            {
                if (pageQueryParam == null)
                    throw new NullReferenceException(nameof(pageQueryParam));

                var payload = pageQueryParam.Payload;

                // The filter items are split by group. The period, remote-terminal and charging
                // groups are matched by enum equality.
                var queryFilterDtoDatePeriodList = payload.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END);
                // Customer and meter groups are matched by comparing NAME display attributes, so
                // any group value whose NAME equals that of 수용가 or 계량기 is selected, not only that
                // exact member; the ! only silences the nullable warning.
                var querFilterDtoSuyonggaList = payload.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME)!
                                                                                  == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                var querFilterDtoMeterList = payload.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME)!
                                                                                   == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                var querFilterDtoRemoteInstallList = payload.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.원격단말기);
                var queryFilterRemoteUnitInfoList = payload.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.과금정보);


                // All five groups must have at least one item. If any is missing, the throw ends
                // in a failed result and no request is sent.
                if (queryFilterDtoDatePeriodList.IsNullOrEmpty() || querFilterDtoSuyonggaList.IsNullOrEmpty()
                    || querFilterDtoMeterList.IsNullOrEmpty() || querFilterDtoRemoteInstallList.IsNullOrEmpty() || queryFilterRemoteUnitInfoList.IsNullOrEmpty())
                    throw new ArgumentNullException("기간, 수용가,계량기,원격단말기,과금 필터  NULL");


                // Only the first item of each group is used, and any further items are ignored.
                // The period comes from the first date filter: its StartDate and EndDate become
                // FromDateTime and ToDateTime.
                var requestDTO = new RmTargetChangeStatusBoardListRequestDTO()
                {
                    TargetFilterType = payload.TargetFilter,
                    TargetIdList = payload.TargetIdList,

                    FilterSuyonggaInfo = querFilterDtoSuyonggaList.First().ToFilterSuyonggaDtoType(),
                    FilterMeterUnitInfo = querFilterDtoMeterList.First().ToFilterMeterUnitDtoType(),
                    FilterRmUnitInfo = querFilterDtoRemoteInstallList.First().ToFilterRemoteUnitDtoType(),
                    FilterChargingInfo = queryFilterRemoteUnitInfoList.First().ToFilterChargingInfoDtoType(),

                    FromDateTime = queryFilterDtoDatePeriodList.First().StartDate,
                    ToDateTime = queryFilterDtoDatePeriodList.First().EndDate,
                    PageRowCount = pageQueryParam.ItemsPerPageCount,
                    PageIndex = pageQueryParam.TargetPageIndex
                };
                var result = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_GET_REMOTE_TARGET_CHANGE_STATUS_BOARD_LIST, DtoDataType.JSON, requestDTO);


                var queryResult = result.QueryResult;
                // Expects a paged result of SuyonggaTotalInfoDtoViewModel rows; any other reply
                // type casts to null.
                var resultData = result.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                if (queryResult != null && queryResult.IsSuccess)
                {
                    if (resultData == null)
                        throw new ArgumentNullException("resultData is NULL");
                }
                else
                {
                    // Same failure path as the summary query, with a message naming the full-list
                    // lookup.
                    errorLog = $"유지관리/원격대상변동현황게시판 - 전체목록 조회 {Res.common_Fail}\r\n- {queryResult.Reason}";

                    LogUtil.AddLog(errorLog);
                    if (showMessagePopup)
                    {
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                // Any exception raised in the try, whether from the filter checks, the filter
                // conversions or the send, ends here as a failed RunResult with null data.
                return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }

    #endregion [유지관리/원격대상변동현황]
}
