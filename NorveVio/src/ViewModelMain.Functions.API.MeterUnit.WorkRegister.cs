/*
 * Each method sends one meter-job registration request to the server and hands the outcome back as
 * a DataQueryResult. Every method runs its work inside Task.Run. It builds or takes a request DTO
 * and sends it through App.Current.CommunicationService.SendMessage as JSON under a DtoActionType.
 * It then casts the response payload to the view-model type it expects and packs the QueryResult,
 * the payload and any error text together. All of them share one failure scheme: a server failure
 * is logged and can be shown in a dialog, while a success that carries no payload is thrown and
 * turned into a failed result by the catch block. The methods keep no state between calls, so they
 * can be called in any order.
 */
using LanvoRix;
using EldaVio;
using PellaRen;
using DorleZo;
using NorveVio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 계량기,상수도/계량기 관리/계량기 작업 등록 관리/계량기 작업 관리 API 호출
    /// </summary>
    public sealed partial class ViewModelMain
    {
        /// <summary>
        /// Sends the caller's worker-registration request unchanged. An exception raised inside the
        /// body is caught and comes back as a failed result, so callers check the result's success
        /// flag instead of catching.
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterUnitWorkRegister(MeterJobRegistWorkersSetRequestDTO req, bool showMessagePopup = false)
        {
            // Task.Run takes an async lambda here, so the returned task finishes only when the
            // awaited send and the result packing are done, not when the lambda first yields.
            var task = Task.Run<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>>(async () =>
            {
                try
                {
                    // The thread id and IsBackground flag are logged so the log shows which
                    // thread-pool thread ran the request.
                    LogUtil.AddLog($"DataQueryMeterUnitWorkRegister:  " +
                        $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    // errorLog stays null on the success path, so a null third argument in the
                    // returned result means no error text.
                    string? errorLog = null;


                    // The DtoActionType picks the server operation, and DtoDataType.JSON sets how
                    // req is serialized.
                    var response = await App.Current.CommunicationService
                         .SendMessage<MeterJobRegistWorkersSetRequestDTO>(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_REGIST_WORKERS, DtoDataType.JSON, req);

                    var result = response.QueryResult;
                    // The as cast yields null instead of throwing when the payload is missing or
                    // is of another type.
                    var resultData = response.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

                    // Both checks must pass for success: a null QueryResult or an IsSuccess of
                    // false goes to the failure branch.
                    if (result != null && result.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            // A reported success without usable data is treated as a failure: the
                            // throw lands in the catch below, which returns IsSuccess false. The
                            // string passed is the exception's parameter name, not its message, so
                            // the error text is the framework's null-argument message with that
                            // name attached.
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The failure text is a Korean context path plus the localized failure
                        // word, then a new line and the server's Reason.
                        errorLog = $"계량기 작업등록 관리/신규등록관리 등록 저장 {FensaTia.Localization.Res.common_Fail}\r\n- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            // The dialog is queued through BeginInvoke because this code runs on a
                            // pool thread. Nothing waits for it, so the method can return before
                            // the message appears.
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog!);
                            });
                        }
                    }

                    // On success resultData is non-null and errorLog is null. On failure both the
                    // server's result and the error text go back to the caller.
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // Only the log gets the stack trace; the RunResult built next carries just the
                    // exception type and message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                    var result = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");

                    // The data slot is always null on this path, so callers must check the result
                    // before reading the data.
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(result, null, ex.Message ?? "");
                }
            });

            return task;
        }

        /// <summary>
        /// Same flow as DataQueryMeterUnitWorkRegister with the same request type. Only the action
        /// type (the _RESERV variant) and the error text, which names a reserved save, differ.
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterUnitWorkRegisterReserve(MeterJobRegistWorkersSetRequestDTO req, bool showMessagePopup = false)
        {
            var task = Task.Run<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>>(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMeterUnitWorkRegisterReserve:  " +
                        $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    string? errorLog = null;


                    // Only this action type tells the server to reserve the registration instead
                    // of saving it at once.
                    var response = await App.Current.CommunicationService
                         .SendMessage<MeterJobRegistWorkersSetRequestDTO>(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_REGIST_WORKERS_RESERV, DtoDataType.JSON, req);

                    var result = response.QueryResult;
                    var resultData = response.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

                    if (result != null && result.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            // As in the immediate save, a success without a payload of the
                            // expected type becomes a failed result through the catch.
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        errorLog = $"계량기 작업등록 관리/신규등록관리/등록 저장 예약 {FensaTia.Localization.Res.common_Fail}\r\n- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog!);
                            });
                        }
                    }

                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                    var result = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");

                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(result, null, ex.Message ?? "");
                }
            });

            return task;
        }

        /// <summary>
        /// Turns uploaded spreadsheet rows into DTOs and sends them all in one upload request. It
        /// returns the server's per-upload result, not one row per input.
        /// </summary>
        public Task<DataQueryResult<SuyonggaUploadResultInfoDtoViewModel>> DataQueryMeterUnitWorkRegisterByExcel(IEnumerable<SuyonggaUploadInfoDtoViewModel> queryParam, bool isExcludeDisposedFaucet, bool showMessagePopup = false)
        {
            var task = Task.Run<DataQueryResult<SuyonggaUploadResultInfoDtoViewModel>>(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMeterUnitWorkRegisterByExcel: queryParams={queryParam}, isExcludeDisposedFaucet={isExcludeDisposedFaucet} " +
                        $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    string? errorLog = null;

                    // When IsNullOrEmpty reports true, no request is sent. The
                    // NullReferenceException is caught below, so the caller gets a failed result
                    // whose error text is just "queryParam".
                    if (queryParam.IsNullOrEmpty())
                    {
                        throw new NullReferenceException("queryParam");
                    }

                    // Select is deferred, so ToDtoType runs only when DataList is enumerated, not
                    // here.
                    var queryDataSources = queryParam.Select(i => i.ToDtoType());

                    // AllSuccess and ContainsData are always sent as true. Only IsExceptSuyClosure
                    // changes, and it takes isExcludeDisposedFaucet.
                    MeterJobListExcelUploadSetRequestDTO send = new() { DataList = queryDataSources, AllSuccess = true, ContainsData = true, IsExceptSuyClosure = isExcludeDisposedFaucet };


                    var response = await App.Current.CommunicationService
                         .SendMessage<MeterJobListExcelUploadSetRequestDTO>(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_LIST_BY_EXCEL_UPLOAD, DtoDataType.JSON, send);

                    var result = response.QueryResult;
                    var resultData = response.DtoDataObject as SuyonggaUploadResultInfoDtoViewModel;

                    if (result != null && result.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // Unlike the other methods, the failure text uses only localized labels
                        // (the Excel-upload label and the failure word) before the server reason.
                        errorLog = $"{FensaTia.Localization.Res.common_UploadExcell} {FensaTia.Localization.Res.common_Fail}\r\n- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog!);
                            });
                        }
                    }

                    return new DataQueryResult<SuyonggaUploadResultInfoDtoViewModel>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                    var result = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");

                    return new DataQueryResult<SuyonggaUploadResultInfoDtoViewModel>(result, null, ex.Message ?? "");
                }
            });

            return task;
        }


        /// <summary>
        /// Fetches the registration management status for one project. The request carries nothing
        /// but projectID.
        /// </summary>
        public Task<DataQueryResult<MeterUnitWorkerRegistMngStatusDtoViewModel>> DataQueryMeterUnitWorkRegistMngStatus(int projectID, bool showMessagePopup = false)
        {
            var task = Task.Run<DataQueryResult<MeterUnitWorkerRegistMngStatusDtoViewModel>>(async () =>
            {
                try
                {
                    LogUtil.AddLog($" 계량기 작업 등록관리/신규등록관리/작업등록 관리현황: Project ID={projectID} " +
                        $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    string? errorLog = null;

                    // The request is built here from the single id, so callers cannot set any
                    // other filter.
                    var req = new MeterJobRegistMngStatusRequestDTO
                    {
                        ProjectId = projectID,
                    };

                    var response = await App.Current.CommunicationService
                       .SendMessage<MeterJobRegistMngStatusRequestDTO>(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_REGIST_MNG_STATUS, DtoDataType.JSON, req);

                    var result = response.QueryResult;
                    // A payload of any other type casts to null; on a success reply that is thrown
                    // and returned as a failure.
                    var resultData = response.DtoDataObject as MeterUnitWorkerRegistMngStatusDtoViewModel;

                    if (result != null && result.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        errorLog = $" 계량기 작업 등록관리/신규등록관리/작업등록 관리현황 {FensaTia.Localization.Res.common_Fail}\r\n- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog!);
                            });
                        }
                    }

                    return new DataQueryResult<MeterUnitWorkerRegistMngStatusDtoViewModel>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                    var result = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");

                    return new DataQueryResult<MeterUnitWorkerRegistMngStatusDtoViewModel>(result, null, ex.Message ?? "");
                }
            });

            return task;
        }

        /// <summary>
        /// Fetches the workers' registration status for one project-company mapping id. The request
        /// is built the same way as the project status query.
        /// </summary>
        public Task<DataQueryResult<MeterUnitWorkerManRegistStatusDtoViewModel>> DataQueryMeterUnitWorkerManMngRegistStatus(int projectcompanymapID, bool showMessagePopup = false)
        {
            var task = Task.Run<DataQueryResult<MeterUnitWorkerManRegistStatusDtoViewModel>>(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMeterUnitWorkerManMngRegistStatus: ProjectCompanyMapId ID={projectcompanymapID} " +
                        $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    string? errorLog = null;

                    var req = new MeterJobWorkersRegistStatusRequestDTO
                    {
                        ProjectCompanyMapId = projectcompanymapID,
                    };

                    // The action type name is used as it stands; it chooses the workers-status
                    // operation on the server.
                    var response = await App.Current.CommunicationService
                         .SendMessage<MeterJobWorkersRegistStatusRequestDTO>(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_WORKERS_GEGIST_STATUS, DtoDataType.JSON, req);

                    var result = response.QueryResult;
                    var resultData = response.DtoDataObject as MeterUnitWorkerManRegistStatusDtoViewModel;

                    if (result != null && result.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // This failure text is built from the same localized upload and failure
                        // labels as the Excel method.
                        errorLog = $"{FensaTia.Localization.Res.common_UploadExcell} {FensaTia.Localization.Res.common_Fail}\r\n- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog!);
                            });
                        }
                    }

                    return new DataQueryResult<MeterUnitWorkerManRegistStatusDtoViewModel>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                    var result = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");

                    return new DataQueryResult<MeterUnitWorkerManRegistStatusDtoViewModel>(result, null, ex.Message ?? "");
                }
            });

            return task;
        }

        /// <summary>
        /// 계량기 작업 등록관리 - 작업취소를 조회하는 API
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterUnitWorkRegisterManagementAsCancel(PaginationQueryItemViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // Fetches one page of jobs for the cancel screen. The page size and index come from
            // the pagination wrapper and the filters from its Payload.
            var task = Task.Run<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>(async () =>
            {
                try
                {
                    // The log tag reads DataQuerySuyonggaRegisterManagementAsCancel, not this
                    // method's name, so search the logs for that text.
                    LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsCancel: queryParams={pageQueryParam} " +
                        $"(ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    string? errorLog = null;

                    // A null wrapper sends no request. The caught exception gives a failed result
                    // whose error text is "pageQueryParam".
                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException("pageQueryParam");
                    }

                    // The ! only silences the nullable warning and adds no runtime check.
                    // ToByMeterUnitDtoType produces the MeterJobListForDeRegistRequestDTO sent
                    // below.
                    var queryDataSource = pageQueryParam.Payload!.ToByMeterUnitDtoType();
                    // The paging fields are set after conversion, so the wrapper's values win. For
                    // example, ItemsPerPageCount 20 and TargetPageIndex 3 send PageRowCount 20 and
                    // PageIndex 3.
                    queryDataSource.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    queryDataSource.PageIndex = pageQueryParam.TargetPageIndex;

                    var response = await App.Current.CommunicationService.SendMessage<MeterJobListForDeRegistRequestDTO>(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_LIST_FOR_DE_REGIST, DtoDataType.JSON, queryDataSource);

                    var result = response.QueryResult;
                    // The server's reply is expected to already be in the paginated view-model
                    // type. Any other type makes the success path throw.
                    var resultData = response.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    if (result != null && result.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The failure text names the job-cancel screen so its log lines can be
                        // told apart from the other methods.
                        errorLog = $"계량기 작업등록 관리 - 작업취소 {FensaTia.Localization.Res.common_Fail}\r\n- {result.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog!);
                            });
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                    var result = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");

                    // As in every method here, a caught exception returns null data with the
                    // exception message as the error text.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(result, null, ex.Message ?? "");
                }
            });

            return task;
        }
    }
}
