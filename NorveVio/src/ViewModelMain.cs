/*
 * Three server requests for the maintenance screens are wrapped here as tasks: a paged detail
 * query for abnormal-usage detection exceptions, a save of those exceptions, and a paged query of
 * alarm-detection targets. Each method runs its work on a thread-pool thread. It logs the call,
 * validates the input, builds a request DTO and sends it as JSON through
 * App.Current.CommunicationService.SendMessage. It then casts the returned payload and wraps the
 * RunResult, the data and any error text in a DataQueryResult. Exceptions raised inside the body
 * are caught and returned as a failed RunResult with null data. When showMessagePopup is set,
 * server-side failures are also shown in a dialog on Overlay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using LanvoRix;
using DorleZo;

using EldaVio;
using PellaRen;
using MelvaNex;


namespace NorveVio
{
    public sealed partial class ViewModelMain
    {
        /// <summary>
        /// 이상사용량감지예외관리 상세 목록
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemExceptDetailDtoViewModel>>> DataQueryMaintenanceManagementAbnormalUsagedDetectExceptionManagementDetailHistory(
            PaginationQueryItemViewModel<AbnormalUsagedDetectExceptionManagementQueryParameterDtoViewModel> pageQueryParam,
            bool showMessagePopup = false)
        {
            // Task.Run moves validation, logging and the request off the caller's thread. The
            // catch below turns thrown exceptions into a failed DataQueryResult.
            return Task.Run(async () =>
            {
                try
                {
                    // Logging the managed thread id and background flag shows which thread runs
                    // the body. pageQueryParam is interpolated here, before the null check below.
                    LogUtil.AddLog($"{nameof(DataQueryMaintenanceManagementAbnormalUsagedDetectExceptionManagementDetailHistory)}: queryParams={pageQueryParam} " +
                        $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // errorLog stays at its default (null) unless the failure branch sets it, so a
                    // successful result carries no error text.
                    string errorLog = default;

                    // A null parameter is thrown and then caught below, so the caller gets a
                    // failed RunResult that names pageQueryParam instead of a faulted task.
                    if (pageQueryParam is null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    // Only filter items in the 이상사용량감지예외관리 group are used. If there are none, the
                    // exception is caught below and returned as a failure.
                    var filters = pageQueryParam.Payload.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.이상사용량감지예외관리);
                    if (filters.IsNullOrEmpty())
                    {
                        throw new ArgumentNullException("이상사용량감지예외관리 필터  NULL");
                    }

                    // Only the first matching filter is read. The as-cast gives the concrete
                    // filter type that holds AbnormalThresSettingExceptKey.
                    var filter = filters.First() as QueryFilterByAbnormalUsageExceptionManagementDtoViewModel;

                    // Paging is passed through unchanged: 20 items per page with target page 3 is
                    // sent as PageRowCount 20 and PageIndex 3.
                    AbnormalThresSettingExceptDetailRequestDTO? requestParam = new()
                    {
                        // 필터
                        AbnormalThresSettingExceptKey = filter.AbnormalThresSettingExceptKey,

                        // 페이지 네비게이션
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    // The response pairs a RunResult (QueryResult) with the deserialized payload
                    // (DtoDataObject).
                    var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_GET_ABNORMAL_THRES_SETTING_EXCEPT_DETAIL, DtoDataType.JSON, requestParam);

                    var runResult = queryResult.QueryResult;
                    // The as-cast yields null when the payload is missing or of another type. The
                    // check below covers both cases.
                    var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemExceptDetailDtoViewModel>;

                    // A successful RunResult without usable data is still treated as an error. The
                    // throw is caught below and becomes a failed result with null data.
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The error text joins the localized common_Fail string with the server's
                        // Reason. The same text is logged and returned.
                        errorLog = $"이상사용량감지예외관리 상세 목록 조회 {FensaTia.Localization.Res.common_Fail}\r\n- {runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            // BeginInvoke queues the dialog instead of showing it from this worker
                            // thread, and the method returns without waiting for it.
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // On failure, the received runResult is returned together with whatever the
                    // cast produced.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemExceptDetailDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                   // The log gets type, message and stack trace. The returned RunResult carries
                   // only type and message, and the data is null.
                   LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                    return new DataQueryResult<PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemExceptDetailDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// 이상사용량감지예외관리 설정
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<AbnormalUsageCriteriaItemExceptDtoViewModel>>> DataQueryMaintenanceManagementAbnormalUsagedDetectExceptionSave(
            IEnumerable<AbnormalUsageCriteriaItemExceptDetailDtoViewModel> itemList,
            SetType setType = SetType.NONE,
            bool allSuccess = true,
            bool containsData = true,
            bool showMessagePopup = false)
        {
            // This method uses the same pattern as the detail query: the work runs on a
            // thread-pool thread, and exceptions come back as a failed result.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryMaintenanceManagementAbnormalUsagedDetectExceptionSave)}: itemList={itemList} " +
                        $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = default;

                    // A null or empty item list is rejected before any DTO is built.
                    if (itemList.IsNullOrEmpty())
                    {
                        throw new NullReferenceException(nameof(itemList));
                    }

                    // Every item adds its AbnormalUsageCriteriaItemExcept to DataList. The
                    // suyongga, caliber, business-sector and except-type lists are taken from the
                    // first item only. These Select calls are lazy, so ToDtoType runs whenever a
                    // sequence is enumerated.
                    var AbnormalThresSettingExceptList = itemList.Select(i=>i.AbnormalUsageCriteriaItemExcept.ToDtoType());
                    var first = itemList.First();

                    // The null-conditional operator leaves a list null when the first item has
                    // none, and that null goes into the request unchanged.
                    var SuyonggaList = first.AbnormalUsageCriteriaItemBySuyonggaList?.Select(i=>i.ToDtoType());

                    var CaliberList = first.AbnormalUsageCriteriaItemByCaliberList?.Select(i=>i.ToDtoType());

                    var BusinessSectorList = first.AbnormalUsageCriteriaItemByBusinessSectorList?.Select(i=>i.ToDtoType());


                    // The required lists depend on the first item's SettingType. PerSuyongga needs
                    // a non-empty suyongga list. PerUpjongMetergu needs the caliber list or the
                    // business-sector list to be non-empty. Any other type skips both checks.
                    if (first.AbnormalUsageCriteriaItemExcept.SettingType == SettingType.PerSuyongga)
                    {
                        if (SuyonggaList.IsNullOrEmpty())
                        {
                            throw new ArgumentNullException("abnormalThresSettingSuyonggaList");
                        }
                    }
                    else if (first.AbnormalUsageCriteriaItemExcept.SettingType == SettingType.PerUpjongMetergu)
                    {
                        if (CaliberList.IsNullOrEmpty() && BusinessSectorList.IsNullOrEmpty())
                        {
                            throw new ArgumentNullException("abnormalThresSettingMeterGuList & abnormalThresSettingUpJongList is NULL");
                        }
                    }



                    var thresSettingExceptTypeList = first.AbnormalUsageCriteriaItemExceptTypeList.Select(i=>i.ToDtoType());
                     
                    // setType, allSuccess and containsData pass through unchanged. With the
                    // defaults, the request carries SetType.NONE, AllSuccess true and ContainsData
                    // true.
                    AbnormalThresSettingExceptSetRequestDTO containerDTO = new AbnormalThresSettingExceptSetRequestDTO()

                    {
                        DataList = AbnormalThresSettingExceptList,
                        AbnormalThresSettingExceptTypeList = thresSettingExceptTypeList,
                        AbnormalThresSettingMeterGuList = CaliberList,
                        AbnormalThresSettingUpJongList = BusinessSectorList,
                        AbnormalThresSettingSuyonggaList = SuyonggaList,
                        // 비즈니스 관련
                        SetType = setType,
                        AllSuccess = allSuccess,
                        ContainsData = containsData
                    };

                    // The container goes out under the SET action type, as opposed to the GET
                    // action the detail query uses.
                    var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_SET_ABNORMAL_THRES_SETTING_EXCEPT, DtoDataType.JSON, containerDTO);

                    var runResult = queryResult.QueryResult;
                    var resultData = queryResult.DtoDataObject as SetResponseBaseDTO<AbnormalUsageCriteriaItemExceptDtoViewModel>;

                    // As in the detail query, success with a missing or mistyped response payload
                    // is turned into a failure.
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The failure text is built the same way as in the detail query: the
                        // localized common_Fail string, then the server's Reason on a new line.
                        errorLog = $"이상사용량감지예외관리 설정 {FensaTia.Localization.Res.common_Fail}\r\n- {runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<SetResponseBaseDTO<AbnormalUsageCriteriaItemExceptDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                   // A caught exception becomes a failed RunResult with null data, so callers must
                   // check the RunResult and not just await the task.
                   LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                    return new DataQueryResult<SetResponseBaseDTO<AbnormalUsageCriteriaItemExceptDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// 경보감지대상관리 조회
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMaintenanceManagementAlarmDetectionTargetManagement(
            PaginationQueryItemViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel> pageQueryParam,
            bool showMessagePopup = false)
        {
            // This query follows the same thread-pool and error-handling pattern as the other two.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryMaintenanceManagementAlarmDetectionTargetManagement)}: queryParams={pageQueryParam} " +
                        $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = default;

                    if (pageQueryParam is null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    // Only filter items in the 경보감지대상관리 group are used. With none, the exception
                    // is caught and returned as a failure.
                    var filters = pageQueryParam.Payload.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.경보감지대상관리);
                    if (filters.IsNullOrEmpty())
                    {
                        throw new ArgumentNullException("경보감지대상관리 필터  NULL");
                    }

                    // FirstOrDefault returns the first match here, because the empty case has
                    // already thrown above.
                    var filter = filters.FirstOrDefault();

                    string? SuyonggaSearchValue = default;
                    // The search value depends on the site. For ServerCode.인천 and 인천_외부, the
                    // customer number field is sent. For any other site, the management number
                    // field is sent. SuyonggaSearchType is passed as is in both cases.
                    if (filter.CustomerSite == ServerCode.인천 || filter.CustomerSite == ServerCode.인천_외부)
                    {
                        SuyonggaSearchValue = filter.SuyonggaCustomerNumberInternal;
                    }
                    else
                    {
                        SuyonggaSearchValue = filter.SuyonggaManagementNumberInternal;
                    }


                    // CityCode becomes null when no SiGunGu is selected, and the alarm status and
                    // reason are copied straight from the filter.
                    DeviceAlarmExceptSettingListRequestDTO? requestParam = new()
                    {
                        // 필터
                        SuyonggaSearchType = filter.SuyonggaSearchType,
                        SuyonggaSearchValue = SuyonggaSearchValue,

                        CityCode = filter.SelectedSiGunGu?.MstCode,
                        DeviceAlarmStatus = filter.SelectedDeviceAlarmStatus,
                        Reason = filter.Reason,

                        // 페이지 네비게이션
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    // The request asks the server for the paged alarm-exception target list, and
                    // the payload is cast to a page of SuyonggaTotalInfoDtoViewModel.
                    var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_GET_ALARM_EXCEPTION_TARGET_LIST, DtoDataType.JSON, requestParam);

                    var runResult = queryResult.QueryResult;
                    var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    // A successful RunResult with a null payload is thrown and reported as a
                    // failure, the same as in the other methods.
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // This failure message is logged, returned, and queued as a dialog when
                        // showMessagePopup is true.
                        errorLog = $"경보감지대상관리 조회 {FensaTia.Localization.Res.common_Fail}\r\n- {runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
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
                    // The full exception goes to the log, while the returned result keeps only
                    // type and message and has null data.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
    }
}
