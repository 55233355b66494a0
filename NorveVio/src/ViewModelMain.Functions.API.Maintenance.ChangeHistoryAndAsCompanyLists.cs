/*
 * Four paginated list queries for the maintenance screens: change history by customer or by
 * terminal, and the AS company project list and maintenance-status list. Each method runs on the
 * thread pool and takes its key or filters from the page query's payload. It builds a request DTO
 * with the page size and index and sends it with its own action type through
 * App.Current.CommunicationService. The reply's QueryResult and DtoDataObject are wrapped in a
 * DataQueryResult; a reported failure is logged and can be shown through DialogManager. Exceptions
 * raised inside the try are caught and returned as a failed RunResult.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EldaVio;
using PellaRen;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;

namespace NorveVio;
public partial class ViewModelMain
{
		#region [관리 - 유지관리 - 변경 이력]
    #region [관리 - 유지관리 - 변경 이력 - 수용가 기준]
    /// <summary>
    /// Returns one page of change-history rows for the customer held in the payload. Success, data
    /// and error text all come back inside the returned DataQueryResult.
    /// </summary>
    public async Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMaintenanceManagementChangeHistoryBySuyongga(PaginationQueryItemViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
    {
        // Task.Run moves the whole body, including the network wait, onto a pool thread; the debug
        // log below records which thread that was and whether it is a background thread.
        return await Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryMaintenanceManagementChangeHistoryBySuyongga: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                String errorLog = null;

                // A null page query throws here, and the catch turns it into a failed result whose
                // error text is the parameter name, e.g. "pageQueryParam".
                var iPageQueryParam = pageQueryParam ?? throw new NullReferenceException(nameof(pageQueryParam));
                var iPayload = iPageQueryParam.Payload;
							
              //api 설명
              // 수용가 번호에 해당하는 수용가의 변경 이력들을 가져오는 api
							if (iPayload.SuyonggaTotalInfo == null || iPayload.SuyonggaTotalInfo.SuyonggaInfo==null)
							  throw new ArgumentNullException("수용가 정보 NULL"); 
					    // Both the total-info object and its SuyonggaInfo must be present, or the
					    // ArgumentNullException is caught below and returned as a failure. Apart
					    // from paging, the customer number is the only value sent.
					    var _suyPkMain = iPayload.SuyonggaTotalInfo.SuyonggaInfo.SuyPkMain; //수용가 번호
					    
							//HisSuyonggaChangeListRequestDTO 타입을 파라미터로 보내준다.
							var requestData = new HisSuyonggaChangeListRequestDTO()
						    {
								  SuyPkMain = _suyPkMain,
							    PageRowCount = pageQueryParam.ItemsPerPageCount,
							    PageIndex = pageQueryParam.TargetPageIndex
						    };


                var queryResult = await App.Current.CommunicationService.SendMessage(
                    DtoActionType.SMARTMETERING_MAINTENANCE_GET_HIS_SUYONGGA_CHANGE_LIST, DtoDataType.JSON, requestData
                );

                    var runResult = queryResult.QueryResult;
                    // `as` yields null when the payload is missing or of another type, so a type
                    // mismatch raises no exception at this point; it only surfaces through the
                    // null check below when the run succeeded.
                    var paginatedData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
									
									// Only a successful run with a null page counts as a data
									// error: the throw lands in the catch, so the caller sees a
									// failed RunResult even though the server reported success. On
									// a reported failure, errorLog joins the localized failure
									// text with the server's Reason.
									if (runResult != null && runResult.IsSuccess)
                    {
                        if (paginatedData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        errorLog = $"수용가 변동이력 조회 {Res.common_Fail}\r\n- {runResult!.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            // The dialog is queued through BeginInvoke instead of being shown from
                            // the pool thread. The lambda captures errorLog, and the method
                            // returns without waiting for the dialog.
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    // Success returns (runResult, page, null); a reported failure returns
                    // runResult, whatever the cast produced and errorLog. Callers must check the
                    // RunResult before using the data.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, paginatedData, errorLog);
                }
                catch(Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // Any exception from validation, the send or the null-data check ends here. A
                    // new failed RunResult carries the exception type and message, data is null
                    // and the error text is just ex.Message, so the stack trace only reaches the
                    // log. No dialog is shown on this path, even when showMessagePopup is true.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}", null), null, ex.Message);
                }
            });
        }
    #endregion
    #region [관리 - 유지관리 - 변경 이력 - 단말기 기준]
    /// <summary>
    /// Same flow as the customer query, but keyed by the terminal key of RemoteUnitInfo and sent
    /// with the remote-unit change-list action. The reply is read as the same page type.
    /// </summary>
    public async Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryMaintenanceManagementChangeHistoryByRemoteUnit(PaginationQueryItemViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
    {
        return await Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryMaintenanceManagementChangeHistoryByRemoteUnit: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                String errorLog = null;

                var iPageQueryParam = pageQueryParam ?? throw new NullReferenceException(nameof(pageQueryParam));
                var iPayload = iPageQueryParam.Payload;
							
              //api 설명
              // 단말기 키에 해당하는 단말기의 변경 이력들을 가져오는 api
							if (iPayload.RemoteUnitInfo == null)
							  throw new ArgumentNullException("단말기 정보 NULL"); 
					    // Only RemoteUnitInfo itself is checked; the key is forwarded without any
					    // validation of its value.
					    var _remoteUnitKey = iPayload.RemoteUnitInfo.RemoteUnitKey; //단말기 키
					    
							//HisRmUnitChangeListRequestDTO 타입을 파라미터로 보내준다.
							var requestData = new HisRmUnitChangeListRequestDTO()
						    {
								  RmUnitKey = _remoteUnitKey,
							    PageRowCount = pageQueryParam.ItemsPerPageCount,
							    PageIndex = pageQueryParam.TargetPageIndex
						    };
							
							
                var queryResult = await App.Current.CommunicationService.SendMessage(
                    DtoActionType.SMARTMETERING_MAINTENANCE_GET_HIS_RM_UNIT_CHANGE_LIST, DtoDataType.JSON, requestData
                );
							
                    var runResult = queryResult.QueryResult;
                    var paginatedData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
									
									// As in the customer query, a success without a readable page
									// is turned into a failure through the catch.
									if (runResult != null && runResult.IsSuccess)
                    {
                        if (paginatedData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        errorLog = $"수용가 변동이력 조회 {Res.common_Fail}\r\n- {runResult!.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
							
                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }
							
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, paginatedData, errorLog);
                }
                catch(Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}", null), null, ex.Message);
                }
            });
        }
    #endregion
		#endregion

    #region [AS업체관리 - 사업정보 목록 조회]
    /// <summary>
    /// Returns one page of project/company rows, filtered by the project types and progress states
    /// held in the payload.
    /// </summary>
    public async Task<DataQueryResult<PaginationQueryResultItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel>>> DataQueryASCompanyManagementProjectList(PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
    {
        return await Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryASCompanyManagementProjectList: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                String errorLog = null;

                var iPageQueryParam = pageQueryParam ?? throw new NullReferenceException(nameof(pageQueryParam));
                var iPayload = iPageQueryParam.Payload;
                
                #region [조회조건]
                // Both lists go into the request without checks, so a null or empty list reaches
                // the server as it is.
                var projectTypeList = iPayload.ProjectTypeList;     // 공사종류
                var progressStatusList = iPayload.ProgressStatusList; // 진행상태
                // 유지관리 조회필터 묶음 가져오기
                var iManagementQueryFilterGroup = iPayload.QueryFilterVM.QueryFilterItems
                    .Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_MAINTENANCE);
                // At least one filter item in the maintenance date-range group is required.
                // QueryFilterVM and QueryFilterItems are dereferenced without checks, so a missing
                // filter model also ends in the catch as a failed result.
                if (iManagementQueryFilterGroup.IsNullOrEmpty())
                    throw new ArgumentNullException("유지관리 조회필터 NULL");
                
                var basisTime =
                    iManagementQueryFilterGroup.FirstOrDefault(); // 기준 날짜
                #endregion
                #region [Make RequestData]
                //ProjectCompanyListRequestDTO 타입을 파라미터로 보내준다.
                var requestData = new ProjectCompanyListRequestDTO()
                {
                    ProjectTypes = projectTypeList,
                    ProgressStatusList = progressStatusList,
                    PageRowCount = pageQueryParam.ItemsPerPageCount,
                    PageIndex = pageQueryParam.TargetPageIndex
                };
                #endregion
                // The request carries no date values, only the type and status lists plus paging.
                var queryResult = await App.Current.CommunicationService.SendMessage(
                    DtoActionType.SMARTMETERING_MAINTENANCE_GET_PROJECT_COMPANY_LIST, DtoDataType.JSON, requestData
                );

                    var runResult = queryResult.QueryResult;
                    var paginatedData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel>;
									
									if (runResult != null && runResult.IsSuccess)
                    {
                        if (paginatedData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        errorLog = $"유지관리/AS업체관리 - 대상관리 - 사업정보 목록 조회 {Res.common_Fail}\r\n- {runResult!.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel>>(runResult, paginatedData, errorLog);
                }
                catch(Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<PaginationQueryResultItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}", null), null, ex.Message);
                }
            });
        }
    #endregion
    #region [AS업체관리 - 유지보수 현황 목록 조회]
    /// <summary>
    /// Returns one page of maintenance-status rows for one project/company mapping. The reply is
    /// cast to the same row type as the project list.
    /// </summary>
    public async Task<DataQueryResult<PaginationQueryResultItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel>>> DataQueryASCompanyManagementMaintenanceList(PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
    {
        return await Task.Run(async () =>
        {
            try
            {
                LogUtil.AddLog($"DataQueryASCompanyManagementMaintenanceList: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                String errorLog = null;

                var iPageQueryParam = pageQueryParam ?? throw new NullReferenceException(nameof(pageQueryParam));
                var iPayload = iPageQueryParam.Payload;
                
                #region [조회조건]
                // 유지관리 조회필터 묶음 가져오기
                var iManagementQueryFilterGroup = iPayload.QueryFilterVM.QueryFilterItems
                    .Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_MAINTENANCE);
                // Same maintenance date-range requirement as the project list. It is checked
                // before the request is built, so a missing filter fails the query without any
                // network call.
                if (iManagementQueryFilterGroup.IsNullOrEmpty())
                    throw new ArgumentNullException("유지관리 조회필터 NULL");
                
                var basisTime =
                    iManagementQueryFilterGroup.FirstOrDefault(); // 기준 날짜
                #endregion
                #region [Make RequestData]
                //ProjectMaintenanceListRequestDTO 타입을 파라미터로 보내준다.
                var requestData = new ProjectMaintenanceListRequestDTO()
                {
                    ProjectCompanyMapId = iPayload.ASCompanyProjectCompanyInfo.ProjectCompanyInfo.ProjectCompanyMapId,
                    PageRowCount = pageQueryParam.ItemsPerPageCount,
                    PageIndex = pageQueryParam.TargetPageIndex
                };
                #endregion
                // The mapping id above is read through
                // ASCompanyProjectCompanyInfo.ProjectCompanyInfo without null checks. If either is
                // null, a NullReferenceException is raised before anything is sent and comes back
                // as a failed result.
                var queryResult = await App.Current.CommunicationService.SendMessage(
                    DtoActionType.SMARTMETERING_MAINTENANCE_GET_PROJECT_MAINTENANCE_LIST, DtoDataType.JSON, requestData
                );

                var runResult = queryResult.QueryResult;
                var paginatedData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel>;
									
									if (runResult != null && runResult.IsSuccess)
                {
                    if (paginatedData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    errorLog = $"유지관리/AS업체관리 - 대상관리 - 유지보수 현황 목록 조회 {Res.common_Fail}\r\n- {runResult!.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    if (showMessagePopup)
                    {
                        this.BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(Overlay, errorLog);
                        });
                    }
                }

                return new DataQueryResult<PaginationQueryResultItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel>>(runResult, paginatedData, errorLog);
            }
            catch(Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return new DataQueryResult<PaginationQueryResultItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}", null), null, ex.Message);
            }
        });
    }
    #endregion
}
