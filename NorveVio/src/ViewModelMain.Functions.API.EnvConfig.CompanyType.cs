/*
 * Sends company and per-company communication type requests to the server for the main window view
 * model: one save for company info, and a list, detail, save and delete for communication types.
 * Each method runs its body through Task.Run, builds a request DTO from its argument, awaits
 * App.Current.CommunicationService.SendMessage with a JSON payload and an action type, then casts
 * the returned object to the type it expects. Every method wraps the outcome in a DataQueryResult
 * holding the run result, the cast data and an error text that is null on success. Server failures
 * are logged and, when showMessagePopup is true, shown in a dialog over Overlay. Exceptions thrown
 * inside the try blocks are caught, logged and returned as failed results.
 */
#region 네임스페이스

using LanvoRix;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

#endregion 네임스페이스

namespace NorveVio
{
    /// <summary>
    /// 환경설정 업무 관련 함수 정의
    /// </summary>
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// 환경 설정 > 업체 관리 > 업체 설정
        /// </summary>
        /// <param name="companyItem"></param>
        /// <param name="setType"></param>
        /// <param name="allSuccess"></param>
        /// <param name="containsData"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public async Task<DataQueryResult<SetResponseSingleBaseDto<CompanyInfoDtoViewModel>>> DataQueryConfigSetCompanyInfo(CompanyInfoDtoViewModel companyItem, SetType setType = SetType.UPDATE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            // Task.Run moves the whole query, including the await on SendMessage, onto a
            // thread-pool thread; the outer await hands back whatever the inner lambda returns.
            return await Task.Run<DataQueryResult<SetResponseSingleBaseDto<CompanyInfoDtoViewModel>>>(async () =>
            {
                // The thread id and IsBackground are logged so the log shows which pool thread
                // served the call; the item is written through its ToString.
                LogUtil.AddLog($"DataQueryConfigSetCompanyInfo: divisionItem={companyItem}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}, showMessagePopup={showMessagePopup} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                try
                {
                    // errorLog stays null unless the server reports failure, so a null error text
                    // in the returned result means the request went through.
                    string errorLog = null;
                    // A null item becomes an exception here, so the catch block below reports it
                    // as a failed result before ToDtoType is ever reached.
                    if (companyItem == null)
                        throw new NullReferenceException(nameof(companyItem));

                    // ToDtoType builds the company payload, and the caller's SetType, UPDATE by
                    // default, is sent alongside it together with ContainsData.
                    var companyInfo = companyItem.ToDtoType();
                    CompanyInfoSetRequestDTO sendDTO = new CompanyInfoSetRequestDTO
                    {
                        SetType = setType,
                        ContainsData = containsData,
                        Data = companyInfo
                    };
                    // 질의
                    var queryResult = await App.Current.CommunicationService.SendMessage<CompanyInfoSetRequestDTO>(DtoActionType.SMARTMETERING_SETTINGS_SET_COMPANY_INFO, DtoDataType.JSON, sendDTO);
                    // QueryResult carries the success flag and Reason of the exchange, while
                    // DtoDataObject carries the parsed payload.
                    var runResult = queryResult.QueryResult;
                    // The as cast yields null when the payload is missing or of another type,
                    // instead of throwing at this point.
                    SetResponseSingleBaseDto<CompanyInfoDtoViewModel> resultData = queryResult.DtoDataObject as SetResponseSingleBaseDto<CompanyInfoDtoViewModel>;
                    // 질의 결과 처리
                    if (runResult != null && runResult.IsSuccess)
                    {
                        // A success flag without a payload of the expected type is treated as an
                        // error: the throw jumps to the catch, which returns IsSuccess false with
                        // the exception type and message as the Reason.
                        if (resultData == null)
                        {
                            throw new ArgumentNullException($"resultData is NULL");
                        }
                    }
                    else
                    {
                        // The failure text joins the screen path, the localized common_Fail string
                        // and the server Reason, separated by a CRLF and a dash.
                        errorLog = $"[환경설정/업체관리 - 업체 설정 {FensaTia.Localization.Res.common_Fail}]\r\n-{runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // The popup is optional; with showMessagePopup false the caller only
                        // receives this text through the returned result.
                        if (showMessagePopup)
                        {
                            // The dialog is handed to BeginInvoke rather than opened from this
                            // pool thread; the lambda captures errorLog, which is not changed
                            // afterwards, so the dialog shows exactly the logged text.
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }
                    // On failure resultData is still returned as cast, so the data may be non-null
                    // even when the run result reports failure.
                    return new DataQueryResult<SetResponseSingleBaseDto<CompanyInfoDtoViewModel>>
                    (
                        runResult,
                        resultData,
                        errorLog
                    );
                }
                catch (Exception ex)
                {
                    // The log gets type, message and stack trace, while the Reason returned below
                    // keeps only type and message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // The failed result carries a new RunResult with IsSuccess false and null
                    // data; ex.Message doubles as the error text.
                    return new DataQueryResult<SetResponseSingleBaseDto<CompanyInfoDtoViewModel>>
                    (
                        new RunResult(isSuccess: false, reason: $"{ex.GetType()}\r\n{ex.Message}"),
                        null,
                        ex.Message ?? ""
                    );
                }
            });
        }

        /// <summary>
        /// 환경설정 > 업체별 통신타입관리 : 업체별 통신타입 목록 조회
        /// </summary>
        /// <param name="pageQueryParam"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public async Task<DataQueryResult<PaginationQueryResultItemViewModel<CompanyInfoDtoViewModel>>> DataQueryConfigGetCompanyTypeList(PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // The list query follows the same Task.Run pattern and returns one page of company
            // rows.
            return await Task.Run<DataQueryResult<PaginationQueryResultItemViewModel<CompanyInfoDtoViewModel>>>(async () =>
            {
                LogUtil.AddLog($"DataQueryConfigGetCompanyTypeList: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                try
                {
                    string errorLog = null;

                    // Only the wrapper is checked here; a null Payload fails on the filter reads
                    // below and lands in the same catch.
                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    var classQueryParam = pageQueryParam.Payload;

                    // Only the search type, the integer search value and the search text are
                    // copied from the filters; no other field of the parameter object is sent.
                    var companyInfo = new CompanyTypeListRequestDTO
                    {
                        CompanyTypeSearchType = classQueryParam.CompanyTypeSearchType,
                        SearchInt = classQueryParam.SearchInt,
                        SearchText = classQueryParam.SearchText
                    };

                    // Paging comes from the wrapper, not from the payload: for example
                    // ItemsPerPageCount 20 and TargetPageIndex 3 are sent unchanged as
                    // PageRowCount 20 and PageIndex 3.
                    companyInfo.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    companyInfo.PageIndex = pageQueryParam.TargetPageIndex;

                    // 질의
                    var queryResult = await App.Current.CommunicationService.SendMessage<CompanyTypeListRequestDTO>(DtoActionType.SMARTMETERING_SETTINGS_GET_COMPANY_TYPE_LIST, DtoDataType.JSON, companyInfo);

                    var runResult = queryResult.QueryResult;
                    // The payload is expected as a paginated result of CompanyInfoDtoViewModel
                    // rows; any other type becomes null here and, on a successful run, is rejected
                    // below.
                    PaginationQueryResultItemViewModel<CompanyInfoDtoViewModel> resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<CompanyInfoDtoViewModel>;

                    // 질의 결과 처리
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException($"resultData is NULL");
                        }
                    }
                    else
                    {
                        // Same failure handling as the company save, labelled with the list screen
                        // so log entries can be told apart.
                        errorLog = $"[환경설정/업체별 통신타입관리 - 업체별 통신타입 목록 조회 {FensaTia.Localization.Res.common_Fail}]\r\n-{runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }
                    // errorLog is null here on success, and on failure it holds the labelled text
                    // built above.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<CompanyInfoDtoViewModel>>
                    (
                        runResult,
                        resultData,
                        errorLog
                    );
                }
                catch (Exception ex)
                {
                    // Exceptions from the null checks, from reading the filters and from the
                    // missing-payload throw all end here.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<PaginationQueryResultItemViewModel<CompanyInfoDtoViewModel>>
                    (
                        new RunResult(isSuccess: false, reason: $"{ex.GetType()}\r\n{ex.Message}"),
                        null,
                        ex.Message ?? ""
                    );
                }
            });
        }

