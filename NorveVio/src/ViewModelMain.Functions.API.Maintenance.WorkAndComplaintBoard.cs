/*
 * Sends maintenance-board requests to the server and wraps each answer for the view model: two
 * paged board queries (work and complaint), one batch write of complaint items, and one query of
 * abnormal-usage criteria. Each method runs its work on the thread pool through Task.Run and logs
 * its input. It then builds a request DTO from the caller's view models, awaits
 * App.Current.CommunicationService.SendMessage with a fixed action type and JSON, and casts the
 * returned object to the expected view model. Every exception inside is caught and turned into a
 * failed DataQueryResult, so callers check the result rather than catching. A failure message can
 * optionally be shown as a dialog queued with BeginInvoke.
 */
#region Using Directives

using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using FenteTro;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

#endregion

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        // [데이터 조회] - 290 유지보수관리 - 공지사항
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>
            DataQueryMaintenanceManagementNoticeBoardByWorkManagement(PaginationQueryItemViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // The whole query runs inside Task.Run, so the caller only awaits the returned task;
            // logging, filter preparation and the server round trip all happen on a pool thread.
            return Task.Run(async () =>
            {
                try
                {
                    // The thread id and background flag in this log line show which thread ran the
                    // work.
                    LogUtil.AddLog($"{nameof(DataQueryMaintenanceManagementNoticeBoardByWorkManagement)}: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // errorLog stays null on success; only the failure branch below sets it, and
                    // it is passed into the result so callers can show or log the same text.
                    string? errorLog = null;

                    // This throw never reaches the caller: the catch below turns it into a failed
                    // result with null data, e.g. RunResult(false,
                    // "System.NullReferenceException\r\npageQueryParam") with errorLog
                    // "pageQueryParam".
                    if (pageQueryParam == null)
                        throw new NullReferenceException(nameof(pageQueryParam));

                    // Payload holds the filter view models; the paging numbers stay on
                    // pageQueryParam and are copied to the DTO after it is built.
                    var queryParam = pageQueryParam.Payload;

                    //조회 기간 필터
                    var periodFilterDtoObject = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_REQUEST_MANAGEMENT_WORK);
                    // Where is lazy, so this test and each later First() call rerun the filter
                    // over QueryFilterItems. Only the first matching period item feeds the request
                    // and further matches are ignored. With no match, nothing is sent and the
                    // method ends through the catch as a failed result.
                    if(periodFilterDtoObject.IsNullOrEmpty())
                        throw new ArgumentNullException($"기간 필터  NULL");

                    // 공지사항, 대기, 진행 중 상태 필터
                    IEnumerable<FilterStatusInfo> readyReqTypeStatusList = Enumerable.Empty<FilterStatusInfo>();
                    IEnumerable<FilterStatusInfo> readyReqTragetStatusList = Enumerable.Empty<FilterStatusInfo>();

                    IEnumerable<FilterStatusInfo> ingReqTypeStatusList = Enumerable.Empty<FilterStatusInfo>();
                    IEnumerable<FilterStatusInfo> ingReqTragetStatusList = Enumerable.Empty<FilterStatusInfo>();

                    #region 대기, 진행중 상태에 대한 필터 리스트 구성 ---------------------------------------------
                    // Each of the four toggle lists goes through the same two steps: each row's
                    // IsSelected is copied into its payload's IsChecked, then all payloads,
                    // checked or not, are snapshotted with ToList. A null toggle view model or an
                    // empty list leaves the matching field as an empty sequence.
                    var toggleFilterVM = queryParam.ToggleFilterVM;

                    if (toggleFilterVM != null)
                    {
                        if(!toggleFilterVM.WaitingByTypeStatusList.IsNullOrEmpty())
                        {
                            toggleFilterVM.WaitingByTypeStatusList
                                .ForEach(i =>
                                {
                                    // This writes into the payload objects themselves, so the
                                    // changed IsChecked is seen by anything else holding those
                                    // payloads, not only by this request.
                                    i.Payload.IsChecked = i.IsSelected;
                                });

                            // Example: two rows with only the first selected yield two payloads,
                            // the first with IsChecked true and the second false; both are sent
                            // and the flag marks which ones apply.
                            readyReqTypeStatusList = toggleFilterVM.WaitingByTypeStatusList
                                    .Select(i => i.Payload)
                                    .ToList();
                        }
                       
                        // The same copy-then-snapshot step for the waiting list by request target;
                        // it feeds ReadyCompanyStatusList.
                        if (!toggleFilterVM.WaitingByRequestTargetStatusList.IsNullOrEmpty())
                        {
                            toggleFilterVM.WaitingByRequestTargetStatusList
                                  .ForEach(i =>
                                  {
                                      i.Payload.IsChecked = i.IsSelected;
                                  });

                            readyReqTragetStatusList = toggleFilterVM.WaitingByRequestTargetStatusList
                                    .Select(i => i.Payload)
                                    .ToList();
                        }

                        // The same step for the processing list by type; it feeds
                        // IngWorkItemStatusList.
                        if (!toggleFilterVM.ProcessingByTypeStatusList.IsNullOrEmpty())
                        {
                            toggleFilterVM.ProcessingByTypeStatusList
                                  .ForEach(i =>
                                  {
                                      i.Payload.IsChecked = i.IsSelected;
                                  });

                            ingReqTypeStatusList = toggleFilterVM.ProcessingByTypeStatusList
                                    .Select(i => i.Payload)
                                    .ToList();
                        }

                        // The same step for the processing list by request target; it feeds
                        // IngCompanyStatusList.
                        if (!toggleFilterVM.ProcessingByRequestTargetStatusList.IsNullOrEmpty())
                        {
                            toggleFilterVM.ProcessingByRequestTargetStatusList
                                  .ForEach(i =>
                                  {
                                      i.Payload.IsChecked = i.IsSelected;
                                  });

                            ingReqTragetStatusList = toggleFilterVM.ProcessingByRequestTargetStatusList
                                    .Select(i => i.Payload)
                                    .ToList();
                        }
                    }
                    #endregion 필터 리스트 구성  ---------------------------------------------

                    // The request mixes three sources: target filter and id list from the payload,
                    // date range and text criteria from the first period item, and the four status
                    // lists built above. WorkItemType is always NONE here, and WorkReqDateType
                    // takes the Payload of the selected request-date option.
                    var paramDto = new WorkBoardListRequestDTO()
                    {
                        TargetFilterType = queryParam.TargetFilter,
                        TargetIdList = queryParam.TargetIdList,
                        FromDateTime = periodFilterDtoObject.First().StartDate,
                        ToDateTime = periodFilterDtoObject.First().EndDate,
                        BoardDmlType = periodFilterDtoObject.First().SelectedRequestResponseRegisterType,
                        WorkReqDateType = periodFilterDtoObject.First().SelectedWorkRequestDateType.Payload,
                        WorkItemType = WorkItemType.NONE,
                        WorkStatus = periodFilterDtoObject.First().WorkProcessResult,
                        ReqUser = periodFilterDtoObject.First().Author,
                        ReqContent = periodFilterDtoObject.First().Memo,

                        ReadyWorkItemStatusList = readyReqTypeStatusList,
                        ReadyCompanyStatusList = readyReqTragetStatusList,

                        IngWorkItemStatusList = ingReqTypeStatusList,
                        IngCompanyStatusList = ingReqTragetStatusList,
                    };
                    // Paging is copied straight from the caller, e.g. ItemsPerPageCount 20 and
                    // TargetPageIndex 3 become PageRowCount 20 and PageIndex 3; no range check is
                    // made here.
                    paramDto.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    paramDto.PageIndex = pageQueryParam.TargetPageIndex;

                    var queryResultWrapper = await App.Current.CommunicationService.SendMessage(
                          DtoActionType.SMARTMETERING_MAINTENANCE_GET_WORK_BOARD_LIST
                        , DtoDataType.JSON
                        , paramDto
                        );

                    var queryResult = queryResultWrapper.QueryResult;
                    // The as cast yields null instead of throwing when the returned object is
                    // missing or of another type.
                    var resultData = queryResultWrapper.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                    // A success flag with null data still counts as failure: the throw below goes
                    // to the catch, so a successful result always carries data.
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                            throw new ArgumentNullException($"resultData is NULL");
                    }
                    else
                    {
                        // On a failed query the result still carries the server's QueryResult and
                        // whatever resultData was cast, plus this message built from the localized
                        // resource strings and the server's reason.
                        errorLog = $"{Res.common_MaintenanceManagement} {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        // The work is on a pool thread, so the dialog is queued through
                        // BeginInvoke rather than shown directly, and only when the caller asked
                        // for a popup.
                        if (showMessagePopup)
                            this.BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // Any exception from the checks, DTO building, conversion or the send ends
                    // here. It is logged with its stack trace and becomes a result whose RunResult
                    // is false and whose data is null, with ex.Message as the error text.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    var runResult = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, null, ex.Message);
                }
            });
        }
        // [데이터 조회] - 210 유지보수관리 - 민원게시판
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>
            DataQueryMaintenanceManagementNoticeBoardByComplaintManagement(PaginationQueryItemViewModel<NoticeBoardByCivilComplaintManagementQueryParameterDtoViewModel> pageQueryParam ,bool showMessagePopup = false)
        {
            // Same Task.Run, logging, send and result handling as the work board query, but the
            // complaint request also carries four filter groups besides the period.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryMaintenanceManagementNoticeBoardByComplaintManagement)}: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    if (pageQueryParam == null)
                        throw new NullReferenceException(nameof(pageQueryParam));

                    var queryParam = pageQueryParam.Payload;

                    //조회 기간 필터
                    var periodFilterDtoObject = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_CIVIL_COMPLAINT);

                    // The 수용가 and 계량기 groups are matched by comparing NAME display-attribute
                    // values rather than enum values, so any group whose display name equals
                    // theirs is picked up. The 원격단말기 and 과금정보 groups below use plain enum
                    // equality.
                    var suyonggaFilterDtoObject = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == (QueryFilterGroupType.수용가).GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    var meteringFilterDtoObject = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == (QueryFilterGroupType.계량기).GetDisplayAttributeInfo(DisplayAttrType.NAME));
                    var remoteFilterDtoObject = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.원격단말기);
                    var chargingFilterDtoObject = queryParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.과금정보);

                    // All five groups must be present. If any one is missing, nothing is sent and
                    // the throw ends the method through the catch as a failed result.
                    if (periodFilterDtoObject.IsNullOrEmpty() || suyonggaFilterDtoObject.IsNullOrEmpty() || meteringFilterDtoObject.IsNullOrEmpty() || remoteFilterDtoObject.IsNullOrEmpty() || chargingFilterDtoObject.IsNullOrEmpty())
                        throw new ArgumentNullException($"기간, 수용가,계량기,원격단말기,과금 필터  NULL");

                    // Each non-period group is converted by its own To…DtoType method on its first
                    // matching item. ComplaintItemType is the first selected complaint type, or
                    // the default value when none is selected, so a multi-selection sends only its
                    // first entry.
                    var paramDto = new ComplaintBoardListRequestDTO()
                    {
                        TargetFilterType = queryParam.TargetFilter,
                        TargetIdList = queryParam.TargetIdList,
                        FilterSuyonggaInfo = suyonggaFilterDtoObject.First().ToFilterSuyonggaDtoType(),
                        FilterMeterUnitInfo = meteringFilterDtoObject.First().ToFilterMeterUnitDtoType(),
                        FilterRmUnitInfo = remoteFilterDtoObject.First().ToFilterRemoteUnitDtoType(),
                        FilterChargingInfo = chargingFilterDtoObject.First().ToFilterChargingInfoDtoType(),
                        FromDateTime = periodFilterDtoObject.First().StartDate,
                        ToDateTime = periodFilterDtoObject.First().EndDate,
                        ComplaintItemType = periodFilterDtoObject.First().SelectedComplaintManagementTypeList.FirstOrDefault(),
                        ComplaintStatus = periodFilterDtoObject.First().ComplaintProcessResult,
                        ReqUser = periodFilterDtoObject.First().Author,
                        ReqContent = periodFilterDtoObject.First().Memo,
                    };
                    // Paging is copied from the caller exactly as in the work board query.
                    paramDto.PageRowCount = pageQueryParam.ItemsPerPageCount;
                    paramDto.PageIndex = pageQueryParam.TargetPageIndex;

                    var queryResultWrapper = await App.Current.CommunicationService.SendMessage(
                          DtoActionType.SMARTMETERING_MAINTENANCE_GET_COMPLAINT_BOARD_LIST
                        , DtoDataType.JSON
                        , paramDto
                        );

                    var queryResult = queryResultWrapper.QueryResult;
                    // As above, a mismatched or missing response object becomes null here and is
                    // handled by the success check below.
                    var resultData = queryResultWrapper.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                            throw new ArgumentNullException($"resultData is NULL");
                    }
                    else
                    {
                        // Failure message built the same way as for the work board; the same
                        // result shape is returned with errorLog set.
                        errorLog = $"{Res.common_MaintenanceManagement} {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                            this.BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // Every exception is logged and converted into a failed result with null data,
                    // matching the other queries.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    var runResult = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, null, ex.Message);
                }
            });
        }

        //유지관리/민원관리게시판 - 등록/수정/삭제: one request carries the whole list, as the work-board write does.
        public Task<DataQueryResult<SetResponseBaseDTO<ComplaintItemDtoViewModel>?>> DataQueryMaintenanceManagementComplaintBoardRegister(IEnumerable<ComplaintItemDtoViewModel> complaintItemList, EldaVio.SetType setType = EldaVio.SetType.INSERT, BoardDmlDetailType setDetailType = BoardDmlDetailType.요청_추가, bool allSuccess = true, bool containsData = true, bool showMessagePopup = false)
        {
            // The whole list goes out in one request. setType (INSERT by default), setDetailType,
            // allSuccess and containsData are passed to the server unchanged.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryMaintenanceManagementComplaintBoardRegister: complaintItemList={complaintItemList}, setType={setType}, setDetailType={setDetailType}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // A null or empty list throws before anything is sent; the catch turns it into
                    // a failed result with null data, so no empty write reaches the server.
                    if (complaintItemList.IsNullOrEmpty()) { throw new NullReferenceException(nameof(complaintItemList)); }

                    // Each item is converted with ToDtoType and ToList snapshots the result, so
                    // later changes to the source sequence do not alter the request.
                    var askDto = new ComplaintBoardSetRequestDTO()
                    {
                        SetType = setType,
                        AllSuccess = allSuccess,
                        ContainsData = containsData,
                        DataList = complaintItemList.Select(i => i.ToDtoType()).ToList(),
                        BoardDmlDetailType = setDetailType,
                    };

                    var result = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_MAINTENANCE_SET_COMPLAINT_BOARD_LIST, DtoDataType.JSON, askDto);
                    var queryResult = result.QueryResult;
                    // The write response is cast to SetResponseBaseDTO of the item view model; a
                    // missing or differently typed object gives null.
                    var resultData = result.DtoDataObject as SetResponseBaseDTO<ComplaintItemDtoViewModel>;
                    // As in the queries, success without a response object is turned into a
                    // failure through the catch.
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null) { throw new ArgumentNullException("resultData is NULL"); }
                    }
                    else
                    {
                        // The board name in this message is fixed text; only the failure word
                        // comes from resources, followed by the server's reason.
                        errorLog = "[유지관리/민원관리게시판/등록/수정/삭제 " + Res.common_Fail + "]\r\n-" + queryResult!.Reason;
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                            this.BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                    }

                    // The null-forgiving operator only silences nullable warnings; it does not
                    // change the value passed.
                    return new DataQueryResult<SetResponseBaseDTO<ComplaintItemDtoViewModel>?>(queryResult!, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // ex.Message ?? "" keeps the error text a non-null string in the failed
                    // result.
                    return new DataQueryResult<SetResponseBaseDTO<ComplaintItemDtoViewModel>?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        // [데이터 조회] - 이상사용량 감지 기준 조회
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemDtoViewModel>>>
            DataQueryDataQueryMaintenanceManagementAbnormalUsageCriteria(PaginationQueryItemViewModel<object>? pageQueryParam = null, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryDataQueryMaintenanceManagementAbnormalUsageCriteria)}: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // No field is set on the request here, so every call sends the same request
                    // whatever pageQueryParam holds; the argument appears only in the log line
                    // above.
                    var paramDto = new AbnormalThresSettingRequestDTO();
                    var queryResultWrapper = await App.Current.CommunicationService.SendMessage(
                          DtoActionType.SMARTMETERING_MAINTENANCE_GET_ABNORMAL_THRES_SETTING
                        , DtoDataType.JSON
                        , paramDto
                        );

                    var queryResult = queryResultWrapper.QueryResult;
                    // The response is expected as a paged list of abnormal-usage criteria view
                    // models; any other type becomes null.
                    var resultData = queryResultWrapper.DtoDataObject as PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemDtoViewModel>;
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                            throw new ArgumentNullException($"resultData is NULL");
                    }
                    else
                    {
                        // The failure text names the abnormal-usage criteria query and appends the
                        // server's reason; the same result shape is returned with errorLog set.
                        errorLog = $"이상사용량감지기준 조회 {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                            this.BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // Exceptions end here as in the other methods: logged with stack trace, then
                    // returned as a failed result with null data and ex.Message as the error text.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    var runResult = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");
                    return new DataQueryResult<PaginationQueryResultItemViewModel<AbnormalUsageCriteriaItemDtoViewModel>>(runResult, null, ex.Message);
                }
            });
        }
    }
}
