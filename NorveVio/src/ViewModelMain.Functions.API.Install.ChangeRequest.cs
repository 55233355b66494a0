/*
 * Four request methods on the main view model send install and change management requests through
 * App.Current.CommunicationService and wrap each reply in a DataQueryResult. Each one runs its
 * work inside Task.Run. It logs its arguments and thread, validates its input and builds a JSON
 * request DTO. It then awaits SendMessage with its own action type and casts the returned
 * DtoDataObject to the expected type. A successful reply with no usable data is turned into an
 * exception, while an unsuccessful reply produces an error text that is logged and, on request,
 * shown as a dialog on the view model's Overlay. Exceptions raised inside each try block are
 * logged and returned as a failed RunResult with null data.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {

        /// <summary>
        /// 기간별 사진 - 첨부파일 조회 요청
        /// </summary>
        public Task<DataQueryResult<GetResponseBaseDTO<FileInfoViewModel>>> DataQueryCompletionPhotoOutputByPeriodByAttatchedFiles(IEnumerable<string> maintenanceKeyList, string fileKey = null, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            // The whole request, including validation and DTO building, runs on a thread-pool
            // task, so UI work later in the method is posted through BeginInvoke rather than
            // called directly.
            return Task.Run(async () =>
            {
                // The log line records the managed thread id and background flag alongside the
                // arguments, so the log shows which thread ran the request.
                LogUtil.AddLog($"{nameof(DataQueryCompletionPhotoOutputByPeriodByAttatchedFiles)}: {nameof(maintenanceKeyList)}={maintenanceKeyList},{nameof(fileKey)}={fileKey}, {nameof(allSuccess)} ={allSuccess}, {nameof(containsData)}={containsData}" +
                      $"  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                // Validation throws, transport exceptions and the null-data check below all end in
                // the catch, which turns them into a failed result instead of a faulted task.
                try
                {
                    // errorLog is assigned only in the failure branch, so it stays null in the
                    // returned result when the reply succeeds.
                    string errorLog = null;

                    /* Validation */
                    if (maintenanceKeyList.IsNullOrEmpty())
                    { throw new System.NullReferenceException(nameof(maintenanceKeyList)); }

                    /* payload */
                    var payload = new CompletionMngGetCompletionImgRequestDTO() { MaintenanceKeyList = maintenanceKeyList };

                    /* 통신 */
                    var response = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_COMPLETION_IMAGE, DtoDataType.JSON, payload);

                    /* Result */
                    var queryResult = response.QueryResult;
                    // The `as` cast yields null instead of throwing when the reply carries another
                    // DTO type, and the success branch then treats that null as an error.
                    var resultData = response.DtoDataObject as EldaVio.GetResponseBaseDTO<FensaTia.FileInfoViewModel>;


                    // A reply is accepted only when queryResult exists and reports success;
                    // success without payload is thrown so the catch reports it as a failure.
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        /* Validation */
                        if (resultData == null)
                        { throw new ArgumentNullException("resultData is NULL"); }
                    }
                    else
                    {
                        // The message joins a fixed prefix, the localized failure word and the
                        // server's Reason on a new line; the same text is logged, optionally shown
                        // and returned.
                        errorLog = $"기간별사진저장 - 첨부파일 조회 {Res.common_Fail}\r\n- {(queryResult.Reason)}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // The popup is off by default, so callers normally see the error only
                        // through the returned result.
                        if (showMessagePopup)
                        {
                            // BeginInvoke queues the dialog instead of showing it from the pool
                            // thread, and the method does not wait for it before returning.
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(base.Overlay, errorLog);
                            });
                        }
                    }


                    // On the failure path resultData is passed through as cast, so callers should
                    // check the query result before reading the data.
                    return new DataQueryResult<GetResponseBaseDTO<FileInfoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (System.Exception exc)
                {
                    // The full stack trace goes only to the log; the returned RunResult holds the
                    // exception type and message.
                    LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
                    // The RunResult is built with false and the data is null, so any exception
                    // looks to the caller like an ordinary failed query whose error text is
                    // exc.Message.
                    return new DataQueryResult<GetResponseBaseDTO<FileInfoViewModel>>(new RunResult(false, $"{exc.GetType()}\r\n{exc.Message}"), null, exc.Message);
                }
            });
        }


        /// <summary>
        /// [설치/변경 요청관리] 요청관리 목록 조회 요청
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<HistoryByRmUnitMaintenanceDtoViewModel>>> DataQueryInstallChangeByRequestManagementList(PaginationQueryItemViewModel<InstallChangeManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // The same Task.Run pattern as the other requests applies: logging, validation,
            // sending and result wrapping all happen on the pool thread.
            return Task.Run(async () =>
            {
                // pageQueryParam is formatted with its own ToString, so the detail in this log
                // line depends on that type.
                LogUtil.AddLog($"{nameof(DataQueryInstallChangeByRequestManagementList)}: queryParams={pageQueryParam}" +
                              $" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                // The null check, the filter-group check and the null-result check all throw
                // inside this try, so each ends as a failed DataQueryResult.
                try
                {
                    // This stays null unless the server reply is unsuccessful.
                    string errorLog = null;

                    /* Validation */
                    if (pageQueryParam is null)
                    { throw new System.NullReferenceException(nameof(pageQueryParam)); }

                    /* Payload */
                    var queryParam = pageQueryParam.Payload;
                    // The 수용가 and 계량기 groups are matched by comparing display names from
                    // GetDisplayAttributeInfo, so any group value whose display name equals theirs
                    // would also match.
                    var filtersSuyongga = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    // The same display-name comparison is used here, unlike the two filters below,
                    // which compare enum values directly.
                    var filtersMeterUnitInfo = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    // The remote-unit filter is matched by enum equality, and only its first match
                    // is converted with ToFilterRemoteUnitDtoType.
                    var filtersRMUnitInfo = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.원격단말기);
                    // This group supplies task status, request date type, date range, register
                    // type, requester and reason; each of those fields is read from its first
                    // match only.
                    var filtersSetting = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_INSTALL_CHANGE_MANAGEMENT);

                    // All four groups must have at least one item; if any is missing, no request
                    // is sent and the catch returns a failure whose message names the four
                    // filters.
                    if (filtersSuyongga.IsNullOrEmpty() ||
                        filtersMeterUnitInfo.IsNullOrEmpty() ||
                        filtersRMUnitInfo.IsNullOrEmpty() ||
                        filtersSetting.IsNullOrEmpty())
                    { throw new ArgumentNullException("수용가,계량기,원격단말기, 요청관리 필터  NULL"); }

                    /* payload */
                    var payload = new ChangeInstallReqListRequestDTO()
                    {
                        TaskType = queryParam.TaskType,
                        TaskStatus = filtersSetting.First().SelectedRequestResult.Payload,
                        ReqDateType = filtersSetting.First().SelectedRequestDateType.Payload,
                        FromDateTime = filtersSetting.First().StartDate,
                        ToDateTime = filtersSetting.First().EndDate,
                        BoardDmlType = filtersSetting.First().SelectedRequestResponseRegisterType,
                        ReqUser = filtersSetting.First().Requester,
                        ReqReason = filtersSetting.First().RequestReason,
                        FilterSuyonggaInfo = filtersSuyongga.First().ToFilterSuyonggaDtoType(),
                        FilterMeterUnitInfo = filtersMeterUnitInfo.First().ToFilterMeterUnitDtoType(),
                        FilterRmUnitInfo = filtersRMUnitInfo.First().ToFilterRemoteUnitDtoType(),
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex,
                    };




                    /* 통신 */
                    var response = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_CHANGE_INSTALL_REQUEST_MANAGEMENT, DtoDataType.JSON, payload);

                    /* Result */
                    var queryResult = response.QueryResult;
                    // The paged result is cast to PaginationQueryResultItemViewModel; a mismatched
                    // type yields null, which the success check below rejects.
                    var resultData = response.DtoDataObject as DorleZo.PaginationQueryResultItemViewModel<HistoryByRmUnitMaintenanceDtoViewModel>;


                    // Success requires a non-null queryResult with IsSuccess and a non-null page
                    // result.
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        /* Validation */
                        if (resultData == null)
                        { throw new ArgumentNullException("resultData is NULL"); }
                    }
                    else
                    {
                        // The error text combines a fixed prefix, the localized failure word and
                        // the server's Reason, and it becomes the errorLog returned to the caller.
                        errorLog = $"설치변경요청관리 - 요청관리 목록 조회 {Res.common_Fail}\r\n- {(queryResult.Reason)}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // The dialog is shown only when the caller asks for it.
                        if (showMessagePopup)
                        {
                            // The dialog is queued onto the view model through BeginInvoke rather
                            // than shown from the pool thread.
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(base.Overlay, errorLog);
                            });
                        }
                    }


                    // Paging values ItemsPerPageCount and TargetPageIndex were sent as-is; the
                    // returned page result is passed through without further checks.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<HistoryByRmUnitMaintenanceDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (System.Exception exc)
                {
                    // The exception type, message and stack trace are logged before the failure
                    // result is built.
                    LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
                    // Data is null here, and the RunResult text carries the exception type and
                    // message.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<HistoryByRmUnitMaintenanceDtoViewModel>>(new RunResult(false, $"{exc.GetType()}\r\n{exc.Message}"), null, exc.Message);
                }
            });
        }




        /// <summary>
        /// [설치/변경 요청관리] 요청 신청 요청
        /// </summary>
        public Task<DataQueryResult<EldaVio.SetResponseBaseDTO<HistoryByRmUnitMaintenanceDtoViewModel>>> DataQueryInstallChangeByRequest(IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> targetItemList, bool isAutoAuth, InstallCancelRequestInfoDtoViewModel installCancelRequest = null, SetType setType = SetType.INSERT, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            // The request is sent under the SET_CHANGE_INSTALL action type, with the insert,
            // all-success and contains-data flags taken from the arguments.
            return Task.Run(async () =>
            {
                // isAutoAuth is logged here and sent as IsAutoApproval in the payload.
                LogUtil.AddLog($"{nameof(DataQueryInstallChangeByRequest)}: {nameof(targetItemList)}={targetItemList},{nameof(isAutoAuth)}={isAutoAuth}, {nameof(setType)}={setType}, {nameof(allSuccess)}={allSuccess}, {nameof(containsData)}={containsData} " +
                      $" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                // An empty target list throws inside this try, so it comes back as a failed result
                // rather than an empty request.
                try
                {
                    // This remains null when the reply succeeds.
                    string errorLog = null;

                    /* Validation */
                    if (targetItemList.IsNullOrEmpty())
                    { throw new System.NullReferenceException(nameof(targetItemList)); }

                    /* payload */
                    var dataList = targetItemList.Select(i => i.ToDtoType());
                    // The null-conditional call leaves InstallCancelRequestInfo null when no
                    // cancel info is passed, so ToDtoType runs only when one exists.
                    var installCancelRequest2 = installCancelRequest?.ToDtoType();
                    // DataList holds a deferred Select, so ToDtoType runs for each item when the
                    // payload is enumerated, not at this point.
                    var payload = new ChangeInstallReqListSetRequestDTO()
                    {
                        DataList = dataList,
                        IsAutoApproval = isAutoAuth,
                        InstallCancelRequestInfo = installCancelRequest2,
                        SetType = setType,
                        AllSuccess = allSuccess,
                        ContainsData = containsData,
                    };


                    /* 통신 */
                    var response = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_CHANGE_INSTALL, DtoDataType.JSON, payload);

                    /* Result */
                    var queryResult = response.QueryResult;
                    // The reply is expected as SetResponseBaseDTO of the same item view model type
                    // that was sent.
                    var resultData = response.DtoDataObject as EldaVio.SetResponseBaseDTO<HistoryByRmUnitMaintenanceDtoViewModel>;


                    // Success requires both a successful queryResult and a non-null
                    // SetResponseBaseDTO.
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        /* Validation */
                        if (resultData == null)
                        { throw new ArgumentNullException("resultData is NULL"); }
                    }
                    else
                    {
                        // The failure text is logged, stored in the result and, on request,
                        // displayed.
                        errorLog = $"설치변경요청관리 - 요청 신청 {Res.common_Fail}\r\n- {(queryResult.Reason)}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // No dialog is shown by default.
                        if (showMessagePopup)
                        {
                            // The dialog is queued rather than awaited, so the result may return
                            // before it appears.
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(base.Overlay, errorLog);
                            });
                        }
                    }


                    // The caller receives the server's queryResult together with the cast reply
                    // and any error text.
                    return new DataQueryResult<SetResponseBaseDTO<HistoryByRmUnitMaintenanceDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (System.Exception exc)
                {
                    // Logging includes the stack trace; only the type and message reach the
                    // caller.
                    LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
                    // A failed RunResult with null data reports any exception, including the
                    // empty-list check.
                    return new DataQueryResult<SetResponseBaseDTO<HistoryByRmUnitMaintenanceDtoViewModel>>(new RunResult(false, $"{exc.GetType()}\r\n{exc.Message}"), null, exc.Message);
                }
            });
        }




        /// <summary>
        /// [설치/변경 요청관리] 요청 승인/거절 요청
        /// </summary>
        public Task<DataQueryResult<EldaVio.SetResponseBaseDTO<HistoryByRmUnitMaintenanceDtoViewModel>>> DataQueryInstallChangeByApproveReject(IEnumerable<HistoryByRmUnitMaintenanceDtoViewModel> targetItemList, ReqTaskStatus reqTaskStatus = ReqTaskStatus.승인, string reason = null, SetType setType = SetType.INSERT, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            // This request uses the SET_CHANGE_INSTALL_APPROVAL_REJECT action type and otherwise
            // follows the same flow as the other methods.
            return Task.Run(async () =>
            {
                // Both reqTaskStatus and reason are logged with the other arguments.
                LogUtil.AddLog($"{nameof(DataQueryInstallChangeByApproveReject)}: {nameof(targetItemList)}={targetItemList}, {nameof(reqTaskStatus)}={reqTaskStatus},  {nameof(reason)}={reason}, {nameof(setType)}={setType}, {nameof(allSuccess)}={allSuccess}, {nameof(containsData)}={containsData} " +
                      $" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                // An empty list throws inside this try and comes back as a failed result.
                try
                {
                    // This is set only when the reply reports failure.
                    string errorLog = null;

                    /* Validation */
                    if (targetItemList.IsNullOrEmpty())
                    { throw new System.NullReferenceException(nameof(targetItemList)); }

                    /* payload */
                    var dataList = targetItemList.Select(i => i.ToDtoType());
                    // reason is sent as ApprovalNote, and reqTaskStatus defaults to
                    // ReqTaskStatus.승인, so calling with only a list sends that status; DataList is
                    // a deferred Select as in the previous method.
                    var payload = new ChangeInstallApprovalRejectListSetRequestDTO()
                    {
                        DataList = dataList,
                        ReqTaskStatus = reqTaskStatus,
                        ApprovalNote = reason,
                        SetType = setType,
                        AllSuccess = allSuccess,
                        ContainsData = containsData,
                    };



                    /* 통신 */
                    var response = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_CHANGE_INSTALL_APPROVAL_REJECT, DtoDataType.JSON, payload);

                    /* Result */
                    var queryResult = response.QueryResult;
                    // A reply of another type becomes null here and is then rejected by the
                    // success check.
                    var resultData = response.DtoDataObject as EldaVio.SetResponseBaseDTO<HistoryByRmUnitMaintenanceDtoViewModel>;


                    // A successful reply without data is thrown so that it reaches the catch as a
                    // failure.
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        /* Validation */
                        if (resultData == null)
                        { throw new ArgumentNullException("resultData is NULL"); }
                    }
                    else
                    {
                        // The server's Reason is placed on its own line after the fixed prefix and
                        // the localized failure word.
                        errorLog = $"설치변경요청관리 - 요청 승인/거절 {Res.common_Fail}\r\n- {(queryResult.Reason)}";

                        // The same text is logged at ERROR level before any dialog is shown.
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // The dialog appears only on request.
                        if (showMessagePopup)
                        {
                            // The dialog call is queued through BeginInvoke.
                            this.BeginInvoke(() =>
                            {
                                // The dialog is shown on the view model's Overlay.
                                DialogManager.DisplayMessage(base.Overlay, errorLog);
                            });
                        }
                    }


                    // On failure, the returned result pairs the error text with the server's
                    // queryResult.
                    return new DataQueryResult<SetResponseBaseDTO<HistoryByRmUnitMaintenanceDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (System.Exception exc)
                {
                    // The full exception detail goes only to the log.
                    LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
                    // Callers see the exception only through this failed RunResult with null data.
                    return new DataQueryResult<SetResponseBaseDTO<HistoryByRmUnitMaintenanceDtoViewModel>>(new RunResult(false, $"{exc.GetType()}\r\n{exc.Message}"), null, exc.Message);
                }
            });
        }




    }
}
