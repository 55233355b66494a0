/*
 * Sends device asset-management requests to the server and turns each reply into a DataQueryResult
 * for the caller. Two methods submit selected records as a set operation, and three fetch one page
 * of a filtered device list. Every method runs on the thread pool through Task.Run, builds a
 * request DTO, sends it through App.Current.CommunicationService with a DtoActionType and JSON,
 * and casts the reply's DtoDataObject to the type it expects. Exceptions raised inside each try
 * block are logged and returned as a failed RunResult instead of being thrown. Server-reported
 * failures can also be shown to the user as a dialog on Overlay.
 */
using LanvoRix;
using EldaVio;
using MelvaNex;
using PellaRen;
using FensaTia;
using AlraVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using NorveVio;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// Submits the selected records, together with the given reason, as one lost-disposal
        /// request. AllSuccess is always sent as true.
        /// </summary>
        public async Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryRemoteUnitDumpAsLostConfirm(IEnumerable<SuyonggaTotalInfoDtoViewModel> targetSuyonggaList, string reason = "", bool showMessagePopup = false)
        {
            // The lambda's DataQueryResult becomes the awaited result, so callers never see a bare
            // Task from the inner await.
            return await Task.Run(async () =>
            {
                // Count() enumerates the whole sequence just for the log. A null list throws here,
                // before the try, so that exception surfaces from the returned task instead of
                // becoming a failed result.
                LogUtil.AddLog($"단말기자산관리/폐기처리(분실) 대상 재확인: targetSuyonggaList={targetSuyonggaList.Count()} /  reason={reason} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");


                try
                {
                    // Stays null on success and on exceptions. It is set only in the failure
                    // branch, and the caller receives it as the result's error text.
                    string? errorLog = null;

                    // An empty list is rejected the same way as a null one. The catch below turns
                    // it into a failed result whose text is the exception message.
                    if (targetSuyonggaList.IsNullOrEmpty())
                        throw new ArgumentNullException(nameof(targetSuyonggaList));

                    //2. DTO 구성
                    IEnumerable<TargetInfo> convertedTargetSuyonggaList = targetSuyonggaList.Select(i => i.OriginalTargetInfo);
                    // Only each element's OriginalTargetInfo is sent, not the view model itself.
                    // Select is lazy, so the projection runs when the DTO is serialized.
                    DisposeRmUnitInfoLostRequestDTO requestDto = new() { DataList = convertedTargetSuyonggaList, Reason = reason, AllSuccess = true };
                    // The action type alone selects the server operation. The DTO class has to
                    // match what that operation expects.
                    DataQueryDtoResult queryResultData = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_DISPOSE_RM_UNITINFO_LOST, DtoDataType.JSON, requestDto);
                    RunResult? queryResult = queryResultData.QueryResult;
                    // The as cast yields null on a type mismatch instead of throwing, which leaves
                    // the null check below to catch an unexpected reply shape.
                    SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>? resultData = queryResultData.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

                    // A success status with no usable data is treated as an error. Because of this
                    // check, a successful result returned from here always carries non-null data.
                    if (queryResult is not null && queryResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                    }
                    else
                    {
                        // The message combines a fixed label, the localized failure word and the
                        // server's reason on a new line.
                        errorLog = $"단말기자산관리/폐기처리(분실) 대상 재확인 {FensaTia.Localization.Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        // The dialog is queued through BeginInvoke, so this method returns without
                        // waiting for it. With showMessagePopup false, the failure is only logged.
                        if (showMessagePopup)
                            BeginInvoke(new System.Action(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            }));
                    }

                    // On a server failure, resultData is still passed through and may be non-null
                    // if the reply carried a body.
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // The stack trace goes only to the log. The returned result gets just the
                    // exception's type and message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // For example, the empty-list case yields RunResult(false,
                    // "System.ArgumentNullException\r\n…"), null data and the exception message as
                    // error text.
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// Fetches one page of the canceled device list. The filter payload is converted by
        /// ToCancelDtoType, and the paging fields are then set on the request.
        /// </summary>
        public async Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryInstallCancelAndRecallRmUnitManagement(PaginationQueryItemViewModel<InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return await Task.Run(async () =>
            {
                LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsCancel: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");


                try
                {
                    string? errorLog = null;
                    // A null page query throws inside the try, so it comes back as a failed
                    // result. The earlier log line formats null without error.
                    if (pageQueryParam is null)
                        throw new NullReferenceException(nameof(pageQueryParam));

                    //2. DTO 구성
                    CanceledRmAssetManagementRequestDTO requestDto = pageQueryParam.Payload.ToCancelDtoType();
                    // The paging values are copied after the conversion so they override any
                    // defaults in the DTO. For example, ItemsPerPageCount 50 and TargetPageIndex 2
                    // are sent as PageRowCount 50 and PageIndex 2.
                    requestDto.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    requestDto.PageIndex = pageQueryParam.TargetPageIndex;

                    // This is the same send-and-cast pattern as above. The reply must be a
                    // paginated result of SuyonggaTotalInfoDtoViewModel, or the null check turns
                    // it into a failure.
                    DataQueryDtoResult queryResultData = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_CANCELED_RM_UNIT_LIST, DtoDataType.JSON, requestDto);
                    RunResult? queryResult = queryResultData.QueryResult;
                    PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>? resultData = queryResultData.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    if (queryResult is not null && queryResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                    }
                    else
                    {
                        // This error label is identical in all three list queries, so the log text
                        // alone does not tell which list failed.
                        errorLog = $"단말기자산관리/관리필요 단말기현황/설치취소(회수) 단말관리 {FensaTia.Localization.Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                            BeginInvoke(new System.Action(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            }));
                    }

                    // On success the caller gets the page object exactly as the communication
                    // service produced it.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // Returns the same failed-result shape as the other methods, so callers handle
                    // every exception case with one check of the RunResult.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// Fetches one page of the terminated device list. It uses its own request DTO and action
        /// type, but the paging copy and the reply handling match the canceled-list query.
        /// </summary>
        public async Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryDisposeAndCommCloseRmUnitManagement(PaginationQueryItemViewModel<DisposeAndCommCloseRmUnitManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return await Task.Run(async () =>
            {
                // The log label is shared with the other list queries. The query parameters' text
                // form is what distinguishes the entries.
                LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsCancel: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");


                try
                {
                    string? errorLog = null;
                    if (pageQueryParam is null)
                        throw new NullReferenceException(nameof(pageQueryParam));

                    //2. DTO 구성
                    TerminatedRmUnitAssetManagementRequestDTO requestDto = pageQueryParam.Payload.ToCancelDtoType();
                    // PageRowCount and PageIndex come from the page query, not from the filter
                    // payload.
                    requestDto.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    requestDto.PageIndex = pageQueryParam.TargetPageIndex;

                    // This action type asks the server for the terminated list. The reply is
                    // expected in the same paginated type as the other lists.
                    DataQueryDtoResult queryResultData = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_TERMINATED_RM_UNIT_LIST, DtoDataType.JSON, requestDto);
                    RunResult? queryResult = queryResultData.QueryResult;
                    PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>? resultData = queryResultData.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    if (queryResult is not null && queryResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                    }
                    else
                    {
                        // This is the same label as in the canceled-list query. Only
                        // queryResult.Reason differs between them.
                        errorLog = $"단말기자산관리/관리필요 단말기현황/설치취소(회수) 단말관리 {FensaTia.Localization.Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                            BeginInvoke(new System.Action(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            }));
                    }

                    // A null resultData here means either a server failure or nothing returned. A
                    // success with null data has already been converted to an exception.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
        /// <summary>
        /// Sends the selected records in a rollback request for a dispose-cancel. Unlike the
        /// lost-disposal call, the request carries only the target list, with no reason or success
        /// flag.
        /// </summary>
        public async Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryRemoteUnitCloseRegistCancel(IEnumerable<SuyonggaTotalInfoDtoViewModel> targetSuyonggaList, bool showMessagePopup = false)
        {
            return await Task.Run(async () =>
            {
                // As in the lost-disposal call, counting a null list here throws outside the try.
                LogUtil.AddLog($" 단말기자산관리/설치취소(회수)대상재확인: targetSuyonggaList={targetSuyonggaList.Count()} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");


                try
                {
                    string? errorLog = null;

                    // An empty selection never reaches the server and produces a failed result
                    // instead.
                    if (targetSuyonggaList.IsNullOrEmpty())
                        throw new ArgumentNullException(nameof(targetSuyonggaList));

                    //2. DTO 구성
                    IEnumerable<TargetInfo> convertedTargetSuyonggaList = targetSuyonggaList.Select(i => i.OriginalTargetInfo);
                    // DataList holds the lazy projection of OriginalTargetInfo values. Changing
                    // the source list before the send completes would change what is sent.
                    RollbackDisposeCancelRmUnitInfoSetRequestDTO requestDto = new() { DataList = convertedTargetSuyonggaList };
                    DataQueryDtoResult queryResultData = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_SET_ROLLBACK_DISPOSE_CANCEL_RM_UNITINFO, DtoDataType.JSON, requestDto);
                    RunResult? queryResult = queryResultData.QueryResult;
                    SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>? resultData = queryResultData.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

                    if (queryResult is not null && queryResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                    }
                    else
                    {
                        // This failure label is specific to the rollback operation, which makes it
                        // distinguishable in the log from the lost-disposal error.
                        errorLog = $"폐기처리-해지신청 취소 {FensaTia.Localization.Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                            BeginInvoke(new System.Action(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            }));
                    }

                    // The set-response object is returned for the caller to inspect per-item
                    // outcomes, when the server provides them.
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// Fetches one page of devices whose contract is required. It uses the same paging and
        /// reply handling as the other two list queries.
        /// </summary>
        public async Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryReContractRmUnitManagement(PaginationQueryItemViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return await Task.Run(async () =>
            {
                LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsCancel: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");


                try
                {
                    string? errorLog = null;
                    // The null check comes before Payload is read, so a null page query fails
                    // cleanly inside the try.
                    if (pageQueryParam is null)
                        throw new NullReferenceException(nameof(pageQueryParam));

                    //2. DTO 구성
                    ContractRequiredRmUnitAssetManagementRequestDTO requestDto = pageQueryParam.Payload.ToCancelDtoType();
                    // The page size and index override whatever ToCancelDtoType set on the
                    // converted DTO.
                    requestDto.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    requestDto.PageIndex = pageQueryParam.TargetPageIndex;

                    // This action type requests the contract-required list. The reply type has to
                    // match the cast below.
                    DataQueryDtoResult queryResultData = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_CONTRACT_REQUIRED_RM_UNIT_LIST, DtoDataType.JSON, requestDto);
                    RunResult? queryResult = queryResultData.QueryResult;
                    PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>? resultData = queryResultData.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    if (queryResult is not null && queryResult.IsSuccess)
                    {
                        if (resultData is null)
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                    }
                    else
                    {
                        // The label is shared with the canceled and terminated list queries.
                        errorLog = $"단말기자산관리/관리필요 단말기현황/설치취소(회수) 단말관리 {FensaTia.Localization.Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                            BeginInvoke(new System.Action(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            }));
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // A caught exception always yields null data, so callers must check the
                    // RunResult before using the page.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
    }
}
