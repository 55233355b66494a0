/*
 * Sends project-level Suyongga registration requests to the server and wraps each reply for the
 * view model. There are five requests: a paged lookup for new registration, a paged lookup for the
 * cancellation page, a register call, a register-reservation call and an Excel upload. Each method
 * runs its work through Task.Run, logs its inputs with the current thread id, builds a request
 * DTO, awaits CommunicationService.SendMessage with an action type and JSON, and casts
 * DtoDataObject to the expected result type. Inside the try block, a missing input, a successful
 * reply without data or any thrown exception is logged and returned as a failed DataQueryResult. A
 * failed server result is logged and, when showMessagePopup is true, shown in a dialog through
 * BeginInvoke.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Res = FensaTia.Localization.Res;

namespace NorveVio;

/// <summary>
/// MainVM API Functions : Project - for NorveVio
/// </summary>
public sealed partial class ViewModelMain : WindowViewModel
{

    /// <summary>
    /// <see cref="ProjectSuyonggaMngPerProjectRequestDTO"/> : 신규등록 목록 조회
    /// - 새로(추가)운 조회 조건으로 수용가 등록관리 목록 조회 (사업별 조회)
    /// </summary>
    /// <param name="pageQueryParam"></param>
    /// <param name="showMessagePopup"></param>
    /// <returns></returns>
    public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQuerySuyonggaRegisterManagementAsNewByProject(
        PaginationQueryItemViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel> pageQueryParam,
        bool showMessagePopup = false)
    {
        // Task.Run puts the whole request, including the DTO conversion, on a thread-pool thread,
        // so the caller gets a Task back at once; the thread id and IsBackground flag in the log
        // below show which thread did the work.
        return Task.Run(async () =>
        {
            LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsNewByProject: queryParams={pageQueryParam}"
                                + $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

            // This stays null on success and becomes the returned error text, so callers get a
            // null error text when the request succeeded and the formatted failure text otherwise.
            string? errorLog = null;

            try
            {
                #region [ RunResult, resultData ] 준비
                // The throw happens inside the try, so a null argument comes back as a failed
                // result whose text is the exception message rather than as a faulted task.
                if (pageQueryParam == null)
                {
                    throw new NullReferenceException(nameof(pageQueryParam));
                }

                // Only the payload is converted; the paging values live on the wrapper and are set
                // on the converted DTO afterwards. For example, ItemsPerPageCount 20 and
                // TargetPageIndex 2 become PageRowCount 20 and PageIndex 2.
                var queryParam = pageQueryParam.Payload.ToByProjectDtoType();
                queryParam.PageRowCount = pageQueryParam.ItemsPerPageCount;
                queryParam.PageIndex = pageQueryParam.TargetPageIndex;

                // With CancellationToken.None nothing here can cancel the request; the task ends
                // only when SendMessage returns or throws.
                DataQueryDtoResult response = await App.Current.CommunicationService.SendMessage<ProjectSuyonggaMngPerProjectRequestDTO>(
                    LanvoRix.DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_PER_PROJECT_MANAGEMENT,
                    LanvoRix.DtoDataType.JSON,
                    queryParam,
                    CancellationToken.None);

                var runResult = response.QueryResult;
                // The as cast yields null instead of throwing when the reply holds another type,
                // so a type mismatch and a missing payload both reach the null check below.
                var resultData = response.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                if (runResult != null && runResult.IsSuccess)
                {
                    // A success without data is treated as an error: the throw is caught below, so
                    // the caller gets IsSuccess false with the exception type and message instead
                    // of a success carrying null data.
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    // The text is a bracketed label with the localized failure word, a line break,
                    // then a dash and the server's reason; a reason of "timeout" makes the text
                    // end with "-timeout".
                    errorLog = "[사업별수용가 등록관리/신규등록관리/수용가조회 - 사업별 " + FensaTia.Localization.Res.common_Fail + "]\r\n"
                                    + "-" + runResult!.Reason;
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        // The dialog call is passed to BeginInvoke rather than made directly from
                        // the pool thread this code runs on.
                        BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                    }
                }
                #endregion

                // On success resultData is non-null and errorLog is null; on a failed server
                // result resultData may be null and errorLog holds the formatted text.
                return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult!, resultData, errorLog!);
            }
            catch (Exception ex)
            {
                // The log keeps the stack trace, while the returned RunResult keeps only the
                // exception type and message.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                // The data is default, which is null for this reference type, and the error text
                // is the exception message, or an empty string if the message is null.
                return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default!, ex.Message ?? "");
            }
        });
    }

    /// <summary>
    /// <see cref="ProjectSuyonggaMngRegiestTargetSetRequestDTO"/> : 등록 선택기능
    /// 사업별 또는 작업지시서 단위로 등록 선택 기능
    /// </summary>
    /// <param name="projectId"></param>
    /// <param name="projectCompanyMapId"></param>
    /// <param name="suyonggaList"></param>
    /// <param name="displayType"></param>
    /// <param name="workOrder"></param>
    /// <param name="showMessagePopup"></param>
    /// <returns></returns>
    public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQuerySuyonggaRegister(
        int projectId,
        int projectCompanyMapId,
        IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList,
        DisplayType displayType,
        string? workOrder,
        bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            LogUtil.AddLog($"DataQuerySuyonggaRegister: projectId={projectId} / projectCompanyMapId={projectCompanyMapId} / suyonggaList={suyonggaList} "
                                + $" / displayType={displayType} / workOrder={workOrder}  "
                                + $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

            string? errorLog = null;

            try
            {
                #region [ RunResult, resultData ] 준비

                // Select is deferred, so the ids are read only when something enumerates DataList,
                // not at this line. An item whose SuyonggaInfo is null contributes a null id. A
                // null suyonggaList makes Select throw here, and that comes back as a failed
                // result.
                var suyonggaIds = suyonggaList.Select(i => i.OriginalTargetInfo.SuyonggaInfo?.SuyPkMain);
                // DataQuerySuyonggaRegisterReserve builds the same DTO from the same arguments.
                // AllSuccess and ContainsData are set to true on every request built here.
                var suyonggaMngReq = new ProjectSuyonggaMngRegiestTargetSetRequestDTO()
                {
                    ProjectId = projectId,
                    ProjectCompanyMapId = projectCompanyMapId,
                    DataList = suyonggaIds,
                    AllSuccess = true,
                    ContainsData = true,
                    DisplayType = displayType,
                    WorkOrder = workOrder
                };

                // The register action type is what separates this call from the reservation call
                // below; the body, result cast and error handling are the same.
                var response = await App.Current.CommunicationService.SendMessage<ProjectSuyonggaMngRegiestTargetSetRequestDTO>(
                    LanvoRix.DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_REGISTER_TARGET,
                    LanvoRix.DtoDataType.JSON,
                    suyonggaMngReq,
                    CancellationToken.None);

                var runResult = response.QueryResult;
                // The reply is expected as SetResponseBaseDTO of the view-model type; any other
                // type casts to null and is then handled as a missing payload.
                var resultData = response.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;
                if (runResult != null && runResult.IsSuccess)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    // Unlike the paged lookups, this label is built only from Res entries. The
                    // reservation method uses the same label, so a failure of either call shows
                    // the same heading.
                    errorLog = $"[{FensaTia.Localization.Res.common_SuyonggaRegister} {FensaTia.Localization.Res.common_Fail}]\r\n"
                                    + $"-{runResult!.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                    }
                }
                #endregion

                // As in the paged lookups, errorLog is null here unless the server result failed.
                return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(runResult!, resultData, errorLog!);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                // The caught exception is reported the same way as in the lookup methods, with
                // null data and the message as error text.
                return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default!, ex.Message ?? "");
            }
        });
    }

    /// <summary>
    /// <see cref="ProjectSuyonggaMngRegiestTargetSetRequestDTO"/> : 등록 예약 선택기능
    /// 사업별 또는 작업지시서 단위로 등록 예약 선택 기능
    /// </summary>
    /// <param name="projectId"></param>
    /// <param name="projectCompanyMapId"></param>
    /// <param name="suyonggaList"></param>
    /// <param name="displayType"></param>
    /// <param name="workOrder"></param>
    /// <param name="showMessagePopup"></param>
    /// <returns></returns>
    public Task<DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>> DataQuerySuyonggaRegisterReserve(
        int projectId,
        int projectCompanyMapId,
        IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList,
        DisplayType displayType,
        string? workOrder,
        bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            LogUtil.AddLog($"DataQuerySuyonggaRegisterReserve: projectId={projectId} / projectCompanyMapId={projectCompanyMapId} / suyonggaList={suyonggaList} "
                                + $" / displayType={displayType} / workOrder={workOrder}  "
                                + $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

            string? errorLog = null;

            try
            {
                #region [ RunResult, resultData ] 준비

                // This is the same lazy projection as in DataQuerySuyonggaRegister: each id comes
                // from OriginalTargetInfo.SuyonggaInfo.SuyPkMain when DataList is enumerated, with
                // null for entries lacking SuyonggaInfo.
                var suyonggaIds = suyonggaList.Select(i => i.OriginalTargetInfo.SuyonggaInfo?.SuyPkMain);
                var suyonggaMngReq = new ProjectSuyonggaMngRegiestTargetSetRequestDTO()
                {
                    ProjectId = projectId,
                    ProjectCompanyMapId = projectCompanyMapId,
                    DataList = suyonggaIds,
                    AllSuccess = true,
                    ContainsData = true,
                    DisplayType = displayType,
                    WorkOrder = workOrder
                };


                // The reservation action type is the only difference from
                // DataQuerySuyonggaRegister; the request DTO, the result type and the failure text
                // are the same.
                var response = await App.Current.CommunicationService.SendMessage<ProjectSuyonggaMngRegiestTargetSetRequestDTO>(
                    LanvoRix.DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_REGIST_TARGET_RESERV,
                    LanvoRix.DtoDataType.JSON,
                    suyonggaMngReq,
                    CancellationToken.None);

                var runResult = response.QueryResult;
                // A reply of any other type than SetResponseBaseDTO becomes null and, on a
                // successful result, is turned into a failed result by the throw below.
                var resultData = response.DtoDataObject as SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>;
                if (runResult != null && runResult.IsSuccess)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    errorLog = $"[{FensaTia.Localization.Res.common_SuyonggaRegister} {FensaTia.Localization.Res.common_Fail}]\r\n"
                                    + $"-{runResult!.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                    }
                }
                #endregion

                return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(runResult!, resultData, errorLog!);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                return new DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default!, ex.Message ?? "");
            }
        });
    }


    /// <summary>
    /// <see cref="ProjectSuyonggaMngExcelUploadSetRequestDTO"/> : 수용가 등록관리/엑셀업로드 엑셀업로드요청
    /// </summary>
    /// <param name="queryParam">조회 조건</param>
    /// <returns>조회된 결과</returns>
    public Task<DataQueryResult<SuyonggaUploadResultInfoDtoViewModel>> DataQuerySuyonggaRegisterByExcel(
        IEnumerable<SuyonggaUploadInfoDtoViewModel> queryParam,
        bool isExcludeDisposedFaucet,
        bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            LogUtil.AddLog($"DataQuerySuyonggaRegisterByExcel: queryParams={queryParam}, isExcludeDisposedFaucet={isExcludeDisposedFaucet}"
                                + $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

            string? errorLog = null;

            try
            {
                #region [ RunResult, resultData ] 준비
                // IsNullOrEmpty is tested before any conversion, so a missing or empty upload
                // produces a failed result through the catch below and no request is sent.
                if (queryParam.IsNullOrEmpty())
                {
                    throw new NullReferenceException(nameof(queryParam));
                }

                // ToDtoType runs lazily per row when DataList is enumerated, so a row that fails
                // to convert throws then, not at this line.
                var queryParams = queryParam.Select(i => i.ToDtoType());

                // isExcludeDisposedFaucet is passed on unchanged as IsExceptSuyClosure; the upload
                // rows are not filtered on the client.
                var query = new ProjectSuyonggaMngExcelUploadSetRequestDTO()
                {
                    DataList = queryParams,
                    IsExceptSuyClosure = isExcludeDisposedFaucet,
                    AllSuccess = true,
                    ContainsData = true,
                };

                var response = await App.Current.CommunicationService.SendMessage<ProjectSuyonggaMngExcelUploadSetRequestDTO>(
                    LanvoRix.DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_PROJECT_SUYONGGA_EXCEL_UPLOAD,
                    LanvoRix.DtoDataType.JSON,
                    query,
                    CancellationToken.None);

                var runResult = response.QueryResult;
                // The upload reply is a single SuyonggaUploadResultInfoDtoViewModel, not a paged
                // list like the lookups.
                var resultData = response.DtoDataObject as SuyonggaUploadResultInfoDtoViewModel;
                if (runResult != null && runResult.IsSuccess)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    // The label uses the localized upload text, and the server's reason follows on
                    // the next line after a dash.
                    errorLog = $"[{FensaTia.Localization.Res.common_UploadExcell} {FensaTia.Localization.Res.common_Fail}]\r\n"
                                    + $"-{runResult!.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);


                    if (showMessagePopup)
                    {
                        BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                    }
                }
                #endregion

                // On a failed server result the caller still gets whatever resultData the cast
                // produced, which may be null.
                return new DataQueryResult<SuyonggaUploadResultInfoDtoViewModel>(runResult!, resultData, errorLog!);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                return new DataQueryResult<SuyonggaUploadResultInfoDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default!, ex.Message ?? "");
            }
        });
    }

    /// <summary>
    /// <see cref="ProjectSuyonggaMngCancelMngRequestDTO"/> : 수용가 등록관리/수용가별등록관리/수용가조회 : 등록취소관리 페이지 수용가 조회
    /// </summary>
    /// <param name="pageQueryParam">조회 조건</param>
    /// <returns>조회된 결과</returns>
    public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQuerySuyonggaRegisterManagementAsCancel(
        PaginationQueryItemViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel> pageQueryParam, 
        bool showMessagePopup = false)
    {
        return Task.Run(async () =>
        {
            LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsCancel: queryParams={pageQueryParam}"
                                + $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

            string? errorLog = null;

            try
            {
                #region [ RunResult, resultData ] 준비
                if (pageQueryParam == null)
                {
                    throw new NullReferenceException(nameof(pageQueryParam));
                }

                // ToCancelDtoType is used instead of ToByProjectDtoType. Both paged lookups take
                // the same query parameter view model, and the paging is set on the converted DTO
                // in the same way.
                var queryParam = pageQueryParam.Payload.ToCancelDtoType();
                queryParam.PageRowCount = pageQueryParam.ItemsPerPageCount;
                queryParam.PageIndex = pageQueryParam.TargetPageIndex;

                // The cancellation action type and the DTO type are what make this lookup differ
                // from DataQuerySuyonggaRegisterManagementAsNewByProject.
                DataQueryDtoResult response = await App.Current.CommunicationService.SendMessage<ProjectSuyonggaMngCancelMngRequestDTO>(
                    LanvoRix.DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_CANCEL_MANAGEMENT,
                    LanvoRix.DtoDataType.JSON,
                    queryParam,
                    CancellationToken.None);

                var runResult = response.QueryResult;
                // The result type is the same paged list as the new-registration lookup, so the
                // same view-model list can show either reply.
                var resultData = response.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                if (runResult != null && runResult.IsSuccess)
                {
                    if (resultData == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    // The label is a fixed Korean string joined with the localized failure word,
                    // followed by a line break and the server's reason.
                    errorLog = "[사업별수용가 등록관리/등록취소관리/수용가조회 "
                                    + FensaTia.Localization.Res.common_Fail + "]\r\n"
                                    + "-" + runResult!.Reason;
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                    }
                }
                #endregion

                // Success, failure and data are returned together in one object; callers must
                // check the RunResult before using the data.
                return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult!, resultData, errorLog!);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default!, ex.Message ?? "");
            }
        });
    }

}
