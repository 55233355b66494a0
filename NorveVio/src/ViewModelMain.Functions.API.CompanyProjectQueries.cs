/*
 * Fetches reference lists from the server for the main view model: menu-group column types,
 * companies by type, project-company allocations, projects of one type, companies for a set of
 * device types, maintenance (AS) companies and local-government codes. Every method has the same
 * shape. It runs on the thread pool, builds a request DTO and sends it through
 * App.Current.CommunicationService.SendMessage with a fixed action and JSON encoding. It then
 * casts the returned DtoDataObject to the expected list type and wraps the outcome in a
 * DataQueryResult. Server failures are logged and can be shown in a popup, and exceptions become a
 * failed result, so callers read failures from the result instead of catching them. The methods
 * keep no state of their own between calls, so they can be awaited in any order or at the same
 * time.
 */
using LanvoRix;
using FensaTia.Localization;
using PellaRen;
using DorleZo;
using FenteTro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// 기초정보 - 메뉴그룹 리스트 조회
        /// </summary>
        public Task<DataQueryResult<IEnumerable<DataColumnType>>> FundamentalDataQueryDataColumnTypeInfo(bool showMessagePopup = false)
        {
            // Task.Run with an async lambda returns the inner task's result, so callers await a
            // DataQueryResult directly. The send, cast and logging all run on a thread-pool thread
            // rather than the caller's thread.
            return Task.Run(async () =>
            {
                // The whole body sits inside this try, including the deliberate throw below. Any
                // exception comes back as a result whose RunResult is false and whose data is
                // null.
                try
                {
                    // Records the pool thread id and its background flag, so the log shows which
                    // thread serviced each query.
                    LogUtil.AddLog($"FundamentalDataQueryDataColumnTypeInfo: (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // Stays null when the server reports success, so a null errorLog together with
                    // a successful RunResult means the data can be used.
                    string? errorLog = null;

                    // No property of the request is assigned before it is sent.
                    var request = new MenuGroupRequestDTO();
                    var serviceResult = await App.Current.CommunicationService.SendMessage(LanvoRix.DtoActionType.SMARTMETERING_COMMON_GET_MENU_GROUP_TYPE_LIST, LanvoRix.DtoDataType.JSON, request);
                    var runResult = serviceResult.QueryResult;
                    // The as cast yields null both when the server returned no object and when it
                    // returned an object of another type, and both cases are handled the same way
                    // below.
                    var resultData = serviceResult.DtoDataObject as IEnumerable<DataColumnType>;
                    // A null QueryResult counts as a failure, just like IsSuccess being false. In
                    // that branch resultData is passed on unchanged, even if the cast produced a
                    // list.
                    if (runResult is not null && runResult.IsSuccess)
                    {
                        // A success without a usable list is treated as an error. Throwing sends
                        // control to the catch, so the caller sees a failed RunResult instead of a
                        // success carrying null, and no popup is shown for this case.
                        if (resultData is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        //서버에서 오류가 발견된 경우 에러 메시지 전달
                        errorLog = $"[{Res.common_DataColumnTypeInfoQuery} {Res.common_Fail}]";
                        // The failure is logged at error level before the optional popup, so it is
                        // recorded even when showMessagePopup is false.
                        LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        // The popup is opt-in. With the default false, the failure is reported
                        // only through the log and the returned errorLog.
                        if (showMessagePopup)
                        {
                            // The dialog is queued through BeginInvoke because this code runs on a
                            // pool thread, not on the WPF UI thread that owns this.Overlay.
                            this.BeginInvoke(() =>
                            {
                                // The message shown is the same bracketed errorLog text that is
                                // logged and returned.
                                DialogManager.DisplayMessage(this.Overlay, errorLog, null);
                            });
                        }
                    }

                    // On success errorLog is null and resultData holds the list. On a server
                    // failure, runResult may be null or unsuccessful and errorLog holds the
                    // message.
                    return new DataQueryResult<IEnumerable<DataColumnType>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // The log keeps the full exception type, message and stack trace, while the
                    // returned result keeps only the type and message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
                    // For the success-without-data case, the result gets RunResult(false,
                    // "System.ArgumentNullException" plus a line break plus the message), null
                    // data, and the exception message as its error text.
                    return new DataQueryResult<IEnumerable<DataColumnType>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// 기초정보 - 유형별 업체 정보 조회 (API)
        /// </summary>
        public Task<DataQueryResult<IEnumerable<CompanyInfoDtoViewModel>>> FundamentalDataQueryCompanyByTypeInfo(bool showMessagePopup = false)
        {
            // This follows the same thread-pool and catch-all pattern as the menu-group query.
            // Only the request type, action, result type and error text differ.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryCompanyByTypeInfo: (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // The company-type request is sent without setting any property.
                    var request = new CompanyTypeRequestDTO();
                    var serviceResult = await App.Current.CommunicationService.SendMessage(LanvoRix.DtoActionType.SMARTMETERING_COMMON_GET_COMPANY_TYPE_LIST, LanvoRix.DtoDataType.JSON, request);
                    var runResult = serviceResult.QueryResult;
                    // Items are cast to CompanyInfoDtoViewModel, the same element type that
                    // FundamentalDataQueryCompanyInfo returns, so both lists can feed the same
                    // consuming code.
                    var resultData = serviceResult.DtoDataObject as IEnumerable<CompanyInfoDtoViewModel>;
                    if (runResult is not null && runResult.IsSuccess)
                    {
                        if (resultData is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        //서버에서 오류가 발견된 경우 에러 메시지 전달
                        errorLog = $"[{Res.common_ProjectCompanyTypeInfoQueryFailed}]";
                        // Here the whole message is a single resource string in square brackets,
                        // unlike the menu-group query, which joins two resources.
                        LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog, null);
                            });
                        }
                    }

                    // The same three-way outcome as the other queries: data with a null errorLog,
                    // or a failed or null RunResult with an errorLog.
                    return new DataQueryResult<IEnumerable<CompanyInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
                    return new DataQueryResult<IEnumerable<CompanyInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// 기초정보 - 프로젝트 업체할당 정보 조회 (API)
        /// </summary>
        public Task<DataQueryResult<IEnumerable<ProjectCompanyInfoDtoViewModel>>> FundamentalDataQueryProjectCompanyAllocationInfo(bool showMessagePopup = false)
        {
            // Same pattern, returning the project-to-company allocation list.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryProjectCompanyAllocationInfo:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // The allocation request uses the HisProjectCompanyMap DTO with no properties
                    // set. Its items share the ProjectCompanyInfoDtoViewModel type with the
                    // maintenance-company query.
                    var request = new HisProjectCompanyMapRequestDTO();
                    var serviceResult = await App.Current.CommunicationService.SendMessage(LanvoRix.DtoActionType.SMARTMETERING_COMMON_GET_HIS_PROJECT_COMPANY_MAP_LIST, LanvoRix.DtoDataType.JSON, request);
                    var runResult = serviceResult.QueryResult;
                    var resultData = serviceResult.DtoDataObject as IEnumerable<ProjectCompanyInfoDtoViewModel>;
                    if (runResult is not null && runResult.IsSuccess)
                    {
                        if (resultData is null)
                        {
                            // If the server reports success but sends an object that is not a
                            // ProjectCompanyInfoDtoViewModel sequence, the flow also ends up here.
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        //서버에서 오류가 발견된 경우 에러 메시지 전달
                        errorLog = $"[{Res.common_ProjectCompanyAllocationInfoQueryFailed}]";
                        LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog, null);
                            });
                        }
                    }

                    // Callers must check runResult before iterating, because resultData can be
                    // null whenever errorLog is set.
                    return new DataQueryResult<IEnumerable<ProjectCompanyInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
                    return new DataQueryResult<IEnumerable<ProjectCompanyInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// 기초정보 - 프로젝트 정보 조회 (API)
        /// </summary>
        public Task<DataQueryResult<IEnumerable<ProjectInfoDtoViewModel>>> FundamentalDataQueryProjectInfo(LanvoRix.ProjectType projectType, bool showMessagePopup = false)
        {
            // Same pattern, but filtered by projectType.
            return Task.Run(async () =>
            {
                try
                {
                    // projectType is included in the log line, so each call can be matched to the
                    // type it requested.
                    LogUtil.AddLog($"FundamentalDataQueryProjectInfo: projectType={projectType}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // projectType is the only field set on the request, so lists for two project
                    // types need two separate calls.
                    var request = new HisProjectRequestDTO { ProjectType = projectType };
                    var serviceResult = await App.Current.CommunicationService.SendMessage(LanvoRix.DtoActionType.SMARTMETERING_COMMON_GET_HIS_PROJECT_LIST, LanvoRix.DtoDataType.JSON, request);
                    var runResult = serviceResult.QueryResult;
                    var resultData = serviceResult.DtoDataObject as IEnumerable<ProjectInfoDtoViewModel>;
                    if (runResult is not null && runResult.IsSuccess)
                    {
                        if (resultData is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        //서버에서 오류가 발견된 경우 에러 메시지 전달
                        errorLog = $"[{Res.common_ProjectInfoQueryFailed}]";
                        LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog, null);
                            });
                        }
                    }

                    // The result does not record which projectType produced it, so a caller
                    // running several of these at once has to keep that link itself.
                    return new DataQueryResult<IEnumerable<ProjectInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
                    return new DataQueryResult<IEnumerable<ProjectInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// 기초정보 - 업체 정보 조회 (API)
        /// </summary>
        public Task<DataQueryResult<IEnumerable<CompanyInfoDtoViewModel>>> FundamentalDataQueryCompanyInfo(IEnumerable<DeviceType> deviceTypeList, bool showMessagePopup = false)
        {
            // Same pattern, filtered by a set of device types.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryCompanyInfo: deviceTypeList={deviceTypeList}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // ToArray enumerates deviceTypeList once when the request is built. A null
                    // list throws ArgumentNullException here, which the catch turns into a failed
                    // result, and an empty list is sent as an empty array.
                    var request = new CompanyRequestDTO { DeviceTypes = deviceTypeList.ToArray() };
                    var serviceResult = await App.Current.CommunicationService.SendMessage(LanvoRix.DtoActionType.SMARTMETERING_COMMON_GET_COMPANY_LIST, LanvoRix.DtoDataType.JSON, request);
                    var runResult = serviceResult.QueryResult;
                    var resultData = serviceResult.DtoDataObject as IEnumerable<CompanyInfoDtoViewModel>;

                    // The success check and the null-data throw match the other queries, so an
                    // empty but well-typed list counts as success.
                    if (runResult is not null && runResult.IsSuccess)
                    {
                        if (resultData is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        //서버에서 오류가 발견된 경우 에러 메시지 전달
                        errorLog = $"[{Res.common_CompanyInfoQueryFailed}]";
                        // This failure text comes from one resource entry, in the same bracketed
                        // form as the other queries.
                        LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog, null);
                            });
                        }
                    }

                    return new DataQueryResult<IEnumerable<CompanyInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
                    return new DataQueryResult<IEnumerable<CompanyInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// 기초정보 - 유지보수(AS) 업체 정보 조회 (API)
        /// </summary>
        public Task<DataQueryResult<IEnumerable<ProjectCompanyInfoDtoViewModel>>> FundamentalDataQueryASCompanyInfo(bool showMessagePopup = false)
        {
            // Same pattern, returning the maintenance (AS) company assignments.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryASCompanyInfo: (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    var request = new ProjectMaintenanceMapRequestDTO();
                    // Unlike the other queries, this one uses a SETTINGS action rather than a
                    // COMMON one, but the result is handled identically.
                    var serviceResult = await App.Current.CommunicationService.SendMessage(LanvoRix.DtoActionType.SMARTMETERING_SETTINGS_GET_PROJECT_MAINTENANCE_MAP_LIST, LanvoRix.DtoDataType.JSON, request);
                    var runResult = serviceResult.QueryResult;
                    var resultData = serviceResult.DtoDataObject as IEnumerable<ProjectCompanyInfoDtoViewModel>;
                    if (runResult is not null && runResult.IsSuccess)
                    {
                        if (resultData is null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        //서버에서 오류가 발견된 경우 에러 메시지 전달
                        errorLog = $"[유지보수(AS) 업체정보 조회 {Res.common_Fail}]";
                        // The message joins a Korean literal with Res.common_Fail rather than
                        // using one resource entry, so that part of the text stays the same
                        // whatever resources are loaded.
                        LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog, null);
                            });
                        }
                    }

                    // Like the allocation query, this returns ProjectCompanyInfoDtoViewModel
                    // items, so both lists share one element type.
                    return new DataQueryResult<IEnumerable<ProjectCompanyInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
                    return new DataQueryResult<IEnumerable<ProjectCompanyInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// 기초정보 - 행정관서 조회 (API)
        /// </summary>
        /// <param name="divisionId"></param>
        /// <param name="upLocGovCode"></param>
        /// <param name="locGovType"></param>
        public Task<DataQueryResult<IEnumerable<LocGovCodeInfoDtoViewModel>>> FundamentalDataQueryLogGovCode(int divisionId, string upLocGovCode, LanvoRix.LocGovType locGovType, bool showMessagePopup = false)
        {
            // Same pattern, querying local-government codes under a division and an upper code.
            return Task.Run(async () =>
            {
                try
                {
                    // All three filter values are written to the log, so a failed lookup can be
                    // traced to its exact inputs.
                    LogUtil.AddLog($"FundamentalDataQueryLogGovCode: divisionId={divisionId},upLocGovCode={upLocGovCode} ,locGovType={locGovType}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string? errorLog = null;

                    // All three parameters are copied into the request unchanged. A null or empty
                    // upLocGovCode is not checked here and reaches SendMessage as given.
                    var request = new LogGovCodeRequestDTO { DivisionId = divisionId, UpLocGovCode = upLocGovCode, LocGovType = locGovType };
                    var serviceResult = await App.Current.CommunicationService.SendMessage(LanvoRix.DtoActionType.SMARTMETERING_COMMON_GET_LOG_GOV_CODE_LIST, LanvoRix.DtoDataType.JSON, request);
                    var runResult = serviceResult.QueryResult;
                    var resultData = serviceResult.DtoDataObject as IEnumerable<LocGovCodeInfoDtoViewModel>;
                    if (runResult is not null && runResult.IsSuccess)
                    {
                        if (resultData is null)
                        {
                            // As in the other queries, a success without a matching
                            // LocGovCodeInfoDtoViewModel sequence is turned into an exception and
                            // then a failed result.
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        //서버에서 오류가 발견된 경우 에러 메시지 전달
                        errorLog = $"[{Res.common_AdminAreaInfoQueryFailed}]";
                        // Logged with the administrative-area resource message, which is also
                        // shown in the popup when requested.
                        LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);

                        if (showMessagePopup)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog, null);
                            });
                        }
                    }

                    // This returns the same shape as every other query here, so callers can share
                    // one pattern for checking runResult and errorLog.
                    return new DataQueryResult<IEnumerable<LocGovCodeInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
                    // As elsewhere, this exception path shows no popup even when showMessagePopup
                    // is true; the failure appears only in the log and the returned result.
                    return new DataQueryResult<IEnumerable<LocGovCodeInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
    }
}
