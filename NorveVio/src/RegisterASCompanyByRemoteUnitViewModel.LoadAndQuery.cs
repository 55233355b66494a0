/*
 * Loads and queries a dialog for registering remote units against an AS company, and manages the
 * files attached to its maintenance rows. LoadAsync copies the incoming query parameters into two
 * parameter view models, fetches the project content, fills the remote unit company list and, when
 * nothing has failed, runs the maintenance query. QueryAsync and QueryByMaintenanceAsync each
 * build a first-page pagination request and run a list's page query command on a worker thread
 * inside a progress wrapper. OnFileManagement opens or closes the file manager for a maintenance
 * row and wires its file commands; a delete goes to the server first and then refreshes the
 * maintenance list. LogStr is shared state: errors pile up in it across steps, and it is shown,
 * logged and cleared again. Messaging triggers reloads, and Dispose removes the weak event
 * handlers from both lists and drops the message registration.
 */
#nullable enable annotations
#region USING
using System;
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Collections.Specialized;
using System.Data.Common;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using AlraVio;
using DorleZo;

using CommunityToolkit.Mvvm.Input;

using Path = System.IO.Path;
using TextBlock = System.Windows.Controls.TextBlock;
#endregion

namespace NorveVio
{
    public partial class RegisterASCompanyByRemoteUnitViewModel : DialogViewModel
    {
        #region FIELD
        #region MENU : AS업체대상관리
        #region 대상 AS업체 목록
        /// <summary>
        /// Acts only when obj is an ASCompanyProjectCompanyInfoDtoViewModel. Any other argument,
        /// including null, fails the pattern match at the outer if and does nothing. Exceptions are
        /// caught below and logged, so the caller never sees them.
        /// </summary>
        private void OnFileManagement(object obj)
        {
            try
            {
                // CanFileManagement is the gate. When it rejects obj the method returns before
                // anything is logged or changed.
                if (!CanFileManagement(obj)) return;

                LogUtil.AddLog("파일 관리(추가/삭제/다운로드)", LogType.INFO);

                ///UI에서 ProjectCompanyInfoDtoViewModel를 직접 받는 경우(FilPdfUploadByMaintenanceUserControl)
                var logStr = default(string);
                {
                    // A null obj never matches this pattern, so the null test on the next line
                    // really only guards the inner ProjectCompanyInfo.
                    if (obj is ASCompanyProjectCompanyInfoDtoViewModel projectCompanyInfo)
                    {
                        if (projectCompanyInfo != null && projectCompanyInfo.ProjectCompanyInfo != null)
                        {
                            // Records which maintenance row the file manager is working on before
                            // the panel visibility flips.
                            AttatchedFileSelectedProjectCompanyInfoByMaintenance = projectCompanyInfo;
                            // Toggles rather than sets, so calling twice with the same row opens
                            // and then closes the panel.
                            IsAttatchedFileManagerVisible = !IsAttatchedFileManagerVisible;

                            var projectCompanyInfoItem = projectCompanyInfo.ProjectCompanyInfo;
                            // When the row has no file list view model, the panel still toggles
                            // but no file commands are wired.
                            if (projectCompanyInfoItem.AttatchedFileItemsVM is not null)
                            {
                                // Before an add, the grid row's FileInfoViewModel has its LogStr
                                // cleared, so an earlier completion message does not stay visible
                                // while the new upload runs.
                                projectCompanyInfoItem.AttatchedFileItemsVM.IsFileAddPreActionEnabled = true;
                                projectCompanyInfoItem.AttatchedFileItemsVM.FileAddPreActionCommand
                                    = new AsyncRelayCommand<object?>(async (originalSource) =>
                                    {
                                        #region [.check arguments.]
                                        if (originalSource is Grid grid && grid.DataContext is FileInfoViewModel fileInfo)
                                            fileInfo.LogStr = default;
                                        #endregion
                                    });

                                // The add post-action is enabled with an empty body, so it
                                // completes at once and does nothing further.
                                projectCompanyInfoItem.AttatchedFileItemsVM.IsFileAddPostActionEnabled = true;
                                projectCompanyInfoItem.AttatchedFileItemsVM.FileAddPostActionCommand
                                    = new AsyncRelayCommand<object?>(async (originalSource) =>
                                    {
                                    });

                                // The delete pre-action decides whether the file list may go on
                                // with its own removal, through IsFileDeletePreActionDone.
                                projectCompanyInfoItem.AttatchedFileItemsVM.IsFileDeletePreActionEnabled = true;
                                projectCompanyInfoItem.AttatchedFileItemsVM.FileDeletePreActionCommand
                                    = new AsyncRelayCommand<object?>(async (originalSource) =>
                                    {
                                        // The files are stamped with the maintenance key and the user and deleted on the server; the
                                        // file list removes them only when this reports done, and the maintenance list is queried again.
                                        List<FileInfoViewModel>? fileList = originalSource is FileInfoViewModel file ? [file] : (originalSource as IEnumerable<FileInfoViewModel>)?.ToList();
                                        // originalSource may be a single FileInfoViewModel or an
                                        // enumerable of them. Anything else, such as null or a
                                        // Grid, marks the step not done and returns, so the file
                                        // list keeps its files.
                                        if (fileList is null) { projectCompanyInfoItem.AttatchedFileItemsVM.IsFileDeletePreActionDone = false; return; }
                                        // One timestamp is taken for the whole batch, so every
                                        // file in a multi-file delete carries the same update
                                        // time.
                                        var now = DateTime.Now;
                                        // Each file is tagged with the row's
                                        // ProjectMaintenanceMapKey and the current user's IDs
                                        // before it is sent.
                                        fileList.ForEach(i => { i.CustomKey = projectCompanyInfoItem.ProjectMaintenanceMapKey; i.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo); });
                                        string? errorLog = null;
                                        await RunActionInProgressAsync(async progress =>
                                        {
                                            try
                                            {
                                                // Runs inside RunActionInProgressAsync with
                                                // Res.common_OnQuery as the progress text. Any
                                                // exception is turned into errorLog, so the code
                                                // after the progress block still runs.
                                                var serverResult = await MainVM.DataQueryASCompanyManagementMaintenanceSetAttatchedFiles(fileList, SetType.DELETE);
                                                // When the query fails, the message is ErrorLog, or
                                                // Reason if ErrorLog is null. When the query
                                                // succeeds, errorLog is null for now.
                                                errorLog = serverResult.QueryResult.IsSuccess ? null : serverResult.ErrorLog ?? serverResult.QueryResult.Reason;
                                                // A successful transport can still carry a failed
                                                // result. With IsSuccess true and ResultData null,
                                                // the test `null != true` holds and the fallback
                                                // message is used unless ErrorLog has text.
                                                if (serverResult.QueryResult.IsSuccess && serverResult.ResultData?.IsSuccess != true)
                                                    errorLog = string.IsNullOrWhiteSpace(serverResult.ErrorLog) ? "첨부파일 삭제에 실패했습니다." : serverResult.ErrorLog;
                                            }
                                            catch (Exception ex) { errorLog = ex.Message; }
                                        }, Res.common_OnQuery, true);
                                        // The done flag is set before the alert, so a failed
                                        // delete leaves the files in the list even while the alert
                                        // is showing.
                                        projectCompanyInfoItem.AttatchedFileItemsVM.IsFileDeletePreActionDone = string.IsNullOrWhiteSpace(errorLog);
                                        if (!string.IsNullOrWhiteSpace(errorLog)) { DialogManager.Alert(Overlay, errorLog); return; }
                                        // Points the maintenance parameter back at
                                        // SelectedProjectCompanyInfo before querying again, so the
                                        // refreshed list belongs to the company currently
                                        // selected.
                                        QueryParameterByMaintenanceVM.ASCompanyProjectCompanyInfo = SelectedProjectCompanyInfo;
                                        await QueryByMaintenanceAsync(QueryParameterByMaintenanceVM);
                                    });

                                // The delete post-action is enabled but empty. Any refresh after a
                                // delete is already done in the pre-action.
                                projectCompanyInfoItem.AttatchedFileItemsVM.IsFileDeletePostActionEnabled = true;
                                projectCompanyInfoItem.AttatchedFileItemsVM.FileDeletePostActionCommand
                                    = new AsyncRelayCommand<object?>(async (originalSource) =>
                                    {
                                    });

                                // After files are added or removed, their rows show the matching
                                // completion message.
                                projectCompanyInfoItem.AttatchedFileItemsVM.FileAddRemoveEvent += (sender, e) =>
                                {
                                    // A null FileList is treated as empty, so the loop simply does
                                    // not run.
                                    foreach (var fileItem in e.FileList ?? [])
                                    {
                                        // IsAdd picks between the upload-completed and the deleted
                                        // message for every file in the event.
                                        fileItem.LogStr = e.IsAdd ? Res.common_FileUploadCompletedMessage : Res.common_FileDeletedMessage;
                                    }
                                };

                                // The download pre-action, the download post-action and the
                                // FileDownloadedEvent handler below all have empty bodies, so
                                // downloads get no extra handling here.
                                projectCompanyInfoItem.AttatchedFileItemsVM.IsFileDownloadPreActionEnabled = true;
                                projectCompanyInfoItem.AttatchedFileItemsVM.FileDownloadPreActionCommand
                                    = new AsyncRelayCommand<object?>(async (originalSource) =>
                                    {
                                    });

                                projectCompanyInfoItem.AttatchedFileItemsVM.IsFileDownloadPostActionEnabled = true;
                                projectCompanyInfoItem.AttatchedFileItemsVM.FileDownloadPostActionCommand
                                    = new AsyncRelayCommand<object?>(async (originalSource) =>
                                    {
                                    });

                                projectCompanyInfoItem.AttatchedFileItemsVM.FileDownloadedEvent += (sender, e) =>
                                {
                                };
                            }
                        }
                        else
                        {
                            // Runs when the matched row has no ProjectCompanyInfo. The toast goes
                            // only to a parent that implements IOverlay; otherwise only LogStr is
                            // set.
                            LogStr = "유지관리 정보가 없습니다!";
                            (ParentViewModel as IOverlay)?.ToastAsync(LogStr, NotiLevel.IMPORTANT);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception type, message and stack trace are written as one error log entry,
                // and nothing is shown to the user.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion
        #endregion
        #endregion

        #region INTERFACE
        #region UI CONTROL
        /// <summary>
        /// Adds nothing to the base initialisation.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            #region 공통초기화
            base.InitiaizeVM(caller);
            #endregion
        }

        /// <summary>
        /// Expects an ASCompanyManagementQueryParameterDtoViewModel. Exceptions are not caught
        /// here, so the null-data throw further down and any failed await reach the caller.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base load runs first, so the work below starts from state the base class has
            // already set up.
            await base.LoadAsync(loadParam, caller);

            #region 업무별 초기화
            // Starts the dialog not dirty, so loading its data does not count as a user edit.
            IsDirty
                = false;
            #endregion

            if (loadParam is ASCompanyManagementQueryParameterDtoViewModel paramVM)
            {
                #region 대상 AS업체 목록
                // The same four values go into both parameter view models, so the main list and
                // the maintenance list start with the same project types, status and company.
                QueryParameterVM.ProjectTypeList = paramVM.ProjectTypeList;
                QueryParameterVM.ProgressStatus = paramVM.ProgressStatus;
                QueryParameterVM.ProgressStatusList = paramVM.ProgressStatusList;
                QueryParameterVM.ASCompanyProjectCompanyInfo = paramVM.ASCompanyProjectCompanyInfo;

                QueryParameterByMaintenanceVM.ProjectTypeList = paramVM.ProjectTypeList;
                QueryParameterByMaintenanceVM.ProgressStatus = paramVM.ProgressStatus;
                QueryParameterByMaintenanceVM.ProgressStatusList = paramVM.ProgressStatusList;
                QueryParameterByMaintenanceVM.ASCompanyProjectCompanyInfo = paramVM.ASCompanyProjectCompanyInfo;

                // The selected company is the one passed in. It is used again when the maintenance
                // query is re-pointed after a file delete.
                SelectedProjectCompanyInfo = paramVM.ASCompanyProjectCompanyInfo;

                InitTargetASCompanyInfo();
                {
                    // Requires ASCompanyProjectCompanyInfo and its ProjectCompanyInfo to be
                    // non-null; a null at either level throws here.
                    var projectId = paramVM.ASCompanyProjectCompanyInfo.ProjectCompanyInfo.ProjectId;
                    var projectCompanyMapId = paramVM.ASCompanyProjectCompanyInfo.ProjectCompanyInfo.ProjectCompanyMapId;

                    var result = await MainVM.FundamentalDataQueryProjectContent(projectId, projectCompanyMapId, true, false);
                    var runResult = result.QueryResult;
                    // Only a successful query fills the project summary. A failure adds to LogStr
                    // and skips the maintenance query.
                    if (runResult.IsSuccess)
                    {
                        ProjectInfoSummaryVM.ProjectContentInfo = result.ResultData;
                        // A successful query with no data is treated as an error: it throws, and
                        // the exception leaves LoadAsync.
                        if (ProjectInfoSummaryVM.ProjectContentInfo is null) throw new NullReferenceException(nameof(result.ResultData));

                        // Fills the remote unit company list from the project content's company
                        // list.
                        ProjectInfoSummaryVM.RemoteUnitCompanyInfoListVM.LoadData(ProjectInfoSummaryVM.ProjectContentInfo.ProjectCompayInfoList, false, true);
                    }
                    else
                    {
                        // The error text has three parts: the error log, then the result code with
                        // its display error code, then the reason.
                        var errorLog = result.ErrorLog;
                        // The first error starts LogStr. A later error is added after a dashed
                        // separator line, so earlier text such as a previous failure is kept.
                        if (string.IsNullOrWhiteSpace(LogStr))
                        {
                            LogStr = $"{errorLog}\r\n" +
                                $"- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n" +
                                $"- {runResult.Reason}";
                        }
                        else
                        {
                            LogStr += $"\r\n" +
                                $"---------------\r\n" +
                                $"{errorLog}\r\n" +
                                $"- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n" +
                                $"- {runResult.Reason}";
                        }
                    }

                    // Any text in LogStr counts as a failure: it is logged and alerted, and the
                    // maintenance query is skipped.
                    if (!string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogUtil.AddLog(LogStr, LogType.ERROR);
                        _ = DialogManager.Alert(Overlay, LogStr);
                    }
                    else
                    {
                        // LogStr is cleared before the maintenance query, so the check after it
                        // sees only new errors.
                        LogStr = default;
                        QueryParameterByMaintenanceVM.ASCompanyProjectCompanyInfo = SelectedProjectCompanyInfo;
                        await QueryByMaintenanceAsync(QueryParameterByMaintenanceVM);
                    }
                }
                #endregion
            }
            else
            {
                // A parameter of any other type does no loading and is reported through the check
                // below.
                LogStr = $"loadParam type mismatch: {loadParam}";
            }

            // Reports whatever is left in LogStr at the end, including the type mismatch message.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                _ = DialogManager.Alert(Overlay, LogStr);
            }
        }

        /// <summary>
        /// Passes the LoadParam property to the base reload, not the loadParam argument.
        /// </summary>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }
        #endregion
        #endregion

        #region EVENT
        #region MESSAGING
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // The messaging service is set after the base setup and before the handler below is
            // registered. Dispose later uses it to unregister.
            MessagingService = MessagingManager.Instance;

            #region Data 재조회 요청 (by viewmodel)
            // Each reload request is logged with the recipient, sender, message and this
            // instance's ID before it is filtered.
            MessagingService.RegisterMessage(this, async (object recipient, DataReloadRequestMessageWithTarget<MenuType> message) =>
            {
                #region [.check arguments.]
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.INFO);
                // Reloads only when the message's target list includes this registration menu.
                // Messages aimed at other menus are logged and ignored.
                if (message is not null
                        && message.TargetList.Contains(MenuType.AS업체_대상관리_단말기_등록수정))
                {
                    await ReLoadAsync();
                }
                #endregion
            });
            #endregion
        }
        #endregion
        #endregion

