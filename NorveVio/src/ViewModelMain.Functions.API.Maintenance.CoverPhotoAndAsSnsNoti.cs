/*
 * Wraps four maintenance-screen server calls as background tasks: one cover-photo registration and
 * three paginated AS-status SNS queries. Each method runs inside Task.Run, logs its inputs and
 * thread, checks its arguments, builds one request DTO and awaits CommunicationService.SendMessage
 * with a fixed action type and JSON. The reply is split into a RunResult and a body cast to the
 * expected type. A reported success with a missing or mistyped body is turned into a failure by
 * throwing into the catch. Errors raised inside the try come back as a DataQueryResult with a
 * false RunResult rather than as a faulted task. The methods share no state and need no call
 * order.
 */
namespace NorveVio
{
    using LanvoRix;
    using FensaTia;
    using EldaVio;
    using PellaRen;
    using DorleZo;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    partial class ViewModelMain
    {
        #region 유지관리

        /// <summary>
        /// 수용가유지관리 대표사진등록 처리를 하기 위한 전송, 수신 명령 처리
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<bool>>>
            DataQueryMaintenanceManagementRegisterCoverPhoto(
                ProjectSearchType projectSearchType,
                string suyPkMain,
                string mapKey,
                IEnumerable<FileInfoViewModel> attatchedPhotoFileInfoList = null,
                bool allSuccess = true,
                bool containsData = true,
                bool showMessagePopup = false)
        {
            // Task.Run moves the whole exchange onto a thread-pool thread, and the returned task
            // is what callers await. Because almost everything sits inside the try below, a
            // failure normally completes this task with a failed result instead of faulting it.
            return Task.Run(async () =>
            {
                // The thread id and IsBackground flag are logged so a log reader can see which
                // thread ran the request.
                LogUtil.AddLog($"DataQueryMaintenanceManagementRegisterCoverPhoto: projectSearchType={projectSearchType}, suyPkMain={suyPkMain}, mapKey={mapKey}, attatchedPhotoFileInfoList={attatchedPhotoFileInfoList}, allSuccess ={allSuccess}, containsData={containsData} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})" );

                // Stays null on success and is only filled when the server reports failure. It
                // becomes the third value of the returned result.
                string? errorLog = null;

                try
                {
                    // Both the key and the photo list are checked before any conversion or send,
                    // so a rejected call never reaches the server. For example, a suyPkMain of "
                    // " throws here, and the catch returns a failed result whose message is the
                    // parameter name.
                    if (String.IsNullOrWhiteSpace(suyPkMain))
                    {
                        throw new NullReferenceException(nameof(suyPkMain));
                    }

                    // A photo list of null is the parameter's default, so callers have to pass
                    // photos explicitly for the request to be built.
                    if (attatchedPhotoFileInfoList.IsNullOrEmpty())
                    {
                        throw new NullReferenceException(nameof(attatchedPhotoFileInfoList));
                    }

                    // ToList runs every conversion now, inside the try, so a conversion error is
                    // caught and reported like any other failure. It also keeps the DTO from
                    // holding a deferred query over the view models.
                    var requestAttachedPhotoFileInfoList = attatchedPhotoFileInfoList.Select(i => i.ToDtoHisSuyonggaMaintenanceImgType()).ToList();

                    // The cover-photo request carries the search type, the main key, the map key
                    // and the converted image list. None of the other flag parameters is sent.
                    var request = new InstalledInfoImgSetRequestDTO()
                    {
                        ProjectSearchType = projectSearchType,
                        SuyPkMain = suyPkMain,
                        MapKey = mapKey,
                        InstallImgList = requestAttachedPhotoFileInfoList
                    };

                    // QueryResult on the reply tells whether the exchange itself succeeded.
                    // DtoDataObject holds the decoded body.
                    var data = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_SET_INSTALLED_INFO_IMG, DtoDataType.JSON, request);

                    var runResult = data.QueryResult;
                    // The as cast yields null both when no body came back and when the body has
                    // another type, so the null check below covers both cases.
                    var responseResult = data.DtoDataObject as SetResponseBaseDTO<bool>;

                    // The property pattern only matches a non-null RunResult whose IsSuccess is
                    // true.
                    if (runResult is { IsSuccess: true })
                    {
                        // A success without a usable body is not passed on as success. Throwing
                        // sends it into the catch, which rebuilds the result with IsSuccess false
                        // and no data.
                        if (responseResult is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The failure text joins a localized 'fail' label with the server's Reason
                        // on its own line.
                        errorLog = $"유지관리/대표사진등록 {FensaTia.Localization.Res.common_Fail}\r\n- {runResult.Reason}";

                        LogUtil.AddLog(errorLog);

                        // The popup is only offered for a failure the server reports. Exceptions
                        // handled by the catch are logged but never shown, even when
                        // showMessagePopup is true.
                        if (showMessagePopup)
                        {
                            // The dialog is handed to BeginInvoke, and the return below does not
                            // wait for it.
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // On success errorLog is null. On a reported failure the server's RunResult
                    // and whatever body was cast are passed through unchanged.
                    return new DataQueryResult<SetResponseBaseDTO<bool>>(runResult, responseResult, errorLog);
                }
                catch (Exception ex)
                {
                    // The full stack trace goes only to the log. The returned result keeps just
                    // the type and message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");

                    // Exceptions become a RunResult of false whose reason is the exception type
                    // and message, with no data and the bare message as the error text.
                    return new DataQueryResult<SetResponseBaseDTO<bool>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// AS접수현황 SNS 알림 관리 조회
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>>>
            DataQueryAsRequestStatusSnsNotiHistory(
                PaginationQueryItemViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel> pageQueryParam,
                bool showMessagePopup = false)
        {
            // Same task, logging and error pattern as the cover-photo call, here fetching one page
            // of SNS notification records.
            return Task.Run(async () =>
            {
                LogUtil.AddLog($"DataQueryAsRequestStatusSnsNotiHistory: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})" );

                string? errorLog = null;

                try
                {
                    // Both the wrapper and its Payload are needed, because the filters are read
                    // from Payload.
                    if (pageQueryParam is null || pageQueryParam.Payload is null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    // Where is lazy, so this sequence is evaluated once by the emptiness check and
                    // again by First.
                    var filters = pageQueryParam.Payload.QueryFilterVM
                                                .QueryFilterItems
                                                .Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_AS_REQUEST_SNS_NOTI);

                    // With no filter of the AS-request SNS date group present, the query is
                    // refused before anything is sent.
                    if (filters.IsNullOrEmpty())
                    {
                        throw new ArgumentNullException($" 필터  NULL");
                    }

                    // Only the first matching filter is read, so any further items of the same
                    // group have no effect.
                    var filter = filters.First();
                    var startDate = filter.StartDate;
                    var endDate = filter.EndDate.EndOfDay();
                    var filterSuyongga = filter.ToFilterSuyonggaDtoType();
                    int companyId = filter.CommonCompanySelected.CompanyId;
                    var telNo = filter.SnsNotiReceiveNumber;

                    // A null or blank number is sent as it stands. Only a number with visible
                    // content is replaced by ExtractDigitsOnly's result.
                    if (!String.IsNullOrWhiteSpace(telNo))
                    {
                        telNo = telNo.ExtractDigitsOnly();
                    }

                    // The page size and target page index come straight from the pagination
                    // wrapper, so the server returns just that one page.
                    var request = new AsStatusSnsAlarmRequestDTO()
                    {
                        CompanyId = companyId,
                        TelNo = telNo,
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    // This action type asks for the notification list. The send-history query
                    // below uses a different action with a date-bounded request.
                    var data = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_STATUS_SNS_ALARM, DtoDataType.JSON, request);

                    var runResult = data.QueryResult;
                    var responseResult = data.DtoDataObject as PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>;

                    // The reply is checked the same way as in the cover-photo call, including
                    // turning a body-less success into a failure.
                    if (runResult is { IsSuccess: true })
                    {
                        if (responseResult is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        errorLog = $"AS접수현황 SNS 알림 관리 조회 {FensaTia.Localization.Res.common_Fail}\r\n- {runResult.Reason}";

                        LogUtil.AddLog(errorLog);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>>(runResult, responseResult, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");

                    return new DataQueryResult<PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// AS접수현황 SNS 알림 전송 이력 조회
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationInfoDtoViewModel>>>
            DataQueryAsRequestStatusSnsNotiSendHistory(
                PaginationQueryItemViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel> pageQueryParam,
                bool showMessagePopup = false)
        {
            // Uses the same filter group and preparation as the previous query, but sends a
            // history request that also carries the date range and send-result filter.
            return Task.Run(async () =>
            {
                LogUtil.AddLog($"DataQueryAsRequestStatusSnsNotiSendHistory: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})" );

                string? errorLog = null;

                try
                {
                    if (pageQueryParam is null || pageQueryParam.Payload is null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    var filters = pageQueryParam.Payload.QueryFilterVM
                                                .QueryFilterItems
                                                .Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_AS_REQUEST_SNS_NOTI);

                    // Without a date-group filter there is no range to send, so the call fails
                    // here with nothing sent.
                    if (filters.IsNullOrEmpty())
                    {
                        throw new ArgumentNullException($" 필터  NULL");
                    }

                    var filter = filters.First();
                    var startDate = filter.StartDate;
                    // As in the history query above, EndOfDay stretches the end date to the end
                    // of that day, so the last day is fully included.
                    var endDate = filter.EndDate.EndOfDay();
                    var filterSuyongga = filter.ToFilterSuyonggaDtoType();
                    int companyId = filter.CommonCompanySelected.CompanyId;
                    var telNo = filter.SnsNotiReceiveNumber;

                    if (!String.IsNullOrWhiteSpace(telNo))
                    {
                        telNo = telNo.ExtractDigitsOnly();
                    }

                    // FromDateTime is the filter's start date as selected, and ToDateTime is the
                    // stretched end date. SnsSendResult passes the filter's send-result choice
                    // through unchanged.
                    var request = new AsStatusSnsAlarmHistoryRequestDTO()
                    {
                        FromDateTime = startDate,
                        ToDateTime = endDate,
                        CompanyId = companyId,
                        TelNo = telNo,
                        SnsSendResult = filter.SnsNotiSendResult,
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    // A failure of this request is reported as a failure of this send-history
                    // query, with its own label in the message.
                    var data = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_STATUS_SNS_ALARM_HISTORY, DtoDataType.JSON, request);

                    var runResult = data.QueryResult;
                    var responseResult = data.DtoDataObject as PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationInfoDtoViewModel>;

                    if (runResult is { IsSuccess: true })
                    {
                        if (responseResult is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        errorLog = $"AS접수현황 SNS 알림 전송 이력 조회 {FensaTia.Localization.Res.common_Fail}\r\n- {runResult.Reason}";

                        LogUtil.AddLog(errorLog);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationInfoDtoViewModel>>(runResult, responseResult, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");

                    return new DataQueryResult<PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationInfoDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// AS접수현황 SNS 등록/알림 대상 관리 조회
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>>>
            DataQueryAsRequestStatusSnsNotiTargetManagement(
                PaginationQueryItemViewModel<AsRequestStatusSnsNotificationManagementByTargetQueryParameterDtoViewModel> pageQueryParam,
                bool showMessagePopup = false)
        {
            // Queries notification targets page by page. Unlike the two previous queries, it uses
            // a keyword filter rather than a date filter.
            return Task.Run(async () =>
            {
                LogUtil.AddLog($"DataQueryAsRequestStatusSnsNotiTargetManagement: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})" );

                string? errorLog = null;

                try
                {
                    if (pageQueryParam is null || pageQueryParam.Payload is null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    // Only items in the KEYWORD group count here, so a date filter alone does not
                    // satisfy the check below.
                    var filters = pageQueryParam.Payload.QueryFilterVM
                                                .QueryFilterItems
                                                .Where(i => i.QueryFilterGroup == QueryFilterGroupType.KEYWORD);

                    if (filters.IsNullOrEmpty())
                    {
                        throw new ArgumentNullException($" 필터  NULL");
                    }

                    // The first keyword item's Text is sent as the company name exactly as
                    // entered, with no trimming or digit extraction.
                    var companyName = filters.First().Text;

                    var request = new AsStatusSnsAlarmTargetRequestDTO()
                    {
                        CompanyName = companyName,
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    var data = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_STATUS_SNS_ALARM_TARGET, DtoDataType.JSON, request);

                    var runResult = data.QueryResult;
                    // The body is cast to the same page type as the first SNS query, so both
                    // screens can share the result handling.
                    var responseResult = data.DtoDataObject as PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>;

                    if (runResult is { IsSuccess: true })
                    {
                        if (responseResult is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        errorLog = $"AS접수현황 SNS 등록/알림 대상 관리 조회 {FensaTia.Localization.Res.common_Fail}\r\n- {runResult.Reason}";

                        LogUtil.AddLog(errorLog);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // Returns the target page on success, or the server's failure with its label
                    // and reason on a reported failure.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>>(runResult, responseResult, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");

                    return new DataQueryResult<PaginationQueryResultItemViewModel<AsRequestStatusSnsNotificationHistoryInfoDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        #endregion 유지관리
    }
}