        /// <summary>
        /// 환경설정 > 업체별 통신타입관리 : 업체별 통신타입 삭제
        /// </summary>
        /// <param name="targetItemList"></param>
        /// <param name="setType"></param>
        /// <param name="allSuccess"></param>
        /// <param name="containsData"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public async Task<DataQueryResult<SetResponseBaseDTO<int>>> DataQueryConfigRemoveCompanyTypeInfo(IEnumerable<CompanyInfoDtoViewModel> targetItemList, SetType setType = SetType.DELETE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            return await Task.Run<DataQueryResult<SetResponseBaseDTO<int>>>(async () =>
            {
                LogUtil.AddLog($"DataQueryConfigRemoveCompanyTypeInfo: targetItemList={targetItemList}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}, showMessagePopup={showMessagePopup} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                try
                {
                    string errorLog = null;

                    // IsNullOrEmpty rejects both a null list and a list with no items before any
                    // request is built.
                    if (targetItemList.IsNullOrEmpty())
                        throw new NullReferenceException(nameof(targetItemList));

                    // Only CompanyTypeId of each item is sent; Select is lazy, so the ids are read
                    // from targetItemList when the sequence is enumerated, not at this line. Items
                    // with ids 4, 4 and 9 give 4, 4, 9, with duplicates kept.
                    var delData = targetItemList.Select((i) => i.CompanyTypeId);

                    // This request also carries AllSuccess; SetType defaults to DELETE here, not
                    // UPDATE.
                    CompanyTypeDeleteSetRequestDTO sendDTO = new CompanyTypeDeleteSetRequestDTO
                    {
                        DataList = delData,
                        SetType = setType,
                        AllSuccess = allSuccess,
                        ContainsData = containsData,
                    };

                    // 질의
                    var queryResult = await App.Current.CommunicationService.SendMessage<CompanyTypeDeleteSetRequestDTO>(DtoActionType.SMARTMETERING_SETTINGS_SET_COMPANY_TYPE_DELETE, DtoDataType.JSON, sendDTO);

                    var runResult = queryResult.QueryResult;
                    // The delete response is cast to SetResponseBaseDTO<int>, and a successful run
                    // without it is rejected below like in the other methods.
                    SetResponseBaseDTO<int> resultData = queryResult.DtoDataObject as SetResponseBaseDTO<int>;

                    // 질의 결과 처리
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException($"resultData is NULL");
                        }
                    }
                    else
                    {
                        // The label names the delete action, so the log shows which communication
                        // type operation failed.
                        errorLog = $"[환경설정/업체별 통신타입관리 - 삭제 {FensaTia.Localization.Res.common_Fail}]\r\n-{runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }
                    return new DataQueryResult<SetResponseBaseDTO<int>>
                    (
                        runResult,
                        resultData,
                        errorLog
                    );
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // As in the other methods, the returned data is null whenever an exception was
                    // caught.
                    return new DataQueryResult<SetResponseBaseDTO<int>>
                    (
                        new RunResult(isSuccess: false, reason: $"{ex.GetType()}\r\n{ex.Message}"),
                        null,
                        ex.Message ?? ""
                    );
                }
            });
        }

        /// <summary>
        /// 환경설정 > 업체별 통신타입관리 : 업체별 통신타입조회
        /// </summary>
        /// <param name="queryParam"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public async Task<DataQueryResult<CompanyInfoDtoViewModel>> DataQueryConfigGetCompanyTypeInfo(SystemConfigQueryParameterDtoViewModel queryParam, bool showMessagePopup = false)
        {
            return await Task.Run<DataQueryResult<CompanyInfoDtoViewModel>>(async () =>
            {
                LogUtil.AddLog($"DataQueryConfigGetCompanyTypeInfo: queryParam={queryParam}, (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                try
                {
                    string errorLog = null;

                    // Without a parameter object there is no id to send, so this fails fast into
                    // the catch.
                    if (queryParam == null)
                    {
                        throw new NullReferenceException(nameof(queryParam));
                    }

                    // Only CompanyTypeId of the query parameter is sent, and the other search
                    // fields are ignored for the detail query.
                    CompanyTypeDetailRequestDTO sendDTO = new CompanyTypeDetailRequestDTO
                    {
                        CompanyTypeId = queryParam.CompanyTypeId
                    };

                    // 질의
                    var queryResult = await App.Current.CommunicationService.SendMessage<CompanyTypeDetailRequestDTO>(DtoActionType.SMARTMETERING_SETTINGS_GET_COMPANY_TYPE, DtoDataType.JSON, sendDTO);

                    var runResult = queryResult.QueryResult;
                    // The detail comes back directly as a CompanyInfoDtoViewModel rather than
                    // wrapped in a response DTO, so the cast targets the view-model type itself.
                    var resultData = queryResult.DtoDataObject as CompanyInfoDtoViewModel;

                    // 질의 결과 처리
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException($"resultData is NULL");
                        }

                    }
                    else
                    {
                        // The detail query uses the same failure handling, labelled for the detail
                        // screen.
                        errorLog = $"[환경설정/업체별 통신타입관리 - 업체별 통신타입조회 {FensaTia.Localization.Res.common_Fail}]\r\n-{runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }
                    return new DataQueryResult<CompanyInfoDtoViewModel>
                    (
                        runResult,
                        resultData,
                        errorLog
                    );
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<CompanyInfoDtoViewModel>
                    (
                        new RunResult(isSuccess: false, reason: $"{ex.GetType()}\r\n{ex.Message}"),
                        null,
                        ex.Message ?? ""
                    );
                }
            });
        }

        /// <summary>
        /// 환경설정 > 업체별 통신타입관리 : 업체별 통신타입설정
        /// </summary>
        /// <param name="companyInfoItem"></param>
        /// <param name="setType"></param>
        /// <param name="allSuccess"></param>
        /// <param name="containsData"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public async Task<DataQueryResult<SetResponseSingleBaseDto<CompanyInfoDtoViewModel>>> DataQueryConfigSetCompanyTypeInfo(CompanyInfoDtoViewModel companyInfoItem, SetType setType = SetType.UPDATE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            return await Task.Run<DataQueryResult<SetResponseSingleBaseDto<CompanyInfoDtoViewModel>>>(async () =>
            {
                LogUtil.AddLog($"DataQueryConfigSetCompanyTypeInfo: companyInfoItem={companyInfoItem}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}, showMessagePopup={showMessagePopup} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                try
                {
                    string errorLog = null;
                    if (companyInfoItem == null)
                        throw new NullReferenceException(nameof(companyInfoItem));

                    // The communication type save converts the same view-model type with
                    // ToCompanyTypeDtoType instead of ToDtoType, and posts it under the company
                    // type action rather than the company info action.
                    var companyDevice = companyInfoItem.ToCompanyTypeDtoType();
                    CompanyTypeSetRequestDTO sendDTO = new CompanyTypeSetRequestDTO
                    {
                        SetType = setType,
                        ContainsData = containsData,
                        Data = companyDevice
                    };
                    // 질의
                    var queryResult = await App.Current.CommunicationService.SendMessage<CompanyTypeSetRequestDTO>(DtoActionType.SMARTMETERING_SETTINGS_SET_COMPANY_TYPE, DtoDataType.JSON, sendDTO);
                    var runResult = queryResult.QueryResult;
                    SetResponseSingleBaseDto<CompanyInfoDtoViewModel> resultData = queryResult.DtoDataObject as SetResponseSingleBaseDto<CompanyInfoDtoViewModel>;
                    // 질의 결과 처리
                    if (runResult != null && runResult.IsSuccess)
                    {
                        // As in the company save, a successful run must return a
                        // SetResponseSingleBaseDto of CompanyInfoDtoViewModel, or it is turned
                        // into a failed result.
                        if (resultData == null)
                        {
                            throw new ArgumentNullException($"resultData is NULL");
                        }
                    }
                    else
                    {
                        // The label names the communication type save, so it is distinguishable in
                        // the log from the company info save above.
                        errorLog = $"[환경설정/업체별 통신타입관리 - 업체별 통신타입설정 {FensaTia.Localization.Res.common_Fail}]\r\n-{runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }
                    // The returned shape matches the company save, so callers can handle both
                    // results the same way.
                    return new DataQueryResult<SetResponseSingleBaseDto<CompanyInfoDtoViewModel>>
                    (
                        runResult,
                        resultData,
                        errorLog
                    );
                }
                catch (Exception ex)
                {
                    // The stack trace is only logged, and the caller sees the type and message in
                    // the RunResult Reason.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<SetResponseSingleBaseDto<CompanyInfoDtoViewModel>>
                    (
                        new RunResult(isSuccess: false, reason: $"{ex.GetType()}\r\n{ex.Message}"),
                        null,
                        ex.Message ?? ""
                    );
                }
            });
        }
    }
}
