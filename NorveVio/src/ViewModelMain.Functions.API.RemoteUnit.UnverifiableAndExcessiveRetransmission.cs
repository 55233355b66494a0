/*
 * Queries the server for remote units that need attention and returns each reply as a
 * DataQueryResult. Two paged list queries cover units whose server reception could not be verified
 * and units with excessive retransmission. Two follow-up calls drill into the first list: one by
 * DeviceLoggerKey and one by RmUnitKey plus receive time. All four methods await
 * App.Current.CommunicationService.SendMessage inside Task.Run and check that the reply payload
 * has the expected type. Failures are logged, optionally shown through DialogManager, and returned
 * with null data instead of thrown.
 */
using PellaRen;
namespace NorveVio;
public sealed partial class ViewModelMain : WindowViewModel
{
    #region Flow Logic

    /// <summary>
    /// 확인불가 서버수신 단말관리 조회
    /// </summary>
    /// <param name="pageQueryParam">조회 Parameter</param>
    /// <param name="showMessagePopup">조회결과 실패시 팝업표시 여부</param>
    /// <returns></returns>
    /// <exception cref="NullReferenceException"></exception>
    public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryUnverifiableServerReceivedRmUnitManagent(PaginationQueryItemViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
    {
        // The caller receives a task that carries success or failure inside the DataQueryResult.
        // Exceptions raised in the try block are caught and returned as failed results.
        return Task.Run(async () =>
        {
            try
            {
                // pageQueryParam is interpolated before the null check below. A null value formats
                // as empty text here, so this line does not throw.
                LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsCancel: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                string errorLog = null;
                // Throwing jumps to the catch, so a null argument returns a failed result whose
                // reason reads "System.NullReferenceException", a line break, then
                // "pageQueryParam".
                if (pageQueryParam == null) { throw new NullReferenceException(nameof(pageQueryParam)); }

                // ToCancelDtoType builds the request from the screen's filter payload, and paging
                // is then copied from the wrapper. For example, 20 items per page on target page 3
                // gives PageRowCount 20 and PageIndex 3.
                var req = pageQueryParam.Payload.ToCancelDtoType();
                req.PageRowCount = pageQueryParam.ItemsPerPageCount;
                req.PageIndex = pageQueryParam.TargetPageIndex;

                var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_UNIDENTIFIED_RM_UNIT_LIST, DtoDataType.JSON, req);
                var result = queryResult.QueryResult;
                // The `as` cast yields null for a missing or differently typed payload, and the
                // success branch below turns that null into a thrown exception.
                var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                // Only a non-null QueryResult with IsSuccess true counts as success. Anything else
                // goes to the else branch, where a null QueryResult makes the Reason read throw
                // and the catch take over.
                if (result != null && result.IsSuccess == true)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException($"resultData is NULL");
                    }
                }
                else
                {
                    // The message joins the screen path with the localized failure word and the
                    // server's Reason on a new line. The same text is logged, shown, and returned.
                    errorLog = $"단말기자산관리/관리필요 단말기현황/확인불가 서버수신 단말관리 {FensaTia.Localization.Res.common_Fail }\r\n- {result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    if (showMessagePopup == true)
                    {
                        // The dialog goes through the view model's BeginInvoke rather than being
                        // opened directly from this thread-pool thread.
                        this.BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(this.Overlay, errorLog);
                        });
                    }
                }

