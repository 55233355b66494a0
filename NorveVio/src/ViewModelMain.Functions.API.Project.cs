/*
 * Fetches project, install and company reference data from the server for the main view model.
 * Each public method builds a request DTO, sends it through the application's communication
 * service under a fixed action type, and wraps the reply in a DataQueryResult. Every method runs
 * its work inside Task.Run, so callers await a Task while the request, logging and casting happen
 * on a thread-pool thread. All of them follow one shape. A successful query whose payload doesn't
 * cast to the expected type is turned into an exception. A failed query builds an error text that
 * is logged and, on request, shown as a dialog. Any exception raised inside the work is caught and
 * returned as a failed result with null data. Callers therefore check the returned query result
 * and data instead of catching exceptions.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {

        /// <summary>
        /// 사업 추진 종합 - 추진 현황 상세
        /// </summary>
        public Task<DataQueryResult<IEnumerable<ProjectProgressStatusDetailInfo>>> OverallDataQueryProjectProgressByProgressDetail(ProjectProgressDetailItem detailItemType, int projectId = 0, int projectCompanyMapId = 0, bool isExceptSuyClosure = true, bool showMessagePopup = false)
        {
            // Task.Run moves the request onto a thread-pool thread, which the log line below
            // records through the managed thread id and background flag. The returned Task
            // completes with a DataQueryResult on both the success and failure paths rather than
            // faulting.
            return Task.Run(async () =>
            {
                try
                {
                    //detailItemType에 해당하는 상세 정보 가져오기 
                    LogUtil.AddLog($"사업추진 종합정보 조회-추진현황 상세: detailItemType ={detailItemType} / projectId={projectId} / projectCompanyMapId ={projectCompanyMapId} / isExceptSuyClosure={isExceptSuyClosure} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // Stays null on a successful query, so a null error text on the returned
                    // result goes together with a successful query result.
                    string? errorLog = null;

                    // All four filters go to the server. projectId and projectCompanyMapId default
                    // to 0, and 0 is sent when the caller omits them.
                    ProjectProgressStatusDetailRequestDTO dto = new ProjectProgressStatusDetailRequestDTO
                    {
                        ProjectProgressDetailItem = detailItemType,
                        ProjectId = projectId,
                        ProjectCompanyMapId = projectCompanyMapId,
                        IsExceptSuyClosure = isExceptSuyClosure
                    };

                    // The action type selects the server operation. The reply carries both a query
                    // result and a deserialized payload object.
                    var dtoResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_PROGRESS_STATUS_DETAIL, DtoDataType.JSON, dto);
                    var queryResult = dtoResult.QueryResult;

                    // The as cast yields null instead of throwing when the payload is absent or of
                    // another type, which the check below turns into a failure.
                    var resultData = dtoResult.DtoDataObject as IEnumerable<ProjectProgressStatusDetailInfo>;
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        // A success flag with no usable payload is treated as an error. The thrown
                        // exception is caught below and reported as a failed result, so a caller
                        // holding a successful result can rely on non-null data.
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The error text joins the localized operation name and the localized
                        // failure word, then puts the server's reason on a new line after a dash.
                        errorLog = $"{FensaTia.Localization.Res.common_OverallDataProjectProgress} {FensaTia.Localization.Res.common_Fail}\r\n- {queryResult.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                        {
                            // The dialog is handed to BeginInvoke instead of being shown directly,
                            // because this code runs on a pool thread. The lambda captures
                            // errorLog, which is already final at this point.
                            BeginInvoke(() =>
                            {
                                // This query alone uses Alert. The other queries in this class
                                // show their failures with DisplayMessage.
                                DialogManager.Alert(Overlay, errorLog);
                            });
                        }
                    }
                    // On failure, resultData holds whatever the cast produced, so callers should
                    // check the query result before trusting the data.
                    return new DataQueryResult<IEnumerable<ProjectProgressStatusDetailInfo>>(queryResult, resultData, errorLog);

                }
                catch (Exception ex)
                {
                    // Exceptions from the request, the payload check or building the error text
                    // all land here. The full type, message and stack trace go to the error log.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // The failure result carries the exception type and message as its reason,
                    // null data, and the bare message as the error text. No dialog is shown on
                    // this path, even when showMessagePopup is true.
                    return new DataQueryResult<IEnumerable<ProjectProgressStatusDetailInfo>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}", null), null, ex.Message);
                }
            });
        }

        /// <summary>
        /// 사업관리 종합정보 조회
        /// </summary>
        public Task<DataQueryResult<ProjectManagementOverallDtoViewModel>> OverallDataQueryProjectManagement(ProjectStatusOverviewTarget targetType, int projectId = 0, int buildCompanyId = 0, int manufactureCompanyId = 0, bool showMessagePopup = false)
        {
            // Same structure as the progress detail query, with a single overview object as the
            // payload instead of a list.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"사업관리종합정보조회: targetType={targetType} / ProjectId={projectId} / BuildCompanyId={buildCompanyId} / ManufactureCompanyId={manufactureCompanyId} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // The request object carries only the overview target.
                    ProjectStatusOverviewListRequestDTO dto = new ProjectStatusOverviewListRequestDTO
                    {
                        ProjectStatusOverviewTarget = targetType
                    };

                    var dtoResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_STATUS_OVERVIEW_LIST, DtoDataType.JSON, dto);
                    var queryResult = dtoResult.QueryResult;

                    // A single view model object is expected here rather than a collection, so a
                    // list-shaped payload would fail the cast and end in the exception below.
                    var resultData = dtoResult.DtoDataObject as ProjectManagementOverallDtoViewModel;
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        // Success without a payload becomes a caught exception and a failed
                        // result, as in the other queries.
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // Uses the localized name for the overall management data, so the failure
                        // text identifies which query failed.
                        errorLog = $"{FensaTia.Localization.Res.common_OverallDataProjectManagement} {FensaTia.Localization.Res.common_Fail}\r\n- {queryResult.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                // Shows the failure text with DisplayMessage on the Overlay.
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }
                    return new DataQueryResult<ProjectManagementOverallDtoViewModel>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // Mirrors the other catch blocks: a false RunResult, null data and the
                    // exception message. The popup flag has no effect here.
                    return new DataQueryResult<ProjectManagementOverallDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}", null), null, ex.Message);
                }
            });
        }

        /// <summary>
        /// 설치 종합 정보 조회
        /// </summary>
        public Task<DataQueryResult<BuildStatusOverallByOverviewDtoViewModel>> OverallDataQueryInstallStatus(int projectId, int projectCompanyMapId = 0, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"설치관리종합정보조회: projectId={projectId} / projectCompanyMapId={projectCompanyMapId}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // projectCompanyMapId defaults to 0 when the caller passes only a project id.
                    CompanyInstallStatusRequestDTO dto = new CompanyInstallStatusRequestDTO
                    {
                        ProjectId = projectId,
                        ProjectCompanyMapId = projectCompanyMapId
                    };

                    // Uses the install-management action rather than a project-management one. The
                    // reply is cast to the install overview view model.
                    var dtoResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_COMPANY_INSTALL_STATUS, DtoDataType.JSON, dto);
                    var queryResult = dtoResult.QueryResult;

                    var resultData = dtoResult.DtoDataObject as BuildStatusOverallByOverviewDtoViewModel;
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            // A null payload on a successful reply is reported through the catch
                            // block, never returned as a success with empty data.
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The error text is built from the install-management name, the failure
                        // word and the server's reason.
                        errorLog = $"{FensaTia.Localization.Res.common_OverallDataInstallManagement} {FensaTia.Localization.Res.common_Fail}\r\n- {queryResult.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                // Displayed with DisplayMessage only when the caller asked for a
                                // popup. Either way, the text has already been logged.
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }
                    return new DataQueryResult<BuildStatusOverallByOverviewDtoViewModel>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // An exception yields a failed result with null data, which matches the
                    // nullable-free generic type only by the reference type's default.
                    return new DataQueryResult<BuildStatusOverallByOverviewDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}", null), null, ex.Message);
                }
            });
        }


        /// <summary>
        /// FUNDAMENTAL DATA: 사업관련 기초 정보 - 참여업체별 정보 목록 상세
        /// </summary>
        public Task<DataQueryResult<ProjectInfoDetailByCompanyDtoViewModel?>> FundamentalDataQueryProjectInfoDetailByCompany(int projectId, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryProjectInfoDetailByCompany: projectId={projectId} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // Only the project id is sent. The server returns per-company details for that
                    // project.
                    ProjectStatusDetailPerCompanyRequestDTO dto = new ProjectStatusDetailPerCompanyRequestDTO
                    {
                        ProjectId = projectId
                    };

                    var dtoResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_STATUS_DETAIL_PER_COMPANY, DtoDataType.JSON, dto);
                    var queryResult = dtoResult.QueryResult;

                    var resultData = dtoResult.DtoDataObject as ProjectInfoDetailByCompanyDtoViewModel;
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            // The string is passed as the parameter name, so the message logged
                            // and returned by the catch block wraps it inside the framework's
                            // standard null-argument text rather than showing it alone.
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The error text uses the localized project-detail name, followed by the
                        // failure word and the server's reason.
                        errorLog = $"{FensaTia.Localization.Res.common_ProjectInfoDetail} {FensaTia.Localization.Res.common_Fail}\r\n- {queryResult.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }
                    // The generic argument is nullable, matching the null data that the failure
                    // and exception paths can return.
                    return new DataQueryResult<ProjectInfoDetailByCompanyDtoViewModel?>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // Exceptions become a failed RunResult with the exception type and message as
                    // its reason.
                    return new DataQueryResult<ProjectInfoDetailByCompanyDtoViewModel?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}", null), null, ex.Message);
                }
            });
        }


        /// <summary>
        /// Fundamental Data: 사업관련 기초 정보
        /// </summary>
        public Task<DataQueryResult<ProjectInfoDtoViewModel?>> FundamentalDataQueryProjectInfo(int projectId, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryProjectInfo: projectId={projectId} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // A history-style project detail request keyed only by the project id.
                    HisProjectRequestDetailDTO dto = new HisProjectRequestDetailDTO
                    {
                        ProjectId = projectId
                    };

                    // Uses the configuration-side project detail action rather than a
                    // project-management one.
                    var dtoResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_CONFIG_GET_HIS_PROJECT_DETAIL, DtoDataType.JSON, dto);
                    var queryResult = dtoResult.QueryResult;

                    var resultData = dtoResult.DtoDataObject as ProjectInfoDtoViewModel;
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            // Converts a successful but empty or mistyped reply into the caught
                            // failure path.
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The error text uses the localized project-info name plus the failure
                        // word and the server's reason.
                        errorLog = $"{FensaTia.Localization.Res.common_ProjectInfo} {FensaTia.Localization.Res.common_Fail}\r\n- {queryResult.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }
                    // On success, errorLog is still null and resultData is non-null.
                    return new DataQueryResult<ProjectInfoDtoViewModel?>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // A failed result with null data. The stack trace appears only in the log, not
                    // in the result.
                    return new DataQueryResult<ProjectInfoDtoViewModel?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}", null), null, ex.Message);
                }
            });
        }

        /// <summary>
        /// Fundamental Data: 사업관련 기초 정보 - 사업별 참여업체 정보 목록 조회
        /// </summary>
        public Task<DataQueryResult<IEnumerable<ProjectCompanyInfoDtoViewModel>?>> FundamentalDataQueryProjectCompanyInfo(int projectId, bool showMessagePopup = false)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryProjectCompanyInfo: projectId={projectId} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // Requests the project-to-company mapping list for one project.
                    HisProjectCompanyMapListRequestDTO dto = new HisProjectCompanyMapListRequestDTO
                    {
                        ProjectId = projectId
                    };

                    var dtoResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_CONFIG_GET_HIS_PROJECT_COMPANY_MAP_LIST, DtoDataType.JSON, dto);
                    var queryResult = dtoResult.QueryResult;

                    // Cast to an enumerable and passed through as it arrives, without sorting or
                    // copying, unlike the company list query below.
                    var resultData = dtoResult.DtoDataObject as IEnumerable<ProjectCompanyInfoDtoViewModel>;
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // The error text uses the localized company allocation query name plus the
                        // failure word and the server's reason.
                        errorLog = $"{FensaTia.Localization.Res.common_ProjectCompanyAllocationInfoQuery} {FensaTia.Localization.Res.common_Fail}\r\n- {queryResult.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }
                    // The data is the server's sequence itself, or null after a failed cast.
                    return new DataQueryResult<IEnumerable<ProjectCompanyInfoDtoViewModel>?>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // The exception path returns null data and the exception message, with no
                    // popup.
                    return new DataQueryResult<IEnumerable<ProjectCompanyInfoDtoViewModel>?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}", null), null, ex.Message);
                }
            });
        }

        /// <summary>
        /// Fundamental Data: 사업관련 기초 정보 - 참여업최대표 조회
        /// </summary>
        public Task<DataQueryResult<IEnumerable<CompanyInfoDtoViewModel>?>> FundamentalDataQueryCompanyInfoByProject(List<DeviceType> deviceTypeList, bool showMessagePopup = false)
        {
            

            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryCompanyInfoByProject: deviceTypeList={deviceTypeList} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // ToArray copies the caller's list, so later changes to the list don't affect
                    // the request. A null list throws a NullReferenceException here, and the catch
                    // block reports it as a failed result.
                    var dto = new CompanyRequestListDTO
                    {
                        DeviceTypes = deviceTypeList.ToArray()
                    };

                    // Uses the configuration company-list action, filtered by the given device
                    // types.
                    var dtoResult = await App.Current.CommunicationService.SendMessage(DtoActionType.SMARTMETERING_CONFIG_GET_COMPANY_LIST, DtoDataType.JSON, dto);
                    var queryResult = dtoResult.QueryResult;

                    var resultData = dtoResult.DtoDataObject as IEnumerable<CompanyInfoDtoViewModel>;
                    if (queryResult != null && queryResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                        // Sorted by CompanyName with the default string comparer and materialized
                        // into a List, so callers get a fixed, ordered collection. For example,
                        // names Delta, Alpha and Charlie come back as Alpha, Charlie and Delta,
                        // and a null name sorts first.
                        resultData = resultData.OrderBy(i => i.CompanyName).ToList();
                    }
                    else
                    {
                        // Unlike the other queries, this error text is only the localized failure
                        // message and does not include the server's reason.
                        errorLog = $"{FensaTia.Localization.Res.common_CompanyInfoQueryFailed}";

                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                // Shows the fixed failure text with DisplayMessage when the popup
                                // flag is set.
                                DialogManager.DisplayMessage(Overlay, errorLog);
                            });
                        }
                    }
                    // On success, the data is the sorted List built above, not the server's
                    // original sequence.
                    return new DataQueryResult<IEnumerable<CompanyInfoDtoViewModel>?>(queryResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // Exceptions, including a null device type list, end here as a failed result
                    // with null data.
                    return new DataQueryResult<IEnumerable<CompanyInfoDtoViewModel>?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}", null), null, ex.Message);
                }
            });
        }




    }

}
