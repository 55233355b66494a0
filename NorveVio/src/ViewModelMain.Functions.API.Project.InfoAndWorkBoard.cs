/*
 * Wraps the server calls that save project information and that list, read, fetch the attachments
 * of and delete project work board items. Each public method follows the same path. It runs on a
 * pool thread through Task.Run, builds a request DTO, sends it through
 * App.Current.CommunicationService.SendMessage under its own DtoActionType as JSON, casts the
 * returned payload and packs the outcome into a DataQueryResult. Failures are logged and can be
 * shown in an overlay dialog. Exceptions inside the work are turned into a failed result, so
 * callers inspect the result instead of catching.
 */
using LanvoRix;

using FensaTia;
using FensaTia.Localization;

using EldaVio;
using MelvaNex;
using PellaRen;

using DorleZo;


using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio
{
    /// <summary>
    /// ViewModelMain.Functions.API
    /// </summary>
    public sealed partial class ViewModelMain : WindowViewModel
    {
        #region Project


        /// <summary>
        /// 사업정보 저장
        /// </summary>
        public Task<DataQueryResult<SetResponseBaseDTO<ProjectCompanyInfoDtoViewModel>>> FundamentalDataSaveProjectInfo(ProjectInfoDtoViewModel projectInfo, IEnumerable<ProjectCompanyInfoDtoViewModel> projectCompanyInfoList, bool showMessagePopup = false)
        {
            // Task.Run moves the whole request, including building the DTO and logging, off the
            // calling thread, so a UI caller can await it without blocking.
            return Task.Run(async () =>
            {
                try
                {
                    // The thread id and background flag are logged to confirm in the log that the
                    // work really runs on a pool thread rather than the UI thread.
                    LogUtil.AddLog($"FundamentalDataSaveProjectInfo: projectInfo={projectInfo},projectCompanyInfoList={projectCompanyInfoList} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // errorLog stays null on success and is only filled on a failed query, so a
                    // null third argument in the returned result means no error message.
                    string errorLog = null;

                    ProjectCompanySetRequestDTO requestDTO = new ProjectCompanySetRequestDTO();
                    // Both flags are fixed to true here, unlike the delete call which takes them
                    // from its caller.
                    requestDTO.AllSuccess = true;
                    requestDTO.ContainsData = true;

                    // The project itself travels in HisProject, while the company rows go in
                    // DataList, so one request carries both parts of the save.
                    requestDTO.HisProject = projectInfo.ToDtoType();

                    // The Select is deferred, so the ToDtoType conversions run when the request is
                    // serialized or enumerated, not here. A null list still throws at once and
                    // ends in the failed result below.
                    requestDTO.DataList = projectCompanyInfoList.Select(i => i.ToDtoType());


                    // No cancellation token is passed, so once sent the request cannot be
                    // cancelled from this method.
                    var dtoResult = await App.Current.CommunicationService.SendMessage<ProjectCompanySetRequestDTO>
                        (DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_SET_PROJECT_COMPANY_LIST, DtoDataType.JSON, requestDTO, CancellationToken.None, false);

                    var queryResult = dtoResult.QueryResult;
                    // The cast uses as, so a payload of another type becomes null instead of
                    // throwing. The success branch below then turns that null into a failure.
                    var resultData = dtoResult.DtoDataObject as SetResponseBaseDTO<ProjectCompanyInfoDtoViewModel>;

                    if (queryResult == null || queryResult.IsSuccess == false)
                    {
                        // The message joins the localized subject and failure words, then the
                        // server's reason on a new line after a dash.
                        errorLog = $"{Res.common_ProjectInfo} {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);


                        if (showMessagePopup)
                        {
                            // The dialog is not opened directly from this pool thread but handed
                            // to BeginInvoke, and the task does not wait for it to close.
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog);
                            });
                        }
                    }
                    else
                    {
                        // A successful query with no usable payload is treated as an error; the
                        // throw is caught below and becomes a failed result with a null payload.
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }

                    // On a failed query the server's own queryResult is returned together with
                    // whatever payload was cast, which may be null.
                    return new DataQueryResult<SetResponseBaseDTO<ProjectCompanyInfoDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception err)
                {
                    // Type, message and stack trace go to the error log, but only type and message
                    // go into the returned RunResult.
                    LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);

                    // The exception message doubles as the error text, with an empty string as
                    // fallback, so a caller can show the same text it would get from a failed
                    // query.
                    return new DataQueryResult<SetResponseBaseDTO<ProjectCompanyInfoDtoViewModel>>(new RunResult(false, $"{err.GetType()}\r\n{err.Message}"), null, err.Message ?? "");
                }
            });
        }


        // FundamentalDataQueryProjectContent(): the copy built is in ViewModelMain.Functions.API.Project.ContentAndPriorityWork.cs


        /// <summary>
        /// Project 업무 게시판 항목 리스트 조회
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<ProjectWorkBoardItemDtoViewModel>>> FundamentalDataQueryProjectWorkBoard(
            PaginationQueryItemViewModel<ProjectManagementWorkBoardQueryParameterDtoViewModel> pageQueryParam, bool showMessagePopup = false)
        {
            // The paged work board list is fetched, with the filter values and paging both taken
            // from pageQueryParam.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryProjectWorkBoard: pageQueryParam={pageQueryParam} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // The null check comes after the log line, so a null argument is still logged
                    // (as empty) before it turns into a failed result.
                    if (pageQueryParam == null) throw new NullReferenceException(nameof(pageQueryParam));

                    string errorLog = null;

                    // Only the first filter item in the work board group is used, and it must be a
                    // QueryFilterByWorkBoardDtoViewModel. An item of that group with another type
                    // casts to null and fails the same way as a missing one.
                    var projectFilter = pageQueryParam.Payload.QueryFilterVM.QueryFilterItems
                        .Where(i => i.QueryFilterGroup.Equals(QueryFilterGroupType.사업관리업무게시판))
                        .FirstOrDefault() as QueryFilterByWorkBoardDtoViewModel;

                    if (projectFilter == null) throw new ArgumentNullException($"사업관리업무게시판 필터  NULL");


                    // Filter fields are renamed for the request (StartDate to FromDateTime,
                    // EndDate to ToDateTime, Author to Writer). Paging is copied as is: with 20
                    // items per page and target page index 2, PageRowCount is 20 and PageIndex is
                    // 2.
                    var requestDTO = new ProjectWorkBoardListRequestDTO()
                    {
                        ProjectId = projectFilter.ProjectId,
                        FromDateTime = projectFilter.StartDate,
                        ToDateTime = projectFilter.EndDate,
                        WorkBoardType = projectFilter.WorkBoardType,
                        Writer = projectFilter.Author,
                        Content = projectFilter.Content,
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    var dtoResult = await App.Current.CommunicationService.SendMessage<ProjectWorkBoardListRequestDTO>
                        (DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_WORKBOARD_LIST, DtoDataType.JSON, requestDTO, CancellationToken.None, false);

                    var queryResult = dtoResult.QueryResult;
                    // The payload must already be the paged result type; a plain item list would
                    // cast to null and fail in the success branch.
                    var resultData = dtoResult.DtoDataObject as PaginationQueryResultItemViewModel<ProjectWorkBoardItemDtoViewModel>;

                    if (queryResult == null || queryResult.IsSuccess == false)
                    {
                        // The list, detail, attachment and delete calls all use the work board
                        // subject in their failure text, so the message alone does not tell which
                        // of them failed.
                        errorLog = $"{Res.common_WorkBoard} {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);


                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog);
                            });
                        }
                    }
                    else
                    {
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }

                    return new DataQueryResult<PaginationQueryResultItemViewModel<ProjectWorkBoardItemDtoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception err)
                {
                    LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);

                    return new DataQueryResult<PaginationQueryResultItemViewModel<ProjectWorkBoardItemDtoViewModel>>
                        (new RunResult(false, $"{err.GetType()}\r\n{err.Message}"), null, err.Message ?? "");
                }
            });
        }


        /// <summary>
        /// Project 업무 게시판 항목 상세 조회
        /// </summary>
        public Task<DataQueryResult<ProjectWorkBoardItemDtoViewModel>> FundamentalDataQueryProjectWorkBoardItemDetail(
            int projectId, string workBoardKey, bool isIncludeAttachedFiles = true, bool showMessagePopup = false)
        {
            // A single work board item is read by its key, optionally with its attached files
            // included in the same response.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryProjectWorkBoardItemDetail: projectId={projectId} / workBoardKey={workBoardKey} / isIncludeAttachedFiles={isIncludeAttachedFiles} " +
                        $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    // The request carries only the item key and the attachment flag.
                    var requestDTO = new ProjectWorkBoardDetailRequestDTO()
                    {
                        WorkBoardKey = workBoardKey,
                        IsIncludeAttachFiles = isIncludeAttachedFiles
                    };

                    var dtoResult = await App.Current.CommunicationService.SendMessage<ProjectWorkBoardDetailRequestDTO>
                        (DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_WORKBOARD_DETAIL, DtoDataType.JSON, requestDTO, CancellationToken.None, false);

                    var queryResult = dtoResult.QueryResult;
                    // The payload is expected to be the item view model itself, not a wrapper.
                    var resultData = dtoResult.DtoDataObject as ProjectWorkBoardItemDtoViewModel;

                    if (queryResult == null || queryResult.IsSuccess == false)
                    {
                        errorLog = $"{Res.common_WorkBoard} {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);


                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog);
                            });
                        }
                    }
                    else
                    {
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }

                    return new DataQueryResult<ProjectWorkBoardItemDtoViewModel>(queryResult, resultData, errorLog);
                }
                catch (Exception err)
                {
                    LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);

                    return new DataQueryResult<ProjectWorkBoardItemDtoViewModel>(new RunResult(false, $"{err.GetType()}\r\n{err.Message}"), null, err.Message ?? "");
                }
            });
        }


        /// <summary>
        /// 서버에 저장된 업무게시판 항목 첨부파일 리스트를 불러온다.
        /// </summary>
        public Task<DataQueryResult<IEnumerable<FileInfoViewModel>>> FundamentalDataQueryProjectWorkBoardAttachedFiles(
            int projectId, string workBoardKey, string fileKey = null, bool showMessagePopup = false)
        {
            // The server's attachment list for a work board item is fetched. An optional file key
            // narrows the request, and when it is left as null, null is sent.
            return Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"FundamentalDataQueryProjectWorkBoardAttachedFiles: projectId={projectId} / workBoardKey={workBoardKey} / fileKey={fileKey} " +
                        $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    // An empty or whitespace key is rejected before any request is sent, and this
                    // ends in the failed result below rather than an exception at the caller.
                    if (string.IsNullOrWhiteSpace(workBoardKey)) throw new ArgumentNullException(nameof(workBoardKey));

                    string errorLog = null;

                    var requestDTO = new ProjectWorkBoardFileListRequestDTO()
                    {
                        WorkBoardKey = workBoardKey,
                        FileKey = fileKey
                    };

                    var dtoResult = await App.Current.CommunicationService.SendMessage<ProjectWorkBoardFileListRequestDTO>
                        (DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_WORKBOARD_FILE_LIST, DtoDataType.JSON, requestDTO, CancellationToken.None, false);

                    var queryResult = dtoResult.QueryResult;
                    // A successful query may still return an empty list; only a null or wrongly
                    // typed payload is treated as an error.
                    var resultData = dtoResult.DtoDataObject as IEnumerable<FileInfoViewModel>;

                    if (queryResult == null || queryResult.IsSuccess == false)
                    {
                        errorLog = $"{Res.common_WorkBoard} {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);


                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog);
                            });
                        }
                    }
                    else
                    {
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");
                    }

                    return new DataQueryResult<IEnumerable<FileInfoViewModel>>(queryResult, resultData, errorLog);
                }
                catch (Exception err)
                {
                    LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);

                    return new DataQueryResult<IEnumerable<FileInfoViewModel>>(new RunResult(false, $"{err.GetType()}\r\n{err.Message}"), null, err.Message ?? "");
                }
            });
        }


        /// <summary>
        /// Project 업무 게시판 항목 리스트 삭제 
        /// </summary>
        public Task<DataQueryResult<IEnumerable<ProjectWorkBoardItemDtoViewModel>>> FundamentalDataQueryDeleteProjectWorkBoardItems(
            IEnumerable<ProjectWorkBoardItemDtoViewModel> deleteWorkBoardItems,
            bool asAllSuccess = true, bool containsResultData = true, bool showMessagePopup = false)
        {
            // The given work board items and their files are deleted on the server in one request.
            // What comes back is the list of items the server could not delete.
            return Task.Run(async () =>
            {
                try
                {
                    // The empty check runs first so that the Count() in the log line below never
                    // sees a null sequence.
                    if (deleteWorkBoardItems.IsNullOrEmpty()) throw new ArgumentNullException(nameof(deleteWorkBoardItems));

                    LogUtil.AddLog($"FundamentalDataQueryDeleteProjectWorkBoardItems: deleteWorkBoardItems={deleteWorkBoardItems.Count()} / asAllSuccess={asAllSuccess} / containsResultData={containsResultData} " +
                        $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    string errorLog = null;

                    var setType = SetType.DELETE;
                    // ToList materializes the converted items once, so the request holds a fixed
                    // list even if the caller's sequence is lazy.
                    var CommonWorkBoardInfoList = deleteWorkBoardItems.Select(i => i.ToDtoType()).ToList();

                    // IsDeleteFiles is always true, so attached files are removed along with each
                    // item. AllSuccess and ContainsData come from the caller, defaulting to true.
                    var requestDTO = new ProjectWorkBoardSetRequestDTO()
                    {
                        DataList = CommonWorkBoardInfoList,
                        IsDeleteFiles = true,
                        SetType = setType,
                        AllSuccess = asAllSuccess,
                        ContainsData = containsResultData
                    };


                    var dtoResult = await App.Current.CommunicationService.SendMessage<ProjectWorkBoardSetRequestDTO>
                        (DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_SET_PROJECT_WORKBOARD_LIST, DtoDataType.JSON, requestDTO, CancellationToken.None, false);

                    var queryResult = dtoResult.QueryResult;
                    // The response is cast to the generic set response, which carries success and
                    // fail counts and lists.
                    var resultData = dtoResult.DtoDataObject as SetResponseBaseDTO<ProjectWorkBoardItemDtoViewModel>;

                    if (queryResult == null || queryResult.IsSuccess == false)
                    {
                        errorLog = $"{Res.common_WorkBoard} {Res.common_Fail}\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);


                        if (showMessagePopup)
                        {
                            BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog);
                            });
                        }
                    }
                    else
                    {
                        if (resultData == null) throw new ArgumentNullException("resultData is NULL");

                        // The counts are logged as received; for example a request of 5 items
                        // might log SuccessCount=4 and FailCount=1 with list sizes 4 and 1.
                        LogUtil.AddLog($"SuccessCount={resultData.SuccessCount} / FailCount={resultData.FailCount} / SuccessList={resultData.SuccessList.Count()} / FailList={resultData.FailList.Count()}", LogType.INFO);
                    }

                    // Only the fail list goes back to the caller (the work board removes the rows when it is
                    // empty). The success and fail counts and the success list appear only in the info log
                    // above. On a failed query resultData may be null, so the null-conditional leaves the
                    // payload null instead of throwing.
                    return new DataQueryResult<IEnumerable<ProjectWorkBoardItemDtoViewModel>>(queryResult, resultData?.FailList, errorLog);
                }
                catch (Exception err)
                {
                    // As in the other calls, the exception is logged in full and then reduced to a
                    // failed result with no payload.
                    LogUtil.AddLog($"{err.GetType()}\r\n{err.Message}\r\n{err.StackTrace}", LogType.ERROR);

                    return new DataQueryResult<IEnumerable<ProjectWorkBoardItemDtoViewModel>>(
                        new RunResult(false, $"{err.GetType()}\r\n{err.Message}"), null, err.Message ?? "");
                }
            });
        }
        #endregion
    }
}