                // On success errorLog is still null, so the result holds the server status, the
                // typed page, and no error text.
                return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(result, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // In the failed result, the status is false with the exception type and message,
                // the data is null, and the error text is the message or an empty string.
                return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }

        });
    }

    /// <summary>
    /// 확인불가 서버수신 단말관리 상세보기 조회
    /// </summary>
    /// <param name="key">DeviceLoggerKey</param>
    /// <param name="showMessagePopup">조회결과 실패시 팝업표시 여부</param>
    /// <returns></returns>
    /// <exception cref="NullReferenceException"></exception>
    public Task<DataQueryResult<UnverifiableServerReceivedDataDtoViewModel>> DataQueryUnverifiableServerReceivedDetailList(string key, bool showMessagePopup = false)
    {
        // This detail query uses the same Task.Run and catch pattern as the list, but takes a
        // single key instead of a paging wrapper.
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($" 단말기자산관리/관리필요 단말기현황/확인불가 서버수신 단말관리 - 상세이력 / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                string errorLog = null;

                // The key is placed unchanged into DeviceLoggerKey, and no check on it is made
                // here.
                var req = new UnidentifiedRmUnitDetailListRequestDTO()
                {
                    DeviceLoggerKey = key
                };

                var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_Overload_RM_UNIT_DETAIL_LIST, DtoDataType.JSON, req);
                var result = queryResult.QueryResult;
                // The reply must be an UnverifiableServerReceivedDataDtoViewModel, otherwise the
                // success branch throws.
                var resultData = queryResult.DtoDataObject as UnverifiableServerReceivedDataDtoViewModel;
                if (result != null && result.IsSuccess == true)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException($"resultData is NULL");
                    }
                }
                else
                {
                    // This short failure label is the same one the analyze call below uses, so the
                    // logs alone do not show which of the two failed.
                    errorLog = $"확인불가 서버수신 단말관리 {FensaTia.Localization.Res.common_Fail }\r\n- {result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    if (showMessagePopup == true)
                    {
                        this.BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(this.Overlay, errorLog);
                        });
                    }
                }

                return new DataQueryResult<UnverifiableServerReceivedDataDtoViewModel>(result, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return new DataQueryResult<UnverifiableServerReceivedDataDtoViewModel>(new(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }

        });
    }

    /// <summary>
    /// 확인불가 서버수신 단말관리 > 상세이력 선택 유저의 분석 수신 데이터 조회
    /// </summary>
    /// <param name="dto">선택된 상세이력</param>
    /// <param name="showMessagePopup">조회결과 실패시 팝업표시 여부</param>
    /// <returns></returns>
    /// <exception cref="NullReferenceException"></exception>
    public Task<DataQueryResult<UnidentifiedRmUnitRcvTotalDataDtoViewModel>> DataQueryUnverifiableServerReceivedDataAnalyze(UnidentifiedReceiveDetailDtoViewModel dto, bool showMessagePopup = false)
    {
        // This call takes one detail-history row and asks for the analyzed receive data of that
        // unit at that moment.
        return Task.Run(async () =>
        {
            try
            {
                // dto is read here before anything else, so a null row throws inside the try and
                // returns a failed result.
                LogUtil.AddLog($" 단말기자산관리/관리필요 단말기현황/확인불가 서버수신 단말관리 - 수신 데이터 분석 현황: Key ={dto.RmUnitKey} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                string errorLog = null;

                // The request keys the lookup on RmUnitKey and ReceiveDateTime. The time is sent
                // as fourteen digits: four-digit year, then month, day, 24-hour hour, minute and
                // second, each two digits, with no separators.
                var req = new UnidentifiedRmUnitRcvTotalDataRequestDTO()
                {
                    RmUnitKey = dto.RmUnitKey,
                    ReceiveDateTime = dto.ReceiveDateTime.ToString("yyyyMMddHHmmss")
                };

                var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_UNIDENTIFIED_RM_UNITRcvTOTAL_DATA, DtoDataType.JSON, req);
                var result = queryResult.QueryResult;
                // The payload must be an UnidentifiedRmUnitRcvTotalDataDtoViewModel for a
                // successful reply to pass the check below.
                var resultData = queryResult.DtoDataObject as UnidentifiedRmUnitRcvTotalDataDtoViewModel;
                if (result != null && result.IsSuccess == true)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException($"resultData is NULL");
                    }
                }
                else
                {
                    errorLog = $"확인불가 서버수신 단말관리 {FensaTia.Localization.Res.common_Fail }\r\n- {result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    if (showMessagePopup == true)
                    {
                        this.BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(this.Overlay, errorLog);
                        });
                    }
                }

                return new DataQueryResult<UnidentifiedRmUnitRcvTotalDataDtoViewModel>(result, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return new DataQueryResult<UnidentifiedRmUnitRcvTotalDataDtoViewModel>(new(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }

        });
    }

    /// <summary>
    /// 재전송과다단말관리 조회
    /// </summary>
    /// <param name="pageQueryParam">조회 Parameter</param>
    /// <param name="showMessagePopup">조회결과 실패시 팝업표시 여부</param>
    /// <returns></returns>
    /// <exception cref="NullReferenceException"></exception>
    public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryExcessiveRetransmissionRmUnitManagement(PaginationQueryItemViewModel<ExcessiveRetransmissionRmUnitManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
    {
        // This has the same shape as the unverifiable list query but uses its own filter type and
        // action. It returns the same SuyonggaTotalInfoDtoViewModel page type, so both lists can
        // be handled by the same result code.
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsCancel: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                string errorLog = null;
                // A null wrapper becomes a failed result through the catch, with the parameter
                // name as the message.
                if (pageQueryParam == null) { throw new NullReferenceException(nameof(pageQueryParam)); }

                // The filter payload is converted first, and PageRowCount and PageIndex are then
                // set from the wrapper, overriding whatever the conversion left there.
                var req = pageQueryParam.Payload.ToCancelDtoType();
                req.PageRowCount = pageQueryParam.ItemsPerPageCount;
                req.PageIndex = pageQueryParam.TargetPageIndex;

                var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_RM_ASSET_MANAGEMENT_GET_OVERLOAD_RM_UNITLIST, DtoDataType.JSON, req);
                var result = queryResult.QueryResult;
                // A successful reply whose payload is not this page type throws below and ends as
                // a failed result.
                var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                if (result != null && result.IsSuccess == true)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException($"resultData is NULL");
                    }
                }
                else
                {
                    // The localized failure text plus the server Reason is logged, optionally
                    // shown, and returned as the error text.
                    errorLog = $"단말기자산관리/관리필요 단말기현황/재전송 과다 단말관리 {FensaTia.Localization.Res.common_Fail }\r\n- {result.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    if (showMessagePopup == true)
                    {
                        this.BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(this.Overlay, errorLog);
                        });
                    }
                }

                return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(result, resultData, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // The failed result has null data and the exception message, or an empty string,
                // as its error text.
                return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
            }

        });
    }
    #endregion
}
