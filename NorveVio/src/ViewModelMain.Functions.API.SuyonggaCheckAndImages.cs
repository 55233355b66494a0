/*
 * Sends three lookups to the communication service and returns each reply as a DataQueryResult: a
 * duplicate check keyed by SuyPkFull, CityCode and JawonCode, a work-photo search, and a
 * maintenance history with images. Every method runs inside Task.Run, fills a request DTO from its
 * arguments, and sends it as JSON under its own DtoActionType. The reply's DtoDataObject is cast
 * with as, and a successful call whose cast yields null is treated as an error. Exceptions are
 * caught, logged and returned as a failed RunResult with null data and the exception message as
 * error text. Reported failures build a localized error string, log it, and show it in a popup
 * only when showMessagePopup is true.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using AlraVio;
using DorleZo;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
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
        /// <summary>
        /// Runs the duplicate check from the payload's three key fields, with paging taken from the
        /// outer view model; the reply data is typed as a string inside GetResponseBaseDTO.
        /// </summary>
        public Task<DataQueryResult<GetResponseBaseDTO<string>>> FundamentalDataQuerySuyonggaDupCheck(PaginationQueryItemViewModel<SuyonggaDupCheckConditionDtoViewModel> queryParam, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQuerySuyonggaDupCheck: queryParams={queryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string errorLog = null;

                    // Both the wrapper and its Payload are checked; a null in either throws with
                    // that name as the message, which the catch returns as the error text, for
                    // example "payload".
                    if (queryParam is null) throw new NullReferenceException(nameof(queryParam));

                    var payload = queryParam.Payload;
                    if (payload is null) throw new NullReferenceException(nameof(payload));

                    SuyonggaDupCheckRequestDTO queryDtoParam = new SuyonggaDupCheckRequestDTO()
                    {
                        SuyPkFull = payload.SuyPkFull,
                        CityCode = payload.CityCode,
                        JawonCode = payload.JawonCode
                    };
                    // The paging values are copied onto the request alongside the three key
                    // fields, so the server receives the key and the page together.
                    queryDtoParam.PageRowCount = queryParam.ItemsPerPageCount;
                    queryDtoParam.PageIndex = queryParam.TargetPageIndex;

                    // 수용가 중복체크 COMM util 연동
                    DataQueryDtoResult queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_COMMON_GET_SUYONGGA_DUP_CHECK, DtoDataType.JSON, queryDtoParam);

                    RunResult requestResult = queryResult.QueryResult;
                    // The cast must match GetResponseBaseDTO<string>; any other reply type gives
                    // null and, on a successful call, a failed result.
                    GetResponseBaseDTO<string> resultData = queryResult.DtoDataObject as GetResponseBaseDTO<string>;

                    if (requestResult is not null && requestResult.IsSuccess is true)
                    {
                        if (resultData is null)
                        {
                            throw new ArgumentNullException($"resultData is NULL");
                        }
                    }
                    else
                    {
                        // Only this branch sets errorLog on a reported failure; on success it
                        // stays null, so a non-null error text marks either this case or a caught
                        // exception.
                        errorLog = $"수용가 중복체크 {FensaTia.Localization.Res.common_Fail}\r\n- {requestResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // 메시지 팝업 표시 요청 시 팝업으로 메시지 표시
                        if (showMessagePopup is true)
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog);
                            });
                    }
                    // On a reported failure the data may still be non-null if the reply object
                    // matched the type, so callers check the RunResult first.
                    return new DataQueryResult<GetResponseBaseDTO<string>>(requestResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // ex.Message ?? "" keeps the error text non-null in this path.
                    return new DataQueryResult<GetResponseBaseDTO<string>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }

            });
        }



        /// <summary>
        /// Looks up work photos by a search type and key placed straight into
        /// SuyonggaMaintenanceImgRequestDTO; this request carries no paging fields.
        /// </summary>
        public Task<DataQueryResult<SuyonggaMaintenanceImageResultDtoViewModel>> FundamentalDataQuerySuyonggaMaintenanceImage(SuyonggaMaintenanceImgSearchType suyonggaMaintenanceImgSearchType, string suyonggaMaintenanceImgSearchKey, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQuerySuyonggaMaintenanceImage: suyonggaMaintenanceImgSearchType={suyonggaMaintenanceImgSearchType},suyonggaMaintenanceImgSearchKey={suyonggaMaintenanceImgSearchKey}, allSuccess ={allSuccess}, containsData={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string errorLog = null;

                    SuyonggaMaintenanceImgRequestDTO queryDtoParam = new SuyonggaMaintenanceImgRequestDTO()
                    {
                        SuyonggaMaintenanceImgSearchType = suyonggaMaintenanceImgSearchType, // SearchType
                        SuyonggaMaintenanceImgSearchKey = suyonggaMaintenanceImgSearchKey // SearchKey
                    };



                    // SuyonggaMaintenanceImg COMM util 연동
                    DataQueryDtoResult queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_COMMON_GET_SUYONGGA_MAINTENANCE_IMG, DtoDataType.JSON, queryDtoParam);

                    RunResult requestResult = queryResult.QueryResult;
                    // The reply is expected as a SuyonggaMaintenanceImageResultDtoViewModel; a
                    // null or differently typed reply on a successful call becomes a failed result
                    // through the throw below.
                    SuyonggaMaintenanceImageResultDtoViewModel resultData = queryResult.DtoDataObject as SuyonggaMaintenanceImageResultDtoViewModel;



                    if (requestResult is not null && requestResult.IsSuccess is true)
                    {
                        if (resultData is null)
                        {
                            throw new ArgumentNullException($"resultData is NULL");
                        }
                    }
                    else
                    {
                        // The error text is the photo-lookup label with the localized failure
                        // word, then the server's reason on a new line.
                        errorLog = $"작업사진 조회 {FensaTia.Localization.Res.common_Fail}\r\n- {requestResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // 메시지 팝업 표시 요청 시 팝업으로 메시지 표시
                        if (showMessagePopup is true)
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog);
                            });
                    }



                    return new DataQueryResult<SuyonggaMaintenanceImageResultDtoViewModel>(requestResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<SuyonggaMaintenanceImageResultDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }

            });
        }

        /// <summary>
        /// Fetches the maintenance history with images for one main key; projectSearchType and
        /// isIncludeRawImage are forwarded into the request as given.
        /// </summary>
        public Task<DataQueryResult<SuyonggaMaintenanceTotalHistoryResultDtoViewModel>> FundamentalDataQuerySuyonggaMaintenanceHistoryWithImage(string suyPkMain, ProjectSearchType projectSearchType, bool isIncludeRawImage, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQuerySuyonggaMaintenanceHistoryWithImage: suyPkMain={suyPkMain}, projectSearchType={projectSearchType}, allSuccess ={allSuccess}, isIncludeRawImage={isIncludeRawImage}, containsData ={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string errorLog = null;

                    // 입력 값 체크
                    if (string.IsNullOrWhiteSpace(suyPkMain))
                        throw new NullReferenceException(nameof(suyPkMain));

                    // Reached only when suyPkMain has visible characters: null, "" or "   " throw
                    // earlier, and the catch returns a failed result whose error text is
                    // "suyPkMain".
                    SuyonggaSubSuyonggaMaintenanceImgRequestDTO queryDtoParam = new SuyonggaSubSuyonggaMaintenanceImgRequestDTO()
                    {
                        SuyPkMain = suyPkMain,
                        ProjectSearchType = projectSearchType,
                        IsIncludeRawImage = isIncludeRawImage,

                    };

                    // SuyonggaSubSuyonggaMaintenanceImgRequestDTO COMM util 연동
                    DataQueryDtoResult queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_COMMON_GET_SUYONGGA_SUB_SUYONGGA_MAINTENANCE_IMG, DtoDataType.JSON, queryDtoParam);

                    RunResult requestResult = queryResult.QueryResult;

                    // The reply is cast to SuyonggaMaintenanceTotalHistoryResultDtoViewModel, not
                    // the image-only result type used by the photo lookup, so the two calls return
                    // different shapes.
                    SuyonggaMaintenanceTotalHistoryResultDtoViewModel resultData = queryResult.DtoDataObject as SuyonggaMaintenanceTotalHistoryResultDtoViewModel;

                    if (requestResult is not null && requestResult.IsSuccess is true)
                    {
                        if (resultData is null)
                        {
                            throw new ArgumentNullException($"resultData is NULL");
                        }
                    }
                    else
                    {
                        // Failures of this call are labelled with the sub-panel history/photo text
                        // in the log and popup, which tells them apart from the plain photo
                        // lookup's message.
                        errorLog = $"수용가 서브 패널 작업 이력/사진 조회 {FensaTia.Localization.Res.common_Fail}\r\n- {requestResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // 메시지 팝업 표시 요청 시 팝업으로 메시지 표시
                        if (showMessagePopup is true)
                            BeginInvoke(() =>
                            {
                                // The popup receives the same errorLog that is logged and
                                // returned, captured by the lambda after it has been assigned.
                                DialogManager.DisplayMessage(this.Overlay, errorLog);
                            });
                    }
                    return new DataQueryResult<SuyonggaMaintenanceTotalHistoryResultDtoViewModel>(requestResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // As in the other methods, the failed RunResult carries type and message, so
                    // for a blank key a caller sees System.NullReferenceException followed by
                    // "suyPkMain".
                    return new DataQueryResult<SuyonggaMaintenanceTotalHistoryResultDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }

            });
        }

    }
}
