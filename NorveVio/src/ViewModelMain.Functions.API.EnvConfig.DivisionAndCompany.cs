/*
 * Sends division and company settings requests to the server and turns each reply into a
 * DataQueryResult for the caller. Every method follows the same path: run on a pool thread through
 * Task.Run, log the call, build a request DTO from the view-model arguments, send it with
 * App.Current.CommunicationService.SendMessage under a specific DtoActionType, then cast the
 * reply's DtoDataObject to the expected type. A reply is accepted only when its RunResult reports
 * success and the cast data is present. Otherwise an error text is logged and optionally shown in
 * a popup. Exceptions inside the try, including deliberate argument checks, come back as a failed
 * RunResult rather than propagating to the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using JalbeNex;
using DorleZo;


using CommunityToolkit.Mvvm.Input;

namespace NorveVio
{
	public sealed partial class ViewModelMain : WindowViewModel
	{

        #region 환경설정 - 사업소 관리 - 설정

        /// <summary>
        /// Saves one division together with its meter-man, block, administrative-district and
        /// legal-district lists in a single request; setType and containsData are copied into the
        /// request, and the server's echo of the saved division comes back as the result data.
        /// </summary>
        public async Task<DataQueryResult<SetResponseSingleBaseDto<DivisionInfoDtoViewModel>>> DataQueryConfigSetDivisionInfo(DivisionInfoDtoViewModel divisionItem, SetType setType = SetType.UPDATE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            // The whole exchange runs inside Task.Run, so serialization and the awaited send
            // happen off the calling thread, and the returned task completes only after the reply
            // is wrapped.
            return await Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryConfigSetDivisionInfo)}: divisionItem={divisionItem}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}, showMessagePopup={showMessagePopup} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // Stays null on the success path, so a null error text in the returned result
                    // goes together with an accepted reply.
                    string _errorLog = null;

                    // A null argument throws here so the catch below reports it as a failed
                    // result; the caller never sees the exception.
                    if (divisionItem == null)
                    {
                        throw new NullReferenceException($"{nameof(divisionItem)}");
                    }

                    // The division and each child collection are converted to DTOs now; ToList
                    // materializes every list, so the request holds the items as they were at this
                    // point, even if the view model changes during the await.
                    var _setData = divisionItem.ToDtoType();
                    var _meterManInfoList = divisionItem.MeterManList.Select(i => i.ToDtoType()).ToList();
                    var _blockInfoList = divisionItem.BlockList.Select(i => i.ToDtoType()).ToList();
                    var _emdInfoList = divisionItem.DistrictByAdminList.Select(i => i.ToDtoType()).ToList();
                    var _bemdInfoList = divisionItem.DistrictByLegalList.Select(i => i.ToDtoType()).ToList();

                    var _requestData = new DivisionInfoSetRequestDTO
                    {
                        SetType = setType,
                        ContainsData = containsData,
                        Data = _setData,
                        MeterManInfoList = _meterManInfoList,
                        BlockInfoList = _blockInfoList,
                        EmdList = _emdInfoList,
                        BEmdList = _bemdInfoList,
                    };

                    // The action type picks the server operation; the reply is awaited and holds
                    // both a RunResult and a deserialized data object.
                    var _queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_SETTINGS_SET_DIVISION_INFO, DtoDataType.JSON, _requestData);

                    var _runResult = _queryResult.QueryResult;
                    // The as cast yields null when the reply carries no data or a different type,
                    // and the check below relies on that.
                    var _resultData = _queryResult.DtoDataObject as SetResponseSingleBaseDto<DivisionInfoDtoViewModel>;

                    // A success flag without usable data is not accepted: the throw sends control
                    // to the catch, so the caller gets a failed result instead of success with
                    // null data.
                    if (_runResult != null && _runResult.IsSuccess)
                    {
                        if (_resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The error text combines a fixed context label, the localized failure
                        // word and the server's Reason, and it is both logged and returned to the
                        // caller.
                        _errorLog = $"[환경설정/사업소관리 - 사업소 설정 {Res.common_Fail}]\r\n-{_runResult.Reason}";

                        LogUtil.AddLog(_errorLog, LogType.ERROR, LogSrcType.CLIENT);

                        if (showMessagePopup)
                        {
                            // The popup goes through BeginInvoke because this code is still inside
                            // Task.Run, away from the caller's thread; it is only queued and does
                            // not delay the return.
                            BeginInvoke(() => DialogManager.DisplayMessage(Overlay, _errorLog));
                        }
                    }

                    // On failure the result still carries the RunResult and whatever data was
                    // cast, so callers should check the RunResult before using the data.
                    return new DataQueryResult<SetResponseSingleBaseDto<DivisionInfoDtoViewModel>>(_runResult, _resultData, _errorLog);
                }
                catch (Exception ex)
                {
                    // The log keeps the stack trace, while the returned RunResult holds only the
                    // exception type and message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.CLIENT);
                    return new DataQueryResult<SetResponseSingleBaseDto<DivisionInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        #endregion 환경설정 - 사업소 관리 - 설정

        #region 환경설정 - 사업소 관리 - 관리현황 출력정보 조회

        /// <summary>
        /// Fetches the division's status output data; there are no query arguments, so the request
        /// DTO is sent with its default values.
        /// </summary>
        public async Task<DataQueryResult<DivisionInfoDtoViewModel>> DataQueryConfigGetDivisionInfoStatus(bool showMessagePopup = false)
        {
            return await Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryConfigGetDivisionInfoStatus)}: showMessagePopup={showMessagePopup} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string _errorLog = null;

                    var _requestData = new DivisionInfoStatusRequestDTO();

                    var _queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_SETTINGS_GET_DIVISION_INFO_STATUS, DtoDataType.JSON, _requestData);

                    var _runResult = _queryResult.QueryResult;
                    // The reply must deserialize directly to a DivisionInfoDtoViewModel; any other
                    // type is treated like missing data.
                    var _resultData = _queryResult.DtoDataObject as DivisionInfoDtoViewModel;

                    if (_runResult != null && _runResult.IsSuccess)
                    {
                        if (_resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // Same failure handling as the division save above, with a label that
                        // identifies the status lookup in the log and popup.
                        _errorLog = $"[환경설정/사업소관리 - 관리현황 출력정보 조회 {Res.common_Fail}]\r\n-{_runResult.Reason}";

                        LogUtil.AddLog(_errorLog, LogType.ERROR, LogSrcType.CLIENT);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() => DialogManager.DisplayMessage(Overlay, _errorLog));
                        }
                    }

                    return new DataQueryResult<DivisionInfoDtoViewModel>(_runResult, _resultData, _errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.CLIENT);
                    return new DataQueryResult<DivisionInfoDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        #endregion 환경설정 - 사업소 관리 - 관리현황 출력정보 조회   
        
        
        #region 환경설정 - 업체 관리 - 조회

        /// <summary>
        /// Requests one page of companies; the search fields come from Payload, and paging comes
        /// from the wrapper itself.
        /// </summary>
        public async Task<DataQueryResult<PaginationQueryResultItemViewModel<CompanyInfoDtoViewModel>>> DataQueryConfigGetCompanyInfoList(PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return await Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryConfigGetCompanyInfoList)}: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    // The wrapper is checked but Payload is not; if Payload is null, reading its
                    // fields throws and the catch returns a failed result.
                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException($"{nameof(pageQueryParam)}");
                    }

                    var queryParam = pageQueryParam.Payload;

                    // Paging values pass through unchanged, so ItemsPerPageCount 20 and
                    // TargetPageIndex 3 go out as PageRowCount 20 and PageIndex 3; any index base
                    // is left to the server.
                    var requestData = new CompanyInfoListRequestDTO
                    {
                        CompanySearchType = queryParam.CompanySearchType,
                        SearchInt = queryParam.SearchInt,
                        SearchText = queryParam.SearchText,
                        IsContainInActive = queryParam.IsContainInActive,
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex,
                    };

                    var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_SETTINGS_GET_COMPANY_LIST, DtoDataType.JSON, requestData);

                    var runResult = queryResult.QueryResult;
                    // The reply is expected as a paged result of company view models; a plain list
                    // would fail this cast.
                    var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<CompanyInfoDtoViewModel>;

                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        errorLog = $"[환경설정/업체관리 - 업체 목록 조회 {Res.common_Fail}]\r\n-{runResult.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.CLIENT);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<CompanyInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.CLIENT);
                    return new DataQueryResult<PaginationQueryResultItemViewModel<CompanyInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        /// <summary>
        /// 업체 활성화 처리
        /// </summary>
        public async Task<DataQueryResult<SetResponseBaseDTO<int>>> DataQueryConfigSetCompanyInfoActivation(IEnumerable<int> targetItemList, bool isActivate, SetType setType = SetType.PART_UPDATE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            // Sets a batch of companies active or inactive by id in one request; unlike the
            // division save, allSuccess is also sent to the server.
            return await Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryConfigSetCompanyInfoActivation)}: targetItemList={targetItemList}, isActivate={isActivate}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    // The IsNullOrEmpty check guards the id list, so a rejected list ends in the
                    // catch without any request being sent.
                    if (targetItemList.IsNullOrEmpty())
                    {
                        throw new NullReferenceException($"{nameof(targetItemList)}");
                    }

                    // Select(i => i) is deferred, so the ids are enumerated from targetItemList
                    // when the request is serialized, not at this line.
                    var setRequestData = new CompanyActivationSetRequestDTO()
                    {
                        DataList = targetItemList.Select(i => i),
                        IsActivation = isActivate,
                        SetType = setType,
                        AllSuccess = allSuccess,
                        ContainsData = containsData,
                    };

                    var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_SETTINGS_SET_COMPANY_ACTIVATION, DtoDataType.JSON, setRequestData);

                    var runResult = queryResult.QueryResult;
                    // The response is typed with int, matching the integer ids sent in DataList.
                    var resultData = queryResult.DtoDataObject as SetResponseBaseDTO<int>;

                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        errorLog = $"[환경설정/업체관리 - 활성화처리 {Res.common_Fail}]\r\n-{runResult.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.CLIENT);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                        }
                    }

                    return new DataQueryResult<SetResponseBaseDTO<int>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.CLIENT);
                    return new DataQueryResult<SetResponseBaseDTO<int>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        /// <summary>
        /// 업체 조회
        /// </summary>
        public async Task<DataQueryResult<CompanyInfoDtoViewModel>> DataQueryConfigGetCompanyInfo(SystemConfigQueryParameterDtoViewModel queryParam, bool showMessagePopup = false)
        {
            // Fetches a single company; CompanyId is the only field of queryParam that is copied
            // into the request.
            return await Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryConfigGetCompanyInfo)}: queryParam={queryParam}, (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    // A null parameter object is reported as a failed result through the catch, in
                    // the same way as in the other methods.
                    if (queryParam == null)
                    {
                        throw new NullReferenceException($"{nameof(queryParam)}");
                    }

                    var requestData = new CompanyInfoRequestDTO
                    {
                        CompanyId = queryParam.CompanyId,
                    };

                    var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_SETTINGS_GET_COMPANY_INFO, DtoDataType.JSON, requestData);

                    var runResult = queryResult.QueryResult;
                    var resultData = queryResult.DtoDataObject as CompanyInfoDtoViewModel;

                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        errorLog = $"[환경설정/업체관리 - 업체 조회 {Res.common_Fail}]\r\n-{runResult.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.CLIENT);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                        }
                    }

                    // The caller gets the company view model only when the server reported success
                    // and the reply cast succeeded; otherwise the data is null or unchecked and
                    // errorLog describes the failure.
                    return new DataQueryResult<CompanyInfoDtoViewModel>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.CLIENT);
                    return new DataQueryResult<CompanyInfoDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        #endregion 환경설정 - 업체 관리 - 조회
    }
}
