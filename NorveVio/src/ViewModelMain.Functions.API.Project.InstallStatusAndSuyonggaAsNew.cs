/*
 * Wraps several server requests (saving a project work board's attached files, and reading
 * install-status details, install summaries per project and per project/company, and customer
 * registration pages) as tasks that return a DataQueryResult. Each Task.Run method builds a
 * request DTO from its arguments, awaits App.Current.CommunicationService.SendMessage with an
 * action code and JSON, casts the reply payload to the expected view-model type, and logs
 * failures. Exceptions inside each try become a failed RunResult, so callers inspect the result
 * rather than catching. DataQuerySuyonggaRegisterManagementAsNew only checks its input and picks
 * one of two query paths.
 */
using System.Diagnostics;
using Res = FensaTia.Localization.Res;
using PellaRen;

namespace NorveVio;

public sealed partial class ViewModelMain : WindowViewModel
{
    /// <summary>
    /// Saves a work board item's attached file list to the server and returns the reply's
    /// SuccessList. As a side effect it removes entries whose IsFileDataExists is false from the
    /// item and updates its AttachedFileCount before sending. asAllSuccess and containsResultData
    /// are copied into the request's AllSuccess and ContainsData; showMessagePopup only affects the
    /// failure branch.
    /// </summary>
    public Task<DataQueryResult<IEnumerable<FileInfoViewModel>>> FundamentalDataQuerySetProjectWorkBoardItem(ProjectWorkBoardItemDtoViewModel workBoardItem
        , bool asAllSuccess = true
        , bool containsResultData = true
        , bool showMessagePopup = false)
    {
        // The work runs on a pool thread, and the null check below sits inside the try, so a null
        // item comes back as a failed result rather than an exception thrown to the caller.
        return Task.Run<DataQueryResult<IEnumerable<FileInfoViewModel>>>(async () =>
        {
            var result = default(DataQueryResult<IEnumerable<FileInfoViewModel>>);
            try
            {
                if (workBoardItem == null)
                {
                    throw new ArgumentNullException(nameof(workBoardItem));
                }

                var setType = workBoardItem.ItemSetType;

                // The thread id and IsBackground flag are logged to show which thread the request
                // ran on.
                LogUtil.AddLog($"FundamentalDataQuerySetProjectWorkBoardItem: setType={setType} / asAllSuccess={asAllSuccess} / containsResultData={containsResultData}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                string errorLog = null;
                var changedList = workBoardItem.AttachedFileInfoList.Where(i => i.IsFileDataExists);
                // With three attachments where only two have file data, the item keeps those two
                // and AttachedFileCount becomes 2.
                workBoardItem.AttachedFileInfoList = changedList.ToList();
                workBoardItem.AttachedFileCount = workBoardItem.AttachedFileInfoList.Count();

                var requestDto = workBoardItem.ToDtoType();
                // Only the kept attachments are converted to file DTOs, so the DataList matches
                // the trimmed AttachedFileInfoList.
                var requestDtoFileDataList = changedList.Select(i => i.ToDtoProjectWorkBoardFileType());

                var requestDtoData = new ProjectWorkBoardFileSetRequestDTO()
                {
                    ProjectWorkBoardInfo = requestDto,
                    DataList = requestDtoFileDataList,
                    SetType = setType,
                    AllSuccess = asAllSuccess,
                    ContainsData = containsResultData,
                };

                var resultDtoData = await App.Current.CommunicationService.SendMessage
                    <ProjectWorkBoardFileSetRequestDTO>(DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_SET_PROJECT_WORKBOARD_FILE_LIST, DtoDataType.JSON, requestDtoData);

                var resultData = resultDtoData.QueryResult;
                // The as cast gives null when the payload is missing or of another type; the
                // success branch treats that as an error.
                var resultDtoObject = resultDtoData.DtoDataObject as SetResponseBaseDTO<FileInfoViewModel>;

                if (resultData != null && resultData.IsSuccess)
                {
                    if (resultDtoObject == null)
                    {
                        // A reply reported as successful but without a usable payload is thrown
                        // here, so the catch below turns it into a failed result.
                        throw new ArgumentNullException("resultData is NULL");
                    }

                    // The success and fail counts are written only at DEBUG level; a partial
                    // failure does not set errorLog.
                    LogUtil.AddLog($"SuccessCount={resultDtoObject.SuccessCount} / FailCount={resultDtoObject.FailCount} / SuccessList={resultDtoObject.SuccessList.Count()} / FailList={resultDtoObject.FailList.Count()}", LogType.DEBUG);
                }
                else
                {
                    // The message joins two localized resource strings with the server's Reason.
                    // If QueryResult itself is null, reading Reason throws and the catch below
                    // builds the result instead.
                    errorLog = $"{Res.common_WorkBoard} {Res.common_Fail}\r\n- {resultData.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        // The popup is queued through BeginInvoke rather than shown inline on this
                        // pool thread; the log entry is written whether or not the popup is
                        // requested.
                        BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                    }
                }


                // On failure resultDtoObject is usually null, so the null-conditional yields null
                // data alongside the error text.
                result = new DataQueryResult<IEnumerable<FileInfoViewModel>>(resultData, resultDtoObject?.SuccessList, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                // The RunResult text holds the exception type and message; the error text is
                // ex.Message, with an empty string used if the message is null.
                result = new DataQueryResult<IEnumerable<FileInfoViewModel>>(
                    new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
            }

            return result;
        });
    }

    /// <summary>
    /// Fetches one page of install-status detail history. Paging comes from the wrapper rather than
    /// from the payload's own fields.
    /// </summary>
    public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> FundamentalDataQueryInstallStatusDetailHistory(
        PaginationQueryItemViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel> pageQueryParam
        , bool showMessagePopup = false)
    {
        return Task.Run<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>(async () =>
        {
            var result = default(DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>);
            try
            {
                LogUtil.AddLog($"FundamentalDataQueryInstallStatusDetailHistory: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                string errorLog = null;

                if (pageQueryParam == null)
                {
                    // Raised inside the try, so the caller receives a failed result whose message
                    // is the parameter name.
                    throw new NullReferenceException(nameof(pageQueryParam));
                }

                // The paging values are set after conversion, overriding whatever the converted
                // DTO held: ItemsPerPageCount 50 and TargetPageIndex 3 send PageRowCount 50 and
                // PageIndex 3.
                var queryParams = pageQueryParam.Payload.ToDtoType();
                queryParams.PageRowCount = pageQueryParam.ItemsPerPageCount;
                queryParams.PageIndex = pageQueryParam.TargetPageIndex;

                var resultDtoData = await App.Current.CommunicationService.SendMessage
                   <CompanyInstallStatusDetailRequestDTO>(DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_COMPANY_INSTALL_STATUS_DETAIL, DtoDataType.JSON, queryParams);

                var resultData = resultDtoData.QueryResult;
                // The reply payload is expected to already be the paginated view-model type; any
                // other type casts to null.
                var resultDtoObject = resultDtoData.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                if (resultData != null && resultData.IsSuccess)
                {
                    if (resultDtoObject == null)
                    {
                        // A success reply without a usable page is treated like an exception and
                        // comes back as a failed result.
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    // Same failure handling as the work board save: localized label, the word for
                    // failure, and the server's Reason on a new line.
                    errorLog = $"{Res.common_BuildStatusDetailHistory} {Res.common_Fail}\r\n- {resultData.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                    }
                }


                // errorLog stays null on success, so callers can tell success either from the
                // RunResult or from a null error text.
                result = new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(resultData, resultDtoObject, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                result = new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
                    new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
            }

            return result;
        });
    }

    // FundamentalDataQueryInstallStatusDetailByPriorityWork(): the copy built is in ViewModelMain.Functions.API.Project.ContentAndPriorityWork.cs (its request DTO is the one MakeMessage takes for this action)

    public Task<DataQueryResult<InstallStatusSummaryByProjectDtoViewModel>> DataQueryInstallStatusByProjectOnSuyonggaRegisterManagement(
        int projectId
        , bool showMessagePopup = false)
    {
        // Reads the install summary for one project, sending only projectId. The reply must cast
        // to InstallStatusSummaryByProjectDtoViewModel; otherwise a success reply is reported as a
        // failure.
        return Task.Run<DataQueryResult<InstallStatusSummaryByProjectDtoViewModel>>(async () =>
        {
            var result = default(DataQueryResult<InstallStatusSummaryByProjectDtoViewModel>);
            try
            {
                LogUtil.AddLog($"DataQueryInstallStatusByProjectOnSuyonggaRegisterManagement: projectId={projectId} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                string errorLog = null;

                var requestDtoData = new ProjectInstallSummaryRequestDTO()
                {
                    ProjectId = projectId
                };

                // Uses the project-level install summary action; the per-company variant below
                // sends a different DTO and action code.
                var resultDtoData = await App.Current.CommunicationService.SendMessage
                   <ProjectInstallSummaryRequestDTO>(DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_PROJECT_INSTALL_SUMMARY, DtoDataType.JSON, requestDtoData);

                var resultData = resultDtoData.QueryResult;
                var resultDtoObject = resultDtoData.DtoDataObject as InstallStatusSummaryByProjectDtoViewModel;

                if (resultData != null && resultData.IsSuccess)
                {
                    if (resultDtoObject == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    // This label is a fixed string, not a resource, and Reason is appended after a
                    // dash with no space.
                    errorLog = $"[사업별수용가 등록관리 사업별 설치현황 요약 {Res.common_Fail}]\r\n-" + resultData.Reason;
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                    }
                }


                // On success the summary object is returned as the data; on a server failure the
                // data is null and errorLog holds the message.
                result = new DataQueryResult<InstallStatusSummaryByProjectDtoViewModel>(resultData, resultDtoObject, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                result = new DataQueryResult<InstallStatusSummaryByProjectDtoViewModel>(
                    new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
            }

            return result;
        });
    }

    /// <summary>
    /// Reads the install summary narrowed to one project and one project-company mapping. Both ids
    /// are sent as given, with no range check here; the flow otherwise matches the project-only
    /// summary above.
    /// </summary>
    public Task<DataQueryResult<InstallStatusSummaryByProjectCompanyDtoViewModel>> DataQueryInstallStatusByProjectAndCompanyOnSuyonggaRegisterManagement(
        int projectId
        , int projectCompanyMapId
        , bool showMessagePopup = false)
    {
        return Task.Run<DataQueryResult<InstallStatusSummaryByProjectCompanyDtoViewModel>>(async () =>
        {
            var result = default(DataQueryResult<InstallStatusSummaryByProjectCompanyDtoViewModel>);
            try
            {
                LogUtil.AddLog($"DataQueryInstallStatusByProjectAndCompanyOnSuyonggaRegisterManagement: projectId={projectId} /  projectCompanyMapId={projectCompanyMapId} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                string errorLog = null;

                var requestDtoData = new ProjectCompanyInstallSummaryRequestDTO()
                {
                    ProjectId = projectId,
                    ProjectCompanyMapId = projectCompanyMapId
                };

                var resultDtoData = await App.Current.CommunicationService.SendMessage
                   <ProjectCompanyInstallSummaryRequestDTO>(DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_PROJECT_COMPANY_INSTALL_SUMMARY, DtoDataType.JSON, requestDtoData);

                var resultData = resultDtoData.QueryResult;
                // The cast is to the per-company summary type, so a project-only summary payload
                // would cast to null here.
                var resultDtoObject = resultDtoData.DtoDataObject as InstallStatusSummaryByProjectCompanyDtoViewModel;

                if (resultData != null && resultData.IsSuccess)
                {
                    if (resultDtoObject == null)
                    {
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    // Fixed label string, built and logged only when the query fails or
                    // QueryResult is null.
                    errorLog = $"[사업별수용가 등록관리 사업/업체별 설치현황 요약 {Res.common_Fail}]\r\n-" + resultData.Reason;
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                    }
                }


                // Packs the reply status, the summary (null on failure) and the error text into
                // one result.
                result = new DataQueryResult<InstallStatusSummaryByProjectCompanyDtoViewModel>(resultData, resultDtoObject, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                result = new DataQueryResult<InstallStatusSummaryByProjectCompanyDtoViewModel>(
                    new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
            }

            return result;
        });
    }

    /// <summary>
    /// Chooses between two query paths from the payload's BySuyongga flag. Unlike the other methods
    /// this part runs on the caller's thread, and the null check throws straight to the caller
    /// instead of returning a failed result.
    /// </summary>
    public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQuerySuyonggaRegisterManagementAsNew(
        PaginationQueryItemViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel> pageQueryParam
        , bool showMessagePopup = false)
    {
        LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsNew: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

        if (pageQueryParam == null || pageQueryParam.Payload == null)
        {
            // Also rejects a null Payload, which the BySuyongga check below reads right away.
            throw new NullReferenceException(nameof(pageQueryParam));
        }

        if (pageQueryParam.Payload.BySuyongga)
        {
            // True sends the per-customer request; false goes to
            // DataQuerySuyonggaRegisterManagementAsNewByProject. Both return a task of the same
            // paginated result type.
            return DataQuerySuyonggaRegisterManagementAsNewBySuyongga(pageQueryParam, showMessagePopup);
        }
        else
        {
            return DataQuerySuyonggaRegisterManagementAsNewByProject(pageQueryParam, showMessagePopup);
        }
    }

    /// <summary>
    /// Fetches one page of customer registration rows in the per-customer form. It can be called
    /// directly, in which case the dispatcher's Payload null check is not applied.
    /// </summary>
    public Task<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>> DataQuerySuyonggaRegisterManagementAsNewBySuyongga(
        PaginationQueryItemViewModel<SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel> pageQueryParam
        , bool showMessagePopup = false)
    {
        return Task.Run<DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>>(async () =>
        {
            var result = default(DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>);
            try
            {
                LogUtil.AddLog($"DataQuerySuyonggaRegisterManagementAsNewBySuyongga: queryParams={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                string errorLog = null;

                if (pageQueryParam == null)
                {
                    throw new NullReferenceException(nameof(pageQueryParam));
                }

                // ToBySuyonggaDtoType builds the per-customer request; the page size and index
                // from the wrapper then override its paging fields.
                var queryParams = pageQueryParam.Payload.ToBySuyonggaDtoType();
                queryParams.PageRowCount = pageQueryParam.ItemsPerPageCount;
                queryParams.PageIndex = pageQueryParam.TargetPageIndex;

                // The per-customer action code and the ProjectSuyonggaMngPerSuyonggaRequestDTO
                // type must match, since the generic argument names the request type being sent.
                var resultDtoData = await App.Current.CommunicationService.SendMessage
                   <ProjectSuyonggaMngPerSuyonggaRequestDTO>(DtoActionType.SMARTMETERING_INSTALL_MANAGEMENT_GET_PER_PROJECT_SUYONGGA_MANAGEMENT, DtoDataType.JSON, queryParams);

                var resultData = resultDtoData.QueryResult;
                var resultDtoObject = resultDtoData.DtoDataObject as PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>;

                if (resultData != null && resultData.IsSuccess)
                {
                    if (resultDtoObject == null)
                    {
                        // A success reply without the expected paginated payload becomes a failed
                        // result through the catch.
                        throw new ArgumentNullException("resultData is NULL");
                    }
                }
                else
                {
                    // Fixed label naming this per-customer query, followed by the server's Reason.
                    errorLog = $"[사업별수용가 등록관리/신규등록관리/수용가조회 - 수용가별 {Res.common_Fail}]\r\n-" + resultData.Reason;
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        BeginInvoke(() => DialogManager.DisplayMessage(Overlay, errorLog));
                    }
                }


                result = new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(resultData, resultDtoObject, errorLog);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                // Failures return default data and the exception message, in the same shape the
                // other methods use.
                result = new DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>>(
                    new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), default, ex.Message ?? "");
            }

            return result;
        });
    }
}
