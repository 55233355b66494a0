/*
 * Each method sends one meter-work request to App.Current.CommunicationService and wraps the reply
 * in a DataQueryResult. The paged queries build a request DTO from the query view model's Payload,
 * copy the paging values onto it, await SendMessage on a thread-pool task and cast the returned
 * object to the expected view-model type. The report export builds its request from a date range
 * instead. On failure each method logs the reason and can show it in a dialog through BeginInvoke,
 * and exceptions inside the task become a failed RunResult rather than a faulted task.
 * DataQueryMeterUnitWorkRegisterManagementAsNew checks its input and then hands off to either the
 * BySuyongga or the ByProject variant.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using System;
using System.Threading.Tasks;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {


        #region 계량기자산관리/계량기 작업 동파이력 조회

        /// <summary>
        /// Returns one page of frozen-history rows. The task's result carries the RunResult, the
        /// cast data and an error text. Exceptions thrown inside the task body are caught, so
        /// callers inspect the result instead of catching.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterUnitWorkFrozenHistory(PaginationQueryItemViewModel<MeterUnitWorkFrozenHistoryQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // Task.Run moves the log, conversion and send off the caller's thread. The log line
            // records the thread id and background flag, which shows which thread did the work.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsCancel: queryParams={pageQueryParam} (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;
                    // This check runs inside the try, so a null argument comes back as a failed
                    // DataQueryResult whose message is the exception text. It is not thrown to the
                    // caller.
                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    // The conversion uses Payload without a null check, so a null Payload also
                    // ends in the catch block below as a failed result.
                    MeterJobFreezingHisListRequestDTO request = pageQueryParam.Payload.ToDtoType();

                    // Paging is copied unchanged after conversion. For example, ItemsPerPageCount
                    // 50 and TargetPageIndex 3 become PageRowCount 50 and PageIndex 3 on the
                    // request.
                    request.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    request.PageIndex = pageQueryParam.TargetPageIndex;

                    // The send is awaited inside the task. The returned object exposes QueryResult
                    // (success flag and reason) and DtoDataObject (the decoded payload) as
                    // separate fields.
                    var queryResult = await App.Current.CommunicationService.SendMessage<MeterJobFreezingHisListRequestDTO>(
                        LanvoRix.DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_FREEZING_HIS_LIST, LanvoRix.DtoDataType.JSON, request);

                    RunResult result = queryResult.QueryResult;
                    // The `as` cast gives null when the payload is of another type instead of
                    // throwing, so a type mismatch is caught by the success check that follows.
                    PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    // A successful RunResult with no usable data counts as an error. The throw is
                    // caught below, and the caller gets a failed result whose message contains
                    // "resultData is NULL".
                    if (result != null && result.IsSuccess)
                    {
                        if (resultData == null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // The error text joins the screen label, the localized failure word and
                        // the server's reason on a new line. Example: label + fail word, then
                        // "\r\n- " + Reason.
                        errorLog = $"계량기자산관리/계량기 작업 동파이력 {FensaTia.Localization.Res.common_Fail}" + $"\r\n- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            // This method runs on a thread-pool thread, so the dialog is queued
                            // through BeginInvoke rather than shown directly. The return below
                            // does not wait for the dialog.
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // On success errorLog stays null. On failure resultData is whatever the cast
                    // produced, so callers should check the RunResult before using the data.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // The log gets the type, message and stack trace. The returned RunResult
                    // carries only the type and message, and the third argument carries only the
                    // message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }



        /// <summary>
        /// Data Query 
        /// </summary>
        public Task<DataQueryResult<MeterUnitFrozenHisReportDtoViewModel>> DataQueryMeterUnitWorkFrozenReportExport(
            DateTime startDt
            ,DateTime endDt
            , bool showMessagePopup = false)
        {
            // Same send-and-wrap pattern as the paged queries, but with no paging and no query
            // view model. The two dates are the whole input.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMeterUnitWorkFrozenReportExport (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // startDt and endDt go to FromDateTime and ToDateTime as given, without
                    // ordering or range checks here.
                    MeterJobFreezingHisReportRequestDTO request = new MeterJobFreezingHisReportRequestDTO()
                    {
                        FromDateTime = startDt,
                        ToDateTime = endDt
                    };


                    var queryResult = await App.Current.CommunicationService.SendMessage<MeterJobFreezingHisReportRequestDTO>(
                        LanvoRix.DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_PREEZING_HIS_REPORT, LanvoRix.DtoDataType.JSON, request);

                    RunResult result = queryResult.QueryResult;
                    // The expected payload is a single report view model, not a paged list, so the
                    // cast target differs from the other methods.
                    MeterUnitFrozenHisReportDtoViewModel resultData = queryResult.DtoDataObject as MeterUnitFrozenHisReportDtoViewModel;

                    if (result != null && result.IsSuccess)
                    {
                        if (resultData == null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // Same layout as the other error texts, with a label for the
                        // statistics-export screen so logs and dialogs can tell the two
                        // frozen-history calls apart.
                        errorLog = $"계량기자산관리/계량기 작업 동파이력 - 동파발생 통계자료 출력 {FensaTia.Localization.Res.common_Fail}" + $"\r\n- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // Built the same way as in the paged queries: RunResult, cast data, and
                    // errorLog (null on success).
                    return new DataQueryResult<MeterUnitFrozenHisReportDtoViewModel>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                    // Failures here produce a DataQueryResult with null data, matching the error
                    // shape of the other methods.
                    return new DataQueryResult<MeterUnitFrozenHisReportDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }



        #endregion




        #region 계량기자산관리/계량기 작업자별 작업현황 조회
        /// <summary>
        /// Returns one page of work status per worker. The flow matches the frozen-history query
        /// apart from the conversion method, the action type and the error label.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterUnitWorkersStatus(PaginationQueryItemViewModel<MeterUnitWorkersStatusQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsCancel: queryParams={pageQueryParam} (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;
                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    // This variant converts the Payload with ToCancelDtoType instead of ToDtoType.
                    // Paging is then applied on top the same way.
                    MeterJobStatusPerWorkersListRequestDTO request = pageQueryParam.Payload.ToCancelDtoType();

                    request.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    request.PageIndex = pageQueryParam.TargetPageIndex;

                    // The action type selects the per-worker status query. The JSON data type and
                    // the reply handling are the same as in the other methods.
                    var queryResult = await App.Current.CommunicationService.SendMessage<MeterJobStatusPerWorkersListRequestDTO>(
                        LanvoRix.DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_STATUS_PER_WORKERS, LanvoRix.DtoDataType.JSON, request);

                    RunResult result = queryResult.QueryResult;
                    PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    if (result != null && result.IsSuccess)
                    {
                        if (resultData == null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // The label in this error text names the per-worker status screen. Like
                        // the others, it is followed by the localized failure word and the server
                        // reason.
                        errorLog = $"계량기자산관리/계량기 작업자별 작업현황 조회 {FensaTia.Localization.Res.common_Fail}" + $"\r\n- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }
                   
                    // Success leaves errorLog null. Failure returns whatever the cast produced
                    // along with the error text.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }




        #endregion





        #region 계량기 작업등록 관리/신규등록관리/수용가 조회

        /// <summary>
        /// Picks the query variant from Payload.BySuyongga. Unlike the variants, it checks its
        /// input on the calling thread before any task exists.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterUnitWorkRegisterManagementAsNew(PaginationQueryItemViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsNew: queryParams={pageQueryParam} (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

            // Null pageQueryParam or null Payload throws straight to the caller here. It does not
            // become a failed DataQueryResult as the inner null checks do.
            if (pageQueryParam == null || pageQueryParam.Payload == null)
            {
                throw new NullReferenceException(nameof(pageQueryParam));
            }

            // true routes to the BySuyongga request, false to the ByProject request. Both return
            // the same result type, so callers need not know which one ran.
            if (pageQueryParam.Payload.BySuyongga)
            {
                return DataQueryMeterUnitWorkRegisterManagementAsNewBySuyongga(pageQueryParam, showMessagePopup);
            }
            else
            {
                // The method name is used as it stands. Both branches pass showMessagePopup
                // through unchanged.
                return DataQueryMeterUnitWoorkRegisterManagementAsNewByProject(pageQueryParam, showMessagePopup);
            }
        }


        /// <summary>
        /// Paged query built from the Payload by ToBySuyonggaDtoType. It can also be called
        /// directly, in which case its own null check applies.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterUnitWorkRegisterManagementAsNewBySuyongga(PaginationQueryItemViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsNewBySuyongga: queryParams={pageQueryParam} (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;
                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    // Unlike the dispatcher, this method does not check Payload for null here. A
                    // null Payload surfaces through the catch block as a failed result.
                    MeterJobListBySuyonggaRequestDTO request = pageQueryParam.Payload.ToBySuyonggaDtoType();

                    request.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    request.PageIndex = pageQueryParam.TargetPageIndex;

                    // The action type selects the job list keyed by Suyongga. The paging fields
                    // set just above travel in the same JSON request.
                    var queryResult = await App.Current.CommunicationService.SendMessage<MeterJobListBySuyonggaRequestDTO>(
                        LanvoRix.DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_LIST_BY_SUYONGGA, LanvoRix.DtoDataType.JSON, request);

                    RunResult result = queryResult.QueryResult;
                    PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    if (result != null && result.IsSuccess)
                    {
                        if (resultData == null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // The error label ends in the by-Suyongga marker so it can be told apart
                        // from the by-project error below.
                        errorLog = $"계량기 작업등록 관리/신규등록관리/수용가조회 - 수용가별 {FensaTia.Localization.Res.common_Fail}" + $"\r\n- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }


        /// <summary>
        /// Paged query built from the Payload by ToByProjectDtoType. The request type is a
        /// project-level DTO, but the result is read as the same paged Suyongga view model.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterUnitWoorkRegisterManagementAsNewByProject(PaginationQueryItemViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsNewByProject: queryParams={pageQueryParam} (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;
                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    // Conversion and paging follow the same order as the other variants, so paging
                    // values set by the caller take effect on the request.
                    ProjectSuyonggaMngPerProjectRequestDTO request = pageQueryParam.Payload.ToByProjectDtoType();

                    request.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    request.PageIndex = pageQueryParam.TargetPageIndex;

                    // The action type selects the by-project job list. Reply handling is the same
                    // as in the by-Suyongga variant.
                    var queryResult = await App.Current.CommunicationService.SendMessage<ProjectSuyonggaMngPerProjectRequestDTO>(
                        LanvoRix.DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_LIST_BY_PROJECT, LanvoRix.DtoDataType.JSON, request);

                    RunResult result = queryResult.QueryResult;
                    PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    if (result != null && result.IsSuccess)
                    {
                        if (resultData == null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // The label ends in the by-project marker, matching the dispatcher's false
                        // branch.
                        errorLog = $"계량기 작업등록 관리/신규등록관리/수용가조회 - 사업별 {FensaTia.Localization.Res.common_Fail}" + $"\r\n- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // Returned the same way as the by-Suyongga variant, so the dispatcher's
                    // callers receive one result shape from either branch.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }




        #endregion





    }
}
