/*
 * Wraps five server calls for meter work results: two paged history queries (standard and
 * new-installation variants), a work result save, an approval of several mapping keys, and a
 * detail lookup. Each method runs on a thread-pool task and follows the same path. It logs the
 * call, checks its input, builds a request DTO, awaits CommunicationService.SendMessage with a
 * fixed action type, casts the returned object, and returns a DataQueryResult. Exceptions thrown
 * inside the body are caught and turned into a failed RunResult with null data, so callers inspect
 * the result instead of catching. A failure popup is shown only when showMessagePopup is true.
 */
using LanvoRix;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using System.Threading;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        #region QUERY

        #region QUERY - [5731] 계량기잔업관리/계량기작업결과이력조회(작업자)
        /// <summary>
        /// 계량기자산관리/계량기작업결과이력조회(작업자)
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMeterUnitWorkResultHistory(PaginationQueryItemViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
            => Task.Run(async () =>
            {
                // Every exception thrown below, including the deliberate ones for bad input or
                // missing data, lands in the catch block. So the returned task ends with a failed
                // DataQueryResult instead of faulting. The log line records the thread id and
                // IsBackground to show that the body runs off the caller's thread.
                try
                {
                    // 쿼리 파라미터 로깅
                    LogUtil.AddLog($"{nameof(DataQuerySuyonggaRegisterManagementAsCancel)}: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // 에러로그
                    string? errorLog = null;

                    // 메인쿼리 예외 체크
                    if (pageQueryParam == null) throw new NullReferenceException(nameof(pageQueryParam));

                    // 전송객체 생성
                    MeterJobResultHisListRequestDTO dto = pageQueryParam.Payload.ToDtoType();
                    // ToDtoType converts only the Payload, so the page size and page index are
                    // copied from the pagination wrapper afterwards. Without these two assignments
                    // the request would carry whatever paging values the DTO conversion left.
                    dto.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    // TargetPageIndex is passed through unchanged; no range check is made here.
                    dto.PageIndex = pageQueryParam.TargetPageIndex;

                    // 개별 설비 상태 조회기능
                    var queryDataObject = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_RESULT_HIS_LIST, DtoDataType.JSON, dto);

                    // 결과 할당
                    var queryResult = queryDataObject.QueryResult;
                    // The `as` cast yields null instead of throwing when the server object is
                    // missing or of another type. On a successful query that null is turned into
                    // an ArgumentNullException just below. For example, a success with no payload
                    // returns IsSuccess false, data null, and the exception message as the error
                    // text.
                    var resultData = queryDataObject.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    // 결과객체 활용
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        // 조회 자료 체크
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // 결과 메세지
                        errorLog = $"계량기자산관리/계량기 작업결과 이력 {Res.common_Fail}" + $"\r\n- " + queryResult.Reason;

                        // 로그 기록
                        LogUtil.AddLog(errorLog);

                        // 메세지 팝업
                        if (showMessagePopup) BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                    }

                    // 최종 자료 리턴
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // 로그 기록
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");

                    // 최종 자료 리턴
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        #endregion

        #region QUERY - [문서기능] 신규 계량기작업결과이력 조회(작업자)
        /// <summary>
        /// 계량기자산관리/계량기작업결과이력조회(신설) 조회 (작업자)
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryNewMeterUnitWorkResultHistory(PaginationQueryItemViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
            => Task.Run(async () =>
            {
                // Same flow as the standard history query. Only the request DTO type, the action
                // type and the failure text differ, so a change to the shared pattern should be
                // applied to both.
                try
                {
                    // 쿼리 파라미터 로깅
                    LogUtil.AddLog($"{nameof(DataQuerySuyonggaRegisterManagementAsCancel)}: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // 에러로그
                    string? errorLog = null;

                    // 메인쿼리 예외 체크
                    if (pageQueryParam == null) throw new NullReferenceException(nameof(pageQueryParam));

                    // 전송객체 생성
                    MeterJobResultHisListNewRequestDTO dto = pageQueryParam.Payload.ToDtoType();
                    // Paging values again come from the wrapper, not from the converted Payload.
                    dto.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    // The page index is copied as given; interpretation of its base is left to the
                    // server.
                    dto.PageIndex = pageQueryParam.TargetPageIndex;

                    // 개별 설비 상태 조회기능
                    var queryDataObject = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_RESULT_HIS_LIST_NEW, DtoDataType.JSON, dto);

                    // 결과 할당
                    var queryResult = queryDataObject.QueryResult;
                    // A null from this cast on a successful reply is rejected below, so callers
                    // receiving IsSuccess true can rely on non-null data.
                    var resultData = queryDataObject.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    // 결과객체 활용
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        // 조회 자료 체크
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // 결과 메세지
                        errorLog = $"계량기자산관리/계량기 작업결과 이력(신설) {Res.common_Fail}" + $"\r\n- " + queryResult.Reason;

                        // 로그 기록
                        LogUtil.AddLog(errorLog);

                        // 메세지 팝업
                        if (showMessagePopup) BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                    }

                    // 최종 자료 리턴
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // 로그 기록
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");

                    // 최종 자료 리턴
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        #endregion

        // DataQueryMeterUnitWorkResultExportData(): the copy built is in ViewModelMain.Functions.API.Metering.TaxMonthUsageLinkAndWorkResultExport.cs

        #region QUERY - [5785] 계량기잔업관리/계량기작업결과 등록 쿼리
        /// <summary>
        /// 계량기잔업관리/계량기작업결과 등록 쿼리
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<MeterUnitInstallInfoDtoViewModel>>> DataQueryMeterUnitWorkResultRegister(RegisterMeterUnitWorkResultQueryParameterDtoViewModel queryParam, bool showMessagePopup = false)
            => Task.Run(async () =>
            {
                // Unlike the paged queries, this save call takes a plain parameter object, and its
                // EditMode is written to the log alongside it.
                try
                {
                    // 쿼리 파라미터 로깅
                    LogUtil.AddLog($"{nameof(DataQueryMeterUnitWorkResultRegister)}: queryParams={queryParam} / EditMode={queryParam.EditMode} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // 에러로그
                    string? errorLog = null;

                    // 메인쿼리 예외 체크
                    if (queryParam == null) throw new NullReferenceException(nameof(queryParam));
                    // The item to save is the only source of the request DTO. A missing item fails
                    // here with a NullReferenceException whose message is the property name, and
                    // the catch returns that message as the error text.
                    if (queryParam.RegisterMeterUnitWorkResultItemForSave == null) throw new NullReferenceException(nameof(queryParam.RegisterMeterUnitWorkResultItemForSave));

                    var mode = queryParam.EditMode;

                    // 전송객체 생성
                    MeterJobInfoSetRequestDTO dto = queryParam.RegisterMeterUnitWorkResultItemForSave.ToDtoType();

                    // 개별 설비 상태 조회기능
                    var queryDataObject = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_INFO, DtoDataType.JSON, dto);

                    // 결과 할당
                    var queryResult = queryDataObject.QueryResult;
                    // The save reply is expected as a SetResponseBaseDTO of the install info view
                    // model. Any other type becomes null and, on success, an exception caught
                    // below.
                    var resultData = queryDataObject.DtoDataObject as SetResponseBaseDTO<MeterUnitInstallInfoDtoViewModel>;

                    // 결과객체 활용
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        // 조회 자료 체크
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // 결과 메세지
                        errorLog = $"계량기자산관리/계량기 작업결과 등록/수정(신설) {Res.common_Fail}" + $"\r\n- " + queryResult.Reason;

                        // 로그 기록
                        LogUtil.AddLog(errorLog);

                        // 메세지 팝업
                        if (showMessagePopup) BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                    }

                    // 최종 자료 리턴
                    return new DataQueryResult<SetResponseBaseDTO<MeterUnitInstallInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // 로그 기록
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");

                    // 최종 자료 리턴
                    return new DataQueryResult<SetResponseBaseDTO<MeterUnitInstallInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        #endregion

        #region QUERY - [5787] 계량기잔업관리/계량기작업등록승인 (결재자)
        /// <summary>
        /// 계량기잔업관리/계량기작업등록승인 (결재자)
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<string>>> DataQueryMeterUnitWorkResultRegisterGrant(IEnumerable<string> meterSuyonggaMapKeyList, SetType setType = SetType.UPDATE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
            => Task.Run(async () =>
            {
                // IsNullOrEmpty rejects both a null sequence and one with no elements. For an
                // empty list the result is a failed RunResult whose error text is
                // "meterSuyonggaMapKeyList", the argument name passed to the exception.
                try
                {
                    // 쿼리 파라미터 로깅
                    LogUtil.AddLog($"{nameof(DataQueryMeterUnitWorkResultRegisterGrant)}: meterSuyonggaMapKeyList={meterSuyonggaMapKeyList}, setType={setType}, allSuccess={allSuccess}, containsData={containsData} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // 에러로그
                    string? errorLog = null;

                    // 메인쿼리 예외 체크
                    if (meterSuyonggaMapKeyList.IsNullOrEmpty()) throw new NullReferenceException(nameof(meterSuyonggaMapKeyList));

                    // 전송객체 생성
                    MeterJobApprovalSetRequestDTO dto = new MeterJobApprovalSetRequestDTO()
                    {
                        DataList = meterSuyonggaMapKeyList,
                        SetType = setType,
                        AllSuccess = allSuccess,
                        ContainsData = containsData
                    };

                    // 개별 설비 상태 조회기능
                    var queryDataObject = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_SET_METER_JOB_APPROVAL, DtoDataType.JSON, dto);

                    // 결과 할당
                    var queryResult = queryDataObject.QueryResult;
                    // The approval reply carries string items. As in the other methods, a
                    // successful reply without this object is treated as a failure through the
                    // catch block.
                    var resultData = queryDataObject.DtoDataObject as SetResponseBaseDTO<string>;

                    // 결과객체 활용
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        // 조회 자료 체크
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // 결과 메세지
                        errorLog = $"계량기자산관리/계량기 작업결과 등록 승인 {Res.common_Fail}" + $"\r\n- " + queryResult.Reason;

                        // 로그 기록
                        LogUtil.AddLog(errorLog);

                        // 메세지 팝업
                        if (showMessagePopup) BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                    }

                    // 최종 자료 리턴
                    return new DataQueryResult<SetResponseBaseDTO<string>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // 로그 기록
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");

                    // 최종 자료 리턴
                    return new DataQueryResult<SetResponseBaseDTO<string>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        #endregion

        #region QUERY - [5788] 계량기잔업관리/계량기작업결과이력민원 조회
        /// <summary>
        /// 계량기잔업관리/계량기작업결과이력민원 조회
        /// </summary>
        public Task<DataQueryResult<MeterUnitWorkResultHistoryDetailDtoViewModel>> DataQueryMeterUnitWorkResultHistoryDetail(RegisterMeterUnitWorkResultQueryParameterDtoViewModel queryParam, bool showMessagePopup = false)
            => Task.Run(async () =>
            {
                // The detail query needs two keys taken from nested objects on the parameter. Only
                // one of them is enforced before the request is built.
                try
                {
                    // 쿼리 파라미터 로깅
                    LogUtil.AddLog($"{nameof(DataQueryMeterUnitWorkResultHistoryDetail)}: queryParam={queryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // 에러로그
                    string? errorLog = null;

                    // 메인쿼리 예외 체크
                    if (queryParam == null) throw new NullReferenceException(nameof(queryParam));
                    // The null-conditional chain yields null if TargetSuyonggaInfo, the history
                    // object or the key itself is missing. This value is sent as is, with no
                    // check.
                    var parampk = queryParam.TargetSuyonggaInfo?.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
                    // The main customer key comes through a separate chain. A missing
                    // TargetSuyonggaInfo therefore also leaves this null and is caught by the
                    // check below.
                    var suypk = queryParam.TargetSuyonggaInfo?.SuyonggaInfo?.SuyPkMain;
                    // Null, empty and whitespace-only keys are all rejected. The Korean message of
                    // the thrown exception becomes the returned error text.
                    if (string.IsNullOrWhiteSpace(suypk)) throw new NullReferenceException("수용가 메인 키가 없습니다!");

                    // 전송객체 생성
                    MeterJobInfoDetailRequestDTO dto = new MeterJobInfoDetailRequestDTO()
                    {
                        MeterSuyonggaMapKey = parampk,
                        SuyPkMain = suypk,
                    };

                    // 개별 설비 상태 조회기능
                    var queryDataObject = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_METER_ASSET_MANAGEMENT_GET_METER_JOB_INFO, DtoDataType.JSON, dto);

                    // 결과 할당
                    var queryResult = queryDataObject.QueryResult;
                    // The detail reply is cast straight to the detail view model rather than to a
                    // paged or set-response wrapper, so this method returns a single object.
                    var resultData = queryDataObject.DtoDataObject as MeterUnitWorkResultHistoryDetailDtoViewModel;

                    // 결과객체 활용
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        // 조회 자료 체크
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }
                    else
                    {
                        // 결과 메세지
                        errorLog = $"계량기자산관리/계량기 작업결과 이력 상세조회 {Res.common_Fail}" + $"\r\n- " + queryResult.Reason;

                        // 로그 기록
                        LogUtil.AddLog(errorLog);

                        // 메세지 팝업
                        if (showMessagePopup) BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                    }

                    // 최종 자료 리턴
                    return new DataQueryResult<MeterUnitWorkResultHistoryDetailDtoViewModel>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // 로그 기록
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");

                    // 최종 자료 리턴
                    return new DataQueryResult<MeterUnitWorkResultHistoryDetailDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        #endregion

        #endregion
    }
}
