/*
 * Four asynchronous queries for the install-management screens. The queries cover the batch upload
 * of install/change lists, the upload history, the remote-unit customer list and the project
 * prohibit list, and all four follow the same pipeline. Each one runs on a thread-pool task, logs
 * its inputs, checks its parameters and builds a request DTO. It then awaits
 * App.Current.CommunicationService.SendMessage with its own action type and casts the response's
 * DtoDataObject to the expected view model. The outcome is wrapped in a DataQueryResult. Server
 * failures are logged and can show a popup, while thrown exceptions become a failed RunResult
 * instead of a faulted task.
 */
using LanvoRix;
using FensaTia.Localization;
using PellaRen;
using DorleZo;
using DevExpress.Map;
using System;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using static FensaTia.Localization.Res;


namespace NorveVio
{
    /// <summary>
    /// ViewModelMain.Functions.API.Install
    /// </summary>
    public sealed partial class ViewModelMain
    {
        #region --- 설치 상태 변경/조회 ---
        /// <summary>
        /// 설치/설치변경 목록 일괄등록 요청/승인
        /// </summary>
        public Task<DataQueryResult<InstallChangeManagementByBatchUploadResultDtoViewModel>> DataQueryInstallChangeByBatchUpload(
            InstallChangeManagementQueryParameterDtoViewModel queryParam,
            EldaVio.SetType setType = EldaVio.SetType.UPDATE,
            bool allSuccess = true,
            bool containsData = true,
            bool showMessagePopup = false)
        {
            // Task.Run moves the request and its logging off the caller's thread, so the returned
            // task can be awaited from the UI without blocking it.
            return Task.Run(async () =>
            {
                // Any exception thrown in this block, including the validation throws, is turned
                // into a failed DataQueryResult by the catch below. The returned task therefore
                // completes normally.
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryInstallChangeByBatchUpload)}: {nameof(queryParam)}={queryParam}, {nameof(setType)}={setType}, {nameof(allSuccess)}={allSuccess}, {nameof(containsData)}={containsData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string? errorLog = null;

                    if (queryParam == null)
                    {
                        // A null parameter leads to a failed result through the catch, not to an
                        // exception seen by the caller.
                        throw new NullReferenceException(nameof(queryParam));
                    }

                    // UploadRowListByBatchUpload may be null, and then DataList is sent as null.
                    // Select is deferred, so ToDtoType runs only when DataList is enumerated, not
                    // on this line.
                    var dataList = queryParam?.UploadRowListByBatchUpload?.Select(i => i.ToDtoType());

                    // setType, allSuccess and containsData go to the server unchanged. The file
                    // content, name and type come from the batch-upload fields of queryParam.
                    var req = new RepaceListUploadListSetRequestDTO
                    {
                        SetType = setType,
                        AllSuccess = allSuccess,
                        ContainsData = containsData,
                        FileData = queryParam!.FileDataByBatchUpload,
                        FileName = queryParam!.FileNameByBatchUpload,
                        FileType = queryParam!.FileTypeByBatchUpload,
                        DataList = dataList
                    };

                    var resp = await App.Current.CommunicationService.SendMessage<RepaceListUploadListSetRequestDTO>(
                        LanvoRix.DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_SET_REPLACE_LIST_UPLOAD,
                        LanvoRix.DtoDataType.JSON,
                        req);

                    // QueryResult carries the server's success flag and reason, and DtoDataObject
                    // carries the payload. The "as" cast yields null if the payload is missing or
                    // of another type.
                    var runResult = resp.QueryResult;
                    var resultData = resp.DtoDataObject as InstallChangeManagementByBatchUploadResultDtoViewModel;
                    // Success needs a non-null RunResult with IsSuccess set. A success without a
                    // typed payload is still treated as an error by throwing, so the catch reports
                    // it.
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // When runResult is null, this dereference throws and the catch builds the
                        // failed result instead, so no popup is shown in that case.
                        errorLog = "설치변경요청관리 - 요청관리 목록 조회 " + FensaTia.Localization.Res.common_Fail + "\r\n- " + runResult!.Reason;
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            // The dialog is queued through BeginInvoke because this code runs on a
                            // pool thread. The popup is shown later, and this method does not wait
                            // for it.
                            BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, errorLog); });
                        }
                    }

                    // On success, errorLog stays null and resultData is set. On a server failure,
                    // resultData may be null and errorLog holds the logged message.
                    return new DataQueryResult<InstallChangeManagementByBatchUploadResultDtoViewModel>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // The failed RunResult's reason combines the exception type and message, while
                    // the third argument holds only the message. Exceptions never trigger the
                    // popup, whatever showMessagePopup says.
                    return new DataQueryResult<InstallChangeManagementByBatchUploadResultDtoViewModel>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        #endregion

        #region --- 로그 조회 ---
        /// <summary>
        /// 설치/설치변경 목록 일괄등록 업로드 이력 조회
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<RemoteUnitChangeUploadInfoDtoViewModel>>> DataQueryInstallChangeByBatchUploadHistory(PaginationQueryItemViewModel<InstallChangeManagementByBatchUploadQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // This history query follows the same pattern as the batch-upload call above, adding
            // pagination and a date/file-name filter.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryMeterHistoryByHour)}: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string? errorLog = null;

                    // This check rejects only a null pageQueryParam. If Payload or its
                    // QueryFilterVM is null, the next line throws, and the catch still produces a
                    // failed result.
                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    // Only filter items of the DATETIME_BEGIN_END_WITH_USER_FILENAME group are
                    // used. Where is deferred, so each First() call below re-runs the filter, and
                    // only the first match supplies the values.
                    var dates = pageQueryParam.Payload.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_USER_FILENAME);
                    // With no matching filter item, the query is not sent at all and the caller
                    // gets a failed result.
                    if (dates.IsNullOrEmpty())
                    {
                        throw new ArgumentNullException("업로드 이력 필터  NULL");
                    }

                    // The period, author and file name come from that single filter item. Its
                    // Author value is sent as CompanyName. Page size and index are copied from the
                    // pagination wrapper as given.
                    RepaceListUploadHisListRequestDTO req = new RepaceListUploadHisListRequestDTO()
                    {
                        FromDateTime = dates.First().StartDate,
                        ToDateTime = dates.First().EndDate,
                        CompanyName = dates.First().Author,
                        UploadFileName = dates.First().FileName,
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    var resp = await App.Current.CommunicationService.SendMessage<RepaceListUploadHisListRequestDTO>(
                        LanvoRix.DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_REPLACE_LIST_UPLOAD_HISTORY,
                        LanvoRix.DtoDataType.JSON,
                        req);

                    var runResult = resp.QueryResult;
                    // The response is expected as a paginated result of upload-info items. The
                    // null check below still applies when the call reports success.
                    var resultData = resp.DtoDataObject as PaginationQueryResultItemViewModel<RemoteUnitChangeUploadInfoDtoViewModel>;
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        // This message and the popup are used only for a server-side failure.
                        // Exceptions take the catch path.
                        errorLog = "설치관리/설치변경요청관리 - 교체목록 일괄등록 업로드 이력 " + FensaTia.Localization.Res.common_Fail + "\r\n- " + runResult!.Reason;
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, errorLog); });
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<RemoteUnitChangeUploadInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    // Same conversion as in the other queries: the exception type and message
                    // become the failure reason, and no data is returned.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<RemoteUnitChangeUploadInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
        #endregion

        #region --- 원격단말기 수용가 조회/수동등록 ---
        /// <summary>
        /// 수용가조회/수동 등록 조회
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryRemoteUnitWorkRegisterManagementBySuyongga(PaginationQueryItemViewModel<RemoteUnitWorkRegisterManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // This customer query sends only paging values. The Payload filter parameters of
            // pageQueryParam are not read here.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQuerySuyonggaRegisterManagementAsNewBySuyongga)}: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string? errorLog = null;

                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    // For example, ItemsPerPageCount 50 and TargetPageIndex 2 are sent as
                    // PageRowCount 50 and PageIndex 2 without adjustment.
                    var req = new RmJobRegistMngListRequestDTO()
                    {
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    var resp = await App.Current.CommunicationService.SendMessage<RmJobRegistMngListRequestDTO>(
                        LanvoRix.DtoActionType.SMARTMETERING_FOR_COMPANY_GET_RM_JOB_REGIST_MNG_LIST,
                        LanvoRix.DtoDataType.JSON,
                        req);

                    var runResult = resp.QueryResult;
                    // A success response must deserialize to a paginated list of customer
                    // total-info items, or the null check below throws.
                    var resultData = resp.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        errorLog = "설치관리/원격단말기 작업등록 관리 - 수용가조회 " + FensaTia.Localization.Res.common_Fail + "\r\n- " + runResult!.Reason;
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            // As in the other queries, the popup is dispatched asynchronously and
                            // only on a failed server result.
                            BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, errorLog); });
                        }
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
        #endregion

        #region --- 사업지정금지목록 ---
        /// <summary>
        /// 사업지정 금지목록 조회
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQueryProjectProhibitList(PaginationQueryItemViewModel<ProjectProhibitListManagementQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // The prohibit-list query needs two filter items from Payload: a period with reason
            // and a customer filter. It fails without contacting the server if either is absent.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"{nameof(DataQueryProjectProhibitList)}: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    string? errorLog = null;

                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException(nameof(pageQueryParam));
                    }

                    var q = pageQueryParam.Payload;
                    var reason = q.ProjectProhibitStatus;
                    // The period, its reason and its dates are taken from the first
                    // DATETIME_BEGIN_END_WITH_REASON item.
                    var dates = q.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_REASON);
                    // Customer filters are matched by comparing display-attribute info rather than
                    // the enum value. Any group whose display attribute equals that of 수용가 is
                    // accepted.
                    var targets = q.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo() == QueryFilterGroupType.수용가.GetDisplayAttributeInfo());
                    // Both collections must have at least one item. An empty one throws, and the
                    // caller gets a failed result through the catch.
                    if (dates.IsNullOrEmpty() || targets.IsNullOrEmpty())
                    {
                        throw new ArgumentNullException("기간, 수용가, NULL");
                    }

                    // The customer filter is converted with ToFilterSuyonggaDtoType from the first
                    // matching item only. Additional customer filter items are ignored.
                    var req = new SuyonggaRmProhibitListRequestDTO()
                    {
                        Reason = dates.First().Reason,
                        FromDateTime = dates.First().StartDate,
                        ToDateTime = dates.First().EndDate,
                        FilterSuyonggaInfo = targets.First().ToFilterSuyonggaDtoType(),
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    var resp = await App.Current.CommunicationService.SendMessage<SuyonggaRmProhibitListRequestDTO>(
                        LanvoRix.DtoActionType.SMARTMETERING_MAINTENANCE_GET_SUYONGGA_RM_PROHIBIT_LIST,
                        LanvoRix.DtoDataType.JSON,
                        req);

                    var runResult = resp.QueryResult;
                    // The result type is the same paginated customer view model used by the
                    // customer query above.
                    var resultData = resp.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                    if (runResult != null && runResult.IsSuccess)
                    {
                        if (resultData == null)
                        {
                            throw new ArgumentNullException("resultData is NULL");
                        }
                    }
                    else
                    {
                        errorLog = "원격사업지정금지목록관리 - 조회 " + FensaTia.Localization.Res.common_Fail + "\r\n- " + runResult!.Reason;
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        if (showMessagePopup)
                        {
                            BeginInvoke(() => { DialogManager.DisplayMessage(Overlay, errorLog); });
                        }
                    }

                    // The result is wrapped exactly as in the other queries. Callers check the
                    // RunResult before using the data, which may be null on failure.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
        #endregion
    }
}
