/*
 * Wraps five calls to the communication service, each as a Task that yields a DataQueryResult: the
 * remote-unit communication test log, the original-communication analysis, the
 * original-communication verification utility, and reading and writing the communication drop
 * threshold. Each method takes the same path on a thread-pool task. It logs the call, builds a
 * request DTO, awaits App.Current.CommunicationService.SendMessage with a fixed action type and
 * JSON, then checks QueryResult and the payload. A failed reply is logged and, on request, shown
 * through a dialog queued with BeginInvoke. Any exception inside the body is caught and returned
 * as a failed RunResult, so callers inspect the result object rather than catching.
 */
using MelvaNex;
using PellaRen;
using Res = FensaTia.Localization.Res;

namespace NorveVio;

public sealed partial class ViewModelMain
{
    #region [FUNC.API - 통신시험]
    //--------------------------------------------------------------------
    /// <summary>원격단말기 통신시험 조회 - 최상단(child item은 *PropertyChanged로 처리)</summary>
    /// <param name="showMessagePopup">팝업표시 여부</param>
    /// <returns></returns>
    public Task<DataQueryResult<RemoteUnitReceiveLogQueryDtoViewModel>> DataQueryCommunicationSendLog(
        string remoteUnitKey,
        bool showMessagePopup = false)
    {
        // Task.Run moves the whole request, including the await on SendMessage, off the calling
        // thread. The returned task finishes with the DataQueryResult built below.
        return Task.Run(async () =>
        {
            try
            {
                // The thread id and background flag are logged so the log shows which pool thread
                // served the request.
                LogUtil.AddLog(
                    $"DataQueryCommunicationTest: remoteUnitKey={remoteUnitKey} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                // errorLog stays null on success. It is only filled when the service reports
                // failure, so a null error text in the result means success.
                string errorLog = null;

                // An empty or whitespace key never reaches the service. The exception thrown here
                // is caught by this method's own catch and comes back as a failed result with the
                // message "remoteUnitKey".
                if (string.IsNullOrWhiteSpace(remoteUnitKey)) throw new NullReferenceException(nameof(remoteUnitKey));

                var dto = new CommunicationConnectionTestReceiveLogRequestDTO { RmUnitKey = remoteUnitKey };
                // CancellationToken.None means the request cannot be cancelled from here. It runs
                // until SendMessage completes or throws.
                var dataQueryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_COMMUNICATION_GET_COMMUNICATION_CONNECTION_TEST_RECEIVE_LOG,
                                                                                               DtoDataType.JSON, dto, CancellationToken.None);
                var runResult = dataQueryResult.QueryResult;
                // The 'as' cast yields null rather than throwing when the payload is missing or
                // has another type. The success branch then turns that null into an exception.
                var resultData = dataQueryResult.DtoDataObject as RemoteUnitReceiveLogQueryDtoViewModel;

                // If QueryResult itself is null, control goes to the else branch, where reading
                // runResult.Reason throws. That exception also ends up in the catch below as a
                // failed result.
                if (runResult != null && runResult.IsSuccess)
                {
                    // A successful status without a usable payload counts as a failure. This throw
                    // is caught below, so the caller sees IsSuccess false and null data, not a
                    // success with null data.
                    if (resultData == null) throw new ArgumentNullException($"{nameof(resultData)} is NULL");


                }
                else
                {
                    // The message joins the localized failure word with the service's Reason on a
                    // second line.
                    errorLog = $"원격단말기 통신시험 {Res.common_Fail}\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog);

                    // The dialog is queued through BeginInvoke instead of being shown from this
                    // pool thread. The method returns without waiting for the popup.
                    if (showMessagePopup)
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                }

                // On success this carries the service's RunResult, the cast payload and a null
                // error text. On failure it carries the same RunResult, whatever payload was cast,
                // and the message built above.
                return new DataQueryResult<RemoteUnitReceiveLogQueryDtoViewModel>(runResult,
                                                                             resultData,
                                                                             errorLog);
            }
            catch (Exception ex)
            {
                // The full text, including the stack trace, goes only to the log. The returned
                // result gets the type and message without the trace.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                // Every exception, whether from validation, the service call or the null checks,
                // becomes RunResult(false, type + message) with null data. The error text is the
                // exception message.
                return new DataQueryResult<RemoteUnitReceiveLogQueryDtoViewModel>(
                    new RunResult(false,
                                  $"{ex.GetType()}\r\n{ex.Message}"),
                    null,
                    ex.Message ?? "");
            }
        });

    }