        #region METHOD
        #region Disposable Pattern 구현
        #region 소멸자
        /// <summary>
        /// Disposes first and only then runs the base teardown, so handlers and message
        /// registrations are removed before the base class cleans up.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();

            base.Destroyed();
        }
        #endregion
        #region override Dispose
        /// <summary>
        /// disposedValue guards against a second run of the unhooking. base.Dispose is still called
        /// on every call, whether or not this is the first.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    #region 대상 AS업체 목록
                    // WeakEventManager finds the event by its string name. Each string must match
                    // the event on ItemsControlViewModel, and each handler must be the same method
                    // that was added.
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel?, ASCompanyProjectCompanyInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(ProjectCompanyInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel?, ASCompanyProjectCompanyInfoDtoViewModel>, EventArgs>.RemoveHandler(ProjectCompanyInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel?, ASCompanyProjectCompanyInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel?, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel?, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel?, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel?, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(ProjectCompanyInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel?, ASCompanyProjectCompanyInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    // The maintenance list gets the same eight events as the main list, each
                    // paired with its ByMaintenance handler.
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel?, ASCompanyProjectCompanyInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(ProjectCompanyInfoListByMaintenanceVM, "RunCompleted", RunCompletedByMaintenance);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel?, ASCompanyProjectCompanyInfoDtoViewModel>, EventArgs>.RemoveHandler(ProjectCompanyInfoListByMaintenanceVM, "ItemsLoaded", ItemsLoadedByMaintenance);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel?, ASCompanyProjectCompanyInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListByMaintenanceVM, "ItemCollectionChanged", ItemCollectionChangedByMaintenance);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel?, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListByMaintenanceVM, "ItemSelectionChanged", ItemSelectionChangedByMaintenance);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel?, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListByMaintenanceVM, "ItemCheckedChanged", ItemCheckedChangedByMaintenance);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel?, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListByMaintenanceVM, "SelectedCellCollectionChanged", SelectedCellCollectionChangedByMaintenance);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel?, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(ProjectCompanyInfoListByMaintenanceVM, "CellDoubleClick", CellDoubleClickByMaintenance);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel?, ASCompanyProjectCompanyInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListByMaintenanceVM, "BookMarkStatusChanged", BookMarkStatusChangedByMaintenance);
                    #endregion

                    #region Message Handlers
                    // Removes every DataReloadRequestMessageWithTarget registration for this
                    // instance, including the reload handler registered in InitMessaging.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    #endregion
                }
            }

            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region [.CommandBinding 지정용.]
        /// <summary>
        /// Adds nothing to the base close handling.
        /// </summary>
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        #endregion

        #region 함수

        #region MENU : AS업체대상관리
        /// <summary>
        /// (신규)AS업체 관리 조회
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // The argument is only type-checked. The request is built from the
                // QueryParameterVM field, not from paramVM.
                if (loadParam is ASCompanyManagementQueryParameterDtoViewModel paramVM)
                {
                    #region RunActionInProgressAsync
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        // Logs the thread that runs the progress action, so the caller's thread
                        // can be compared with the worker thread used below.
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        // Starts a new InitPage request from QueryParameterVM and stores it in
                        // LastPageQueryParam, replacing any earlier request.
                        LastPageQueryParam = new PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false
                        };
                        // Task.Run executes the page query command on a thread pool thread,
                        // keeping the calling thread free; the await waits for it before the end
                        // progress report.
                        await Task.Run(() =>
                        {
                            ProjectCompanyInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);
                    #endregion
                }
                else
                {
                    var errorStr = $"loadParam type mismatch: {loadParam}";
                    // A type mismatch is added after any earlier LogStr text, using the same
                    // dashed separator as LoadAsync.
                    LogStr = string.IsNullOrWhiteSpace(LogStr) ? $"{errorStr}" : $"{LogStr}\r\n---------------\r\n{errorStr}";
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // Busy is cleared before the alert, so the dialog no longer shows as busy
                    // while the message is displayed.
                    IsBusy = false;

                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    _ = DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged here. Busy is cleared, and the finally block clears
                // it again on every exit path.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                IsBusy = false;
            }
            finally
            {
                // LogStr is cleared on every exit, success or failure, so the next query starts
                // without leftover messages.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// (신규)대상 AS업체 관리 조회
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task QueryByMaintenanceAsync(object loadParam)
        {
            // Works like QueryAsync but for the maintenance list. The request is built from
            // QueryParameterByMaintenanceVM and stored in LastPageQueryParamByMaintenance, and the
            // argument is only type-checked.
            try
            {
                if (loadParam is ASCompanyManagementQueryParameterDtoViewModel paramVM)
                {
                    #region RunActionInProgressAsync
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        // Replaces any earlier maintenance page request. The file delete action
                        // depends on this when it queries again with the re-pointed company.
                        LastPageQueryParamByMaintenance = new PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, QueryParameterByMaintenanceVM)
                        {
                            AsAsync = false
                        };
                        await Task.Run(() =>
                        {
                            // The maintenance list's page query command runs on a thread pool
                            // thread, and the progress action waits for it to finish.
                            ProjectCompanyInfoListByMaintenanceVM.PageQueryCommand.Execute(LastPageQueryParamByMaintenance);
                        });

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);
                    #endregion
                }
                else
                {
                    var errorStr = $"loadParam type mismatch: {loadParam}";
                    // A mismatch message is added after any LogStr text already present, separated
                    // by a dashed line.
                    LogStr = string.IsNullOrWhiteSpace(LogStr) ? $"{errorStr}" : $"{LogStr}\r\n---------------\r\n{errorStr}";
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;

                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    // The alert is not awaited, so the finally block clears LogStr straight after
                    // it has been shown and logged.
                    _ = DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                IsBusy = false;
            }
            finally
            {
                // Clearing LogStr here means the message that LoadAsync checks after its
                // maintenance query is always empty.
                LogStr = "";
                IsBusy = false;
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
