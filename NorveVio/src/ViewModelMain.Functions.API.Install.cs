/*
 * Wraps six install-management server requests as background tasks that return a DataQueryResult.
 * They are a completion-status query, completion confirmation and cancellation each in an
 * immediate and a reservation form, and a GIS work-progress board query. Each method runs on
 * Task.Run, logs its inputs with thread details, builds a request DTO and awaits
 * App.Current.CommunicationService.SendMessage with its own DtoActionType and JSON. It then casts
 * the returned DtoDataObject to the expected type. A failed or missing QueryResult becomes an
 * error text that is logged and can be shown on Overlay. Exceptions raised in the body are caught
 * and returned as a failed RunResult instead of faulting the task.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using NorveVio;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// Queries completion-management status for one project. projectCompanyMapId defaults to 0
        /// and is copied into the request unchanged, so callers that do not name a company mapping
        /// send 0.
        /// </summary>
        public Task<DataQueryResult<CompletionManagementStatusDtoViewModel>> DataQueryCompletionManagementStatus(int projectId, int projectCompanyMapId = 0, bool showMessagePopup = false)
        {
            // The send and the result handling run on a thread-pool thread, not the caller's
            // thread. Any UI work below must therefore be posted back with BeginInvoke, and
            // callers get a Task they can await without blocking.
            return Task.Run(async () =>
            {
                try
                {
                    // The thread id and IsBackground flag are logged so the log shows that the
                    // work ran off the UI thread.
                    LogUtil.AddLog($"준공관리현황정보조회: projectId={projectId} / projectCompanyMapId={projectCompanyMapId}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // errorLog stays null on the success path and is handed to DataQueryResult as
                    // its third argument. Callers can therefore read a non-null value as the
                    // failure text.
                    string? errorLog = null;

                    var param = new CompletionMngPerProjectRequestDTO()
                    {
                        ProjectId = projectId,
                        ProjectCompanyMapId = projectCompanyMapId,
                    };

                    //---------------------------------------------
                    // DTO 전송
                    //---------------------------------------------
                    var sendResult = await App.Current.CommunicationService.SendMessage<CompletionMngPerProjectRequestDTO>(
                        DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_COMPLETION_MANAGEMENT_PER_PROJECT,
                        DtoDataType.JSON,
                        param);

                    //---------------------------------------------
                    // 결과 처리
                    //---------------------------------------------                
                    var queryResult = sendResult.QueryResult;
                    // The as cast yields null when the payload is missing or of another type,
                    // rather than throwing. That null is checked only on the success branch below.
                    var dtoDataObject = sendResult.DtoDataObject as CompletionManagementStatusDtoViewModel;

                    // A null QueryResult is treated the same as IsSuccess false. In that case
                    // queryResult?.Reason interpolates as empty, so the message ends with "- " and
                    // nothing after it.
                    if (queryResult is null || queryResult.IsSuccess == false)
                    {
                        errorLog = $"{Res.common_CompletionManagement} {Res.common_Fail}\r\n- {queryResult?.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // The popup is optional; the error is logged either way, so callers that
                        // show their own message pass false.
                        if (showMessagePopup)
                        {
                            // BeginInvoke queues the dialog without waiting for it. The task can
                            // return its result before the message window appears. The closure
                            // captures errorLog, which is not reassigned afterwards, so the dialog
                            // shows the logged text.
                            BeginInvoke(() =>
                            {
                                // 메시지창을 표시한다.
                                DialogManager.DisplayMessage(
                                    this.Overlay,
                                    errorLog);
                            });
                        }
                    }
                    else
                    {
                        // A successful reply with no usable payload is turned into an exception
                        // here. The catch block then converts it into a failed result, so callers
                        // never get a success flag paired with null data from this method.
                        if (dtoDataObject is null)
                        {
                            // The string is passed as the parameter name of ArgumentNullException.
                            // The message that reaches the caller is therefore the framework's
                            // "Value cannot be null" text with this string shown as the parameter.
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }

                    // On the failure branch, dtoDataObject is passed through as whatever the cast
                    // produced, together with the failing queryResult and errorLog.
                    return new DataQueryResult<CompletionManagementStatusDtoViewModel>(queryResult, dtoDataObject, errorLog);
                }
                catch (Exception ex)
                {
                    // The log gets the exception type, message and stack trace.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // The returned RunResult carries the type and message, the error slot carries
                    // only the message, and the data is null. The stack trace goes only to the
                    // log.
                    return new DataQueryResult<CompletionManagementStatusDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, $"{ex.Message}");
                }
            });
        }



        /// <summary>
        /// 검침기 설치 최종확정처리(준공) 데이터 쿼리
        /// </summary>
        ///
        /// <param name="projectCompanyMapIdList">대상 프로젝트업체매핑아이디목록</param>
        /// <param name="reasonByInstallCount">설치대수 관리 사유</param>
        /// <param name="reasonByReceiveRate">수신률 기준 미달 조치 사유</param>
        /// <param name="defectExpirationDate">하자유효만료일자</param>
        ///
        /// <param name="showMessagePopup">(optional)메시지 팝업창을 표시할 것인가를 표시한다.</param>
        ///
        /// <returns>
        /// 작업 결과가 true 일 경우 count에 프로젝트업체매핑 갯수를 반환한다.
        /// </returns>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryCompletionConfirm(
            IEnumerable<int> projectCompanyMapIdList,
            string reasonByInstallCount,
            string reasonByReceiveRate,
            DateTime defectExpirationDate,
            bool showMessagePopup = false)
        {
            // Same pattern as the status query, but it sends a set request that finalizes
            // completion for every mapping id in the list at once.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"준공완료처리: projectCompanyMapIdList={projectCompanyMapIdList} / "
                        + $" reasonByInstallCount={reasonByInstallCount} / "
                        + $"reasonByReceiveRate={reasonByReceiveRate} / "
                        + $"defectExpirationDate={defectExpirationDate} / "
                        + $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // A list for which IsNullOrEmpty reports true is rejected before anything is
                    // sent. The exception is caught below, so the caller receives a failed result
                    // and no request reaches the server.
                    if (projectCompanyMapIdList.IsNullOrEmpty() == true)
                    {
                        throw new ArgumentNullException(nameof(projectCompanyMapIdList));
                    }

                    // DataList takes the caller's enumerable directly, so it is enumerated when
                    // the DTO is serialized, not when it is built here. AllSuccess is always set
                    // to true for this request.
                    var param = new CompletionMngPerProjectSetRequestDTO
                    {
                        DataList = projectCompanyMapIdList,
                        InstallCntCompletionReasion = reasonByInstallCount,
                        RcvRateCompletionReasion = reasonByReceiveRate,
                        DefectExpirationDt = defectExpirationDate <= DateTime.UnixEpoch ? "" : defectExpirationDate.ToString("yyyyMMdd"),
                        AllSuccess = true
                    };

                    //---------------------------------------------
                    // DTO 전송
                    //---------------------------------------------
                    var sendResult = await App.Current.CommunicationService.SendMessage<CompletionMngPerProjectSetRequestDTO>(
                        DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_COMPLETION_MANAGEMENT_PER_PROJECT,
                        DtoDataType.JSON,
                        param);

                    //---------------------------------------------
                    // 결과 처리
                    //---------------------------------------------                
                    var queryResult = sendResult.QueryResult;
                    // The reply is expected as SetResponseBaseDTO wrapping
                    // SuyonggaTotalInfoDtoViewModel. The same type is used by both confirm and
                    // both cancel requests.
                    var dtoDataObject = sendResult.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

                    // The failure test and popup handling match the status query. Only the message
                    // text differs.
                    if (queryResult is null || queryResult.IsSuccess == false)
                    {
                        // A fixed Korean label, not a resource string, sits between the two
                        // resource texts. This lets the log tell confirmation failures apart from
                        // status-query failures.
                        errorLog = $"{Res.common_CompletionManagement} 준공완료처리 {Res.common_Fail}\r\n- {queryResult?.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                // 메시지창을 표시한다.
                                DialogManager.DisplayMessage(
                                    this.Overlay,
                                    errorLog);
                            });
                        }
                    }
                    else
                    {
                        // A success with a null or mistyped payload is forced into the catch path,
                        // as in the status query.
                        if (dtoDataObject is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }

                    // The caller reads the outcome from queryResult and the response data from
                    // dtoDataObject.
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(queryResult, dtoDataObject, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // The exception text is split the same way as in the status query: the full
                    // detail goes to the log and a shorter form goes into the result.
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, $"{ex.Message}");
                }
            });
        }
        /// <summary>
        /// Same as DataQueryCompletionConfirm, but it uses the reservation action.
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryCompletionConfirmReserve(
            IEnumerable<int> projectCompanyMapIdList,
            string reasonByInstallCount,
            string reasonByReceiveRate,
            DateTime defectExpirationDate,
            bool showMessagePopup = false)
        {
            // The body matches DataQueryCompletionConfirm step for step. The only changes are the
            // reservation action type and the log and error wording.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"준공완료처리 - 예약: projectCompanyMapIdList={projectCompanyMapIdList} / "
                        + $" reasonByInstallCount={reasonByInstallCount} / "
                        + $"reasonByReceiveRate={reasonByReceiveRate} / "
                        + $"defectExpirationDate={defectExpirationDate} / "
                        + $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // The empty-list guard runs before the date conversion, so an empty list fails
                    // without the date being looked at.
                    if (projectCompanyMapIdList.IsNullOrEmpty() == true)
                    {
                        throw new ArgumentNullException(nameof(projectCompanyMapIdList));
                    }

                    // The date is converted into a local variable first, with the same epoch
                    // cutoff and format as the immediate confirmation. Both requests therefore
                    // encode dates the same way.
                    var sDefectExpirationDate = defectExpirationDate <= DateTime.UnixEpoch ? "" : defectExpirationDate.ToString("yyyyMMdd");

                    // The payload is field-for-field the same as the immediate confirmation. Only
                    // the action type passed to SendMessage differs.
                    var param = new CompletionMngPerProjectSetRequestDTO
                    {
                        DataList = projectCompanyMapIdList,
                        InstallCntCompletionReasion = reasonByInstallCount,
                        RcvRateCompletionReasion = reasonByReceiveRate,
                        DefectExpirationDt = sDefectExpirationDate,
                        AllSuccess = true
                    };

                    //---------------------------------------------
                    // DTO 전송
                    //---------------------------------------------
                    var sendResult = await App.Current.CommunicationService.SendMessage<CompletionMngPerProjectSetRequestDTO>(
                        DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_COMPLETION_MANAGEMENT_PER_PROJECT_RESERV,
                        DtoDataType.JSON,
                        param);

                    //---------------------------------------------
                    // 결과 처리
                    //---------------------------------------------                
                    var queryResult = sendResult.QueryResult;
                    // The reply type is the same as the immediate confirmation, so callers can
                    // handle both with one code path.
                    var dtoDataObject = sendResult.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

                    if (queryResult is null || queryResult.IsSuccess == false)
                    {
                        // The error text adds the reservation marker to the fixed label, which
                        // keeps reservation failures separate in the log.
                        errorLog = $"{Res.common_CompletionManagement} 준공완료처리 - 예약 {Res.common_Fail}\r\n- {queryResult?.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                // 메시지창을 표시한다.
                                DialogManager.DisplayMessage(
                                    this.Overlay,
                                    errorLog);
                            });
                        }
                    }
                    else
                    {
                        // A success without a payload still throws and becomes a failed result.
                        if (dtoDataObject is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }

                    // The return shape is the same as in the other set methods.
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(queryResult, dtoDataObject, errorLog);
                }
                catch (Exception ex)
                {
                    // Exceptions are handled as in the other methods: the log gets the stack trace
                    // and the result does not.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, $"{ex.Message}");
                }
            });
        }



        /// <summary>
        /// 검침기 설치 준공취소처리 데이터 쿼리
        /// </summary>
        ///
        /// <param name="projectCompanyMapIdList">대상 프로젝트업체매핑아이디목록</param>
        /// <param name="reasonByCancel">사유</param>
        ///
        /// <param name="showMessagePopup">(optional)메시지 팝업창을 표시할 것인가를 표시한다.</param>
        ///
        /// <returns>
        /// 작업 결과가 true 일 경우 count에 프로젝트업체매핑 갯수를 반환한다.
        /// </returns>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryCompletionCancel(
            IEnumerable<int> projectCompanyMapIdList,
            string reasonByCancel = "",
            bool showMessagePopup = false)
        {
            // Cancellation sends a different DTO type that carries only the id list, one reason
            // and AllSuccess, with no dates.
            return Task.Run(async () =>
            {
                try
                {
                    // reasonByCancel defaults to an empty string. That empty string is logged and
                    // sent as it is, never replaced with null.
                    LogUtil.AddLog($"준공취소처리: projectCompanyMapIdList={projectCompanyMapIdList} / "
                        + $" reasonByCancel={reasonByCancel} / "
                        + $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // The same empty-list guard applies: nothing is sent, and a failed result
                    // comes back through the catch block.
                    if (projectCompanyMapIdList.IsNullOrEmpty() == true)
                    {
                        throw new ArgumentNullException(nameof(projectCompanyMapIdList));
                    }

                    // AllSuccess is always true here, as in the confirmation requests.
                    var param = new DeCompletionMngPerProjectSetRequestDTO
                    {
                        DataList = projectCompanyMapIdList,
                        DeCompletionReasion = reasonByCancel,
                        AllSuccess = true
                    };

                    //---------------------------------------------
                    // DTO 전송
                    //---------------------------------------------
                    var sendResult = await App.Current.CommunicationService.SendMessage<DeCompletionMngPerProjectSetRequestDTO>(
                        DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_DECOMPLETION_MANAGEMENT_PER_PROJECT,
                        DtoDataType.JSON,
                        param);

                    //---------------------------------------------
                    // 결과 처리
                    //---------------------------------------------                
                    var queryResult = sendResult.QueryResult;
                    // The reply is cast to the same wrapper type the confirmation requests use.
                    var dtoDataObject = sendResult.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

                    if (queryResult is null || queryResult.IsSuccess == false)
                    {
                        // The failure text uses the same resource pair as the status query and no
                        // cancel-specific label. A logged line alone does not show whether a
                        // cancellation or a status query failed.
                        errorLog = $"{Res.common_CompletionManagement} {Res.common_Fail}\r\n- {queryResult?.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            // The popup is posted asynchronously, as in the other methods.
                            BeginInvoke(() =>
                            {
                                // 메시지창을 표시한다.
                                DialogManager.DisplayMessage(
                                    this.Overlay,
                                    errorLog);
                            });
                        }
                    }
                    else
                    {
                        // A success without a payload is turned into a failed result.
                        if (dtoDataObject is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }

                    // The result is returned with the query outcome, the cast payload and the
                    // error text, in the same shape as the other methods.
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(queryResult, dtoDataObject, errorLog);
                }
                catch (Exception ex)
                {
                    // The catch block handles exceptions the same way as every other method in
                    // this class part.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, $"{ex.Message}");
                }
            });
        }
        /// <summary>
        /// Reservation form of cancellation. It builds the same payload as
        /// DataQueryCompletionCancel and differs only in the reservation action type and the log
        /// label.
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryCompletionCancelReserve(
            IEnumerable<int> projectCompanyMapIdList,
            string reasonByCancel = "",
            bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"준공취소처리 - 예약: projectCompanyMapIdList={projectCompanyMapIdList} / "
                        + $" reasonByCancel={reasonByCancel} / "
                        + $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // An empty or null id list is rejected before sending, as in the immediate
                    // cancellation.
                    if (projectCompanyMapIdList.IsNullOrEmpty() == true)
                    {
                        throw new ArgumentNullException(nameof(projectCompanyMapIdList));
                    }

                    // The DTO contents match the immediate cancellation field for field.
                    var param = new DeCompletionMngPerProjectSetRequestDTO
                    {
                        DataList = projectCompanyMapIdList,
                        DeCompletionReasion = reasonByCancel,
                        AllSuccess = true
                    };

                    //---------------------------------------------
                    // DTO 전송
                    //---------------------------------------------
                    var sendResult = await App.Current.CommunicationService.SendMessage<DeCompletionMngPerProjectSetRequestDTO>(
                        DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_DECOMPLETION_MANAGEMENT_PER_PROJECT_RESERV,
                        DtoDataType.JSON,
                        param);

                    //---------------------------------------------
                    // 결과 처리
                    //---------------------------------------------                
                    var queryResult = sendResult.QueryResult;
                    // The reply type is the same as every other set request in this class part.
                    var dtoDataObject = sendResult.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

                    if (queryResult is null || queryResult.IsSuccess == false)
                    {
                        // The error text has no reservation label, unlike the confirm-reserve
                        // message. In the log it reads the same as an immediate cancellation or
                        // status-query failure.
                        errorLog = $"{Res.common_CompletionManagement} {Res.common_Fail}\r\n- {queryResult?.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                // 메시지창을 표시한다.
                                DialogManager.DisplayMessage(
                                    this.Overlay,
                                    errorLog);
                            });
                        }
                    }
                    else
                    {
                        // A success without a payload still goes through the throw-and-catch path.
                        if (dtoDataObject is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }

                    // The return is identical in shape to the immediate cancellation.
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(queryResult, dtoDataObject, errorLog);
                }
                catch (Exception ex)
                {
                    // The exception is logged in full, and the caller gets only the type and
                    // message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, $"{ex.Message}");
                }
            });
        }




        /// <summary>
        /// 설치관리 작업진행 GIS 상황판: GIS 정보 쿼리
        /// </summary>
        ///
        /// <param name="param">쿼리 조건</param>
        ///
        /// <param name="showMessagePopup">(optional)메시지 팝업창을 표시할 것인가를 표시한다.</param>
        ///
        public Task<DataQueryResult<WorkProgressGisBoardDtoViewModel>> DataQueryWorkProgressGisBoard(
            QueryFilterByWorkProgressGisBoardViewModel param,
            bool showMessagePopup = false)
        {
            // Builds the GIS board request from the screen's filter view model. The project,
            // company and worker are all read from their selected items' Payload objects.
            return Task.Run(async () =>
            {
                try
                {
                    // The worker id in the log goes through ?., so a selection without a payload
                    // logs a blank worker instead of stopping the log call.
                    LogUtil.AddLog($" 설치관리/작업진행GIS상황판: ProjectId ={param.SelectedTargetProject.Payload.ProjectId} "
                        + $"/ ProjectCompanyMapId = {param.SelectedCompany.Payload.ProjectCompanyMapId} "
                        + $"/ WorkerId = {(param.SelectedRemoteUnitWorker.Payload?.UserSeqId)} "
                        + $"/ (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // errorLog is null unless the query fails.
                    string? errorLog = null;

                    // The null-forgiving operators only silence compiler warnings. A null
                    // selection or payload would still throw at run time, and the catch block
                    // below would turn that into a failed result.
                    var dtoParam = new CompanyInstallProgressGisDashboardRequestDTO
                    {
                        ProjectId = param!.SelectedTargetProject.Payload!.ProjectId,
                        ProjectCompanyMapId = param!.SelectedCompany.Payload!.ProjectCompanyMapId,
                        WorkerId = param!.SelectedRemoteUnitWorker!.IsDummy ? 0 : param!.SelectedRemoteUnitWorker!.Payload!.UserSeqId,
                        FromDateTime = param.StartDate,
                        ToDateTime = param.EndDate.EndOfDay()
                    };

                    //---------------------------------------------
                    // DTO 전송
                    //---------------------------------------------
                    var sendResult = await App.Current.CommunicationService.SendMessage<CompanyInstallProgressGisDashboardRequestDTO>(
                        DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_INSTALL_PROGRESS_GIS_DASHBOARD,
                        DtoDataType.JSON,
                        dtoParam);

                    //---------------------------------------------
                    // 결과 처리
                    //---------------------------------------------                
                    var queryResult = sendResult.QueryResult;
                    // The cast gives null for a missing or mistyped payload, and that null is
                    // caught on the success branch below.
                    var dtoDataObject = sendResult.DtoDataObject as WorkProgressGisBoardDtoViewModel;

                    if (queryResult is null || queryResult.IsSuccess == false)
                    {
                        // This message uses the project-info resource text, not the
                        // completion-management one.
                        errorLog = $"{Res.common_ProjectInfoContents} {Res.common_Fail}\r\n- {queryResult?.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            // The dialog is posted to the owning thread with BeginInvoke because
                            // this code runs inside Task.Run.
                            BeginInvoke(() =>
                            {
                                // 메시지창을 표시한다.
                                DialogManager.DisplayMessage(
                                    this.Overlay,
                                    errorLog);
                            });
                        }
                    }
                    else
                    {
                        // A success without a payload is forced into the catch path, so a returned
                        // success always carries board data.
                        if (dtoDataObject is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }

                    // The filter view model itself is not changed. Only the DTO built from it is
                    // sent.
                    return new DataQueryResult<WorkProgressGisBoardDtoViewModel>(queryResult, dtoDataObject, errorLog);
                }
                catch (Exception ex)
                {
                    // The full exception detail goes to the log, as in the other methods.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // The caller gets a failed RunResult with the exception type and message, null
                    // data, and the message as the error text.
                    return new DataQueryResult<WorkProgressGisBoardDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, $"{ex.Message}");
                }
            });
        }
    }
}
