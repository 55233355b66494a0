/*
 * Asynchronous lookups against the communication service for device lists, GIS layers, layer
 * attributes, users, and paged searches by the Suyongga key or by remote unit. Every method
 * follows the same path: it builds a request DTO, sends it with an action type as JSON, casts the
 * returned object to the expected type and wraps the outcome in a DataQueryResult. A failed call
 * writes a log entry, sets an error text and can show a popup. Exceptions inside the body,
 * including the ones the methods throw themselves, are turned into a failed result. Because of
 * this, callers inspect the returned result rather than catching exceptions.
 */
using LanvoRix;
using PellaRen;
using FensaTia.Localization;
using DorleZo;
using Res = FensaTia.Localization.Res;


namespace NorveVio { 
    public sealed partial class ViewModelMain 
    {
        /// <summary>
        /// Returns the device list. A successful call must bring back at least one device; a null
        /// or empty list is reported as a failure.
        /// </summary>
        public Task<DataQueryResult<IEnumerable<DeviceInfoDtoViewModel>>> FundamentalDataQueryDeviceInfo(bool showMessagePopup = false)
        {
            // The body runs on a thread-pool thread, so awaiting the returned task does not block
            // the caller's thread. The log line records the thread id and background flag to
            // confirm this.
            return Task.Run(async () => {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryDeviceInfo (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                    // Stays null on success, so a non-null value in the returned result marks the
                    // server-failure branch.
                    string? errorLog = null;
                    
                    RefDeviceListRequestDTO requestData = new RefDeviceListRequestDTO();
                    var queryResult = await App.Current.CommunicationService.SendMessage<RefDeviceListRequestDTO>(DtoActionType.SMARTMETERING_COMMON_GET_DEVICE_LIST, DtoDataType.JSON, requestData);
                    var runResult = queryResult.QueryResult;
                    // The `as` cast yields null when the payload is missing or of another type,
                    // and such a case is handled the same way as an empty reply.
                    var resultData = queryResult.DtoDataObject as IEnumerable<DeviceInfoDtoViewModel>;
                    
                    if (runResult != null && runResult.IsSuccess)
                    {
                        // Success with no devices is thrown here on purpose. The catch below turns
                        // it into a failed result with null data, so callers never get an empty
                        // list marked as successful.
                        if (resultData.IsNullOrEmpty())
                            throw new ArgumentNullException($"resultData is NULL @ 장비 정보 조회");
                    }
                    else
                    {
                        // A failed or missing RunResult takes this branch. The result still
                        // carries that RunResult, possibly null, and whatever the cast produced.
                        errorLog = $"[장비정보 조회 {Res.common_Fail}]";
                        LogUtil.AddLog(errorLog);

                        if (showMessagePopup)
                        {
                            // The popup goes through BeginInvoke and is not awaited, so the result
                            // is returned without waiting for the dialog.
                            BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                        }
                    }
                    
                    return new DataQueryResult<IEnumerable<DeviceInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch(Exception ex)
                {
                    // Logs the type, message and stack trace. Only the type and message go into
                    // the failed RunResult, and no popup is shown on this path, even when
                    // showMessagePopup is true.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    return new DataQueryResult<IEnumerable<DeviceInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
        
        /// <summary>
        /// Returns the GIS layer list, handled in the same way as the device query. A successful
        /// reply with no layers becomes a failed result.
        /// </summary>
        public Task<DataQueryResult<IEnumerable<GisLayerInfoDtoViewModel>>> FundamentalDataQueryLayerInfo(bool showMessagePopup = false)
        {
            return Task.Run(async () => {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryLayerInfo (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                    string? errorLog = null;
                    
                    GisLayerListRequestDTO requestData = new GisLayerListRequestDTO();
                    var queryResult = await App.Current.CommunicationService.SendMessage<GisLayerListRequestDTO>(DtoActionType.SMARTMETERING_COMMON_GET_LAYER_LIST, DtoDataType.JSON, requestData);
                    var runResult = queryResult.QueryResult;
                    // If the payload is not an IEnumerable of GisLayerInfoDtoViewModel, the cast
                    // gives null, and a successful call then fails at the emptiness check below.
                    var resultData = queryResult.DtoDataObject as IEnumerable<GisLayerInfoDtoViewModel>;
                    
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData.IsNullOrEmpty())
                            throw new ArgumentNullException($"resultData is NULL @ 레이어 정보 조회");
                    }
                    else
                    {
                        // Only the server-failure branch sets this message. Exceptions report
                        // their own message instead.
                        errorLog = $"[레이어 정보 조회 {Res.common_Fail}]";
                        LogUtil.AddLog(errorLog);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                        }
                    }
                    
                    return new DataQueryResult<IEnumerable<GisLayerInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch(Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    // Wraps any exception, including the deliberate empty-list one, as a failure
                    // with null data.
                    return new DataQueryResult<IEnumerable<GisLayerInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
        
        /// <summary>
        /// Returns the layer attribute mappings. It uses a separate action type but has the same
        /// rule: success with an empty or null list is reported as a failure.
        /// </summary>
        public Task<DataQueryResult<IEnumerable<GisLayerAttMapInfoDtoViewModel>>> FundamentalDataQueryLayerAttInfo(bool showMessagePopup = false)
        {
            return Task.Run(async () => {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryLayerAttInfo (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                    string? errorLog = null;
                    
                    GisLayerAttitudeListRequestDTO requestData = new GisLayerAttitudeListRequestDTO();
                    var queryResult = await App.Current.CommunicationService.SendMessage<GisLayerAttitudeListRequestDTO>(DtoActionType.SMARTMETERING_COMMON_GET_LAYER_ATTITUDE_LIST, DtoDataType.JSON, requestData);
                    var runResult = queryResult.QueryResult;
                    var resultData = queryResult.DtoDataObject as IEnumerable<GisLayerAttMapInfoDtoViewModel>;
                    
                    if (runResult != null && runResult.IsSuccess)
                    {
                        // Same emptiness rule as the other reference-data queries, so callers can
                        // rely on a non-empty list whenever the result is successful.
                        if (resultData.IsNullOrEmpty())
                            throw new ArgumentNullException($"resultData is NULL @ 레이어 속성 정보 조회");
                    }
                    else
                    {
                        errorLog = $"[레이어 속성 조회 {Res.common_Fail}]";
                        LogUtil.AddLog(errorLog);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                        }
                    }
                    
                    return new DataQueryResult<IEnumerable<GisLayerAttMapInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch(Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    return new DataQueryResult<IEnumerable<GisLayerAttMapInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
        
        /// <summary>
        /// Requests users filtered by device types, division and company. Unlike the queries above,
        /// an empty list is a valid successful result; only a null payload is rejected.
        /// </summary>
        public Task<DataQueryResult<IEnumerable<UserItemInfo>>> ConfigDataQueryUserList(IEnumerable<DeviceType> deviceTypeList, int divisionId = 0, int companyId = 0, bool showMessagePopup = false)
        {
            return Task.Run(async () => {
                try
                {
                    LogUtil.AddLog($"ConfigDataQueryUserList: (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                    string? errorLog = null;
                    
                    // divisionId and companyId are sent as given, so with the defaults both
                    // filters go out as 0. The device type sequence is passed through without
                    // being copied or checked.
                    var requestData = new UserListRequestDTO() { DeviceTypeList = deviceTypeList, CompanyId = companyId, DivisionId = divisionId };
                    var queryResult = await App.Current.CommunicationService.SendMessage<UserListRequestDTO>(DtoActionType.SMARTMETERING_CONFIG_GET_USER_LIST, DtoDataType.JSON, requestData);
                    var runResult = queryResult.QueryResult;
                    var resultData = queryResult.DtoDataObject as IEnumerable<UserItemInfo>;
                    
                    if (runResult != null && runResult.IsSuccess)
                    {
                        // Only null is rejected here, so a reply with zero users returns as
                        // success with an empty sequence.
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // The message is the localized user-info text alone, without the fail
                        // suffix the other methods append, and it falls back to an empty string
                        // when that resource is null.
                        errorLog = Res.common_UserInfoQuery ?? "";
                        LogUtil.AddLog(errorLog);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                        }
                    }

                    return new DataQueryResult<IEnumerable<UserItemInfo>>(runResult, resultData, errorLog);
                }
                catch(Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    return new DataQueryResult<IEnumerable<UserItemInfo>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
        
        /// <summary>
        /// Runs one page of the Suyongga search. It copies project, company map, search type,
        /// keyword and city code from the payload, and page size and index from the wrapper.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> FundamentalDataQuerySuyonggaInfoTotal(PaginationQueryItemViewModel<SuyonggaSearchRequestConditionDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return Task.Run(async () => {
                try
                {
                    // The wrapper is interpolated before its null check, so a null parameter logs
                    // as an empty value instead of failing here.
                    LogUtil.AddLog($"FundamentalDataQuerySuyonggaInfoTotal: queryParams={pageQueryParam} (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                    string? errorLog = null;
                    
                    // A null wrapper or payload is thrown on purpose. The catch then returns a
                    // failed result whose text includes the exception type, and nothing is sent to
                    // the server.
                    if (pageQueryParam == null) throw new NullReferenceException(nameof(pageQueryParam));
                    var queryParam = pageQueryParam.Payload;
                    if (queryParam == null) throw new NullReferenceException("payload");
                    TargetListRequestDTO requestData = new TargetListRequestDTO()
                    {
                        ProjectId = queryParam.ProjectId,
                        ProjectCompanyMapId = queryParam.ProjectCompanyMapId,
                        SuyonggaSearchType = queryParam.SearchType,
                        SuyonggaSearchValue = queryParam.SearchKeyword,
                        CityCode = queryParam.CityCode
                    };
                    // Both paging values are copied unchanged. For example, ItemsPerPageCount 20
                    // and TargetPageIndex 3 become PageRowCount 20 and PageIndex 3 in the request.
                    requestData.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    requestData.PageIndex = pageQueryParam.TargetPageIndex;
                    var queryResult = await App.Current.CommunicationService.SendMessage<TargetListRequestDTO>(DtoActionType.SMARTMETERING_COMMON_GET_TARGET_LIST, DtoDataType.JSON, requestData);
                    var runResult = queryResult.QueryResult;
                    var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                    
                    if (runResult != null && runResult.IsSuccess)
                    {
                        // An empty page is accepted; only a missing or wrongly typed payload
                        // counts as a failure.
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // Adds the server's Reason on a new line after the localized search label
                        // and fail text, so the popup shows why the search failed.
                        errorLog = $"{Res.common_SuyonggaSearch} {Res.common_Fail}\r\n- {runResult.Reason}";
                        LogUtil.AddLog(errorLog);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch(Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
        
        /// <summary>
        /// Runs one page of the remote unit search. It sends only the search type and keyword, with
        /// no project or city filters, and returns the same paged Suyongga row type as the Suyongga
        /// search.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> FundamentalDataQueryRemoteUnitInfoTotal(PaginationQueryItemViewModel<RemoteUnitSearchRequestConditionDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            return Task.Run(async () => {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryRemoteUnitInfoTotal: queryParams={pageQueryParam} (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                    string? errorLog = null;
                    
                    if (pageQueryParam == null) throw new NullReferenceException(nameof(pageQueryParam));
                    var queryParam = pageQueryParam.Payload;
                    if (queryParam == null) throw new NullReferenceException("payload");
                    // Only the search type and keyword are copied from the payload. Any other
                    // condition fields are not sent.
                    var requestData = new RmUnitSearchListRequestDTO()
                    {
                        RmUnitSearchType = queryParam.SearchType,
                        RmUnitSearchValue = queryParam.SearchKeyword
                    };
                    requestData.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    requestData.PageIndex = pageQueryParam.TargetPageIndex;
                    var queryResult = await App.Current.CommunicationService.SendMessage<RmUnitSearchListRequestDTO>(DtoActionType.SMARTMETERING_COMMON_GET_RM_UNIT_SEARCH_LIST, DtoDataType.JSON, requestData);
                    var runResult = queryResult.QueryResult;
                    // The reply is cast to Suyongga rows, so a payload of another type becomes
                    // null and fails the null check below.
                    var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                    
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // Uses the remote-unit label but the same layout as the Suyongga search
                        // message, with the server Reason on its own line.
                        errorLog = $"{Res.common_RemoteUnitSearch} {Res.common_Fail}\r\n- {runResult.Reason}";
                        LogUtil.AddLog(errorLog);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch(Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    // As in the other methods, any exception, including a null wrapper or payload,
                    // comes back as a failed result with null data instead of a faulted task.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
    }
}
