/*
 * Five view-model calls each send one request about common codes or license status to the
 * communication service and wrap the reply for the caller. Every method follows the same steps on
 * a thread-pool task. It logs the call, checks its input, builds a request DTO and sends it as
 * JSON with no cancellation token. It then casts the reply payload to the expected view-model type
 * and returns a DataQueryResult. A failure reported by the server produces an error text and, on
 * request, a popup sent to the UI through BeginInvoke. Any exception, including a missing payload
 * on a reported success, is caught and turned into a failed RunResult with default data, so the
 * returned task carries a result rather than a fault.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

#nullable enable

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// Requests one page of common-code entries. The search criteria come from the wrapper's
        /// Payload and the paging values from the wrapper itself. If an exception is thrown inside
        /// the lambda, the caller still gets a result whose RunResult is false and whose data is
        /// default.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<CommonCodeInfoDtoViewModel>>> DataQueryConfigGetCommonCodeInfoList(PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // The whole exchange runs on a pool thread, which is why the popup below is routed
            // back through BeginInvoke instead of being shown directly.
            return Task.Run(async () =>
            {
                try
                {
                    // The thread id and background flag are logged so each call in the log can be
                    // matched to the pool thread that ran it.
                    LogUtil.AddLog($"{nameof(DataQueryConfigGetCommonCodeInfoList)}: queryParams={pageQueryParam} " +
                        $"(ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                    // Stays null when the server reports success, so a non-null error text in the
                    // result marks a failure.
                    string? errorLog = null;

                    // This throw happens inside the try, so a null argument becomes a failed
                    // result instead of a faulted task.
                    if (pageQueryParam == null)
                        throw new NullReferenceException(nameof(pageQueryParam));

                    // Payload carries the search type, number and text; the paging fields are read
                    // from the wrapper itself further down.
                    var targetData = pageQueryParam.Payload;

                    var requestData = new CommonCodeInfoListRequestDTO()
                    {
                        CommonCodeSearchType = targetData.CommonCodeSearchType,
                        SearchInt = targetData.SearchInt,
                        SearchText = targetData.SearchText
                    };

                    // The paging values are copied after the initializer. For example,
                    // ItemsPerPageCount 20 and TargetPageIndex 3 ask for 20 rows of the page at
                    // index 3.
                    requestData.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    requestData.PageIndex = pageQueryParam.TargetPageIndex;

                    // Passing CancellationToken.None means the caller cannot abort the request
                    // once it has been sent.
                    var queryResult = await App.Current.CommunicationService.SendMessage<CommonCodeInfoListRequestDTO>(DtoActionType.SMARTMETERING_SETTINGS_GET_COMMON_CODE_INFO_LIST, DtoDataType.JSON, requestData, System.Threading.CancellationToken.None, false);
                    var runResult = queryResult.QueryResult;
                    // The "as" cast yields null when the payload is missing or of another type,
                    // rather than throwing.
                    var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<CommonCodeInfoDtoViewModel>;
                    // A success needs both a non-null runResult and IsSuccess. A success without a
                    // usable payload throws, and the catch below reports that as a failure.
                    if (runResult is not null && runResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // The error text is a bracketed heading naming the screen and operation,
                        // then the localized failure word, then the server's Reason on its own
                        // line.
                        errorLog = $"[환경설정/공통코드관리 - 공통코드 목록 조회 {FensaTia.Localization.Res.common_Fail}]\r\n" +
                            $"-{runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // The dialog is shown only when the caller asks for it. It is queued on
                        // the view model through BeginInvoke with the Overlay as its host, because
                        // this code is not on the UI thread.
                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // On a server-reported failure, the server's runResult is passed back
                    // unchanged, together with whatever the cast produced and the error text.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<CommonCodeInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // The log keeps the exception type, message and stack trace. The returned
                    // RunResult below carries only the type and message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
                    // On an exception, the error text is the exception message and the data is
                    // default (null for these reference types).
                    return new DataQueryResult<PaginationQueryResultItemViewModel<CommonCodeInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                }
            });
        }


        /// <summary>
        /// Sends a batch of common-code entries for deletion. Each entry is converted to its DTO
        /// form, and SetType, AllSuccess and ContainsData are sent with the batch. SetType defaults
        /// to DELETE.
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<CommonCodeInfoDtoViewModel>>> DataQueryConfigRemoveCommonCodeInfo(IEnumerable<CommonCodeInfoDtoViewModel> targetItemList, SetType setType = SetType.DELETE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryConfigRemoveCommonCodeInfo)}: targetItemList={targetItemList}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}, showMessagePopup={showMessagePopup} " +
                        $"(ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // Both null and empty lists are rejected here, so no request is sent when
                    // there is nothing to delete.
                    if(targetItemList.IsNullOrEmpty())
                        throw new NullReferenceException(nameof(targetItemList));

                    // Select is lazy, so ToDtoType runs when DataList is enumerated, not at this
                    // line.
                    var dtoList = targetItemList.Select(i => i.ToDtoType());
                    var requestData = new CommonCodeInfoDeleteSetRequestDTO
                    {
                        DataList = dtoList,
                        SetType = setType,
                        AllSuccess = allSuccess,
                        ContainsData = containsData,
                    };

                    var queryResult = await App.Current.CommunicationService.SendMessage<CommonCodeInfoDeleteSetRequestDTO>(DtoActionType.SMARTMETERING_SETTINGS_SET_COMMON_CODE_INFO_DELETE, DtoDataType.JSON, requestData, System.Threading.CancellationToken.None, false);
                    var runResult = queryResult.QueryResult;
                    // The delete reply is expected as SetResponseBaseDTO; any other payload type
                    // counts as missing.
                    var resultData = queryResult.DtoDataObject as SetResponseBaseDTO<CommonCodeInfoDtoViewModel>;
                    if (runResult is not null && runResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // The same error layout as the list query is used, with a heading for the
                        // delete operation.
                        errorLog = $"[환경설정/공통코드관리 - 삭제 {FensaTia.Localization.Res.common_Fail}]\r\n" +
                            $"-{runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // The returned result carries the same three parts as the list query: run
                    // result, reply payload and error text.
                    return new DataQueryResult<SetResponseBaseDTO<CommonCodeInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
                    return new DataQueryResult<SetResponseBaseDTO<CommonCodeInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// Fetches the detail of one common-code entry, identified by its index and master code.
        /// </summary>
        public Task<DataQueryResult<CommonCodeInfoDtoViewModel>> DataQueryConfigGetCommonCodeInfo(SystemConfigQueryParameterDtoViewModel queryParam, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryConfigGetCommonCodeInfo)}: queryParam={queryParam}, " +
                        $"(ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    if (queryParam == null)
                        throw new NullReferenceException(nameof(queryParam));

                    // CommonIndex is sent as its string form, while MstCode is passed through as
                    // it is.
                    var requestData = new CommonCodeInfoDetailRequestDTO
                    {
                        MstIndex = queryParam.CommonIndex.ToString(),
                        MstCode = queryParam.MstCode
                    };

                    var queryResult = await App.Current.CommunicationService.SendMessage<CommonCodeInfoDetailRequestDTO>(DtoActionType.SMARTMETERING_SETTINGS_GET_COMMON_CODE_INFO, DtoDataType.JSON, requestData, System.Threading.CancellationToken.None, false);
                    var runResult = queryResult.QueryResult;
                    // A single CommonCodeInfoDtoViewModel is expected here rather than a paginated
                    // wrapper.
                    var resultData = queryResult.DtoDataObject as CommonCodeInfoDtoViewModel;
                    if (runResult is not null && runResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        errorLog = $"[환경설정/공통코드관리 - 공통코드조회 {FensaTia.Localization.Res.common_Fail}]\r\n" +
                            $"-{runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<CommonCodeInfoDtoViewModel>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
                    return new DataQueryResult<CommonCodeInfoDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                }
            });
        }


        /// <summary>
        /// Saves one common-code entry. SetType (default INSERT) and ContainsData go into the
        /// request together with the converted entry.
        /// </summary>
        public Task<DataQueryResult<SetResponseSingleBaseDto<CommonCodeInfoDtoViewModel>>> DataQueryConfigSetCommonCodeInfo(CommonCodeInfoDtoViewModel commonCodeItem, SetType setType = SetType.INSERT, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryConfigSetCommonCodeInfo)}: divisionItem={commonCodeItem}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}, showMessagePopup={showMessagePopup} " +
                        $"(ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // A null entry is rejected before ToDtoType is called on it; the catch reports
                    // it as a failed result.
                    if (commonCodeItem == null)
                        throw new NullReferenceException(nameof(commonCodeItem));

                    // The view model is converted to its DTO form once, and the request carries
                    // that copy as its Data.
                    var dto = commonCodeItem.ToDtoType();
                    var requestData = new CommonCodeInfoSetRequestDTO
                    {
                        SetType = setType,
                        ContainsData = containsData,
                        Data = dto
                    };

                    var queryResult = await App.Current.CommunicationService.SendMessage<CommonCodeInfoSetRequestDTO>(DtoActionType.SMARTMETERING_SETTINGS_SET_COMMON_CODE_INFO, DtoDataType.JSON, requestData, System.Threading.CancellationToken.None, false);
                    var runResult = queryResult.QueryResult;
                    // The save reply is expected as a single-item response wrapper around the
                    // saved entry.
                    var resultData = queryResult.DtoDataObject as SetResponseSingleBaseDto<CommonCodeInfoDtoViewModel>;
                    if (runResult is not null && runResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        errorLog = $"[환경설정/공통코드관리 - 공통코드설정 {FensaTia.Localization.Res.common_Fail}]\r\n" +
                            $"-{runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<SetResponseSingleBaseDto<CommonCodeInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
                    return new DataQueryResult<SetResponseSingleBaseDto<CommonCodeInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// Requests the license status list for a period type and a start and end year taken from
        /// the wrapper's Payload.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<LicenseInfoDtoViewModel>>> DataQueryConfigGetLicenseStatusInfoList(PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryConfigGetLicenseStatusInfoList)}: queryParams={pageQueryParam} " +
                        $"(ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    if (pageQueryParam == null)
                        throw new NullReferenceException(nameof(pageQueryParam));

                    var targetData = pageQueryParam.Payload;

                    // Only the period type and the two years go into this request.
                    var requestData = new LicenseStatusRequestDTO()
                    {
                        LicenseSearchType = targetData.SearchPeriodType,
                        FromYear = targetData.StartYear,
                        ToYear = targetData.EndYear,
                    };

                    var queryResult = await App.Current.CommunicationService.SendMessage<LicenseStatusRequestDTO>(DtoActionType.SMARTMETERING_SETTINGS_GET_LICENSE_STATUS, DtoDataType.JSON, requestData, System.Threading.CancellationToken.None, false);
                    var runResult = queryResult.QueryResult;
                    // The reply is expected as a paginated wrapper of license entries; any other
                    // type leaves resultData null.
                    var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<LicenseInfoDtoViewModel>;
                    if (runResult is not null && runResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // The heading names the license-management screen and its status query.
                        errorLog = $"[환경설정/라이선스관리 - 현황 조회 {FensaTia.Localization.Res.common_Fail}]\r\n" +
                            $"-{runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // Failure handling and the result shape match the common-code methods above.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<LicenseInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
                    // As in the other methods, the exception message becomes the error text and
                    // the data is left at default.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<LicenseInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
                }
            });
        }
    }
}
