/*
 * Four view-model methods each send one meter install-change request to the communication service
 * and return the reply as a DataQueryResult. They are a list query, a request submission, an
 * approve/reject call and a batch upload. Each one runs on a Task.Run pool thread and follows the
 * same path: log the call, check the input, map view models to DTOs, build a request DTO and await
 * SendMessage with its own action type as JSON. The payload is then cast to the expected result
 * type. Anything thrown inside the task body is caught and returned as a failed RunResult with
 * null data, so callers read success from the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;


namespace NorveVio;


public sealed partial class ViewModelMain
{
    #region 계량기 설치변경 요청관리 - 계량기 설치변경 요청관리 목록 조회

    /// <summary>
    /// Builds a paged list query from the pagination settings and the first item of each of three
    /// filter groups taken from Payload.QueryFilterVM. It returns the server's page of
    /// install-maintenance history rows.
    /// </summary>
    public Task<DataQueryResult<PaginationQueryResultItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>>> DataQueryMeterUnitInstallChangeByRequestManagementList(
        PaginationQueryItemViewModel<MeterUnitInstallChangeManagementQueryParameterDtoViewModel> pageQueryParam,
        bool showMessagePopup = false
    )
    {
        // The work runs on a pool thread, so the only UI access below goes through BeginInvoke.
        return Task.Run(async () =>
        {
            try
            {
                // The thread id and background flag are logged so traces can show the body ran off
                // the calling thread.
                LogUtil.AddLog($"DataQueryMeterUnitInstallChangeByRequestManagementList: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");


                // Stays null on success and is set only when the server reports failure, so
                // callers can use a non-null value as the failure text.
                string? errorLog = null;
                
                
                // This throw lands in the catch below, so a null argument becomes a failed result
                // with null data rather than a faulted task.
                if (pageQueryParam == null)
                {
                    throw new NullReferenceException(nameof(pageQueryParam));
                }



                // If Payload is null despite the null-forgiving operator, the next statement
                // throws NullReferenceException, and the catch turns it into a failed result.
                var queryMeterUnitInstallChangeManagementQueryParameterDtoViewModel = pageQueryParam.Payload!;

                // The customer and meter groups are matched by comparing display-attribute names,
                // while the request-management group is matched by enum equality.
                var filterSuyongga = queryMeterUnitInstallChangeManagementQueryParameterDtoViewModel.QueryFilterVM.
                    QueryFilterItems.
                    Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));

                var filterMeterUnit = queryMeterUnitInstallChangeManagementQueryParameterDtoViewModel.QueryFilterVM.
                    QueryFilterItems.
                    Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));

                var filterRequestManagement = queryMeterUnitInstallChangeManagementQueryParameterDtoViewModel.QueryFilterVM.
                    QueryFilterItems.
                    Where(i => i.QueryFilterGroup == QueryFilterGroupType.요청관리);


                // All three groups must yield at least one item or the query is rejected. Beyond
                // that, only the first item of each group is read.
                if (filterSuyongga.IsNullOrEmpty() ||
                    filterMeterUnit.IsNullOrEmpty() ||
                    filterRequestManagement.IsNullOrEmpty())
                {
                    throw new ArgumentNullException("수용가,계량기, 요청관리 필터  NULL");
                }


                // Each First() call reruns its Where over QueryFilterItems. The status, date type,
                // date range, register type, requester and reason all come from the first
                // request-management filter item.
                var request = new ChangeJobReqListRequestDTO()
                {
                    PageRowCount = pageQueryParam.ItemsPerPageCount,
                    PageIndex = pageQueryParam.TargetPageIndex,
                    TaskType = queryMeterUnitInstallChangeManagementQueryParameterDtoViewModel.TaskType,
                    TaskStatus = filterRequestManagement.First().SelectedRequestResult.Payload,
                    ReqDateType = filterRequestManagement.First().SelectedRequestDateType.Payload,
                    FromDateTime = filterRequestManagement.First().StartDate,
                    ToDateTime = filterRequestManagement.First().EndDate,
                    BoardDmlType = filterRequestManagement.First().SelectedRequestResponseRegisterType,
                    ReqUser = filterRequestManagement.First().Requester,
                    ReqReason = filterRequestManagement.First().RequestReason,
                    FilterSuyonggaInfo = filterSuyongga.First().ToFilterSuyonggaDtoType(),
                    FilterMeterUnitInfo = filterMeterUnit.First().ToFilterMeterUnitDtoType()
                };


                // The action type selects the server operation, and the same DTO type is named as
                // the generic argument for serialization.
                var resultSend = await App.Current.CommunicationService.SendMessage<ChangeJobReqListRequestDTO>(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_CHANGE_JOB_REQUEST_MANAGEMENT, DtoDataType.JSON, request);



                var queryResult = resultSend.QueryResult;

                // The 'as' cast yields null instead of throwing when the payload has another type.
                // That null is caught by the success-branch check below.
                var resultData = resultSend.DtoDataObject as PaginationQueryResultItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>;



                // A missing or unsuccessful query result takes the failure branch. The method then
                // still returns normally, with the server's result and the error text.
                if (queryResult == null ||
                    queryResult.IsSuccess == false)
                {
                    errorLog = $"[계량기 설치변경요청관리 - 요청관리 목록 조회 {Res.common_Fail}]\r\n-{queryResult!.Reason}";

                    LogUtil.AddLog(errorLog,
                        LogType.ERROR,
                        LogSrcType.PC,
                        true);


                    if (showMessagePopup)
                    {
                        // Posts the dialog to the UI context without waiting, so the return below
                        // does not wait for the message to be shown.
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                else
                {
                    // A reported success with no usable payload counts as an error. The throw goes
                    // to the catch, so the caller gets a failed RunResult.
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }


                return new DataQueryResult<PaginationQueryResultItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>>(
                    queryResult,
                    resultData,
                    errorLog
                );
            }

            catch (System.Exception e)
            {
                // Logs type, message and stack trace so a failure can be traced even though the
                // exception is swallowed.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);



                // The RunResult text carries the exception type and message, while the error-log
                // slot gets only the message.
                return new DataQueryResult<PaginationQueryResultItemViewModel<HistoryByMeterUnitInstallMaintenanceDtoViewModel>>(
                    new RunResult(false, $"{e.GetType()}\r\n{e.Message}"),
                    null,
                    e.Message ?? ""
                );
            }
        });
    }

    #endregion

    #region 계량기 설치변경 요청관리 - 계량기 설치/제거/교체 요청 신청

    /// <summary>
    /// Submits install/remove/replace requests for the given history rows. isAutoAuth is sent as
    /// IsAutoApproval, and the optional cancel-request info is sent with the rows. The default set
    /// type is BULK_INSERT.
    /// </summary>
    public Task<DataQueryResult<SetResponseBaseDTO<HistoryByMeterUnitInstallMaintenanceDtoViewModel>>> DataQueryMeterUnitInstallChangeByRequest(
        IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> targetItemList,
        bool isAutoAuth,
        JobCancelRequestInfoDtoViewModel? installCancelRequest = null,
        SetType setType = SetType.BULK_INSERT,
        bool allSuccess = true,
        bool containsData = true,
        bool showMessagePopup = false
    )
    {
        return Task.Run(async () =>
        {
            try
            {
                // Logging targetItemList here prints its ToString form, not the individual rows.
                LogUtil.AddLog($"DataQueryMeterUnitInstallChangeByRequest: targetItemList={targetItemList},isAutoAuth={isAutoAuth}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");


                string? errorLog = null;


                // A null or empty list is rejected before any DTO is built, and the rejection is
                // returned as a failed result.
                if (targetItemList.IsNullOrEmpty())
                {
                    throw new NullReferenceException(nameof(targetItemList));
                }


                // Select is deferred, so each row's ToDtoType runs only when DataList is
                // enumerated, not at this line.
                var targetListDtoType = targetItemList.Select(i => i.ToDtoType());
                // With no cancel request this stays null and is sent as a null
                // JobCancelRequestInfo.
                var installCancelRequestDtoType = installCancelRequest?.ToDtoType();


                // AllSuccess and ContainsData are passed through unchanged from the caller and
                // both default to true.
                var request = new ChangeJobReqListSetRequestDTO()
                {
                    DataList = targetListDtoType,
                    IsAutoApproval = isAutoAuth,
                    JobCancelRequestInfo = installCancelRequestDtoType,
                    SetType = setType,
                    AllSuccess = allSuccess,
                    ContainsData = containsData
                };


                // Uses the set-change-job action, not the request-management query action used by
                // the list method.
                var resultSend = await App.Current.CommunicationService.SendMessage<ChangeJobReqListSetRequestDTO>(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_CHANGE_JOB, DtoDataType.JSON, request);



                var queryResult = resultSend.QueryResult;
           
                // A reply with a different payload type gives null here, and a null payload on
                // success is rejected below.
                var resultData = resultSend.DtoDataObject as SetResponseBaseDTO<HistoryByMeterUnitInstallMaintenanceDtoViewModel>;


                if (queryResult == null ||
                    queryResult.IsSuccess == false)
                {
                    // The failure text names the request-submission step, so the log shows which
                    // of the four calls failed.
                    errorLog = $"[계량기 설치변경요청관리 - 요청 신청 {Res.common_Fail}]\r\n-{queryResult!.Reason}";

                    LogUtil.AddLog(errorLog,
                        LogType.ERROR,
                        LogSrcType.PC,
                        true);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                else
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }


                // On failure resultData may still be whatever the cast produced, so callers should
                // check the RunResult before using the data.
                return new DataQueryResult<SetResponseBaseDTO<HistoryByMeterUnitInstallMaintenanceDtoViewModel>>(
                    queryResult,
                    resultData,
                    errorLog
                );
            }

            catch (System.Exception e)
            {
                // Same error path as the list query: log in full, then return a failed result with
                // null data.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);



                return new DataQueryResult<SetResponseBaseDTO<HistoryByMeterUnitInstallMaintenanceDtoViewModel>>(
                    new RunResult(false, $"{e.GetType()}\r\n{e.Message}"),
                    null,
                    e.Message ?? ""
                );
            }
        });
    }

    #endregion

    #region 계량기 설치변경 요청관리 - 계량기 설치/제거/교체 요청 승인/거절

    /// <param name="reqTaskStatus">승인/거절</param>
    /// <param name="reason">승인/거절 사유</param>
    public Task<DataQueryResult<SetResponseBaseDTO<HistoryByMeterUnitInstallMaintenanceDtoViewModel>>> DataQueryyMeterUnitInstallChangeByApproveReject(
        IEnumerable<HistoryByMeterUnitInstallMaintenanceDtoViewModel> targetItemList,
        ReqTaskStatus reqTaskStatus = ReqTaskStatus.승인,
        string? reason = null,
        SetType setType = SetType.BULK_UPDATE,
        bool allSuccess = true,
        bool containsData = true,
        bool showMessagePopup = false
    )
    {
        // Approves or rejects the given rows in one call. reqTaskStatus defaults to 승인, the
        // optional reason is sent as ApprovalNote, and the set type defaults to BULK_UPDATE.
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryyMeterUnitInstallChangeByApproveReject: targetItemList={targetItemList}, reqTaskStatus={reqTaskStatus},  reason={reason}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");


                string? errorLog = null;


                // The same empty-list guard as the submit method, so approving or rejecting
                // nothing is reported as a failure.
                if (targetItemList.IsNullOrEmpty())
                {
                    throw new NullReferenceException(nameof(targetItemList));
                }



                // Mapped lazily as in the submit method. Only the rows' DTO forms are sent, not
                // the view models.
                var targetListDtoType = targetItemList.Select(i => i.ToDtoType());


                // A null reason is sent as a null ApprovalNote. The status value alone decides
                // between approval and rejection.
                var request = new ChangeJobApprovalRejectListSetRequestDTO()
                {
                    ReqTaskStatus = reqTaskStatus,
                    ApprovalNote = reason,
                    DataList = targetListDtoType,
                    SetType = setType,
                    AllSuccess = allSuccess,
                    ContainsData = containsData
                };


                // Uses the approval/reject action type, which is separate from the plain
                // change-job set action.
                var resultSend = await App.Current.CommunicationService.SendMessage<ChangeJobApprovalRejectListSetRequestDTO>(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_CHANGE_JOB_APPROVAL_REJECT, DtoDataType.JSON, request);



                var queryResult = resultSend.QueryResult;
          
                var resultData = resultSend.DtoDataObject as SetResponseBaseDTO<HistoryByMeterUnitInstallMaintenanceDtoViewModel>;


                if (queryResult == null ||
                    queryResult.IsSuccess == false)
                {
                    // The failure text names the approve/reject step so the log can be told apart
                    // from the submission log.
                    errorLog = $"[계량기 설치변경요청관리 - 요청 승인/거절 {Res.common_Fail}]\r\n-{queryResult!.Reason}";

                    LogUtil.AddLog(errorLog,
                        LogType.ERROR,
                        LogSrcType.PC,
                        true);


                    if (showMessagePopup)
                    {
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                else
                {
                    // As in the other methods, success with a missing payload is turned into a
                    // failed result through the catch.
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }


                return new DataQueryResult<SetResponseBaseDTO<HistoryByMeterUnitInstallMaintenanceDtoViewModel>>(
                    queryResult,
                    resultData,
                    errorLog
                );
            }

            catch (System.Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);



                return new DataQueryResult<SetResponseBaseDTO<HistoryByMeterUnitInstallMaintenanceDtoViewModel>>(
                    new RunResult(false, $"{e.GetType()}\r\n{e.Message}"),
                    null,
                    e.Message ?? ""
                );
            }
        });
    }

    #endregion


    #region 계량기 설치변경 요청관리 - 계량기 설치/제거/교체 일괄등록 업로드

    /// <summary>
    /// Uploads a batch file for install/remove/replace registration. It sends the parsed rows
    /// together with the raw file data, name and type, and returns the server's batch-upload
    /// result.
    /// </summary>
    public Task<DataQueryResult<MeterInstallChangeManagementByBatchUploadResultDtoViewModel>> DataQueryMeterUnitInstallChangeByBatchUpload(
        MeterUnitInstallChangeManagementQueryParameterDtoViewModel queryParam, 
        SetType setType = SetType.BULK_INSERT,
        bool allSuccess = true,
        bool containsData = true,
        bool showMessagePopup = false
    )
    {
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryMeterUnitInstallChangeByBatchUpload: queryParam={queryParam}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");


                string? errorLog = null;



                // Only the parameter object itself is checked here. The row list and file fields
                // may be null.
                if (queryParam == null)
                {
                    throw new NullReferenceException(nameof(queryParam));
                }



                // If UploadRowListByBatchUpload is null, the ?. operator leaves DataList null, so
                // an upload with no parsed rows is still sent, unlike the empty-list rejection in
                // the submit and approve methods.
                var meterUnitChangeUploadRowList = queryParam.UploadRowListByBatchUpload?.Select(i => i.ToDtoType());


                // The file fields are copied as-is from the query parameter, and SetType defaults
                // to BULK_INSERT.
                var request = new MeterRepaceListUploadListSetRequestDTO()
                {
                    DataList = meterUnitChangeUploadRowList,
                    FileData  = queryParam.FileDataByBatchUpload,
                    FileName = queryParam.FileNameByBatchUpload,
                    FileType = queryParam.FileTypeByBatchUpload,
                    SetType = setType,
                    AllSuccess = allSuccess,
                    ContainsData = containsData
                };


                // Sent as JSON like the other calls, so the file data travels inside the same
                // serialized request.
                var resultSend = await App.Current.CommunicationService.SendMessage<MeterRepaceListUploadListSetRequestDTO>(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_REPLACE_LIST_UPLOAD, DtoDataType.JSON, request);



                var queryResult = resultSend.QueryResult;
          
                // The expected payload is the batch-upload result view model, not the
                // SetResponseBaseDTO type used by the two set methods.
                var resultData = resultSend.DtoDataObject as MeterInstallChangeManagementByBatchUploadResultDtoViewModel;


                if (queryResult == null ||
                    queryResult.IsSuccess == false)
                {
                    // The failure text names the replace-list batch upload step.
                    errorLog = $"[계량기 설치변경요청관리 - 교체목록 일괄등록 업로드 {Res.common_Fail}]\r\n-{queryResult!.Reason}";

                    LogUtil.AddLog(errorLog,
                        LogType.ERROR,
                        LogSrcType.PC,
                        true);


                    if (showMessagePopup)
                    {
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                else
                {
                    // A successful upload that returns no result object is treated as an error.
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }


                return new DataQueryResult<MeterInstallChangeManagementByBatchUploadResultDtoViewModel>(
                    queryResult,
                    resultData,
                    errorLog
                );
            }

            catch (System.Exception e)
            {
                // Exceptions from mapping the upload rows or from the send itself end up here and
                // are logged with their stack trace.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);



                // The failed result carries null data, so callers should read the RunResult before
                // using the upload result.
                return new DataQueryResult<MeterInstallChangeManagementByBatchUploadResultDtoViewModel>(
                    new RunResult(false, $"{e.GetType()}\r\n{e.Message}"),
                    null,
                    e.Message ?? ""
                );
            }
        });
    }

    #endregion
}
