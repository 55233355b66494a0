/*
 * Queries per-customer metering history by day and by hour, and per-customer alarm data, from the
 * server for the maintenance screens, as part of the ViewModelMain partial class. Each public
 * method runs on a thread-pool task. It checks the paging query's payload, builds a request DTO
 * from the selected customer and the chosen filter items, and sends it through
 * App.Current.CommunicationService.SendMessage with an action type specific to that query. The
 * response's RunResult and its DTO object, cast to the expected paginated view model, are wrapped
 * in a DataQueryResult together with an error text. Failures are logged, optionally shown in a
 * dialog through BeginInvoke, and returned instead of rethrown.
 */
using FensaTia.Localization;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    public sealed partial class ViewModelMain
    {
        #region 수용가별 정보관리

        /// <summary>
        /// Callers must check the RunResult inside the returned DataQueryResult, because exceptions
        /// raised inside the task body are turned into a failed result rather than faulting the
        /// returned task.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>>> DataQueryMaintenanceManagementMeterHistoryPerSuyonggaByDay(PaginationQueryItemViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // 백그라운드 스레드
            return Task.Run(async () =>
            {
                // Validation, request building and the server call all sit in this try. A null
                // payload, a missing filter or a successful response without data therefore all
                // end in the catch below and come back as a failed DataQueryResult.
                try
                {
                    // The thread id and IsBackground flag in the log show which pool thread ran
                    // the query, since the body does not run on the caller's thread.
                    LogUtil.AddLog($"DataQueryMaintenanceManagementMeterHistoryPerSuyonggaByDay: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // Both the wrapper and its Payload must be non-null; either being null throws
                    // here and is reported through the catch with the parameter name as message.
                    if (pageQueryParam == null || pageQueryParam.Payload == null) throw new NullReferenceException(nameof(pageQueryParam));

                    #region [ 조회 조건 설정 ]

                    var vmMeterHistoryPerSuyongga = pageQueryParam.Payload;

                    // Only filter items in the DATETIME_BEGIN_END_WITH_GUMCHIM group feed the
                    // request. This is a deferred LINQ query, so each First() call below re-runs
                    // the Where over QueryFilterItems and takes its first match.
                    var queryFilters = vmMeterHistoryPerSuyongga.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_GUMCHIM);

                    // With no matching filter item there is no date range to send, so the query
                    // stops here before any server call.
                    if (queryFilters.IsNullOrEmpty()) throw new ArgumentNullException(Res.common_QueryCoreCondition + " 필터 " + Res.common_NotNull);

                    // The date range and the three status conditions all come from the first
                    // matching filter item; later items in the same group are ignored. The ?. on
                    // SuyonggaInfo means a selected customer without that info sends a null
                    // SuyPkMain instead of throwing.
                    var requestData = new DailyGumchimPerSuyonggaRequestDTO
                    {
                        FromDateTime = queryFilters.First().StartDate,
                        ToDateTime = queryFilters.First().EndDate,
                        SuyPkMain = vmMeterHistoryPerSuyongga.SelectedSuyongga.OriginalTargetInfo.SuyonggaInfo?.SuyPkMain,
                        DeviceStatus = queryFilters.First().DeviceStatusAlarm,
                        AbnormalStatus = queryFilters.First().AbnormalUsaged,
                        CommStatusType = queryFilters.First().CommunicationStatus,
                    };

                    #endregion [ 조회 조건 설정 ]

                    // The action type is what marks this as the daily query; the hourly method
                    // sends the same filter fields with a different DTO type and action.
                    DataQueryDtoResult response = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DAILY_GUMCHIM_PER_SUYONGGA, DtoDataType.JSON, requestData);

                    RunResult? queryResult = response.QueryResult;
                    // The as cast yields null whenever the response object is of any other type,
                    // not only when it is missing.
                    PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>? resultData = response.DtoDataObject as PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        // A success status without a usable paged result is treated as an error.
                        // The throw lands in the catch, so the caller gets a failed RunResult,
                        // null data and "resultData is NULL" as the message.
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");


                    }
                    else
                    {
                        // Example: a failed response whose Reason is "timeout" produces the
                        // localized by-day history and fail texts in brackets, then a line break,
                        // then "-timeout".
                        errorLog = $"[{Res.common_SuyonggaByDayHistory} {Res.common_Fail}]\r\n-{queryResult.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // The dialog is queued through BeginInvoke rather than shown from this
                        // pool thread. Exceptions caught below are only logged and never shown
                        // here, whatever showMessagePopup is.
                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog, null);
                            });
                        }
                    }

                    // On success errorLog stays null; on failure resultData is passed on as
                    // whatever the cast produced.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                    // The failed RunResult carries the exception type and message. The data slot
                    // is default, which is null for this reference type, and the message doubles
                    // as the error text.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// "수용가별 시자별 검침치" 조회
        /// </summary>
        /// <param name="pageQueryParam"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>>> DataQueryMaintenanceManagementMeterHistoryPerSuyonggaByHour(PaginationQueryItemViewModel<MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // 백그라운드 스레드
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMaintenanceManagementMeterHistoryPerSuyonggaByHour: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    if (pageQueryParam == null || pageQueryParam.Payload == null) throw new NullReferenceException(nameof(pageQueryParam));

                    #region [ 조회 조건 설정 ]

                    var vmMeterHistoryPerSuyongga = pageQueryParam.Payload;

                    // Uses the same filter group and first-item rules as the daily query, so one
                    // filter view model can drive both queries.
                    var queryFilters = vmMeterHistoryPerSuyongga.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_GUMCHIM);

                    if (queryFilters.IsNullOrEmpty()) throw new ArgumentNullException(Res.common_QueryCoreCondition + " 필터 " + Res.common_NotNull);

                    var requestData = new HourlyGumchimPerSuyonggaRequestDTO
                    {
                        FromDateTime = queryFilters.First().StartDate,
                        ToDateTime = queryFilters.First().EndDate,
                        SuyPkMain = vmMeterHistoryPerSuyongga.SelectedSuyongga.OriginalTargetInfo.SuyonggaInfo?.SuyPkMain,
                        DeviceStatus = queryFilters.First().DeviceStatusAlarm,
                        AbnormalStatus = queryFilters.First().AbnormalUsaged,
                        CommStatusType = queryFilters.First().CommunicationStatus,
                    };

                    #endregion [ 조회 조건 설정 ]

                    // Differs from the daily query only in the HourlyGumchimPerSuyonggaRequestDTO
                    // and this action type; result handling is identical.
                    DataQueryDtoResult response = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_HOURLY_GUMCHIM_PER_SUYONGGA, DtoDataType.JSON, requestData);

                    RunResult? queryResult = response.QueryResult;
                    PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>? resultData = response.DtoDataObject as PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");


                    }
                    else
                    {
                        // Uses the same message layout as the daily query, with the by-hour
                        // history text as the title.
                        errorLog = $"[{Res.common_SuyonggaByHourHistory} {Res.common_Fail}]\r\n-{queryResult.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog, null);
                            });
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                    return new DataQueryResult<PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// "수용가별 종합정보 - 경보이상알람" 조회
        /// </summary>
        /// <param name="pageQueryParam"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMaintenanceManagementBySuyonggaAlertAbnormalAlarmStatus(PaginationQueryItemViewModel<MeterHistoryByAlertAbnormalAlarmStatusQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // 백그라운드 스레드
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMaintenanceManagementBySuyonggaAlertAbnormalAlarmStatus: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // Only the wrapper is checked here; a null Payload surfaces at the first
                    // member access below, which still ends in the catch.
                    if (pageQueryParam == null) throw new NullReferenceException(nameof(pageQueryParam));

                    #region [ 조회 조건 설정 ]

                    var vmSuyAlertDataAbnormalAlarm = pageQueryParam.Payload!;

                    // These two groups are matched by the NAME display attribute of their
                    // QueryFilterGroup value, not by the enum value itself. Any group whose
                    // display name equals that of 수용가 or 계량기 is therefore counted.
                    var queryCoreFilters = vmSuyAlertDataAbnormalAlarm.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    var queryMeteringFilters = vmSuyAlertDataAbnormalAlarm.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    // The date range and the currently-occurring flag come from the first item of
                    // this group.
                    var queryCommonFilters = vmSuyAlertDataAbnormalAlarm.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_ON_GOING_SYMPTOMS);

                    // All three groups must have at least one item before any request is built; a
                    // single message names all three conditions, whichever group is missing.
                    if (queryCoreFilters.IsNullOrEmpty() || queryMeteringFilters.IsNullOrEmpty() || queryCommonFilters.IsNullOrEmpty()) throw new ArgumentNullException(Res.common_SuyonggaByCondition + ", " + Res.common_Metering + ", " + Res.common_CurrentlyOccurring + " 필터 " + Res.common_NotNull);

                    // Unlike the history queries, the customer key is read from
                    // SelectedSuyongga.SuyonggaInfo directly, without OriginalTargetInfo or a
                    // null-conditional.
                    var suyPkMain = vmSuyAlertDataAbnormalAlarm.SelectedSuyongga.SuyonggaInfo.SuyPkMain;

                    // Each toggle list is reduced to its items' Payload values and copied with
                    // ToList, so the request holds a snapshot taken at this moment. An empty
                    // toggle list is sent as an empty list.
                    var meterTypeStatusList = vmSuyAlertDataAbnormalAlarm.ToggleFilterVM.MeterUnitAlertList.Select(i => i.Payload).ToList();
                    var meterInformationErrorStatusList = vmSuyAlertDataAbnormalAlarm.ToggleFilterVM.MeterUnitInfoErrorList.Select(i => i.Payload).ToList();
                    var rmUnitAbnormalStatusList = vmSuyAlertDataAbnormalAlarm.ToggleFilterVM.RemoteUnitAlertList.Select(i => i.Payload).ToList();
                    var rmUnitInformationErrorStatusList = vmSuyAlertDataAbnormalAlarm.ToggleFilterVM.RemoteUnitInfoErrorList.Select(i => i.Payload).ToList();
                    var alertAlarmStatus = vmSuyAlertDataAbnormalAlarm.ToggleFilterVM.AbnormalByLeakageList.Select(i => i.Payload).ToList();

                    var requestData = new GumchimAlarmDataPerSuyonggaRequestDTO
                    {
                        SuyPkMain = suyPkMain,
                        FromDateTime = queryCommonFilters.First().StartDate,
                        ToDateTime = queryCommonFilters.First().EndDate,
                        IsCurrentlyOccur = queryCommonFilters.First().IsCheckBoxSelected,
                        MeterTypeStatusList = meterTypeStatusList,
                        MeterInformationErrorStatusList = meterInformationErrorStatusList,
                        RmUnitAbnormalStatusList = rmUnitAbnormalStatusList,
                        RmUnitInformationErrorStatusList = rmUnitInformationErrorStatusList,
                        AbnormalStatusList = alertAlarmStatus
                    };

                    #endregion [ 조회 조건 설정 ]

                    DataQueryDtoResult response = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_GUMCHIM_ALARM_DATA_PER_SUYONGGA, DtoDataType.JSON, requestData);

                    RunResult? queryResult = response.QueryResult;
                    PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>? resultData = response.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        // As in the history queries, a success without a paged
                        // SuyonggaTotalInfoDtoViewModel result is turned into a failed
                        // DataQueryResult by the catch.
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // This message uses a fixed Korean title with the localized fail text and
                        // "\r\n- " before the reason, not the bracketed resource titles of the
                        // history queries.
                        errorLog = "수용가별종합정보-경보이상알람 조회 " + Res.common_Fail + "\r\n- " + queryResult.Reason;

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog, null);
                            });
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                    // Same failure shape as the other queries: the exception text in a failed
                    // RunResult, null data and the message as error text.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                }
            });
        }

        #endregion 수용가별 정보관리
    }
}
