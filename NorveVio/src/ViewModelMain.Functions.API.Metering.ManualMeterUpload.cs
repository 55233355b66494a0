/*
 * Manual meter-reading operations on the main view model: a paged reading-history query,
 * validating an Excel upload, registering a validated upload, fetching an uploaded file, fetching
 * the validation rows of an upload, and listing upload history. Every method runs its body on a
 * thread-pool task through Task.Run, builds one request DTO, awaits
 * App.Current.CommunicationService.SendMessage with a method-specific DtoActionType, and casts the
 * response's DtoDataObject to the expected view-model type. No method lets an exception escape:
 * failures are logged and returned inside a DataQueryResult whose RunResult carries the outcome.
 * When showMessagePopup is true, a server-side failure also shows a dialog. The registration
 * method takes the same type the validation method returns and sends only its UploadKey, so
 * validation is expected to have produced that key first.
 */
using System;
using System.Linq;
using System.Windows;
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using MelvaNex;
using ObvoTo;
using UpgResId = NorveVio.Localization.Res;
using DorleZo;
using AlraVio;
using System.Threading;
using System.Threading.Tasks;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        #region 검침
        /// <summary> 수기검침결과 History 관리데이터쿼리 
        /// </summary> 
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>>> DataQueryMeterHistoryByManualMeterHistoryManagement(PaginationQueryItemViewModel<ManualMeterHistoryManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
            => Task.Run(async () =>
            {
                // Argument checks below throw on purpose, because the catch block turns any
                // exception into a failed DataQueryResult; callers must inspect the returned
                // result rather than expect the task to fault.
                try
                {
                    // Thread id and IsBackground are logged to show that the body runs on the pool
                    // thread picked by Task.Run, not on the caller's thread.
                    LogUtil.AddLog($"DataQueryMeterHistoryByManualMeterHistoryManagement: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // Stays null on success and on exceptions; it is set only in the
                    // server-failure branch and becomes the third argument of the returned result.
                    string errorLog = null;

                    // Both the wrapper and its Payload are required because the payload supplies
                    // the filters and the selected target, while the wrapper supplies paging.
                    if (pageQueryParam is null || pageQueryParam.Payload is null)
                        throw new NullReferenceException(nameof(pageQueryParam));

                    var queryParam = pageQueryParam.Payload;

                    // Only filter items in the DATETIME_BEGIN_END group are considered; if several
                    // match, only the first one is used below.
                    var filters = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END);
                    if (filters.IsNullOrEmpty())
                        throw new ArgumentNullException(UpgResId.toast_FilterNull); // 필터 정보가 NULL

                    // The first filter's dates pass through StartOfDay and EndOfDay here, whereas
                    // the upload-history query at the end of the class sends its StartDate and
                    // EndDate unchanged.
                    var FromDate = filters.First().StartDate.StartOfDay();
                    var ToDate = filters.First().EndDate.EndOfDay();

                    // The '?.' makes a missing SuyonggaInfo send a null SuyPkMain, but a null
                    // SelectedSuyongga or OriginalTargetInfo throws and yields a failed result;
                    // page size and index come from the pagination wrapper, not the payload.
                    var requestData = new DirectMeterGumchimDataRequestDTO
                    {
                        FromDateTime = FromDate,
                        ToDateTime = ToDate,
                        SuyPkMain = queryParam.SelectedSuyongga.OriginalTargetInfo.SuyonggaInfo?.SuyPkMain,
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    // Awaited inside the Task.Run lambda, so the returned task completes only
                    // after the server reply has been processed.
                    var response = await App.Current.CommunicationService.SendMessage<DirectMeterGumchimDataRequestDTO>(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_DATA, DtoDataType.JSON, requestData);

                    var queryResult = response.QueryResult;
                    // The 'as' cast gives null instead of throwing when the payload has another
                    // type; a successful reply with such a payload is then reported as a failure
                    // by the throw inside the success branch.
                    var resultData = response.DtoDataObject as PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>;

                    if (queryResult is not null && queryResult.IsSuccess)
                    {
                        // This ArgumentNullException is caught below, so a success flag without
                        // usable data reaches the caller as a failed RunResult with a null
                        // payload.
                        if (resultData is null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // The message joins a localized label, a localized fail word and the
                        // server's Reason on a new line; it is both logged and, optionally, shown.
                        errorLog = $"{Res.common_ManualGumchimManagement} {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        // The dialog is queued through BeginInvoke rather than opened directly
                        // because this code is on a pool thread; the method returns without
                        // waiting for the dialog.
                        if (showMessagePopup)
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog); // 수기검침결과 실패
                            });
                    }

                    // On the failure branch the original queryResult is passed through unchanged,
                    // together with whatever the cast produced and the built error text.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // The log keeps the stack trace, but the returned RunResult holds only the
                    // exception type and message, and the error text holds only the message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<PaginationQueryResultItemViewModel<MeteringResultItemDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"),
                        null,
                        ex.Message ?? "");
                }
            });
        #endregion 검침

        #region 수기검침
        /// <summary> 수기검침 업로드 검증 데이터쿼리
        /// </summary> 
        public Task<DataQueryResult<ManualMeterUploadResultInfoDtoViewModel>> DataQueryMeterByManualMeterExcelUploadValid(ManualMeterUploadInfoDtoViewModel param, bool showMessagePopup = false)
            => Task.Run(async () =>
            {
                try
                {
                    // Same pattern as the history query: the body runs on a pool thread and every
                    // exception becomes a failed result.
                    LogUtil.AddLog($"DataQueryMeterByManualMeterExcelUploadValid: (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    // The whole file at UpLoadFilePath is read into bytes and sent together with
                    // the rows already parsed on the client; a null param or an unreadable path
                    // throws here and is returned as a failure.
                    var requestData = new DirectMeterGumchimUploadSetRequestDTO
                    {
                        SetType = SetType.DELETE,
                        FileData = UtilExcel.FileToByteArray(param.UpLoadFilePath),
                        FileName = param.FileName,
                        FileType = AttatchedFileType.EXCEL,
                        DataList = param.UpLoadDataList.Select(c => c.ToDtoType())
                    };

                    // The reply is expected to carry a ManualMeterUploadResultInfoDtoViewModel,
                    // the type that the registration method below accepts as its input.
                    var response = await App.Current.CommunicationService.SendMessage<DirectMeterGumchimUploadSetRequestDTO>(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_DIRECT_METER_GUMCHIM_UPLOAD_VALID, DtoDataType.JSON, requestData);

                    var queryResult = response.QueryResult;
                    var resultData = response.DtoDataObject as ManualMeterUploadResultInfoDtoViewModel;

                    // As in the other methods, success requires both a non-null successful
                    // queryResult and a payload of the expected type.
                    if (queryResult is not null && queryResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // The text prefix is a fixed literal rather than a resource string; only
                        // the fail word and the server Reason vary.
                        errorLog = $"수기검침 엑셀 업로드 검증 {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        // The popup is shown only when the caller asks for it; the failure is
                        // logged and returned either way.
                        if (showMessagePopup)
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                    }

                    return new DataQueryResult<ManualMeterUploadResultInfoDtoViewModel>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<ManualMeterUploadResultInfoDtoViewModel>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"),
                        null,
                        ex.Message ?? "");
                }
            });

        /// <summary> 수기검침 업로드 일괄등록 데이터쿼리
        /// </summary> 
        public Task<DataQueryResult<ManualMeterUploadResultInfoDtoViewModel>> DataQueryMeterByManualMeterExcelUpload(ManualMeterUploadResultInfoDtoViewModel param, bool showMessagePopup = false)
            => Task.Run(async () =>
            {
                try
                {
                    // Runs after validation: this request registers rows the server already holds
                    // for an upload instead of resending the file.
                    LogUtil.AddLog($"DataQueryMeterByManualMeterExcelUpload: (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    // Only the UploadKey is taken from param, so the rest of the validation result
                    // does not affect the request; a null param throws and is returned as a
                    // failure.
                    var requestData = new DirectMeterGumchimUploadRegistRequestDTO
                    {
                        SetType = SetType.DELETE,
                        UploadKey = param.UploadKey,
                    };

                    // The reply is cast to the same result type used by validation, so callers can
                    // read both replies with the same code.
                    var response = await App.Current.CommunicationService.SendMessage<DirectMeterGumchimUploadRegistRequestDTO>(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_SET_DIRECT_METER_GUMCHIM_UPLOAD, DtoDataType.JSON, requestData);

                    var queryResult = response.QueryResult;
                    var resultData = response.DtoDataObject as ManualMeterUploadResultInfoDtoViewModel;

                    if (queryResult is not null && queryResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // Message prefix is fixed text; the server's Reason follows on its own
                        // line.
                        errorLog = $"수기검침 엑셀 일괄업로드 {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                    }

                    return new DataQueryResult<ManualMeterUploadResultInfoDtoViewModel>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<ManualMeterUploadResultInfoDtoViewModel>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"),
                        null,
                        ex.Message ?? "");
                }
            });

        /// <summary> 검침관리/수기검침 - 업로드 파일 다운로드
        /// </summary> 
        public Task<DataQueryResult<ManualMeterUploadInfoDtoViewModel>> DataQueryMenuakUnitUploadFileDown(string uploadkey, bool showMessagePopup = false)
            => Task.Run(async () =>
            {
                try
                {
                    // Fetches what was stored for one earlier upload, identified only by its key.
                    LogUtil.AddLog($"DataQueryMenuakUnitUploadFileDown: (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    // The key is sent as given; this method does not check it for null or empty
                    // values and leaves that to the server's reply.
                    var requestData = new DirectMeterGumchimUploadFileRequestDTO
                    {
                        UploadKey = uploadkey
                    };

                    var response = await App.Current.CommunicationService.SendMessage<DirectMeterGumchimUploadFileRequestDTO>(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_UPLOAD_FILE, DtoDataType.JSON, requestData);

                    var queryResult = response.QueryResult;
                    // The result is cast to ManualMeterUploadInfoDtoViewModel, the same type the
                    // validation method takes as input.
                    var resultData = response.DtoDataObject as ManualMeterUploadInfoDtoViewModel;

                    if (queryResult is not null && queryResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // Failure text names the download step and appends the server Reason.
                        errorLog = $"검침관리/수기검침 업로드 파일 다운로드 {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                    }

                    return new DataQueryResult<ManualMeterUploadInfoDtoViewModel>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<ManualMeterUploadInfoDtoViewModel>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"),
                        null,
                        ex.Message ?? "");
                }
            });
        /// <summary> 검침관리/수기검침 - 업로드 검증결과 다운로드
        /// </summary> 
        public Task<DataQueryResult<ManualMeterUploadResultInfoDtoViewModel>> DataQueryManualMeterUnitGetUploadRowInfo(string uploadkey, bool showMessagePopup = false)
            => Task.Run(async () =>
            {
                try
                {
                    // Retrieves the rows of one upload, with their validation outcome, for display
                    // or export.
                    LogUtil.AddLog($"DataQueryManualMeterUnitGetUploadRowInfo: (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    // The request asks for rows at UploadStep.입력요청 and sets ContainsImage, so the
                    // reply can be much larger than a plain row list.
                    var requestData = new DirectMeterGumchimUploadRowListRequestDTO
                    {
                        UploadKey = uploadkey,
                        UploadStep = UploadStep.입력요청,
                        ContainsImage = true
                    };

                    var response = await App.Current.CommunicationService.SendMessage<DirectMeterGumchimUploadRowListRequestDTO>(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_UPLOAD_ROW_LIST, DtoDataType.JSON, requestData);

                    var queryResult = response.QueryResult;
                    // Shares its result type with validation and registration, so the same view
                    // can show all three replies.
                    var resultData = response.DtoDataObject as ManualMeterUploadResultInfoDtoViewModel;

                    if (queryResult is not null && queryResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // Fixed prefix plus the server Reason, logged at error level before the
                        // optional popup.
                        errorLog = $"수기검침 업로드 검증결과 다운로드 {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                    }

                    return new DataQueryResult<ManualMeterUploadResultInfoDtoViewModel>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<ManualMeterUploadResultInfoDtoViewModel>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"),
                        null,
                        ex.Message ?? "");
                }
            });

        /// <summary> 수기검침 업로드 , 검증이력 쿼리 
        /// </summary>  
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<ManualMeterExcelUploadHistoryDtoViewModel>>> DataQueryMeterHistoryByManualMeterExcelUpload(PaginationQueryItemViewModel<ManualMeterRegistManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
            => Task.Run(async () =>
            {
                try
                {
                    // Lists earlier uploads and validations by date range and author; unlike the
                    // reading-history query, no paging values are sent.
                    LogUtil.AddLog($"DataQueryMeterHistoryByManualMeterExcelUpload: (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    // pageQueryParam and its Payload are not checked first; if either is null the
                    // NullReferenceException is caught and returned as a failed result.
                    var filters = pageQueryParam.Payload.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END);
                    if (filters.IsNullOrEmpty())
                        throw new ArgumentNullException(UpgResId.toast_FilterNull); // 필터 정보가 NULL

                    // FirstOrDefault always finds an item here because the empty case threw above;
                    // the dates are sent without the day-boundary adjustment used by the
                    // reading-history query.
                    var requestData = new DirectMeterGumchimUploadListRequestDTO
                    {
                        FromDateTime = filters.FirstOrDefault().StartDate,
                        ToDateTime = filters.FirstOrDefault().EndDate,
                        RegisterUserName = filters.FirstOrDefault().Author ,
                    };

                    var response = await App.Current.CommunicationService.SendMessage<DirectMeterGumchimUploadListRequestDTO>(DtoActionType.SMARTMETERING_GUMCHIM_MANAGEMENT_GET_DIRECT_METER_GUMCHIM_UPLOAD_LIST, DtoDataType.JSON, requestData);

                    var queryResult = response.QueryResult;
                    // Although no page index or size is requested, the reply is still cast to a
                    // paginated result type.
                    var resultData = response.DtoDataObject as PaginationQueryResultItemViewModel<ManualMeterExcelUploadHistoryDtoViewModel>;

                    if (queryResult is not null && queryResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // Failure text combines a fixed prefix with the server Reason and is
                        // returned as the third value.
                        errorLog = $"수기검침 업로드 및 검증 {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<ManualMeterExcelUploadHistoryDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // As in every method here, the stack trace goes to the log only; the caller
                    // receives the exception type and message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<PaginationQueryResultItemViewModel<ManualMeterExcelUploadHistoryDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"),
                        null,
                        ex.Message ?? "");
                }
            });
        #endregion 수기검침
    }
}
