/*
 * Four view-model operations each send one request to the server through
 * App.Current.CommunicationService.SendMessage and wrap the reply in a DataQueryResult. Each one
 * runs inside Task.Run, builds a PellaRen request DTO, awaits the reply and casts its payload to
 * the expected view-model type. A reply only counts as success if the RunResult reports success
 * and the cast payload is not null. Failures are logged and, when showMessagePopup is set, shown
 * in a dialog on the UI dispatcher. Exceptions raised inside the work are caught and returned as a
 * failed RunResult, so callers inspect the returned DataQueryResult rather than catching
 * exceptions.
 */
using LanvoRix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio
{
    public partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// Fetches one page of batch-upload history for replacement lists. The date range, author
        /// and file name come from the first query filter item whose group is
        /// DATETIME_BEGIN_END_WITH_USER_FILENAME.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<MeterUnitChangeUploadInfoDtoViewModel>>> DataQueryMeterUnitInstallChangeByBatchUploadHistory(PaginationQueryItemViewModel<MeterUnitInstallChangeManagementByBatchUploadQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return Task.Run<DataQueryResult<PaginationQueryResultItemViewModel<MeterUnitChangeUploadInfoDtoViewModel>>>(async () =>
            {
                try
                {
                    // The log line records the thread id and background flag, which shows which
                    // thread Task.Run picked to run the body.
                    LogUtil.AddLog($"{nameof(DataQueryMeterUnitInstallChangeByBatchUploadHistory)}: queryParams={pageQueryParam} (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                    string? errorLog = null;
                    // This check sits inside the try block, so a null argument is turned into a
                    // failed DataQueryResult by the catch below instead of faulting the task.
                    if (pageQueryParam == null)
                        throw new NullReferenceException($"{nameof(pageQueryParam)}");

                    
                    // Where is lazy, so IsNullOrEmpty and each of the four First() calls below
                    // re-run the filter over QueryFilterItems. Only the first matching item is
                    // used, and any later matches are ignored.
                    var queryFilterByFileNames = pageQueryParam.Payload.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_USER_FILENAME);
                    // With no matching filter the ArgumentNullException goes to the catch, and the
                    // caller gets a failed result carrying this message.
                    if (queryFilterByFileNames.IsNullOrEmpty())
                        throw new ArgumentNullException($"업로드 이력 필터  NULL");

                    // The filter's Author is sent as CompanyName. The page size and page index are
                    // passed through from pageQueryParam unchanged.
                    var param = new PellaRen.MeterRepaceListUploadHisListRequestDTO()
                    {
                        FromDateTime = queryFilterByFileNames.First().StartDate,
                        ToDateTime = queryFilterByFileNames.First().EndDate,                         
                        CompanyName = queryFilterByFileNames.First().Author, 
                        UploadFileName = queryFilterByFileNames.First().FileName,
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex,
                    };

                    // The middle element of the reply tuple is discarded. Only the run status and
                    // the deserialized payload are used.
                    var (runResult, _, dtoDataObject) = await App.Current.CommunicationService.SendMessage(LanvoRix.DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_REPLACE_LIST_UPLOAD_HISTORY, LanvoRix.DtoDataType.JSON, param);

                    LanvoRix.RunResult? queryResult = runResult;
                    // The `as` cast yields null if the payload is missing or of another type, and
                    // the success branch below treats that as an error.
                    DorleZo.PaginationQueryResultItemViewModel<MeterUnitChangeUploadInfoDtoViewModel>? resultData = dtoDataObject as DorleZo.PaginationQueryResultItemViewModel<MeterUnitChangeUploadInfoDtoViewModel>;

                    // On success a null payload is thrown and caught below. The caller then gets
                    // RunResult(false) with "resultData is NULL" in the reason instead of a
                    // success with no data.
                    if (queryResult != null && queryResult.IsSuccess == true)
                    {
                        if (resultData == null)
                            throw new ArgumentNullException($"resultData is NULL"); 
                    }
                    else
                    {
                        // The error text joins a fixed prefix, the localized failure word and the
                        // server's Reason. It is kept in errorLog so it also travels back to the
                        // caller in the result.
                        errorLog = $"[계량기자산관리/설치변경요청관리 - 교체목록 일괄등록 업로드 이력 {FensaTia.Localization.Res.common_Fail}]\r\n-" + queryResult.Reason;
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                        // The dialog is posted through BeginInvoke rather than shown directly
                        // because this code runs on a thread-pool thread, not the UI thread.
                        if (showMessagePopup)
                            BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, errorLog); });
                    }

                    // On success errorLog is still null. On failure the result carries the
                    // server's RunResult, whatever payload the cast produced, and the error text.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<MeterUnitChangeUploadInfoDtoViewModel>>(queryResult, resultData, errorLog); 
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                    // The RunResult reason holds the exception type plus message, while the third
                    // argument holds only the message.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<MeterUnitChangeUploadInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        // DataQueryMeterAssetManagementGetSuyonggaLinkList(): the copy built is in ViewModelMain.Functions.API.MeterUnit.SuyonggaLinkList.cs


        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaLinkDtoViewModel>>> DataQueryMeterAssetManagementGetSuyonggaLinkHistoryList(PaginationQueryItemViewModel<SuyonggaLinkHistoryQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // Fetches one page of customer-link history. The first filter item of the
            // 계량기수용가연결관리_수용가연결이력 group supplies the date range, the local-government codes and the
            // keyword search.
            return Task.Run<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaLinkDtoViewModel>>>(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryMeterAssetManagementGetSuyonggaLinkHistoryList)}: queryParams={pageQueryParam}, searchMode={""}, (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);
 
                    string? errorLog = null;
                    if (pageQueryParam == null)
                        throw new NullReferenceException($"{nameof(pageQueryParam)}");
 
                    // Like the upload-history query, an empty filter match becomes a failed result
                    // through the catch block.
                    var queryFilterBy = pageQueryParam.Payload.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.계량기수용가연결관리_수용가연결이력);
                    if (queryFilterBy.IsNullOrEmpty())
                        throw new ArgumentNullException($"계량기수용가연결관리_수용가연결이력 필터 NULL");

                    // The filter item is cast to QueryFilterBySuyonggaLinkHistoryDtoViewModel.
                    // ToFilterSuyonggaLinkSearchDtoType then provides the date and
                    // local-government fields copied into the request below.
                    var filterBy = queryFilterBy.First() as QueryFilterBySuyonggaLinkHistoryDtoViewModel;
                    var dtoParam = filterBy.ToFilterSuyonggaLinkSearchDtoType();
                    SuyonggaLinkSearchType searchType = SuyonggaLinkSearchType.임시수용가번호;
                    // Maps the selected keyword kind to the server's search type. The six
                    // number-like kinds map to 실수용가번호 and the three name or address kinds map to
                    // 수용가명. NONE and any other value fall back to 임시수용가번호, so a 전화번호 search is
                    // sent as 실수용가번호.
                    switch (filterBy.KewordTypeSelected)
                    {
                        case KeywordType.수용가번호:
                        case KeywordType.일련번호:
                        case KeywordType.고객번호:
                        case KeywordType.관리번호:
                        case KeywordType.전화번호:
                        case KeywordType.고유번호:
                            searchType = SuyonggaLinkSearchType.실수용가번호;
                            break;
                        case KeywordType.수용가명:
                        case KeywordType.주소:
                        case KeywordType.도로명주소:
                            searchType = SuyonggaLinkSearchType.수용가명;
                            break;
                        case KeywordType.NONE:
                            searchType = SuyonggaLinkSearchType.임시수용가번호;
                            break;
                        default:
                            searchType = SuyonggaLinkSearchType.임시수용가번호;
                            break;
                    }

                    var searchValue = filterBy.Text;
                    // Normalization only runs for non-blank text. A null or whitespace-only value
                    // is sent as it stands.
                    if (String.IsNullOrWhiteSpace(searchValue) == false)
                    {
                        var REMOVE_TARGET = "-";
                        var REPLACE_TO = "_";

                        // The text is trimmed before any replacement, so surrounding spaces never
                        // reach the server.
                        searchValue = searchValue?.Trim();
                        switch (filterBy.KewordTypeSelected)
                        {
                            case KeywordType.수용가번호:
                            case KeywordType.일련번호:
                            case KeywordType.고객번호:
                            case KeywordType.관리번호:
                            case KeywordType.전화번호:
                            case KeywordType.고유번호:
                                // Number-like keywords first go through ExtractDigitsOnly, and
                                // then any remaining underscores and hyphens are removed.
                                searchValue = searchValue.ExtractDigitsOnly();
                                searchValue = searchValue.Replace(REPLACE_TO, "").Replace(REMOVE_TARGET, "");
                                break;
                            case KeywordType.수용가명:
                            case KeywordType.주소:
                            case KeywordType.도로명주소:
                                // Name and address keywords keep their other characters and only
                                // lose underscores and hyphens. For example, "A-B_C" becomes
                                // "A-BC" after the first Replace and "ABC" after the second.
                                searchValue = searchValue.Replace(REPLACE_TO, "").Replace(REMOVE_TARGET, "");
                                break;
                            default:
                                break;
                        }
                    }

                    // The request combines the filter-derived range and region fields with the
                    // computed search type and value and the paging values.
                    var param = new PellaRen.HisSuyonggaLinkListRequestDTO()
                    {
                        FromDateTime = dtoParam.FromDateTime,
                        ToDateTime = dtoParam.ToDateTime,
                        SectionLocGovType = dtoParam.SectionLocGovType,
                        UpLocGovCode = dtoParam.UpLocGovCode,
                        LocGovCodeList = dtoParam.LocGovCodeList,
                        SuyonggaLinkSearchType = searchType,
                        SuyonggaLinkSearchValue = searchValue,
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex,
                    };

                    var (runResult, _, dtoDataObject) = await App.Current.CommunicationService.SendMessage(LanvoRix.DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_HIS_SUYONGGA_LINK_LIST, LanvoRix.DtoDataType.JSON, param);

                    LanvoRix.RunResult? queryResult = runResult;
                    var resultData = dtoDataObject as DorleZo.PaginationQueryResultItemViewModel<SuyonggaLinkDtoViewModel>;

                    // Uses the same success rule as the history query: the server must report
                    // success and the payload must cast to the expected type.
                    if (queryResult != null && queryResult.IsSuccess == true)
                    {
                        if (resultData == null)
                            throw new ArgumentNullException($"resultData is NULL");
                    }
                    else
                    {
                        // The failure text is built the same way as in the first method, with a
                        // prefix naming the customer-link history lookup.
                        errorLog = $"[계량기 자산관리 수용가 연결정보 이력 조회 {FensaTia.Localization.Res.common_Fail}]\r\n-" + queryResult.Reason;
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                        if (showMessagePopup)
                            BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, errorLog); });
                    }

                    // The caller receives the server status, the cast page (which may be null) and
                    // errorLog, which is null on success.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaLinkDtoViewModel>>(queryResult, resultData, errorLog);
  
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                    // Any exception in the body, including the filter and keyword steps above,
                    // ends here as a failed result.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaLinkDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }

            });
        }

        /// <summary>
        /// Sends one customer link to the server with the given setType, which defaults to UPDATE.
        /// The item is converted with ToDtoType, and containsData is forwarded as the request's
        /// ContainsData flag.
        /// </summary>
        public Task<DataQueryResult<SetResponseSingleBaseDto<SuyonggaLinkDtoViewModel>>> DataQueryMeterAssetManagementSetSuyonggaLink(SuyonggaLinkDtoViewModel? suyonggaLinkItem, EldaVio.SetType setType = EldaVio.SetType.UPDATE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            return Task.Run<DataQueryResult<SetResponseSingleBaseDto<SuyonggaLinkDtoViewModel>>>(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryMeterAssetManagementSetSuyonggaLink)}: suyonggaLinkItem={suyonggaLinkItem},setType={setType}, allSuccess={allSuccess}, containsData={containsData}, showMessagePopup={showMessagePopup} (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                    string? errorLog = null;
                    // A null item becomes a failed result whose message is the parameter name, and
                    // no request is sent.
                    if (suyonggaLinkItem == null)
                        throw new NullReferenceException($"{nameof(suyonggaLinkItem)}");

                    // The conversion runs inside the try block, so an exception thrown by
                    // ToDtoType also becomes a failed result.
                    var dtoData = suyonggaLinkItem.ToDtoType();
                    var param = new PellaRen.SuyonggaLinkSetRequestDTO()
                    {
                        SetType = setType,
                        ContainsData = containsData,
                        Data = dtoData,
                    };

                    var (runResult, _, dtoDataObject) = await App.Current.CommunicationService.SendMessage(LanvoRix.DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_SUYONGGA_LINK, LanvoRix.DtoDataType.JSON, param);

                    LanvoRix.RunResult? queryResult = runResult;
                    // The reply payload is expected to be a SetResponseSingleBaseDto of
                    // SuyonggaLinkDtoViewModel. Any other type casts to null and, on a reported
                    // success, is turned into an error.
                    var resultData = dtoDataObject as EldaVio.SetResponseSingleBaseDto<SuyonggaLinkDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess == true)
                    {
                        if (resultData == null)
                            throw new ArgumentNullException($"resultData is NULL");
                    }
                    else
                    {
                        // The failure text is built the same way, with a prefix naming the
                        // link-setting operation.
                        errorLog = $"[계량기 자산관리 수용가 연결정보 설정 {FensaTia.Localization.Res.common_Fail}]\r\n-" + queryResult.Reason;
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                        if (showMessagePopup)
                            BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, errorLog); });
                    }

                    // The returned result carries the server status, the cast payload and
                    // errorLog, which is null on success.
                    return new DataQueryResult<SetResponseSingleBaseDto<SuyonggaLinkDtoViewModel>>(queryResult, resultData, errorLog);

                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                    return new DataQueryResult<SetResponseSingleBaseDto<SuyonggaLinkDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }

            });
        }
        /// <summary>
        /// Sends a customer-link removal request with setType defaulting to DELETE, using the same
        /// reply handling as the set operation above.
        /// </summary>
        public Task<DataQueryResult<SetResponseSingleBaseDto<SuyonggaLinkDtoViewModel>>> DataQueryMeterAssetManagementSetSuyonggaUnLink(IEnumerable<SuyonggaLinkDtoViewModel>? suyonggaLinkItemList, EldaVio.SetType setType = EldaVio.SetType.DELETE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            return Task.Run<DataQueryResult<SetResponseSingleBaseDto<SuyonggaLinkDtoViewModel>>>(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryMeterAssetManagementSetSuyonggaUnLink)}: suyonggaLinkItemList={suyonggaLinkItemList}, setType={setType}, allSuccess ={allSuccess}, containsData={containsData}  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                    string? errorLog = null;
                    // IsNullOrEmpty covers both a null list and an empty one. Either case yields a
                    // failed result named after the parameter.
                    if (suyonggaLinkItemList.IsNullOrEmpty())
                        throw new NullReferenceException($"{nameof(suyonggaLinkItemList)}");

                    // Select is lazy, so First converts only the first element. With three items
                    // in the list, only the first item's DTO is placed in the request's Data.
                    var dtoData = suyonggaLinkItemList.Select(i => i.ToDtoType()).First();
                    var param = new PellaRen.SuyonggaDeLinkSetRequestDTO()
                    {
                        SetType = setType,
                        ContainsData = containsData,
                        Data = dtoData,
                    };

                    // The request is sent under the SET_SUYONGGA_DE_LINK action rather than the
                    // SET_SUYONGGA_LINK action used by the set operation.
                    var (runResult, _, dtoDataObject) = await App.Current.CommunicationService.SendMessage(LanvoRix.DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_SUYONGGA_DE_LINK, LanvoRix.DtoDataType.JSON, param);

                    LanvoRix.RunResult? queryResult = runResult;
                    var resultData = dtoDataObject as EldaVio.SetResponseSingleBaseDto<SuyonggaLinkDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess == true)
                    {
                        // A reported success with a payload that does not cast is thrown here and
                        // reported through the catch block.
                        if (resultData == null)
                            throw new ArgumentNullException($"resultData is NULL"); 
                    }
                    else
                    {
                        // The failure text is built the same way, with a prefix naming the
                        // link-release operation.
                        errorLog = $"[계량기 자산관리 수용가 연결정보 해제 {FensaTia.Localization.Res.common_Fail}]\r\n-" + queryResult.Reason;
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);

                        if (showMessagePopup)
                            BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, errorLog); });
                    }

                    return new DataQueryResult<SetResponseSingleBaseDto<SuyonggaLinkDtoViewModel>>(queryResult, resultData, errorLog); 
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                    // As in the other methods, the exception type and message go into the
                    // RunResult reason, and the bare message is passed as the error text.
                    return new DataQueryResult<SetResponseSingleBaseDto<SuyonggaLinkDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
    }
}
