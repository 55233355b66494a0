/*
 * Fetches seven kinds of reference data from the server: area codes, blocks, charges, models,
 * calibers, meter staff and divisions. Each method runs on a thread-pool task and builds a request
 * DTO from its arguments. It sends the DTO through App.Current.CommunicationService.SendMessage
 * with a fixed action type and JSON encoding, casts the returned object to a typed sequence, and
 * wraps everything in a DataQueryResult. A server-side failure is logged with a localized message
 * and can also be shown as a popup through BeginInvoke on Overlay. Exceptions in a method body are
 * logged and turned into a failed result. The methods share no state and can be called in any
 * order.
 */
using LanvoRix;
using FensaTia.Localization;
using PellaRen;
using DorleZo;

namespace NorveVio
{
    // 서버로 부터 정보 가져오기
    public sealed partial class ViewModelMain : WindowViewModel
    {
        // ▣ 시군구 코드 정보 쿼리하기
        public Task<DataQueryResult<IEnumerable<SiGunGuCodeInfoDtoViewModel>>> FundamentalDataQuerySiGunGuCode(int divisionId, bool showMessagePopup = false)
        {
            // Task.Run moves the whole query, including the await on the communication service,
            // onto a thread-pool thread, so a caller gets the task back at once; the logged
            // ThreadId and IsBackground show where the work actually ran.
            return Task.Run(async () =>
            {
                // The try covers every step, so any exception here, including the one thrown on
                // purpose for missing data, becomes a failed result instead of faulting the
                // returned task.
                try
                {
                    LogUtil.AddLog($"FundamentalDataQuerySiGunGuCode: divisionId={divisionId}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // Stays null on success; on a server failure it becomes both the logged text
                    // and the error string of the returned result.
                    string? errorLog = null;

                    SiGunGuCodeRequestDTO requestDto = new()
                    {
                        DivisionId = divisionId
                    };
                    // The action type selects the server operation and the DTO carries only the
                    // division filter; the awaited result pairs the server's RunResult with a data
                    // object that has already been converted.
                    DataQueryDtoResult dtoResult = await App.Current.CommunicationService.SendMessage<SiGunGuCodeRequestDTO>(
                        DtoActionType.SMARTMETERING_COMMON_GET_SI_GUN_GU_CODE_LIST,
                        DtoDataType.JSON,
                        requestDto
                        );

                    RunResult? queryResult = dtoResult.QueryResult;
                    // The as cast yields null instead of throwing when the payload is missing or
                    // holds another element type, so a type mismatch only shows up through the
                    // check below.
                    IEnumerable<SiGunGuCodeInfoDtoViewModel>? resultData = dtoResult.DtoDataObject as IEnumerable<SiGunGuCodeInfoDtoViewModel>;

                    // A null QueryResult takes the failure branch, just like an explicit IsSuccess
                    // of false.
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            // Success without usable data is pushed into the catch block: for
                            // example, IsSuccess true with a payload of another type gives null
                            // here, and the caller receives RunResult(false,
                            // "System.ArgumentNullException\r\n...") with null data. The single
                            // string argument is taken as the parameter name, so it appears inside
                            // the standard exception message.
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                        }
                    }
                    else
                    {
                        // This bracketed, localized text is what the caller later finds in the
                        // result's error field.
                        errorLog = $"[{Res.common_SiGunGuInfoQueryFailed}]";
                        LogUtil.AddLog(errorLog);
                        if (showMessagePopup)
                        {
                            // The popup is handed to BeginInvoke instead of being shown from this
                            // background thread directly; errorLog is captured by the closure and
                            // is already final when it is captured.
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // On failure, queryResult may be null and resultData keeps whatever the cast
                    // produced, so callers must check the RunResult before trusting the data.
                    return new DataQueryResult<IEnumerable<SiGunGuCodeInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // The log gets type, message and stack trace; the returned RunResult gets only
                    // type and message, and the error field only the message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    // The data part is null on this path, whatever the server had returned.
                    return new DataQueryResult<IEnumerable<SiGunGuCodeInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        // ▣ 블록 정보 쿼리하기
        public Task<DataQueryResult<IEnumerable<BlockInfoDtoViewModel>>> FundamentalDataQueryBlockInfo(int divisionId, BlockType blockType, bool showMessagePopup = false)
        {
            // Follows the same steps as the area-code query, with the block type added as a second
            // request filter.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryBlockInfo: divisionId={divisionId} / blockType={blockType}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    BlockRequestDTO requestDto = new()
                    {
                        DivisionId = divisionId,
                        BlockSearchType = blockType
                    };
                    // BlockSearchType together with DivisionId decides which blocks the server
                    // lists.
                    DataQueryDtoResult dtoResult = await App.Current.CommunicationService.SendMessage<BlockRequestDTO>(
                        DtoActionType.SMARTMETERING_COMMON_GET_BLOCK_LIST,
                        DtoDataType.JSON,
                        requestDto
                        );

                    RunResult? queryResult = dtoResult.QueryResult;
                    IEnumerable<BlockInfoDtoViewModel>? resultData = dtoResult.DtoDataObject as IEnumerable<BlockInfoDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            // An empty block list passes this check; only a null or mistyped
                            // payload is turned into a failure.
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                        }
                    }
                    else
                    {
                        errorLog = $"[{Res.common_BlockInfoQueryFailed}]";
                        LogUtil.AddLog(errorLog);
                        if (showMessagePopup)
                        {
                            // No popup appears unless the caller passed true, so background
                            // refreshes can fail silently apart from the log entry.
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<IEnumerable<BlockInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    // A failed RunResult is built here even when the server itself never answered,
                    // for example when SendMessage throws.
                    return new DataQueryResult<IEnumerable<BlockInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        // ▣ 단말기 단가 정보
        public Task<DataQueryResult<IEnumerable<CommChargeInfoDtoViewModel>>> FundamentalDataQueryCommChargeInfo(bool showMessagePopup = false)
        {
            // Takes no filter arguments, so every call sends the same request.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryCommChargeInfo (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // No properties are set, so whatever defaults CommChargeRequestDTO defines are
                    // what reach the server.
                    CommChargeRequestDTO requestDto = new();
                    DataQueryDtoResult dtoResult = await App.Current.CommunicationService.SendMessage<CommChargeRequestDTO>(
                        DtoActionType.SMARTMETERING_COMMON_GET_COMM_CHARGE_LIST,
                        DtoDataType.JSON,
                        requestDto
                        );

                    RunResult? queryResult = dtoResult.QueryResult;
                    // The payload must be a sequence of CommChargeInfoDtoViewModel; anything else
                    // ends up as null here.
                    IEnumerable<CommChargeInfoDtoViewModel>? resultData = dtoResult.DtoDataObject as IEnumerable<CommChargeInfoDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                        }
                    }
                    else
                    {
                        // The message joins a fixed text with the localized Res.common_Fail word
                        // instead of using one resource string.
                        errorLog = $"[단말기 단가 정보 조회 {Res.common_Fail}]";
                        LogUtil.AddLog(errorLog);
                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // The result carries the server's RunResult unchanged, so a caller can read
                    // its own failure details from it.
                    return new DataQueryResult<IEnumerable<CommChargeInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    return new DataQueryResult<IEnumerable<CommChargeInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        // ▣ 단말기 모델 정보
        public Task<DataQueryResult<IEnumerable<MeterUnitModelInfoDtoViewModel>>> FundamentalDataQueryMeterUnitModelInfo(bool showMessagePopup = false)
        {
            // Like the charge query, this sends a request with no caller-supplied filter.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryMeterCaliberInfo: FundamentalDataQueryMeterUnitModelInfo (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // An unset ModelRequestDTO is sent, leaving any filtering to the server's
                    // defaults.
                    ModelRequestDTO requestDto = new();
                    DataQueryDtoResult dtoResult = await App.Current.CommunicationService.SendMessage<ModelRequestDTO>(
                        DtoActionType.SMARTMETERING_COMMON_GET_MODEL_LIST,
                        DtoDataType.JSON,
                        requestDto
                        );

                    RunResult? queryResult = dtoResult.QueryResult;
                    IEnumerable<MeterUnitModelInfoDtoViewModel>? resultData = dtoResult.DtoDataObject as IEnumerable<MeterUnitModelInfoDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            // A successful reply must carry a MeterUnitModelInfoDtoViewModel
                            // sequence; otherwise the catch block reports the failure.
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                        }
                    }
                    else
                    {
                        errorLog = $"[{Res.common_ModelInfoQueryFailed}]";
                        LogUtil.AddLog(errorLog);
                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // resultData is non-null here whenever queryResult reports success.
                    return new DataQueryResult<IEnumerable<MeterUnitModelInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    return new DataQueryResult<IEnumerable<MeterUnitModelInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        // ▣ 계량기 대분류에 해당하는 구경정보 쿼리하기
        public Task<DataQueryResult<IEnumerable<MeterCaliberInfoDtoViewModel>>> FundamentalDataQueryMeterCaliberInfo(MeterGuBigType meterCaliberType = MeterGuBigType.전체, bool showMessagePopup = false)
        {
            // meterCaliberType defaults to MeterGuBigType.전체 when the caller omits it, and it is
            // sent unchanged as the request's MeterGuBigType.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryMeterCaliberInfo: meterCaliberType={meterCaliberType} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    MeterGuDefineRequestDTO requestDto = new()
                    {
                        MeterGuBigType = meterCaliberType
                    };
                    // The server filters the caliber list by the MeterGuBigType in the request.
                    DataQueryDtoResult dtoResult = await App.Current.CommunicationService.SendMessage<MeterGuDefineRequestDTO>(
                        DtoActionType.SMARTMETERING_COMMON_GET_METER_GU_DEFINE_LIST,
                        DtoDataType.JSON,
                        requestDto
                        );

                    RunResult? queryResult = dtoResult.QueryResult;
                    IEnumerable<MeterCaliberInfoDtoViewModel>? resultData = dtoResult.DtoDataObject as IEnumerable<MeterCaliberInfoDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                        }
                    }
                    else
                    {
                        // Uses the caliber-specific resource string, so the popup and log name the
                        // failing query.
                        errorLog = $"[{Res.common_CaliberInfoQueryFailed}]";
                        LogUtil.AddLog(errorLog);
                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // On success the caliber sequence is returned as the server produced it, with
                    // no further filtering here.
                    return new DataQueryResult<IEnumerable<MeterCaliberInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    return new DataQueryResult<IEnumerable<MeterCaliberInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        // ▣ 검침원 정보 쿼리하기
        public Task<DataQueryResult<IEnumerable<MeterManInfoDtoViewModel>>> FundamentalDataQueryMeterManInfo(int divisionId, bool isSuyClosureExcept = true, bool showMessagePopup = false)
        {
            // isSuyClosureExcept defaults to true and is passed through as IsSuyClosureExcept.
            return Task.Run(async () =>
            {
                try
                {
                    // Only divisionId appears in this log line, so the flag's value cannot be
                    // recovered from the log.
                    LogUtil.AddLog($"FundamentalDataQueryMeterManInfo: divisionId={divisionId} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    MeterManRequestDTO requestDto = new()
                    {
                        DivisionId = divisionId,
                        IsSuyClosureExcept = isSuyClosureExcept
                    };
                    // Division and flag are both sent in one request; the server applies them
                    // together.
                    DataQueryDtoResult dtoResult = await App.Current.CommunicationService.SendMessage<MeterManRequestDTO>(
                        DtoActionType.SMARTMETERING_COMMON_GET_METER_MAN_LIST,
                        DtoDataType.JSON,
                        requestDto
                        );

                    RunResult? queryResult = dtoResult.QueryResult;
                    IEnumerable<MeterManInfoDtoViewModel>? resultData = dtoResult.DtoDataObject as IEnumerable<MeterManInfoDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            // As in the other methods, an empty staff list counts as success here.
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL");
                        }
                    }
                    else
                    {
                        errorLog = $"[{Res.common_MeterManInfoQueryFailed}]";
                        LogUtil.AddLog(errorLog);
                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // A caller that only checks resultData for null cannot tell a server failure
                    // from a missing payload; the RunResult is what tells them apart.
                    return new DataQueryResult<IEnumerable<MeterManInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    return new DataQueryResult<IEnumerable<MeterManInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        // ▣ 사업소 코드 정보 쿼리하기
        public Task<DataQueryResult<IEnumerable<DivisionInfoDtoViewModel>>> FundamentalDataQueryDivisionInfo(string targetCode, bool showMessagePopup = false)
        {
            // targetCode is sent as WTutCode without any checks here, so whatever string is passed
            // reaches the server as is.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryDivisionInfo: targetCode={targetCode} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    DivisionRequestDTO requestDto = new()
                    {
                        WTutCode = targetCode
                    };
                    DataQueryDtoResult dtoResult = await App.Current.CommunicationService.SendMessage<DivisionRequestDTO>(
                        DtoActionType.SMARTMETERING_COMMON_GET_DIVISION_LIST,
                        DtoDataType.JSON,
                        requestDto
                        );

                    RunResult? queryResult = dtoResult.QueryResult;
                    // A cast failure leaves null, which the stricter check below then rejects.
                    IEnumerable<DivisionInfoDtoViewModel>? resultData = dtoResult.DtoDataObject as IEnumerable<DivisionInfoDtoViewModel>;

                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        // Unlike the other queries, this check calls IsNullOrEmpty instead of a
                        // plain null test. If that helper rejects empty sequences, a successful
                        // query that returns zero divisions also ends in the catch block, as a
                        // failed result with null data.
                        if (resultData.IsNullOrEmpty())
                        {
                            // The suffix marks this exception in the log as coming from the
                            // division query, because the same text appears in every method.
                            throw new ArgumentNullException($"{nameof(resultData)} is NULL @ 사업소 정보 조회");
                        }
                    }
                    else
                    {
                        errorLog = $"[{Res.common_DivisionInfoQueryFailed}]";
                        LogUtil.AddLog(errorLog);
                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // Reached with non-empty data on success, or with the server's failure details
                    // otherwise.
                    return new DataQueryResult<IEnumerable<DivisionInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    // Data and error follow the same shape as in the other queries, so callers can
                    // treat all seven results alike.
                    return new DataQueryResult<IEnumerable<DivisionInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }
    }
}
