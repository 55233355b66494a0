/*
 * These methods send settings and technical-support requests through
 * App.Current.CommunicationService and wrap each reply in a DataQueryResult. Each worker method
 * runs on a thread-pool task through Task.Run. It builds a request DTO from the caller's
 * parameters, awaits SendMessage with a DtoActionType, casts the reply payload to the expected
 * type, and returns the RunResult, the payload and an error text together. A failed reply is
 * logged and can be shown in a dialog through BeginInvoke. Exceptions inside the task body are
 * caught and returned as a failed RunResult instead of faulting the task.
 * DataQueryConfigSupportBySqlQueryInfo only picks between the SQL GET and SET methods.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NorveVio;

public sealed partial class ViewModelMain
{
    /// <summary>
    /// 라이선스 엑셀 업로드 (설정)
    /// </summary>
    public Task<DataQueryResult<LicenseUploadSetResponseDTO>> DataQueryConfigUploadExcelData(List<LicenseInfoDtoViewModel> dtos, SetType setType = SetType.NONE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
    {
        // The whole body runs on a thread-pool thread, so the caller's thread is not held while
        // the request is sent and awaited.
        return Task.Run(async () =>
        {
            try
            {
                // The thread id and IsBackground flag in the log show which thread ran the body. A
                // null dtos list throws here on Count, and the catch below turns that into a
                // failed result.
                LogUtil.AddLog($"DataQueryConfigUploadExcelData: UploadRowCount={dtos.Count}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}, showMessagePopup={showMessagePopup} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                // errorLog stays null on success and is set only in the failure branch. Callers
                // can therefore tell a server-side failure apart from a clean reply by its text.
                string errorLog = null;

                // Each row is converted with ToDtoType, keeping the list order. An empty list
                // still produces a request with an empty DataList, and that request is sent.
                var requestData = new LicenseUploadSetRequestDTO()
                {
                    DataList = dtos.Select(c => c.ToDtoType()).ToList()
                };
                // The DtoActionType selects the server operation. The reply carries both the
                // RunResult and a payload object.
                var resultData = await App.Current.CommunicationService.SendMessage<LicenseUploadSetRequestDTO>(
                    DtoActionType.SMARTMETERING_SETTINGS_SET_LICENSE_UPLOAD, DtoDataType.JSON, requestData);
                RunResult result = resultData.QueryResult;
                // The as cast yields null if the payload is missing or of another type, instead of
                // throwing.
                var dtos_Result = resultData.DtoDataObject as LicenseUploadSetResponseDTO;
                // Success needs a non-null RunResult with IsSuccess set. On success a null payload
                // is treated as an error: the throw lands in the catch below, which returns a
                // failed result carrying the exception message.
                if (result != null && result.IsSuccess)
                {
                    if (dtos_Result == null)
                        throw new ArgumentNullException($"resultData is NULL");
                }
                else
                {
                    // The error text combines a fixed context tag, the localized failure word and
                    // the server's Reason, so the log line and the popup show the same message.
                    errorLog = $"[환경설정/라이선스관리 - 엑셀업로드 {Res.common_Fail}]\r\n-{result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        // The dialog display is handed to BeginInvoke instead of being called from
                        // the pool thread. The lambda captures errorLog, which is not changed
                        // after this point, and the method returns without waiting for the dialog.
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                // On failure the payload from the cast, possibly null, is still passed along
                // beside the failed RunResult and the error text.
                return new DataQueryResult< LicenseUploadSetResponseDTO > (result, dtos_Result, errorLog);
            }
            catch (Exception ex)
            {
                // The full stack trace goes only to the log. The returned RunResult keeps just the
                // exception type and message.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                // For example, a missing payload on success gives RunResult(false,
                // "System.ArgumentNullException\r\n…") with a null payload and ex.Message as the
                // error text. The ?? "" makes the error text an empty string if the message is
                // null.
                return new DataQueryResult<LicenseUploadSetResponseDTO>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }

    #region 기술지원
    /// <summary>
    /// (DB 쿼리 조회 / 제어)
    /// </summary>
    public Task<DataQueryResult<TechSupportItemInfo>> DataQueryConfigSupportBySqlQueryInfo(SystemConfigQueryParameterDtoViewModel pageQueryParam, bool showMessagePopup = false)
    {
        // This method does its check and dispatch on the caller's thread before any task exists. A
        // null pageQueryParam therefore throws straight to the caller instead of coming back as a
        // failed result.
        LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsNew: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
        if (pageQueryParam == null)
            throw new NullReferenceException("pageQueryParam");

        // IsGetQuery picks the read path or the write path. Both return the same result type, so
        // callers handle either the same way.
        if (pageQueryParam.IsGetQuery)
        {
            return DataQueryConfigGetSupportBySqlGetInfo(pageQueryParam, showMessagePopup);
        }
        else
        {
            return DataQueryConfigGetSupportBySqlSetInfo(pageQueryParam, showMessagePopup);
        }
    }
    /// <summary>
    /// The GET variant sends the SQL text with the selected database, a row limit, an overflow
    /// count and a timeout in seconds.
    /// </summary>
    public Task<DataQueryResult<TechSupportItemInfo>> DataQueryConfigGetSupportBySqlGetInfo(SystemConfigQueryParameterDtoViewModel queryParam, bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryConfigGetCommonCodeInfo: queryParam={queryParam}, (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                string errorLog = null;

                // Inside the task a null parameter throws NullReferenceException, which the catch
                // turns into a failed result. When this method is called through the dispatcher
                // above, the parameter has already been checked.
                if (queryParam == null)
                    throw new NullReferenceException("queryParam");

                // Each field is copied straight from the view model with no validation here. Range
                // checks on MaxLimit, OverflowCount or SetTimeOut, if any, are left to the
                // receiving side.
                var requestData = new TechSupportQueryRequestDTO()
                {
                    Sql = queryParam.QueryText,
                    DatabaseSelectType = queryParam.SelectedDatabaseSelectType,
                    LimitCount = queryParam.MaxLimit,
                    OverflowCount = queryParam.OverflowCount,
                    TimeoutSecond = queryParam.SetTimeOut,
                    DatabaseSelectedIdx = queryParam.DatabaseSelectedIdx,
                };
                var resultData = await App.Current.CommunicationService.SendMessage<TechSupportQueryRequestDTO>(
                    DtoActionType.SMARTMETERING_SETTINGS_GET_TECH_SUPPORT_QUERY, DtoDataType.JSON, requestData);

                RunResult result = resultData.QueryResult;
                var dtos = resultData.DtoDataObject as TechSupportItemInfo;
                if (result != null && result.IsSuccess)
                {
                    if (dtos == null)
                        throw new ArgumentNullException($"resultData is NULL");
                }
                else
                {
                    errorLog = $"[환경설정/기술지원 - 쿼리 GET {Res.common_Fail}]\r\n-{result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                return new DataQueryResult<TechSupportItemInfo>(result, dtos, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                return new DataQueryResult<TechSupportItemInfo>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }
    /// <summary>
    /// The SET variant follows the same flow as the GET variant. Its request has no LimitCount or
    /// OverflowCount, and it is sent with the SET action type.
    /// </summary>
    public Task<DataQueryResult<TechSupportItemInfo>> DataQueryConfigGetSupportBySqlSetInfo(SystemConfigQueryParameterDtoViewModel queryParam, bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryConfigGetCommonCodeInfo: queryParam={queryParam}, (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                string errorLog = null;

                if (queryParam == null)
                    throw new NullReferenceException("queryParam");

                var requestData = new TechSupportQuerySetRequestDTO()
                {
                    Sql = queryParam.QueryText,
                    DatabaseSelectType = queryParam.SelectedDatabaseSelectType,
                    TimeoutSecond = queryParam.SetTimeOut,
                    DatabaseSelectedIdx = queryParam.DatabaseSelectedIdx,
                };
                // The same SQL text field is sent under a different action type. The DtoActionType
                // alone tells the server to treat the text as a control statement rather than a
                // read.
                var resultData = await App.Current.CommunicationService.SendMessage<TechSupportQuerySetRequestDTO>(
                    DtoActionType.SMARTMETERING_SETTINGS_SET_TECH_SUPPORT_QUERY, DtoDataType.JSON, requestData);

                RunResult result = resultData.QueryResult;
                var dtos = resultData.DtoDataObject as TechSupportItemInfo;
                if (result != null && result.IsSuccess)
                {
                    if (dtos == null)
                        throw new ArgumentNullException($"resultData is NULL");
                }
                else
                {
                    // The "쿼리 SET" tag keeps failures of this path apart from GET failures in the
                    // log and in the popup.
                    errorLog = $"[환경설정/기술지원 - 쿼리 SET {Res.common_Fail}]\r\n-{result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                return new DataQueryResult<TechSupportItemInfo>(result, dtos, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                return new DataQueryResult<TechSupportItemInfo>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }

    /// <summary>
    /// (DB 로그파일 조회)
    /// </summary>
    public Task<DataQueryResult<TechSupportItemInfo>> DataQueryConfigGetSupportByLogFileListInfo(SystemConfigQueryParameterDtoViewModel queryParam, bool showMessagePopup = false)
    {
        // The log-file list request filters by a start and end date, a log type and a file-name
        // search text, all taken from the shared query-parameter view model.
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryConfigGetSupportByLogFileListInfo: queryParam={queryParam}, (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                string errorLog = null;

                // As in the other workers, the null check sits inside the try block, so a missing
                // parameter becomes a failed result rather than an exception.
                if (queryParam == null)
                    throw new NullReferenceException("queryParam");

                var requestData = new TechSupportLogListRequestDTO()
                {
                    FromDateTime = queryParam.LogStartDate,
                    ToDateTime = queryParam.LogEndDate,
                    LogSelectType = queryParam.SelectedLogSelectType,
                    SearchFileName = queryParam.LogFileNameText,
                };
                // The reply payload is cast to TechSupportItemInfo, the same type used by the SQL,
                // log-data and cache paths.
                var resultData = await App.Current.CommunicationService.SendMessage<TechSupportLogListRequestDTO>(
                    DtoActionType.SMARTMETERING_SETTINGS_GET_TECH_SUPPORT_LOG_LIST, DtoDataType.JSON, requestData);

                RunResult result = resultData.QueryResult;
                var dtos = resultData.DtoDataObject as TechSupportItemInfo;
                if (result != null && result.IsSuccess)
                {
                    if (dtos == null)
                        throw new ArgumentNullException($"resultData is NULL");
                }
                else
                {
                    errorLog = $"[환경설정/기술지원 LogFile 목록 조회 {Res.common_Fail}]\r\n-{result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                return new DataQueryResult<TechSupportItemInfo>(result, dtos, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                return new DataQueryResult<TechSupportItemInfo>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }

    /// <summary>
    /// (로그파일 데이터 조회)
    /// </summary>
    public Task<DataQueryResult<TechSupportItemInfo>> DataQueryConfigGetSupportByLogFileDataInfo(LogFileItemInfo queryParam, bool showMessagePopup = false)
    {
        // This method takes a LogFileItemInfo instead of the shared query-parameter view model.
        // Only its FileName and LogSelectType are sent.
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryConfigGetSupportByLogFileDataInfo: queryParam={queryParam}, (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                string errorLog = null;

                // The parameter check comes before the request is built, so a null item never
                // reaches the property reads below.
                if (queryParam == null)
                    throw new NullReferenceException("queryParam");

                var requestData = new TechSupportLogDataRequestDTO()
                {
                    FileName = queryParam.FileName,
                    LogSelectType = queryParam.LogSelectType
                };
                // The action type differs from the list request; otherwise the reply handling
                // matches the other workers.
                var resultData = await App.Current.CommunicationService.SendMessage<TechSupportLogDataRequestDTO>(
                    DtoActionType.SMARTMETERING_SETTINGS_GET_TECH_SUPPORT_LOG_DATA, DtoDataType.JSON, requestData);

                RunResult result = resultData.QueryResult;
                var dtos = resultData.DtoDataObject as TechSupportItemInfo;
                if (result != null && result.IsSuccess)
                {
                    if (dtos == null)
                        throw new ArgumentNullException($"resultData is NULL");
                }
                else
                {
                    // The error text tag names the log-data request, so this failure can be told
                    // apart from a list failure.
                    errorLog = $"[환경설정/기술지원 - LogFile 데이터 요청 {Res.common_Fail}]\r\n-{result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                return new DataQueryResult<TechSupportItemInfo>(result, dtos, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                return new DataQueryResult<TechSupportItemInfo>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }

    /// <summary>
    /// (캐시리로드 정보 - 조회 / 제어)
    /// </summary>
    public Task<DataQueryResult<TechSupportItemInfo>> DataQueryConfigGetSupportByCachingReloadInfo(SystemConfigQueryParameterDtoViewModel queryParam, bool showMessagePopup = false)
    {
        // The cache-reload request carries only the selected caching data type. The reply is
        // handled the same way as in the other technical-support calls.
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryConfigGetCommonCodeInfo: queryParam={queryParam}, (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                string errorLog = null;

                if (queryParam == null)
                    throw new NullReferenceException("queryParam");

                var requestData = new TechSupportCachingReloadSetRequestDTO()
                {
                    CachingDataType = queryParam.SelectedCachingDataType
                };
                // The action type constant is used as declared. Its name must match the
                // DtoActionType member exactly for this call to build.
                var resultData = await App.Current.CommunicationService.SendMessage<TechSupportCachingReloadSetRequestDTO>(
                    DtoActionType.SMARTMETERING_SETTINGS_SET_CACHING_RERLOAD, DtoDataType.JSON, requestData);

                RunResult result = resultData.QueryResult;
                var dtos = resultData.DtoDataObject as TechSupportItemInfo;
                if (result != null && result.IsSuccess)
                {
                    if (dtos == null)
                        throw new ArgumentNullException($"resultData is NULL");
                }
                else
                {
                    // On failure nothing is retried. The failed result goes back to the caller,
                    // and the popup appears only when showMessagePopup is true.
                    errorLog = $"[환경설정/기술지원 - 캐시리로드 {Res.common_Fail}]\r\n-{result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                // The result packs RunResult, payload and errorLog in that order, the same order
                // used by every method here.
                return new DataQueryResult<TechSupportItemInfo>(result, dtos, errorLog);
            }
            catch (Exception ex)
            {
                // Only the log gets the stack trace; the returned RunResult keeps just the type
                // and message.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                return new DataQueryResult<TechSupportItemInfo>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }
        });
    }
    #endregion
}
