/*
 * Sends maintenance and A/S company requests to the server: a paged history query, a bulk
 * project-company set, an attachment list query and a single attachment set. Each method runs on
 * the thread pool through Task.Run, checks its inputs and builds a request DTO. It then awaits
 * CommunicationService.SendMessage with an action type and JSON format, and casts the returned
 * DtoDataObject to the expected type. Any exception is caught and returned as a failed
 * DataQueryResult with null data, so callers read the outcome instead of catching. The methods
 * share no state and need no call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// 유지관리/AS업체관리 - 대상관리 - 사업정보 목록 조회
        /// </summary>
        /// <param name="pageQueryParam">조회 조건</param>
        /// <param name="showMessagePopup">에러 발생 시 Popup 출력 여부</param>
        /// <returns></returns>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryASCompanyManagementMaintenanceHistory(PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // The whole body runs as a thread-pool task. The returned Task therefore completes
            // with a DataQueryResult and does not fault for errors raised inside the lambda.
            return Task.Run(async () =>
            {
                // Everything from validation to the server call sits in this try, so every
                // validation throw below ends in the catch at the bottom and comes back as a
                // failed result.
                try
                {
                    // The thread id and background flag are logged to show that the work is
                    // running off the caller's thread. pageQueryParam is written through its
                    // ToString.
                    LogUtil.AddLog($"DataQueryASCompanyManagementMaintenanceHistory: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    // errorLog stays null on success and is passed unchanged into the returned
                    // result.
                    string? errorLog = null;

                    // 파라미터 검증
                    if (pageQueryParam == null)
                        throw new NullReferenceException(nameof(pageQueryParam));

                    // If Payload is null, the next line throws NullReferenceException, which the
                    // catch turns into a failed result.
                    var queryParams = pageQueryParam.Payload;

                    // The period filter is matched by comparing the enum value directly. Its first
                    // item also supplies the management types, result, author and memo sent below.
                    var filterDateTime = queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_MAINTENANCE);
                    // This match compares the NAME display attribute rather than the enum value.
                    // Any group whose display name equals that of 수용가 is picked up, whatever its
                    // enum value.
                    var filterSuyongga = queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    // Like the customer filter, this matches by display name. Every item whose
                    // group shows the same NAME as 계량기 qualifies.
                    var filterMeterUnitInfo = queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    // Remote-unit and charging filters are matched by direct enum comparison, like
                    // the period filter.
                    var filterRemoteUnitInfo = queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.원격단말기);
                    var filterChargingInfo = queryParams.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.과금정보);

                    // All five filter groups must be present. If any one is missing, nothing is
                    // sent and the caller gets a failed result. When a group has several items,
                    // only the first of each is used when the request is built.
                    if (filterDateTime.IsNullOrEmpty() || filterSuyongga.IsNullOrEmpty() || filterMeterUnitInfo.IsNullOrEmpty() || filterRemoteUnitInfo.IsNullOrEmpty() || filterChargingInfo.IsNullOrEmpty())
                        throw new ArgumentNullException("기간, 수용가,계량기,원격단말기,과금 필터  NULL");

                    // The company id comes from the nested ProjectCompanyInfo. The paging values
                    // are copied as given, so the server decides how a zero or out-of-range page
                    // index is handled.
                    var dtoData = new MaintenanceCompanyAsHistoryRequestDTO()
                    {
                        CompanyId = queryParams.ASCompanyProjectCompanyInfo.ProjectCompanyInfo.CompanyId,
                        FilterSuyonggaInfo = filterSuyongga.First().ToFilterSuyonggaDtoType(),
                        FilterMeterUnitInfo = filterMeterUnitInfo.First().ToFilterMeterUnitDtoType(),
                        FilterRmUnitInfo = filterRemoteUnitInfo.First().ToFilterRemoteUnitDtoType(),
                        FilterChargingInfo = filterChargingInfo.First().ToFilterChargingInfoDtoType(),

                        FromDateTime = filterDateTime.First().StartDate,
                        ToDateTime = filterDateTime.First().EndDate,

                        MngTypeList = filterDateTime.First().SelectedManagementTypeList,

                        MngRst = filterDateTime.First().ProcessResult,
                        RegistUser = filterDateTime.First().Author,
                        MngNote = filterDateTime.First().Memo,

                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    // Action 호출 및 결과 검토
                    var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_GET_MAINTENANCE_COMPANY_AS_HISTORY, DtoDataType.JSON, dtoData, default);
                    // QueryResult holds the server's success flag and reason. It is checked before
                    // the payload is trusted.
                    var result = queryResult.QueryResult;
                    // The as-cast yields null instead of throwing when the payload is missing or
                    // of another type. That case is caught at the null check further down.
                    var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                    // A null result is treated the same as an explicit failure. The message then
                    // ends with an empty reason, because result?.Reason gives null.
                    if (result == null || result.IsSuccess == false)
                    {
                        // Res.common_Fail supplies the localized failure word. The server's reason
                        // follows on its own line.
                        errorLog = $"유지관리/AS업체관리 - 대상관리 - 사업정보 목록 조회 {Res.common_Fail}\r\n- {result?.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // The popup is queued through BeginInvoke and not awaited, so the method
                        // returns its result without waiting for the dialog. The popup appears
                        // only on this server-failure path, never for exceptions.
                        if (showMessagePopup == true)
                            BeginInvoke(new System.Action(() => { DialogManager.DisplayMessage(this.Overlay, errorLog); }));

                        // The failure result still carries whatever payload the cast produced,
                        // possibly null, together with the original RunResult.
                        return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(result, resultData, errorLog);
                    }

                    // A success flag with no usable payload is turned into an exception. The
                    // single-string ArgumentNullException constructor takes this text as the
                    // parameter name, so the message reads "Value cannot be null. (Parameter
                    // 'resultData is NULL')".
                    if (resultData == null)
                        throw new ArgumentNullException($"resultData is NULL");

                    // 결과 반환
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // The full stack trace goes only to the log. The caller sees the exception
                    // type and message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // A new RunResult(false, ...) replaces the server result, and only ex.Message
                    // is passed as the error text. For example, a null pageQueryParam gives the
                    // message "pageQueryParam", because NullReferenceException takes the string as
                    // its message.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        /// <summary>
        /// 유지관리/AS업체관리 - 대상관리 - 유지관리 정보 등록/수정/삭제
        /// </summary>
        /// <param name="asComapnyItemList">AS업체정보-과제업체목록(등록/수정/삭제한 데이터)</param>
        /// <param name="setType">등록/수정/삭제 중 대상</param>
        /// <param name="allSuccess">AllSuccess 필수 여부</param>
        /// <param name="containsData">결과 포함 여부</param>
        /// <param name="showMessagePopup">메시지 박스 팝업 출력 여부</param>
        /// <returns>반환 결과</returns>
        public Task<DataQueryResult<SetResponseBaseDTO<ASCompanyProjectCompanyInfoDtoViewModel>>> DataQueryASCompanyManagementMaintenanceRegister(IEnumerable<ASCompanyProjectCompanyInfoDtoViewModel> asComapnyItemList, SetType setType = SetType.NONE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            // This method follows the same run-validate-send-check pattern as the history query.
            // It sends every item in one SetRequestBaseDTO.
            return Task.Run(async () =>
            {
                try
                {
                    // The list is logged through its ToString, which for most collections shows
                    // only the type name, not the items.
                    LogUtil.AddLog($"DataQueryASCompanyManagementMaintenanceRegister: asComapnyItemList={asComapnyItemList}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}, showMessagePopup={showMessagePopup} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    // errorLog is filled only on the server-failure path.
                    string? errorLog = null;

                    // 파라미터 검증
                    if (asComapnyItemList.IsNullOrEmpty())
                        throw new NullReferenceException(nameof(asComapnyItemList));

                    // Select yields one element per input item, so this projection is non-empty
                    // whenever the list check above passed.
                    var projectCompanyList = asComapnyItemList.Select(i => i.ProjectCompanyInfo);
                    if (projectCompanyList.IsNullOrEmpty())
                        throw new NullReferenceException(nameof(projectCompanyList));


                    // allSuccess and containsData are passed to the server unchanged. ToList runs
                    // the ToDtoType conversion once for every item here, before sending.
                    var dtoData = new SetRequestBaseDTO<HisProjectCompanyMap>()
                    {
                        SetType = setType,
                        AllSuccess = allSuccess,
                        ContainsData = containsData,
                        DataList = projectCompanyList.Select(i => i.ToDtoType()).ToList(),
                    };

                    // Action 호출 및 결과 검토
                    var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_SET_PROJECT_MAINTENANCE_LIST, DtoDataType.JSON, dtoData, default);
                    // The server's verdict is read from QueryResult before the payload is used.
                    var result = queryResult.QueryResult;
                    // A payload of another type becomes null through the as-cast rather than
                    // throwing.
                    var resultData = queryResult.DtoDataObject as SetResponseBaseDTO<ASCompanyProjectCompanyInfoDtoViewModel>;

                    // A null or unsuccessful result is logged, optionally shown, and returned
                    // without throwing.
                    if (result == null || result.IsSuccess == false)
                    {
                        errorLog = $"유지관리/AS업체관리 - 대상관리 - 유지관리 정보 등록/수정/삭제 {Res.common_Fail}\r\n- {result?.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // The dialog is queued and not awaited. It is never shown when the failure
                        // comes from an exception.
                        if (showMessagePopup == true)
                            BeginInvoke(new System.Action(() => { DialogManager.DisplayMessage(this.Overlay, errorLog); }));

                        // The caller receives the server's RunResult and any cast payload, which
                        // may be null.
                        return new DataQueryResult<SetResponseBaseDTO<ASCompanyProjectCompanyInfoDtoViewModel>>(result, resultData, errorLog);
                    }

                    // Success without a payload becomes a failed result through the catch below.
                    if (resultData == null)
                        throw new ArgumentNullException($"resultData is NULL");

                    // 결과 반환
                    return new DataQueryResult<SetResponseBaseDTO<ASCompanyProjectCompanyInfoDtoViewModel>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // The stack trace is kept only in the log.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // The returned text is the exception type and message. The data is always null
                    // on this path.
                    return new DataQueryResult<SetResponseBaseDTO<ASCompanyProjectCompanyInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        /// <summary>
        /// 유지관리/AS업체관리 - 대상관리 - 첨부파일 조회
        /// </summary>
        /// <param name="fileSearchType">첨부파일 검색 타입</param>
        /// <param name="searchText">검색할 문자</param>
        /// <param name="searchInt">검색할 숫자</param>
        /// <param name="setType">등록/수정/삭제 중 대상</param>
        /// <param name="allSuccess">AllSuccess 필수 여부</param>
        /// <param name="containsData">결과 포함 여부</param>
        /// <param name="showMessagePopup">메시지 박스 팝업 출력 여부</param>
        /// <returns>반환 결과</returns>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<FileInfoViewModel>>> DataQueryASCompanyManagementMaintenanceGetAttatchedFiles(FileSearchType fileSearchType = FileSearchType.FILE_GROUP_KEY, string? searchText = null, int searchInt = 0, SetType setType = SetType.NONE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            // The attachment query runs the same way as the others but validates by search type
            // instead of by list.
            return Task.Run(async () =>
            {
                try
                {
                    // All parameters are logged, including ones that the request DTO below does
                    // not carry.
                    LogUtil.AddLog($"DataQueryASCompanyManagementMaintenanceGetAttatchedFiles: fileSearchType={fileSearchType}, searchText={searchText}, searchInt={searchInt}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}, showMessagePopup={showMessagePopup} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    // errorLog stays null unless the server reports failure.
                    string? errorLog = null;

                    // 파라미터 검증
                    switch (fileSearchType)
                    {
                        // FILE_KEY and FILE_GROUP_KEY share one check: searchText must contain a
                        // non-whitespace character.
                        case FileSearchType.FILE_KEY: // 유지관리 파일 생성 date
                        case FileSearchType.FILE_GROUP_KEY: // 유지관리 서버경로
                            // For example, a searchText of "   " with FILE_GROUP_KEY throws here
                            // and returns a failed result without contacting the server.
                            if (string.IsNullOrWhiteSpace(searchText))
                                throw new ArgumentNullException(nameof(searchText));

                            break;

                        // FILE_ID needs a positive searchInt. A value of 0 or -1 throws and yields
                        // a failed result. Other search types fall through with no check.
                        case FileSearchType.FILE_ID: // 유지관리 인덱스

                            if (searchInt <= 0)
                                throw new ArgumentNullException(nameof(searchInt));

                            break;
                    }

                    // Dto 생성
                    var dtoData = new ProjectMaintenanceFileListRequestDTO()
                    {
                        FileSearchType = fileSearchType,
                        SearchText = searchText,
                        SearchInt = searchInt
                    };

                    // Action 호출 및 결과 검토
                    var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_GET_PROJECT_MAINTENANCE_FILE_LIST, DtoDataType.JSON, dtoData, default);
                    // QueryResult is checked first, and the paginated file list is used only if it
                    // succeeded.
                    var result = queryResult.QueryResult;
                    // The as-cast gives null for a missing or mismatched payload.
                    var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<FileInfoViewModel>;

                    // Server failure is reported, not thrown, so the caller sees it in the result.
                    if (result == null || result.IsSuccess == false)
                    {
                        errorLog = $"유지관리/AS업체관리 - 대상관리 - 첨부파일 조회 {Res.common_Fail}\r\n- {result?.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // The popup is queued asynchronously and only on this path.
                        if (showMessagePopup == true)
                            BeginInvoke(new System.Action(() => { DialogManager.DisplayMessage(this.Overlay, errorLog); }));

                        // The original server result and any cast payload are returned.
                        return new DataQueryResult<PaginationQueryResultItemViewModel<FileInfoViewModel>>(result, resultData, errorLog);
                    }

                    // A successful call without file data is converted into a failed result by the
                    // catch.
                    if (resultData == null)
                        throw new ArgumentNullException($"resultData is NULL");

                    // 결과 반환
                    return new DataQueryResult<PaginationQueryResultItemViewModel<FileInfoViewModel>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // The exception details and stack trace are logged before being reduced to the
                    // type and message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // Exceptions come back with null data and ex.Message as the error text.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<FileInfoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }

        /// <summary>
        /// 유지관리/AS업체관리 - 대상관리 - 첨부파일 설정
        /// </summary>
        /// <param name="fileItemList">첨부파일 목록(등록/수정/삭제한 데이터)</param>
        /// <param name="setType">등록/수정/삭제 중 대상</param>
        /// <param name="allSuccess">AllSuccess 필수 여부</param>
        /// <param name="containsData">결과 포함 여부</param>
        /// <param name="showMessagePopup">메시지 박스 팝업 출력 여부</param>
        /// <returns>반환 결과</returns>
        public Task<DataQueryResult<SetResponseSingleBaseDto<FileInfoViewModel>>> DataQueryASCompanyManagementMaintenanceSetAttatchedFiles(IEnumerable<FileInfoViewModel> fileItemList, SetType setType = SetType.NONE, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            // The attachment set uses the same pattern but sends a single file record per call.
            return Task.Run(async () =>
            {
                try
                {
                    // The list is logged through its ToString.
                    LogUtil.AddLog($"DataQueryASCompanyManagementMaintenanceSetAttatchedFiles: asComapnyItemList={fileItemList}, setType={setType}, allSuccess={allSuccess}, containsData={containsData}, showMessagePopup={showMessagePopup} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    // errorLog is set only when the server reports failure.
                    string? errorLog = null;

                    // 파라미터 검증
                    if (fileItemList.IsNullOrEmpty())
                        throw new NullReferenceException(nameof(fileItemList));

                    // Every file is converted, but only the first converted item is placed in the
                    // request. For a list of three files, one record is sent and the other two are
                    // ignored in this call.
                    var dataList = fileItemList.Select(i => i.ToDtoHisProjectMaintenanceMapFileType()).ToList();
                    // ToList keeps one entry per input file, so this check passes whenever the
                    // input list is non-empty.
                    if (dataList.IsNullOrEmpty())
                        throw new NullReferenceException(nameof(dataList));


                    // Dto 생성
                    var dtoData = new ProjectMaintenanceFileSetRequestDTO()
                    {
                        SetType = setType,
                        ContainsData = containsData,
                        Data = dataList.First()
                    };

                    // Action 호출 및 결과 검토
                    var queryResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_SET_PROJECT_MAINTENANCE_FILE, DtoDataType.JSON, dtoData, default);
                    // The server's success flag is checked before the single-item payload is used.
                    var result = queryResult.QueryResult;
                    // The response is expected as a single-item set response. Any other type
                    // becomes null.
                    var resultData = queryResult.DtoDataObject as SetResponseSingleBaseDto<FileInfoViewModel>;

                    // A null or failed result is logged, optionally shown, and returned.
                    if (result == null || result.IsSuccess == false)
                    {
                        errorLog = $"유지관리/AS업체관리 - 대상관리 - 첨부파일 설정 {Res.common_Fail}\r\n- {result?.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        // The dialog is queued and not awaited. Exception paths never show it.
                        if (showMessagePopup == true)
                            BeginInvoke(new System.Action(() => { DialogManager.DisplayMessage(this.Overlay, errorLog); }));

                        // The server result and any cast payload are passed back unchanged.
                        return new DataQueryResult<SetResponseSingleBaseDto<FileInfoViewModel>>(result, resultData, errorLog);
                    }

                    // A success flag without a payload turns into a failed result through the
                    // catch.
                    if (resultData == null)
                        throw new ArgumentNullException($"resultData is NULL");

                    // 결과 반환
                    return new DataQueryResult<SetResponseSingleBaseDto<FileInfoViewModel>>(result, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // Exception details are logged in full here.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // The caller gets a failed RunResult with the type and message, and null data.
                    return new DataQueryResult<SetResponseSingleBaseDto<FileInfoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message);
                }
            });
        }
    }
}
