/*
 * Sends meter-asset requests to the server for the meter in/out history screen: one paged lookup
 * and one save. Both methods run their body on a thread-pool task through Task.Run. Each converts
 * its view-model argument to a DTO, awaits CommunicationService.SendMessage with a fixed
 * DtoActionType over JSON, then casts the returned DtoDataObject to the type it expects. A result
 * counts as successful only when the RunResult succeeded and the payload is non-null. Every
 * failure is folded into a DataQueryResult, whether the server reported it or an exception was
 * thrown in the body, and an error popup is queued through BeginInvoke only when showMessagePopup
 * is true.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using System.Windows;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        #region 계량기자산 관리/계량기 반입 반출 이력현황 조회
        /// <summary>
        /// Pages through the meter in/out history. The caller awaits the task and reads the
        /// RunResult, the typed page and the error text from the returned DataQueryResult;
        /// exceptions raised inside the body are caught and returned as a failed result.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterUnitResistInOutManagement(PaginationQueryItemViewModel<MeterUnitResistInOutManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return Task.Run<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>(async () =>
            {
                try
                {
                    // Logging the managed thread id and IsBackground shows which pool thread ran
                    // the query.
                    LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsCancel: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // A null argument throws here, inside the try, so the caller gets a failed
                    // result carrying the exception text instead of an exception.
                    if (pageQueryParam == null)
                        throw new NullReferenceException(nameof(pageQueryParam));

                    // Filter fields come from the payload's own DTO conversion. Paging is then
                    // copied from the wrapper, so the server receives the filters and the page
                    // position in one object.
                    var queryParamDto = pageQueryParam.Payload.ToDtoType();

                    queryParamDto.PageRowCount = pageQueryParam.ItemsPerPageCount;        // 페이지 당 보여줄 행수
                    queryParamDto.PageIndex = pageQueryParam.TargetPageIndex;             // 타겟 페이지 인덱싱

                    DataQueryDtoResult dataQueryDtoResult = await App.Current.CommunicationService.SendMessage(
                                    DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METERUNIT_ASSET_STATUS,
                                    DtoDataType.JSON,
                                    queryParamDto);

                    LanvoRix.RunResult? runResult = dataQueryDtoResult.QueryResult;

                    // The as cast gives null when the server returned another payload type, and
                    // the success branch below treats that as an error.
                    PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>? resultData
                        = dataQueryDtoResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    if (runResult != null && runResult.IsSuccess)
                    {
                        // Reported success with no usable payload throws here and ends in the
                        // catch with a new false RunResult, so a successful result from this
                        // method always carries data.
                        ArgumentNullException.ThrowIfNull(resultData, "resultData is NULL");
                    }
                    else
                    {
                        // The message joins a fixed screen title, the localized failure word and
                        // the server's Reason on a new line. It is logged and also returned, so
                        // callers can show it themselves when showMessagePopup is false.
                        errorLog = "계량기자산관리/계량기반입반출 이력현황 " + Res.common_Fail + "\r\n- " + runResult.Reason;

                        LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        if (showMessagePopup)
                        {
                            // The dialog is queued through BeginInvoke instead of being shown from
                            // this worker thread, and the method returns without waiting for it.
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // errorLog stays null on success and is set on a reported failure.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // The stack trace goes only to the log; the returned RunResult and error text
                    // hold just the exception type and message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
                       new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}")
                       , null
                       , ex.Message);
                }
            });

        }
        #endregion

        #region SET 계량기 자산관리 > 계량기 반입 반출 이력현황 - 저장
        /// <summary>
        /// Saves an in/out registration built from the view model, following the same flow as the
        /// lookup above. There is no explicit null check, so a null param fails at the first
        /// property read inside the try and comes back as a failed result.
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterUnitResistInOutSet(MeterUnitResistAndExportViewModel param, bool showMessagePopup = false)
        {
            return Task.Run<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>>(async () =>
            {
                try
                {
                    LogUtil.AddLog($"계량기자산관리/계량기 {param.MeterUnitAssetType} /  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    var requestMessage = param.ToDtoType();

                    DataQueryDtoResult dataQueryDtoResult = await App.Current.CommunicationService.SendMessage(
                        DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METERUNIT_REGIST_AND_EXPORT_MANAGEMENT,
                        DtoDataType.JSON,
                        requestMessage);

                    LanvoRix.RunResult? runResult = dataQueryDtoResult.QueryResult;

                    // The save response is read as a SetResponseBaseDTO; another payload type
                    // becomes null here.
                    var resultData = dataQueryDtoResult.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;

                    if (runResult != null && runResult.IsSuccess)
                    {
                        // Success with null data throws, so the catch returns IsSuccess false with
                        // the ArgumentNullException message.
                        ArgumentNullException.ThrowIfNull(resultData, "resultData is NULL");
                    }
                    else
                    {
                        // The same message is written to the error log and returned to the caller.
                        errorLog = "계량기자산관리/계량기 반입/반출 " + Res.common_Fail + "\r\n- " + runResult.Reason;

                        LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // Like the lookup, only the log gets the stack trace.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);

                    return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(
                       new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}")
                       , null
                       , ex.Message);
                }
            });
        }
        #endregion


    }

}