    /// <summary>통신원본 데이터 분석 조회</summary>
    /// <param name="showMessagePopup">팝업표시 여부</param>
    /// <returns></returns>
    public Task<DataQueryResult<OriginalCommunicationAnalysisDtoViewModel>> DataQueryOriginalCommunicationAnalysis(
        string suyPkMain,
        DateTime startdt,
        DateTime enddt,
        bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog(
                    $"DataQueryCommunicationTest: TargetSuyPkMain={suyPkMain} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                string errorLog = null;

                // As with the remote-unit key, a blank suyPkMain is refused before any request is
                // sent, and the catch turns it into a failed result.
                if (string.IsNullOrWhiteSpace(suyPkMain)) throw new NullReferenceException(nameof(suyPkMain));

                // startdt and enddt are passed through as the request's time range with no check
                // on their order.
                var dto = new CommunicationDataAnalysisRequestDTO { SuyPkMain = suyPkMain, FromDateTime = startdt, ToDateTime = enddt };
                var dataQueryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_COMMUNICATION_GET_COMMUNICATION_DATA_ANALYSIS,
                                                                                               DtoDataType.JSON, dto, CancellationToken.None);
                var runResult = dataQueryResult.QueryResult;
                var resultData = dataQueryResult.DtoDataObject as OriginalCommunicationAnalysisDtoViewModel;

                if (runResult != null && runResult.IsSuccess)
                {
                    if (resultData == null) throw new ArgumentNullException($"{nameof(resultData)} is NULL");


                }
                else
                {
                    // The failure text here reuses the same wording as the remote-unit test query.
                    errorLog = $"원격단말기 통신시험 {Res.common_Fail}\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog);

                    if (showMessagePopup)
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                }

                return new DataQueryResult<OriginalCommunicationAnalysisDtoViewModel>(runResult,
                                                                             resultData,
                                                                             errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                return new DataQueryResult<OriginalCommunicationAnalysisDtoViewModel>(
                    new RunResult(false,
                                  $"{ex.GetType()}\r\n{ex.Message}"),
                    null,
                    ex.Message ?? "");
            }
        });

    }

    /// <summary>통신원본 데이터 검증유틸 조회</summary>
    /// <param name="showMessagePopup">팝업표시 여부</param>
    /// <returns></returns>
    public Task<DataQueryResult<OriginalCommunicationVerificationUtilDtoViewModel>> DataQueryOriginalCommunicationVerificationUtil(
        IspCommType isp,
        ProtocolType protocol,
        string con,
        bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog(
                    $"DataQueryCommunicationTest: IspCommType={isp} ProtocolType={protocol}" +
                    $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                string errorLog = null;

                // con is sent as given. Unlike the keys of the two queries above, it is not
                // checked for blank or null before the request.
                var dto = new CommunicationDataVerificationUtilityRequestDTO
                {
                    IspCommType = isp,
                    ProtocolType = protocol,
                    ConData = con,
                };
                var dataQueryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_COMMUNICATION_GET_COMMUNICATION_DATA_VERIFICATION_UTILITY,
                                                                                         DtoDataType.JSON, dto, CancellationToken.None);
                var runResult = dataQueryResult.QueryResult;
                var resultData = dataQueryResult.DtoDataObject as OriginalCommunicationVerificationUtilDtoViewModel;

                if (runResult != null && runResult.IsSuccess)
                {
                    if (resultData == null) throw new ArgumentNullException($"{nameof(resultData)} is NULL");


                }
                else
                {
                    errorLog = $"통신원본 검증유틸 {Res.common_Fail}" +
                               $"\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog);

                    if (showMessagePopup)
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                }

                return new DataQueryResult<OriginalCommunicationVerificationUtilDtoViewModel>(runResult,
                                                                             resultData,
                                                                             errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                return new DataQueryResult<OriginalCommunicationVerificationUtilDtoViewModel>(
                    new RunResult(false,
                                  $"{ex.GetType()}\r\n{ex.Message}"),
                    null,
                    ex.Message ?? "");
            }
        });

    }
    #endregion
    //--------------------------------------------------------------------

    #region [FUNC.API - 통신 드랍 임곗값]
    //--------------------------------------------------------------------
    /// <summary>통신 드랍 임곗값 조회</summary>
    /// <param name="showMessagePopup">팝업표시 여부</param>
    /// <returns></returns>
    public Task<DataQueryResult<double?>> GetCommunicationDropThread(bool showMessagePopup = false)
    {
        // Reads the current drop threshold. The payload is a nullable double, not a view model.
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"FundamentalDataQueryMenuGroupInfo: (ThreadId: {Thread.CurrentThread.ManagedThreadId} " +
                               $"/ IsBackground: {Thread.CurrentThread.IsBackground})");

                string errorLog = null;


                // The request carries an empty MenuGroupRequestDTO. Only the action type selects
                // the threshold query.
                var dto = new MenuGroupRequestDTO();
                var dataQueryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_COMMUNICATION_GET_COMMUNICATION_SUDDEN_DROP_THRESHOLD,
                                                                                               DtoDataType.JSON, dto, CancellationToken.None);
                var runResult = dataQueryResult.QueryResult;
                // This is a direct unboxing cast, run before the success check. A null payload
                // gives null, and a boxed double gives its value. Any other type, even a boxed
                // int, throws InvalidCastException and is returned as a failed result.
                var resultData = (double?)dataQueryResult.DtoDataObject;

                if (runResult != null && runResult.IsSuccess)
                {
                    // A successful reply with no value is treated as an error, just as a null view
                    // model is in the other queries.
                    if (!resultData.HasValue) throw new ArgumentNullException($"{nameof(resultData)} is NULL");


                }
                else
                {
                    // This failure text has no service Reason line, unlike the test queries above.
                    errorLog = $"{Res.common_MenuGroupInfoQuery} {Res.common_Fail}";
                    LogUtil.AddLog(errorLog);

                    if (showMessagePopup)
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                }

                return new DataQueryResult<double?>(runResult,
                                                    resultData,
                                                    errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                return new DataQueryResult<double?>(
                    new RunResult(false,
                                  $"{ex.GetType()}\r\n{ex.Message}"),
                    null,
                    ex.Message ?? "");
            }
        });

    }

    /// <summary>통신 드랍 임곗값 설정</summary>
    /// <param name="showMessagePopup">팝업표시 여부</param>
    /// <returns></returns>
    public Task<DataQueryResult<SetResponseBaseDTO<CommunicationStatusSharpDeclineViewModel>>> SetCommunicationDropThread(
        double value,
        bool showMessagePopup = false)
    {
        // Writes a new drop threshold. The reply is returned as a SetResponseBaseDTO wrapping the
        // updated view model.
        return Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"FundamentalDataQueryMenuGroupInfo: (ThreadId: {Thread.CurrentThread.ManagedThreadId} " +
                               $"/ IsBackground: {Thread.CurrentThread.IsBackground})");

                string errorLog = null;


                // The threshold goes out exactly as passed, with SetType.UPDATE. No range or NaN
                // check is done here.
                var dto = new CommunicationSuddenDropThresholdSetRequestDTO{SuddenDropThreshold = value, SetType = SetType.UPDATE};
                var dataQueryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_COMMUNICATION_SET_COMMUNICATION_SUDDEN_DROP_THRESHOLD,
                                                                                         DtoDataType.JSON, dto, CancellationToken.None);
                var runResult = dataQueryResult.QueryResult;
                // A reply of any other type becomes null here, and on a successful status the
                // check below then fails.
                var resultData = dataQueryResult.DtoDataObject as SetResponseBaseDTO<CommunicationStatusSharpDeclineViewModel>;

                if (runResult != null && runResult.IsSuccess)
                {
                    if (resultData == null) throw new ArgumentNullException($"{nameof(resultData)} is NULL");


                }
                else
                {
                    errorLog = $"{Res.common_MenuGroupInfoQuery} {Res.common_Fail}";
                    LogUtil.AddLog(errorLog);

                    if (showMessagePopup)
                        BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                }

                // On success the caller gets the service's set-response object unchanged, since
                // the success branch only checks it for null.
                return new DataQueryResult<SetResponseBaseDTO<CommunicationStatusSharpDeclineViewModel>>(runResult,
                                                                                                    resultData,
                                                                                                    errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                // As in the other methods, the exception is reduced to type and message for the
                // result, and the data slot is null.
                return new DataQueryResult<SetResponseBaseDTO<CommunicationStatusSharpDeclineViewModel>>(
                    new RunResult(false,
                                  $"{ex.GetType()}\r\n{ex.Message}"),
                    null,
                    ex.Message ?? "");
            }
        });

    }
    #endregion
    //--------------------------------------------------------------------

}
