/*
 * Holds the disposal, initialization and query methods of the per-meter-unit, per-period photo
 * output dialog view model. Dispose detaches the weak event handlers from SuyonggaTotalInfoListVM,
 * releases the attached-file view models and collections, and unregisters this instance from
 * MessagingService. Init builds the dialog's own filter from MainVM's filter, without dummy
 * entries. QueryAsync drives one paged query through the list view model's command, while
 * QueryAllListAsync asks MainVM for every row at once. The three attached-file queries send the
 * same MainVM request and differ only in where results and errors go: AttatchedFilesVM plus
 * AttatchedFileList, AttatchedFileList alone, or the return value plus _imgOutErrLog.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio
{
    /// <summary>
    /// 계량기별 기간별 사진저장 팝업 ViewModel
    /// </summary>
    public partial class PhotoOutputByPeriodByMeterUnitViewModel : DialogViewModel
    {
        #region Property or Method      

        /// <summary>
        /// Managed cleanup runs only when disposing is true and disposedValue is false, but
        /// base.Dispose is called on every path, so the base class sees each call whatever state
        /// this class is in.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // WeakEventManager resolves the event by its string name on the list view
                    // model's type, so each name here must match both the declared event and the
                    // handler used when subscribing, or the handler stays attached.
                    WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    // ItemSelectionChanged and ItemCheckedChanged share the same
                    // ItemSelectionChangedEventArgs type, so the two lines differ only in event
                    // name and handler.
                    WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    // The viewer view model is disposed before the field is nulled, so later code
                    // that checks AttatchedFilesVM with ?. sees null rather than a disposed
                    // object.
                    AttatchedFilesVM?.Dispose(); AttatchedFilesVM = null;
                    // The dictionary is cleared and nulled only when it has entries; an empty
                    // dictionary is left assigned.
                    if (!AttatchedFileByPhotoListDict.IsNullOrEmpty())
                    {
                        AttatchedFileByPhotoListDict.Clear();
                        AttatchedFileByPhotoListDict = null;
                    }

                    if (!AttatchedFileByPhotoList.IsNullOrEmpty())
                    {
                        // Each photo list entry is disposed before the list is cleared; null
                        // entries are skipped by the ?. call.
                        foreach (var i in AttatchedFileByPhotoList)
                        {
                            i?.Dispose();
                        }
                        AttatchedFileByPhotoList.Clear();
                        AttatchedFileByPhotoList = null;
                    }

                    // Removes this instance's registrations for both message types, so
                    // MessagingService stops delivering reload and multi-selection messages to a
                    // disposed view model.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 초기화(1회 호출 권장)
        /// </summary>
        public void Init([CallerMemberName] string caller = "")
        {
            // caller is filled by CallerMemberName with the calling member's name, so the log
            // shows who triggered Init when it runs more than once.
            LogUtil.AddLog($"Init Called: caller={caller}");

            //Content1
            QueryFilterByMeterUnitVM = new QueryFilterByMeterUnitDtoViewModel(MainVM.CustomerInfoVM, this) { ExcludeDummyCompany = true };
            // Copies MainVM's project tree items, dropping dummy and select-all dummy entries;
            // wrapping them in a new ObservableCollection gives the dialog a separate collection,
            // while the item objects themselves are the same ones MainVM holds.
            var filteredTargetProjectList = MainVM.QueryFilterByMeterUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);
            QueryFilterByMeterUnitVM.TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(filteredTargetProjectList);
            // Same filtering for the company list, so neither list offers the placeholder entries.
            var filteredCompanyList = MainVM.QueryFilterByMeterUnitVM.CompanyList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);
            QueryFilterByMeterUnitVM.CompanyList = new ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel>(filteredCompanyList);
        }

        /// <summary>
        /// 조회
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // Only a PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel is accepted;
                // null or any other type goes to the else branch and only records a mismatch
                // message.
                if (loadParam is PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel queryParamVM)
                {
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(Res.common_Begin ?? "");

                        // The page request is stored in LastPageQueryParam so it stays available
                        // after this call; it is built from QueryParameterVM, not from
                        // queryParamVM. It differs from QueryAllListAsync's request in the fourth
                        // argument (100 versus int.MaxValue) and in AsAsync being false.
                        LastPageQueryParam = new PaginationQueryItemViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM) { AsAsync = false };
                        // The command runs through Task.Run and is awaited, so the End progress
                        // report comes only after Execute has returned.
                        await Task.Run(() => SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam));

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);
                }
                else
                {
                    // Appends to LogStr with a separator line instead of overwriting, so text
                    // already in LogStr is kept and shown together with the mismatch.
                    LogStr = string.IsNullOrWhiteSpace(LogStr) ? $"loadParam type mismatch: {loadParam}" : LogStr + "\r\n---------------\r\n" + $"loadParam type mismatch: {loadParam}";
                }

                // An alert is shown whenever LogStr holds text at this point, whether it came from
                // the mismatch branch or was written by other code during the query.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;

                    LogUtil.AddLog($"{LogStr}", LogType.ERROR);

                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with type, message and stack trace and not rethrown, so
                // callers awaiting QueryAsync always see it finish normally.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // LogStr is emptied after every call so the next query starts with no leftover
                // messages, and IsBusy is forced off even when an exception skipped the earlier
                // resets.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// 조회(전체 리스트 - await)
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task<IEnumerable<SuyonggaTotalInfoDtoViewModel>> QueryAllListAsync(PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel loadParam)
        {
            // result stays null when loadParam is null or the query fails, and becomes an empty
            // sequence when the query succeeds with no rows, so callers can tell failure from an
            // empty result.
            IEnumerable<SuyonggaTotalInfoDtoViewModel> result = null;
            string errorLog = null;

            // loadParam is only checked for null here; the request itself is built from the shared
            // QueryParameterVM.
            if (loadParam != null)
            {
                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    progress?.Report(Res.common_Begin ?? "");

                    // IsAllSearch is set on the shared QueryParameterVM before the request and
                    // reset after the progress wrapper returns, so other queries that use
                    // QueryParameterVM see it true only during this call.
                    QueryParameterVM.IsAllSearch = true;
                    // int.MaxValue as the page-size argument and AsAsync true, in contrast to
                    // QueryAsync's paged request.
                    var pageQueryParam = new PaginationQueryItemViewModel<PhotoOutputByPeriodOnMeterUnitQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, int.MaxValue, QueryParameterVM) { AsAsync = true };
                    var dataResult = await MainVM.DataQueryCompletionPhotoOutputByPeriodByMeterUnit(pageQueryParam);

                    var queryResult = dataResult.QueryResult;
                    if (queryResult.IsSuccess)
                    {
                        var list = dataResult.ResultData.Items;
                        if (list.IsNullOrEmpty())
                        {
                            errorLog = "조회결과가 없습니다!";
                            // Turns a successful but empty result into a failure RunResult whose
                            // reason is the no-results message; the value is local to this lambda.
                            queryResult = new RunResult(false, reason: errorLog);
                            result = Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();
                        }
                        else
                        {
                            result = list;
                        }

                    }
                    else
                    {
                        // The error text is built from the proxy's ErrorLog followed by the result
                        // code, the display error code and the reason.
                        errorLog = dataResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                        }
                        else
                        {
                            errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                        }
                    }

                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery);
            }
            else
            {
                errorLog = $"loadParam type mismatch: {loadParam}";
            }

            // Runs on both the null and non-null paths, so IsAllSearch is false after every call
            // that returns normally.
            QueryParameterVM.IsAllSearch = false;

            return result;
        }

        /// <summary>
        /// (사진 또는 PDF)첨부파일 조회
        /// </summary>
        /// <param name="maintenanceKeyList"></param>
        /// <param name="imgOutKind"></param>
        /// <returns></returns>
        public async Task<RunResult> QueryAttatchedFile(IEnumerable<string> maintenanceKeyList, ImgOutKind imgOutKind = ImgOutKind.사진저장)
        {
            string errorLog = null;
            // A null or empty key list returns a failure result at once, before AttatchedFileList
            // or the viewer is touched.
            if (maintenanceKeyList.IsNullOrEmpty())
            {
                errorLog = "maintenanceKeyList is NULL";
                return new RunResult(false, reason: errorLog);
            }


            // The list is cleared and the previous viewer disposed so each call starts from an
            // empty state rather than adding to an earlier query's files.
            AttatchedFileList.Clear();
            AttatchedFilesVM?.Dispose(); AttatchedFilesVM = null;
            // With MainVM null this falls back to false, which is passed to the viewer's
            // constructor.
            var isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;

            // The viewer is set up for viewing and downloading: delete is off, checking single and
            // all files is on, and the OK and Cancel buttons read as download and exit.
            AttatchedFilesVM = new FileItemsViewModel(false, false, false, true, 5, null, null, true, null, false, isFileSizeShrinkDisabled, this)
            {
                TitleText = "이미지보기",
                Title = "", //창제목
                MainItemTitle = "사진설명",
                IsConstraintGuideEnabled = false,
                IsFileDeleteEnabled = false,
                IsFileDownloadEnabled = true,
                IsFileCheckAllEnabled = true,
                IsFileCheckEnabled = true,
                OkContents = Res.common_Download,
                CancelContents = Res.common_Exit
            };
            AttatchedFilesVM.FileRawDataList.Clear();
            // "_계량기" is appended only when the viewer already has a save folder path, so an empty
            // path stays empty.
            if (!string.IsNullOrWhiteSpace(AttatchedFilesVM.FileSaveFolderPath))
            {
                AttatchedFilesVM.FileSaveFolderPath += "_계량기";
            }

            RunResult runResult = null;
            int fileCount = 0;
            // The request runs inside RunActionInProgressAsync with Begin and End progress
            // reports, and runResult and errorLog are filled from inside the lambda.
            await RunActionInProgressAsync(async progress =>
            {
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                progress?.Report(Res.common_Begin ?? "");

                //MainVM에서 Request
                var proxyResult = await MainVM.DataQueryCompletionPhotoOutputByPeriodByAttatchedFilesByMeterUnit(maintenanceKeyList, imgOutKind);
                runResult = proxyResult.QueryResult;
                if (runResult.IsSuccess)
                {
                    var dataList = proxyResult.ResultData.DataList;
                    fileCount = dataList.Count();
                    var totalCount = proxyResult.ResultData.TotalCount;
                    LogUtil.AddLog($"totalCount={totalCount} / fileCount={fileCount}");

                    // A successful response with zero files is turned into a failure so callers do
                    // not open an empty viewer.
                    if (fileCount <= 0)
                    {
                        errorLog = $"조회결과 파일이 없습니다!";
                        runResult = new RunResult(false, reason: errorLog);
                    }
                    else
                    {
                        // MaxFileItemsCapacity equals the number of files returned; for example, 7
                        // files give a capacity of 7.
                        AttatchedFilesVM.MaxFileItemsCapacity = fileCount;

                        if (!dataList.IsNullOrEmpty())
                        {
                            AttatchedFileList.AddRange(dataList);
                        }
                    }
                }
                else
                {
                    errorLog = proxyResult.ErrorLog;
                    if (string.IsNullOrWhiteSpace(errorLog))
                    {
                        errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    }
                    else
                    {
                        errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    }
                }

                progress?.Report(Res.common_End ?? "");
            }, Res.common_OnQuery);

            // Errors are only logged here; the caller learns the outcome from the returned
            // runResult.
            if (!string.IsNullOrWhiteSpace(errorLog))
            {
                LogUtil.AddLog($"{errorLog}", LogType.ERROR);
            }

            return runResult;
        }

        /// <summary>
        /// Task Return 첨부파일 조회
        /// </summary>
        /// <param name="maintenanceKeyList"></param>
        /// <returns></returns>
        public async Task<RunResult> TaskQueryAttatchedFile(IEnumerable<string> maintenanceKeyList)
        {
            // Unlike QueryAttatchedFile, this version has no progress wrapper, does not clear
            // AttatchedFileList and does not recreate AttatchedFilesVM, so files are added to
            // whatever the list already holds.
            RunResult runResult = null;
            try
            {
                string errorLog = null;
                if (maintenanceKeyList.IsNullOrEmpty())
                {
                    errorLog = "maintenanceKeyList is NULL";
                    return new RunResult(false, reason: errorLog);
                }

                int fileCount = 0;

                //MainVM에서 Request
                var proxyResult = await MainVM.DataQueryCompletionPhotoOutputByPeriodByAttatchedFilesByMeterUnit(maintenanceKeyList);
                runResult = proxyResult.QueryResult;
                if (runResult.IsSuccess)
                {
                    var dataList = proxyResult.ResultData.DataList;
                    fileCount = dataList.Count();
                    var totalCount = proxyResult.ResultData.TotalCount;
                    LogUtil.AddLog($"totalCount={totalCount} / fileCount={fileCount}");

                    // Zero files becomes a failure result; otherwise the returned files are added
                    // to AttatchedFileList.
                    if (fileCount <= 0)
                    {
                        errorLog = $"조회결과 파일이 없습니다!";
                        runResult = new RunResult(false, reason: errorLog);
                    }
                    else if (!dataList.IsNullOrEmpty())
                    {
                        AttatchedFileList.AddRange(dataList);                        
                    }
                }
                else
                {
                    errorLog = proxyResult.ErrorLog;
                    if (string.IsNullOrWhiteSpace(errorLog))
                    {
                        errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    }
                    else
                    {
                        errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    }
                }

                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    LogUtil.AddLog($"{errorLog}", LogType.ERROR);
                }
                return runResult;
            }
            catch (Exception)
            {
                // Any exception yields null instead of a RunResult, so callers must check for null
                // as well as IsSuccess.
                return null;
            }
        }

        /// <summary>
        /// (사진 또는 PDF)첨부파일 조회 - await
        /// </summary>
        /// <param name="maintenanceKeyList"></param>
        /// <returns></returns>
        public async Task<IEnumerable<FileInfoViewModel>> QueryAttatchedFileAsync(IEnumerable<string> maintenanceKeyList, ImgOutKind imgOutKind = ImgOutKind.사진대지)
        {
            // _imgOutErrLog is reset on entry so it only holds this call's error; on the empty-key
            // early return it stays null.
            _imgOutErrLog = null;
            IEnumerable<FileInfoViewModel> result = null;
            string errorLog = null;
            // A null or empty key list returns null without sending a request.
            if (maintenanceKeyList.IsNullOrEmpty())
            {
                errorLog = "maintenanceKeyList is NULL";
                return result;
            }

            RunResult runResult = null;
            int fileCount = 0;
            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

            //MainVM에서 Request
            var proxyResult = await MainVM.DataQueryCompletionPhotoOutputByPeriodByAttatchedFilesByMeterUnit(maintenanceKeyList, imgOutKind);
            runResult = proxyResult.QueryResult;
            if (runResult.IsSuccess)
            {
                var dataList = proxyResult.ResultData.DataList;
                fileCount = dataList.Count();
                var totalCount = proxyResult.ResultData.TotalCount;
                LogUtil.AddLog($"totalCount={totalCount} / fileCount={fileCount}");

                if (fileCount <= 0)
                {
                    errorLog = $"조회결과 파일이 없습니다!";
                    runResult = new RunResult(false, reason: errorLog);
                    // An empty sequence marks a successful query that found no files, separate
                    // from null, which marks failure or missing keys.
                    result = Enumerable.Empty<FileInfoViewModel>();
                }
                else if (!dataList.IsNullOrEmpty())
                {
                    // The files go back to the caller only; neither AttatchedFileList nor
                    // AttatchedFilesVM is changed.
                    result = dataList;
                }
            }
            else
            {
                errorLog = proxyResult.ErrorLog;
                if (string.IsNullOrWhiteSpace(errorLog))
                {
                    errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                }
                else
                {
                    errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                }
            }

            if (!string.IsNullOrWhiteSpace(errorLog))
            {
                LogUtil.AddLog($"{errorLog}", LogType.ERROR);
                // The error text is kept in _imgOutErrLog so a caller that gets null or an empty
                // sequence can read why afterwards.
                _imgOutErrLog = errorLog;
            }

            return result;
        }
        #endregion // Property or Method
    }
}
