/*
 * Reads and saves the auto-approval settings for AS board requests through
 * App.Current.CommunicationService. Both methods run their work on a pool thread with Task.Run.
 * They turn view-model input into a request DTO, send it as JSON under a fixed action type, and
 * wrap the reply's QueryResult, its typed payload and an error text in a DataQueryResult. Neither
 * method keeps state between calls; the ViewModelMain instance is used only for its Overlay and
 * BeginInvoke when a failure popup is asked for. Exceptions raised inside the work are logged and
 * returned as a failed result instead of faulting the task.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Res = FensaTia.Localization.Res;


namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// Fetches one page of settings for a project. The task completes with a DataQueryResult,
        /// so callers check its run result and error text rather than catching exceptions.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<ASGranAutoSetItemDtoViewModel>>> DataQueryGetAsAutoApprovalSetting(PaginationQueryItemViewModel<ASGranAutoSetQueryParameterDtoViewModel> pageQueryParam
                                                                                              , bool allSuccess = true, bool containsData = true
                                                                                              , bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                // Logging the thread id and IsBackground lets a reader of the log confirm that
                // this body runs off the calling thread.
                LogUtil.AddLog($"DataQueryGetAsAutoApprovalSetting: queryParams={pageQueryParam}, allSuccess ={allSuccess}, containsData={containsData}  (ThreadId: { System.Threading.Thread.CurrentThread.ManagedThreadId } / IsBackground: { System.Threading.Thread.CurrentThread.IsBackground })");

                try
                {
                    string? errorLog = null;

                    #region [씨리얼로 변환]

                    // A null page query throws here and the catch below reports it as a failed
                    // result; a null Payload likewise fails at the next property read.
                    if (pageQueryParam == null) throw new NullReferenceException("pageQueryParam");

                    ASGranAutoSetQueryParameterDtoViewModel queryParam = pageQueryParam.Payload;

                    // Negative project ids are rejected: -1 throws and comes back as a failure,
                    // while 0 and above pass through unchanged.
                    if (queryParam.ProjectSelectedId < 0) throw new Exception($"projectId invalid: {queryParam.ProjectSelectedId}");
                    var projectId = queryParam.ProjectSelectedId;
                    var searchType = queryParam.ProjectSearchTypeSelected;
                    var approvalStatus = queryParam.GrantSelected;

                    AsBoardAutoApprovalSettingRequestDTO dtoReq = new()
                    {
                        ProjectId = projectId,
                        ProjectSearchType = searchType,
                        ApprovalStatus = approvalStatus
                    };

                    // Paging values are copied unchanged, so 20 items per page and target page 3
                    // go out as PageRowCount 20 and PageIndex 3.
                    dtoReq.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    dtoReq.PageIndex = pageQueryParam.TargetPageIndex;
                    #endregion [DTO 변환]

                    #region [항목 조회]
                    var dataQueryMessage = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_GET_AS_BOARD_AUTO_APPROVAL_SETTING
                                                                                              , DtoDataType.JSON, dtoReq);
                    #endregion [데이터 조회]

                    #region [Data Parsing]

                    var queryProcessResult = dataQueryMessage.QueryResult;
                    // The as cast yields null when the payload is missing or of another type, so a
                    // successful reply without a matching page object throws and becomes a failed
                    // result.
                    var resultData = dataQueryMessage.DtoDataObject as PaginationQueryResultItemViewModel<ASGranAutoSetItemDtoViewModel>;
                    if (queryProcessResult != null && queryProcessResult.IsSuccess)
                    {
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // Any non-success reply lands here, including a null QueryResult; in that
                        // case reading Reason throws and the catch produces the failed result.
                        errorLog = $"[AS접수 자동승인설정 조회 { FensaTia.Localization.Res.common_Fail }]\r\n-{queryProcessResult.Reason}";
                        LogUtil.AddLog(errorLog);
                        // The popup is queued through BeginInvoke instead of being shown from the
                        // pool thread, and only when showMessagePopup is true; the log entry is
                        // written either way.
                        if (showMessagePopup) BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                    }

                    #endregion [Data Parsing]
                    return new DataQueryResult<PaginationQueryResultItemViewModel<ASGranAutoSetItemDtoViewModel>>(queryProcessResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    // Every exception from the try block becomes a false RunResult holding the
                    // type and message, with no data and the message as error text.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<ASGranAutoSetItemDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        public Task<DataQueryResult<SetResponseBaseDTO<ASGranAutoSetItemDtoViewModel>>> DataQuerySetAsAutoApprovalSetting(IEnumerable<ASGranAutoSetItemDtoViewModel> autoSetItemList
                                                                                              , SetType setType = SetType.BULK_UPDATE
                                                                                              , bool allSuccess = true, bool containsData = true
                                                                                              , bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                LogUtil.AddLog($"DataQuerySetAsAutoApprovalSetting: autoSetItemList={autoSetItemList}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}, showMessagePopup={showMessagePopup} (ThreadId: { Thread.CurrentThread.ManagedThreadId } / IsBackground: { Thread.CurrentThread.IsBackground })");

                try
                {
                    string? errorLog = null;

                    #region [씨리얼로 변환]
                    // Select is deferred, so each item goes through DtoExtensions.ToDtoType only
                    // when DataList is enumerated later, and changes to autoSetItemList before
                    // then still show up. A null list throws ArgumentNullException here, which the
                    // catch turns into a failure.
                    var reqDtoList = autoSetItemList.Select(i => DtoExtensions.ToDtoType(i));
                    // Unlike the read, allSuccess and containsData travel to the server in the
                    // request along with setType, which defaults to BULK_UPDATE.
                    AsBoardAutoApprovalSettingSetRequestDTO dtoReq = new()
                    {
                        SetType = setType,
                        AllSuccess = allSuccess,
                        ContainsData = containsData,
                        DataList = reqDtoList,
                    };
                    #endregion [System.Text DTO 변환]

                    #region [항목 SET]
                    var dataQueryMessage = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_SET_AS_BOARD_AUTO_APPROVAL_SETTING, DtoDataType.JSON, dtoReq);
                    #endregion [데이터 조회]

                    #region [Data Parsing]

                    var queryProcessResult = dataQueryMessage.QueryResult;
                    // Success is judged by QueryResult. A successful reply whose payload is not a
                    // SetResponseBaseDTO of this item type is treated as an error through the
                    // throw below.
                    var resultData = dataQueryMessage.DtoDataObject as SetResponseBaseDTO<ASGranAutoSetItemDtoViewModel>;
                    if (queryProcessResult != null && queryProcessResult.IsSuccess)
                    {
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        errorLog = $"[AS접수 자동승인설정 저장 { FensaTia.Localization.Res.common_Fail }\r\n- { queryProcessResult.Reason }";
                        LogUtil.AddLog(errorLog);
                        // As in the read, the popup is optional and queued through BeginInvoke,
                        // and the reply's resultData is still returned alongside the error text.
                        if (showMessagePopup) BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                    }

                    #endregion [Data Parsing]
                    return new DataQueryResult<SetResponseBaseDTO<ASGranAutoSetItemDtoViewModel>>(queryProcessResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    return new DataQueryResult<SetResponseBaseDTO<ASGranAutoSetItemDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
    }
}
