/*
 * Sends authority-management and user-list requests to the communication service and wraps each
 * reply in a DataQueryResult. Every method follows the same path on a pool thread: log the call,
 * validate the argument, copy fields into a request DTO, await SendMessage with an action type and
 * JSON encoding, then cast the reply payload to the expected type. A reply is treated as a success
 * only when its QueryResult reports success and the payload has the expected type. Failed replies
 * are logged and can raise a dialog, and any exception is turned into a failed result. The methods
 * share no fields beyond App.Current.CommunicationService and the view model's Overlay, and none
 * needs to be called before another.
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

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>권한정보 활성화/비활성화 서비스에 요청한다.</summary>
        /// <param name="targetItemList">대상 식별자 목록</param>
        /// <param name="isActivate">활성화/비활성화 여부 (true: 활성화, false: 비활성화)</param>
        /// <param name="setType">설정 타입 (Add/Edit)</param>
        /// <param name="allSuccess">모두 성공 여부</param>
        /// <param name="containsData">데이터 포함 여부</param>
        /// <param name="showMessagePopup">실패시 메시지 팝업 표시 여부</param>
        /// <returns>일반 결과</returns>
        public Task<DataQueryResult<SetResponseBaseDTO<int>>> DataQueryConfigSetAuthorityActivation(
            IEnumerable<int> targetItemList, bool isActivate, SetType setType = SetType.UPDATE,
            bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            // Task.Run moves the body, including the awaited send, off the caller's thread. The
            // caller receives a Task that completes with a DataQueryResult.
            return Task.Run(async () =>
            {
                // The try covers validation, the send and the null-payload check, so errors raised
                // in any of them reach the catch and come back as a failed result rather than an
                // exception to the caller.
                try
                {
                    // The thread id and IsBackground flag are logged to show which thread the
                    // request actually ran on.
                    LogUtil.AddLog($"DataQueryConfigSetAuthorityActivation: targetItemList={targetItemList}, isActivate={isActivate}, setType={setType}, allSuccess={allSuccess}, containsData={containsData} " +
                        $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // errorLog stays null on the success path and is passed as the third argument
                    // of the result, so a null error text marks a successful call.
                    string? errorLog = null;

                    // Example: an empty list throws NullReferenceException("targetItemList"). The
                    // catch then returns RunResult(false,
                    // "System.NullReferenceException\r\ntargetItemList") with null data and the
                    // error text "targetItemList".
                    if (targetItemList.IsNullOrEmpty()) throw new NullReferenceException("targetItemList");

                    // Select(i => i) is a deferred identity projection, not a copy. DataList
                    // therefore reads from targetItemList each time it is enumerated.
                    var idList = targetItemList.Select(i => i);

                    AuthorityActivationSetRequestDTO dto = new()
                    {
                        IsActivation = isActivate,
                        DataList = idList,
                        SetType = setType,
                        AllSuccess = allSuccess,
                        ContainsData = containsData
                    };

                    // The action type selects the server operation and the DTO is sent as JSON.
                    // The awaited reply carries both a run status (QueryResult) and a payload
                    // (DtoDataObject).
                    var result = await App.Current.CommunicationService.SendMessage<AuthorityActivationSetRequestDTO>(
                        DtoActionType.SMARTMETERING_SETTINGS_SET_AUTHORITY_ACTIVATION, DtoDataType.JSON, dto);

                    var runResult = result.QueryResult;
                    // The 'as' cast yields null when the payload is missing or of a different
                    // type, and the check below handles both cases the same way.
                    var resultData = result.DtoDataObject as SetResponseBaseDTO<int>;

                    // There are three outcomes: success with a payload returns normally, success
                    // without a payload is routed to the catch, and anything else builds an error
                    // text.
                    if (runResult != null && runResult.IsSuccess)
                    {
                        // Throwing here makes "succeeded but returned nothing" appear to the
                        // caller as a failed result from the catch.
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // The text combines a fixed section label, the localized failure word and
                        // the server's Reason on a second line prefixed with '-'.
                        errorLog = $"[환경설정/권한관리 활성화 처리 {Res.common_Fail}]\r\n-{runResult.Reason}";

                        LogUtil.AddLog(errorLog, logType: LogType.ERROR);

                        if (showMessagePopup)
                        {
                            // The dialog is queued through BeginInvoke instead of being shown from
                            // this pool thread. It appears only for failed replies, never for
                            // exceptions handled by the catch.
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // On success the result holds the run status, the typed payload and a null
                    // error text.
                    return new DataQueryResult<SetResponseBaseDTO<int>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // The full stack trace goes only to the log.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);

                    // The failed RunResult carries the exception type and message, while the third
                    // argument carries just the message.
                    return new DataQueryResult<SetResponseBaseDTO<int>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        /// <summary>권한명 중복검사 서비스에 요청한다.</summary>
        /// <param name="queryParam">권한명 (조회 파라미터)</param>
        /// <param name="showMessagePopup">실패시 메시지 팝업 표시 여부</param>
        /// <returns>일반 결과</returns>
        public Task<DataQueryResult<bool?>> DataQueryConfigAuthorityDuplicationCheck(SystemConfigQueryParameterDtoViewModel queryParam, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryConfigAuthorityDuplicationCheck: queryParam={queryParam}," +
                        $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // A null parameter is reported through the catch as a failed result with the
                    // text "queryParam".
                    if (queryParam == null) throw new NullReferenceException("queryParam");

                    // Only the target, type and name fields are copied; any other fields of
                    // queryParam are not sent for this check.
                    AuthorityDuplicateRequestDTO dto = new()
                    {
                        AuthorityTarget = queryParam.AuthorityTarget,
                        AuthorityType = queryParam.AuthorityType,
                        AuthorityName = queryParam.AuthorityName
                    };

                    var result = await App.Current.CommunicationService.SendMessage<AuthorityDuplicateRequestDTO>(
                        DtoActionType.SMARTMETERING_SETTINGS_GET_AUTHORITY_DUPLICATE, DtoDataType.JSON, dto);

                    var runResult = result.QueryResult;
                    // 'as bool?' succeeds only when the payload is a boxed bool. Any other object,
                    // such as a string "true", becomes null and is then treated as a failure.
                    var resultData = result.DtoDataObject as bool?;

                    if (runResult != null && runResult.IsSuccess)
                    {
                        // A successful run therefore always returns a non-null bool to the caller,
                        // whose value is the server's duplicate answer.
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        errorLog = $"[환경설정/권한관리 중복체크 {Res.common_Fail}]\r\n-{runResult.Reason}";

                        LogUtil.AddLog(errorLog, logType: LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<bool?>(runResult, resultData, errorLog);

                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);

                    return new DataQueryResult<bool?>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        /// <summary>권한정보(상세) 정보 서비스에 요청한다.</summary>
        /// <param name="queryParam">권한 식별자 (조회 파라미터)</param>
        /// <param name="showMessagePopup">실패시 메시지 팝업 표시 여부</param>
        /// <returns>일반 결과</returns>
        public Task<DataQueryResult<SystemConfigAuthorityInfoResultDtoViewModel>> DataQueryConfigGetAuthorityInfo(SystemConfigQueryParameterDtoViewModel queryParam, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryConfigGetAuthorityInfo: queryParam={queryParam}," +
                        $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    if (queryParam == null) throw new NullReferenceException("queryParam");

                    // AuthorityId is the only field of queryParam this request uses.
                    AuthorityInfoRequestDTO dto = new()
                    {
                        AuthorityId = queryParam.AuthorityId
                    };

                    var result = await App.Current.CommunicationService.SendMessage<AuthorityInfoRequestDTO>(
                        DtoActionType.SMARTMETERING_SETTINGS_GET_AUTHORITY_INFO, DtoDataType.JSON, dto);

                    var runResult = result.QueryResult;
                    // The payload must already be the view-model type. Nothing is converted from a
                    // DTO here.
                    var resultData = result.DtoDataObject as SystemConfigAuthorityInfoResultDtoViewModel;

                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        errorLog = $"[환경설정/권한관리 권한정보 조회 {Res.common_Fail}]\r\n-{runResult.Reason}";

                        LogUtil.AddLog(errorLog, logType: LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<SystemConfigAuthorityInfoResultDtoViewModel>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);

                    return new DataQueryResult<SystemConfigAuthorityInfoResultDtoViewModel>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        /// <summary>권한정보 추가/수정 서비스에 요청한다.</summary>
        /// <param name="authorityItem">권한정보 항목 뷰모델</param>
        /// <param name="setType">설정 타입 (Add/Edit)</param>
        /// <param name="allSuccess">모두 성공 여부</param>
        /// <param name="containsData">데이터 포함 여부</param>
        /// <param name="showMessagePopup">실패시 메시지 팝업 표시 여부</param>
        /// <returns>일반 결과</returns>
        public Task<DataQueryResult<SetResponseSingleBaseDto<AuthorityItemInfo?>>> DataQueryConfigSetAuthorityInfo(
            SystemConfigAuthorityInfoResultDtoViewModel authorityItem, SetType setType = SetType.UPDATE,
            bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryConfigSetAuthorityInfo: authorityItem={authorityItem}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}, showMessagePopup={showMessagePopup}" +
                        $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // The null check comes before authorityItem.AuthorityItem is read, so a null
                    // argument yields the text "authorityItem" instead of a failure inside the
                    // conversion.
                    if (authorityItem == null) throw new NullReferenceException("authorityItem");

                    // The authority item is converted to its DTO form with ToDtoType before being
                    // placed in the request.
                    var data = authorityItem.AuthorityItem.ToDtoType();
                    // The '?.' operator makes a null PC menu list produce null in the request,
                    // while an empty list produces an empty list. The request keeps these two
                    // cases apart.
                    List<MenuTemplateMap>? pcMenuTemplateMapList = authorityItem.MenuTemplateInfoList?.Select(i => i.ToDtoType()).ToList();
                    // Mobile menu templates are converted in the same way but kept in their own
                    // list, separate from the PC list.
                    List<MenuTemplateMap>? mobileMenuTemplateMapList = authorityItem.MenuTemplateInfoByMobileList?.Select(i => i.ToDtoType()).ToList();

                    // The request is built from the set type, the ContainsData flag, the converted
                    // item and the two menu lists.
                    AuthorityInfoSetRequestDTO dto = new()
                    {
                        SetType = setType,
                        ContainsData = containsData,
                        Data = data,
                        PcMenuTemplateMapList = pcMenuTemplateMapList,
                        MobileMenuTemplateMapList = mobileMenuTemplateMapList
                    };

                    var result = await App.Current.CommunicationService.SendMessage<AuthorityInfoSetRequestDTO>(
                            DtoActionType.SMARTMETERING_SETTINGS_SET_AUTHORITY_INFO, DtoDataType.JSON, dto);

                    var runResult = result.QueryResult;
                    // The reply payload is expected to be a single-item set response wrapping a
                    // possibly null AuthorityItemInfo.
                    var resultData = result.DtoDataObject as SetResponseSingleBaseDto<AuthorityItemInfo?>;

                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        errorLog = $"[환경설정/권한관리 권한정보 설정 {Res.common_Fail}]\r\n-{runResult.Reason}";

                        LogUtil.AddLog(errorLog, logType: LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }


                    // A successful reply can still wrap a null AuthorityItemInfo. Only the outer
                    // response object is checked for null.
                    return new DataQueryResult<SetResponseSingleBaseDto<AuthorityItemInfo?>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);

                    return new DataQueryResult<SetResponseSingleBaseDto<AuthorityItemInfo?>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        /// <summary>사용자정보 목록 서비스에 요청한다.</summary>
        /// <param name="pageQueryParam">페이징 조회 파라미터 (예: '활성화/비활성화')</param>
        /// <param name="showMessagePopup">실패시 메시지 팝업 표시 여부</param>
        /// <returns>일반 결과</returns>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<UserItemInfoExtensionDtoViewModel>>> DataQueryConfigGetUserInfoList(PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryConfigGetUserInfoList: queryParams={pageQueryParam}" +
                        $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    if (pageQueryParam == null) throw new NullReferenceException("pageQueryParam");

                    // Payload is not null-checked. If it is null, reading UserSearchType throws
                    // and the catch returns a failed result.
                    var queryParam = pageQueryParam.Payload;

                    // The search filters come from the payload, while the page size and page index
                    // come from the pagination wrapper. For example, ItemsPerPageCount 20 and
                    // TargetPageIndex 3 are sent as PageRowCount 20 and PageIndex 3.
                    UserInfoListRequestDTO dto = new()
                    {
                        UserSearchType = queryParam.UserSearchType,
                        SearchInt = queryParam.SearchInt,
                        SearchText = queryParam.SearchText,
                        IsContainInActive = queryParam.IsContainInActive,
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    var result = await App.Current.CommunicationService.SendMessage<UserInfoListRequestDTO>(
                            DtoActionType.SMARTMETERING_SETTINGS_GET_USER_LIST, DtoDataType.JSON, dto);

                    var runResult = result.QueryResult;
                    // The payload must already be a pagination view model of user items; any other
                    // type is treated as missing data.
                    var resultData = result.DtoDataObject as PaginationQueryResultItemViewModel<UserItemInfoExtensionDtoViewModel>;

                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        errorLog = $"[환경설정/사용자관리 목록 조회 {Res.common_Fail}]\r\n-{runResult.Reason}";

                        LogUtil.AddLog(errorLog, logType: LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // Callers read paging details from resultData only when the run succeeded,
                    // because the data is null on every failure path.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<UserItemInfoExtensionDtoViewModel>>(runResult, resultData, errorLog);

                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);

                    // As in the other methods, the caller receives a failed result with null data
                    // instead of an exception.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<UserItemInfoExtensionDtoViewModel>>(
                        new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }
    }
}
