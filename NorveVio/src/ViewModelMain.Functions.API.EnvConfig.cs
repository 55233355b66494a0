/*
 * Builds request DTOs for two settings calls, the menu favorites update and the paged authority
 * list. Each is sent through App.Current.CommunicationService.SendMessage as JSON, and the reply
 * is wrapped in a DataQueryResult. Both methods run inside Task.Run and follow one path: check the
 * input, send, cast DtoDataObject with as, then treat a successful call with no usable data as an
 * error. Any exception inside is logged and returned as a failed RunResult with null data, so
 * callers read failure from the result rather than from a faulted task. A failure popup is shown
 * only when showMessagePopup is true.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using AlraVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio
{
    /// <summary>
    /// 메인 창 ViewModel 의 기능 함수군 (API 통신 전용)
    /// </summary>
    public sealed partial class ViewModelMain
    {
        // ################################################################################
        // Menu User Favorites

        /// <summary>
        /// 메뉴설정 즐겨찾기 갱신
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<MenuUserFavoritesDtoViewModel>>> DataQueryConfigSetMenuFavorites(IEnumerable<MenuUserFavoritesDtoViewModel> targetItemList, bool isAdd = true, SetType setType = SetType.INSERT, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            // The body runs on a thread-pool thread through Task.Run; the log line records that
            // thread's id and background flag so calls can be traced across threads.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryConfigSetMenuFavorites: targetItemList={targetItemList}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string errorLog = null;

                    // A rejected list throws here, and the catch below returns it as a failed
                    // result whose error text is the parameter name, "targetItemList".
                    if (targetItemList.IsNullOrEmpty()) throw new NullReferenceException(nameof(targetItemList));

                    // ----
                    // 입력 데이터 DTO 타입 처리
                    // 
                    // 입력 데이터를 타겟 DTO 타입으로 변환합니다.
                    // 
                    // - (입력 매개변수) 타겟 DTO 타입
                    // - targetLayoutDTO : PellaRen.MenuUserFavoritesMap
                    // 
                    IEnumerable<MenuUserFavoritesMap> convertedDTOTypeParameter = targetItemList.Select(i =>
                    {
                        // Select is deferred, so ToDtoType runs for each item whenever DataList is
                        // enumerated, not at this point.
                        return i.ToDtoType();
                    });

                    // The request's set type follows isAdd alone: true sends INSERT, false sends
                    // DELETE.
                    if (isAdd is true)
                        setType = SetType.INSERT;
                    else
                        setType = SetType.DELETE;


                    MenuUserFavoritesSetRequestDTO queryDtoParam = new MenuUserFavoritesSetRequestDTO()
                    {
                        DataList = convertedDTOTypeParameter,
                        SetType = setType,
                        AllSuccess = allSuccess,
                        ContainsData = containsData,

                    };

                    // MenuUserFavoritesSet COMM util 연동
                    DataQueryDtoResult queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_SETTINGS_SET_MENU_USER_FAVORITES, DtoDataType.JSON, queryDtoParam);

                    RunResult requestResult = queryResult.QueryResult;

                    // as yields null when the reply object is missing or of another type, such as
                    // a SetResponseBaseDTO with a different item type.
                    SetResponseBaseDTO<MenuUserFavoritesDtoViewModel> resultData = queryResult.DtoDataObject as SetResponseBaseDTO<MenuUserFavoritesDtoViewModel>;

                    if (requestResult is not null && requestResult.IsSuccess is true)
                    {
                        // A successful call without usable data is treated as an error. The
                        // ArgumentNullException is caught below and returned as a failed result,
                        // and the given string becomes the parameter name in its message.
                        if (resultData is null)
                        {
                            throw new ArgumentNullException($"resultData is NULL");
                        }
                    }
                    else
                    {
                        // errorLog stays null on success and is set only here, joining the
                        // localized failure word with the server's reason; the same text is
                        // logged, optionally shown, and returned.
                        errorLog = $"[환경설정/즐겨찾기 메뉴설정 {FensaTia.Localization.Res.common_Fail}]\r\n-{requestResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // 메시지 팝업 표시 요청 시 팝업으로 메시지 표시
                        if (showMessagePopup is true)
                            BeginInvoke(() =>
                            {
                                // The popup is handed to BeginInvoke rather than being shown
                                // directly from the pool thread.
                                DialogManager.DisplayMessage(this.Overlay, errorLog);
                            });
                    }
                    return new DataQueryResult<SetResponseBaseDTO<MenuUserFavoritesDtoViewModel>>(requestResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // The RunResult gets the exception type and message, while the third argument
                    // keeps only ex.Message, so callers see both forms.
                    return new DataQueryResult<SetResponseBaseDTO<MenuUserFavoritesDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }

            });
        }

        // ################################################################################
        // 환경설정 - 권한관리


        /// <summary>
        /// 권한 목록 조회
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<AuthorityItemInfo>>> DataQueryConfigGetAuthorityInfoList(PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryConfigGetAuthorityInfoList: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string errorLog = null;

                    if (pageQueryParam is null) throw new NullReferenceException(nameof(pageQueryParam));

                    // Payload is read without a null check; a null Payload makes the property
                    // reads below throw, and the catch turns that into a failed result.
                    var payload = pageQueryParam.Payload;

                    AuthorityListRequestDTO queryDtoParam = new AuthorityListRequestDTO()
                    { AuthoritySearchType = payload.AuthoritySearchType, SearchInt = payload.SearchInt, SearchText = payload.SearchText, IsContainInActive = payload.IsContainInActive };
                    // Paging comes from the outer view model, not the payload: ItemsPerPageCount
                    // sets rows per page and TargetPageIndex picks the page.
                    queryDtoParam.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    queryDtoParam.PageIndex = pageQueryParam.TargetPageIndex;

                    // AuthorityList COMM util 연동
                    DataQueryDtoResult queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_SETTINGS_GET_AUTHORITY_LIST, DtoDataType.JSON, queryDtoParam);

                    RunResult requestResult = queryResult.QueryResult;
                    PaginationQueryResultItemViewModel<AuthorityItemInfo> resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<AuthorityItemInfo>;

                    if (requestResult is not null && requestResult.IsSuccess is true)
                    {
                        if (resultData is null)
                        {
                            throw new ArgumentNullException($"resultData is NULL");
                        }
                    }
                    else
                    {
                        errorLog = $"[환경설정/권한관리 목록 조회 {FensaTia.Localization.Res.common_Fail}]\r\n-{requestResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // 메시지 팝업 표시 요청 시 팝업으로 메시지 표시
                        if (showMessagePopup is true)
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog);
                            });
                    }
                    // On success errorLog is null and resultData holds the page; on a reported
                    // failure resultData is whatever the cast produced and may not be null.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<AuthorityItemInfo>>(requestResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<PaginationQueryResultItemViewModel<AuthorityItemInfo>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }

            });
        }
    }
}
