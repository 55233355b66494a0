/*
 * Backs a period-based photo output screen: it opens maintenance detail menus for a selected row,
 * runs queries and manages its own lifecycle. The lifecycle overrides register message handlers
 * that reload the screen or broadcast a data reload when it closes. Dispose releases those
 * registrations and the weak event handlers on SuyonggaTotalInfoListVM. QueryAsync pages results
 * into SuyonggaTotalInfoListVM through its command, QueryAllListAsync returns every row directly,
 * and QueryAttatchedFile fills AttatchedFileList and builds a new AttatchedFilesVM for the matched
 * files. The queries share QueryParameterVM, LogStr and IsBusy, and InitMessaging must run before
 * Dispose or OnCloseRequested because it assigns MessagingService.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.Messaging;
using System.Collections;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Text.Json;
using System.Windows;
using System.Windows.Threading;

namespace NorveVio
{
    public partial class PhotoOutputByPeriodViewModel : DialogViewModel
    {
        /// <summary>
        /// Opens the detail menu for the selected row, choosing the menu by the row's maintenance
        /// type. Because the method is async void and nothing awaits it, any exception is caught
        /// and logged here rather than reaching a caller.
        /// </summary>
        private async void OnMaintenanceManagementDetailView(object obj)
        {
            try
            {
                // Returns silently, with no toast, when the command's can-execute check rejects
                // obj.
                if (!CanMaintenanceManagementDetailView(obj)) return;

                LogUtil.AddLog($"유지관리상세보기: obj={obj}");

                // Only a sequence of SuyonggaTotalInfoDtoViewModel is handled; any other object,
                // including null, skips this block and reaches the no-selection toast at the end.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems)
                {
                    if (targetItems.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    else if (targetItems.Count() != 1)
                    {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var targetItem = targetItems.FirstOrDefault();

                    // The history record decides which detail menu opens; without one an alert is
                    // shown and no menu is requested.
                    var targetHistoryByMaintenance = targetItem.HistoryBySuyonggaMaintenance;
                    if (targetHistoryByMaintenance != null)
                    {
                        var maintenanceKey = targetHistoryByMaintenance.MaintenanceKey;
                        var mngType = targetHistoryByMaintenance.MngType;

                        // The five AS-type values open the AS board detail; every other MngType
                        // opens the maintenance board detail, which also receives the maintenance
                        // key and the type.
                        if (mngType == MngType.AS요청
                            || mngType == MngType.AS승인
                            || mngType == MngType.AS거절 || mngType == MngType.AS처리
                            || mngType == MngType.AS이력)
                        {
                            // The AS detail receives the whole sequence rather than targetItem,
                            // but the count check above guarantees the sequence holds exactly one
                            // item.
                            var queryAfterServiceParam = new AfterServiceItemDetailViewQueryParameterDtoViewModel(null) { TargetSuyonggaInfoList = targetItems };

                            await Overlay.RequestMenu(MenuType.AS요청게시판_상세, loadParam: queryAfterServiceParam);
                        }
                        else
                        {
                            var queryMaintenanceBoardParam = new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel(null)
                            {
                                SuyonggaTotalInfo = targetItem,
                                MaintenanceKey = maintenanceKey,
                                MngType = mngType,
                            };
                            await Overlay.RequestMenu(MenuType.유지관리게시판_상세보기, loadParam: queryMaintenanceBoardParam);
                        }
                    }
                    else
                    {
                        DialogManager.Alert(Overlay, "수용가 변경 이력 정보가 없습니다!: HistoryBySuyonggaMaintenance");
                    }
                    // Returning here keeps the generic no-selection toast below from also
                    // appearing once a typed selection has been handled.
                    return;
                }

                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception exc)
            {
                // Failures are logged only, so the user sees no message when navigation throws.
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
            }
        }


        #region Override Methods

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// The base receives the LoadParam property rather than the loadParam argument, so a
        /// parameterless reload such as the one in the reload message handler runs with whatever
        /// LoadParam currently holds.
        /// </summary>
        public override async Task ReLoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // MessagingService is assigned only here, and OnCloseRequested and Dispose both call
            // it, so InitMessaging has to run before either of them.
            MessagingService = MessagingManager.Instance;

            // Reload requests are broadcast with a list of target menus; this screen reloads only
            // when its own menu type is in that list and ignores requests for other menus.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {

                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                if (message != null)
                {
                    if (message.TargetList.Contains(MenuType.준공사진저장_기간별))
                    {
                        await ReLoadAsync();
                    }
                }
            });

            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                if (message != null)
                {
                    var targetMenus = message.TargetMenus;
                    if (targetMenus.Contains(MenuType.준공사진저장_기간별))
                    {
                        
                    }
                }
            });
        }

        /// <summary>
        /// When SendUpdateNoti is set, other screens are asked to reload all common base data,
        /// tagged with this screen's menu type, before the base close logic runs.
        /// </summary>
        protected override void OnCloseRequested()
        {
            if (SendUpdateNoti)
            {
                MessagingService.SendMessage(new CommonBaseDataReloadRequestMessage<MenuType, CommonBaseDataType>(MenuType.준공사진저장_기간별, new List<CommonBaseDataType>() { CommonBaseDataType.ALL }));
            }

            base.OnCloseRequested();
        }

        /// <summary>
        /// Disposal runs before base.Destroyed, so the event handlers and message registrations are
        /// released before the base teardown.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        #endregion Override Methods


        #region Dispose

        /// <summary>
        /// The cleanup runs only while disposedValue is false, so a repeated call skips it;
        /// base.Dispose is still called every time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Each of the seven handlers attached to the list view model is removed
                    // through WeakEventManager, and nameof keeps each event name string in step
                    // with the list view model's members.
                    WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
                    WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);

                    // QueryAttatchedFile creates a new AttatchedFilesVM on every call, so only the
                    // most recent instance is disposed here.
                    if (AttatchedFilesVM != null)
                    {
                        AttatchedFilesVM.Dispose();
                        AttatchedFilesVM = null;
                    }

                    // Each collection is cleared and nulled only when it holds items, so an empty
                    // collection keeps its instance after disposal.
                    if (!AttatchedFileByPhotoListDict.IsNullOrEmpty())
                    {
                        AttatchedFileByPhotoListDict.Clear();
                        AttatchedFileByPhotoListDict = null;
                    }
                    if (!AttatchedFileList.IsNullOrEmpty())
                    {
                        AttatchedFileList.Clear();
                        AttatchedFileList = null;
                    }

                    // These two calls remove both message types registered in InitMessaging.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        #endregion Dispose


        /// <summary>
        /// Builds a separate remote-unit filter for this screen, starting from MainVM's project and
        /// company lists.
        /// </summary>
        public void Init(
            [System.Runtime.CompilerServices.CallerMemberName]
        string caller = "")
        {
            LogUtil.AddLog("Init Called: caller=" + caller);
            // The filter is created with this view model as its owner, and any filter from an
            // earlier Init call is replaced.
            QueryFilterByRemoteUnitVM = new QueryFilterByRemoteUnitDtoViewModel(this);
            QueryFilterByRemoteUnitVM.ExcludeDummyCompany = true;

            // Dummy entries and select-all dummy entries are dropped. Because the filtered items
            // go into new ObservableCollections, adding or removing entries here does not change
            // MainVM's collections, although the item objects are the same instances.
            var targetProjectList = MainVM.QueryFilterByRemoteUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);
            QueryFilterByRemoteUnitVM.TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(targetProjectList);

            var companyList = MainVM.QueryFilterByRemoteUnitVM.CompanyList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);
            QueryFilterByRemoteUnitVM.CompanyList = new ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel>(companyList);
        }

        /// <summary>
        /// loadParam serves only as a type check; the query itself is built from QueryParameterVM.
        /// </summary>
        public async Task QueryAsync(object? loadParam)
        {
            try
            {
                if (loadParam is PhotoOutputByPeriodQueryParameterDtoViewModel)
                {

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(Res.common_Begin ?? "");

                        // The pagination item is also stored in LastPageQueryParam, and the
                        // command below receives that stored instance.
                        var pageParam = LastPageQueryParam = new PaginationQueryItemViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM);
                        pageParam.AsAsync = false;


                        // The paging command runs inside Task.Run, off the calling thread, while
                        // the progress action reports begin and end.
                        await Task.Run(() =>
                        {
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });
                        progress?.Report(Res.common_End ?? "");

                    }, Res.common_OnQuery);
                }
                else
                {
                    var log = $"loadParam type mismatch: {loadParam}";
                    // Type-mismatch messages build up in LogStr, separated by a dashed line. For
                    // example, an empty LogStr becomes just the new message, while a non-empty one
                    // gets the separator and the message appended.
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = log;
                    }
                    else
                    {
                        LogStr += $"\r\n---------------\r\n{log}";
                    }
                }

                // Any text left in LogStr, including text set during the query, is logged as an
                // error and shown in an alert.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // The finally block clears LogStr and IsBusy on every path, so each call starts
                // with an empty log and the busy indicator off.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Returns every matching row without going through the list view model's paging command:
        /// the items on success, an empty sequence when the query succeeds with no rows, and null
        /// on a query failure or a parameter type mismatch.
        /// </summary>
        public async Task<IEnumerable<SuyonggaTotalInfoDtoViewModel>?> QueryAllListAsync(PhotoOutputByPeriodQueryParameterDtoViewModel? loadParam)
        {
            IEnumerable<SuyonggaTotalInfoDtoViewModel>? result = default;
            string? errorLog = default;
            if (loadParam is PhotoOutputByPeriodQueryParameterDtoViewModel queryParamVm)
            {
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report(Res.common_Begin ?? "");

                    // IsAllSearch is switched on for this query and switched off again after the
                    // progress action completes. If an exception escapes, the reset is skipped.
                    QueryParameterVM.IsAllSearch = true;
                    // The query is built from QueryParameterVM rather than queryParamVm, using
                    // int.MaxValue in the pagination item and AsAsync set to true.
                    var pageParam = new PaginationQueryItemViewModel<PhotoOutputByPeriodQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, int.MaxValue, QueryParameterVM);
                    pageParam.AsAsync = true;

                    // The second argument passed to MainVM is false.
                    var runResult = await MainVM.DataQueryCompletionPhotoOutputByPeriod(pageParam, false);
                    var queryResult = runResult.QueryResult;
                    if (queryResult.IsSuccess)
                    {
                        var items = runResult.ResultData.Items;
                        // A successful query with zero items yields an empty sequence, not null,
                        // so callers can tell "no rows" apart from a failure.
                        if (items.IsNullOrEmpty())
                        {
                            errorLog = $"조회결과가 없습니다!";
                            queryResult = new RunResult(false, errorLog);
                            result = Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();
                        }
                        else
                        {
                            result = items;
                        }
                    }
                    else
                    {
                        // The failure text combines the ErrorLog reported by the query with the
                        // result code, the displayed error code and the reason, each on its own
                        // line.
                        errorLog = runResult.ErrorLog;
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
            // This reset runs on both branches, including a parameter type mismatch, so
            // IsAllSearch is back to false before the method returns.
            QueryParameterVM.IsAllSearch = false;
            return result;
        }

        /// <summary>
        /// Loads the attached files for the given maintenance keys into AttatchedFileList and a
        /// newly built file viewer model. It returns the query's RunResult, or a failed RunResult
        /// when there are no keys or no files.
        /// </summary>
        public async Task<RunResult?> QueryAttatchedFile(IEnumerable<string> maintenanceKeyList)
        {
            string? errorLog = default;
            // A null or empty key list returns a failed RunResult before any state is touched.
            if (maintenanceKeyList.IsNullOrEmpty())
            {
                errorLog = $"maintenanceKeyList is NULL";
                return new RunResult(false, errorLog);
            }

            // Clear assumes AttatchedFileList is not null, but Dispose nulls it when it held
            // items, so this method must be called before disposal.
            AttatchedFileList.Clear();

            // When MainVM is null, file size shrinking is treated as not disabled.
            var isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;

            // A new viewer is created on every call, replacing the previous one, and is set up for
            // checking and downloading files with deletion turned off.
            AttatchedFilesVM =
            new FileItemsViewModel(
                false, false, false, true, 5, null, null, true, null, false, isFileSizeShrinkDisabled, this)
            {
                TitleText = "이미지보기",
                Title = "",
                MainItemTitle = "사진설명",
                IsConstraintGuideEnabled = false,

                IsFileDeleteEnabled = false,
                IsFileDownloadEnabled = true,

                IsFileCheckAllEnabled = true,
                IsFileCheckEnabled = true,

                OkContents = Res.common_Download,
                CancelContents = Res.common_Exit,
            };
            AttatchedFilesVM.FileRawDataList.Clear();

            // The suffix is appended only when a save folder path is already set, so an empty path
            // stays empty.
            if (!string.IsNullOrWhiteSpace(AttatchedFilesVM.FileSaveFolderPath))
            {
                AttatchedFilesVM.FileSaveFolderPath = $"{AttatchedFilesVM.FileSaveFolderPath}_단말기";
            }

            RunResult? queryResult = default;

            var fileCount = 0;

            await RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                progress?.Report(Res.common_Begin ?? "");

                // Apart from the keys, the arguments are fixed: null, then true, true and false.
                var runResult = await MainVM.DataQueryCompletionPhotoOutputByPeriodByAttatchedFiles(
                    maintenanceKeyList, null, true, true, false);
                queryResult = runResult.QueryResult;
                if (queryResult.IsSuccess)
                {
                    var responseList = runResult.ResultData.DataList;
                    // DataList is counted once here, and that count drives both the no-files check
                    // and the viewer's capacity.
                    fileCount = responseList.Count();

                    var totalCount = runResult.ResultData.TotalCount;
                    LogUtil.AddLog($"totalCount={totalCount} / fileCount={fileCount}");

                    // Zero files turns a successful query into a failed RunResult carrying the
                    // no-files message.
                    if (fileCount <= 0)
                    {
                        errorLog = $"조회결과 파일이 없습니다!";
                        queryResult = new RunResult(false, errorLog);
                    }
                    else
                    {
                        // The viewer's capacity matches the number of returned files, so 12 files
                        // give a capacity of 12.
                        AttatchedFilesVM.MaxFileItemsCapacity = fileCount;
                        if (!responseList.IsNullOrEmpty())
                        {
                            AttatchedFileList.AddRange(responseList);
                        }
                    }
                }
                else
                {
                    errorLog = runResult.ErrorLog;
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

            // Errors are only logged here; the caller has to inspect the returned RunResult to
            // learn that the query failed.
            if (!string.IsNullOrWhiteSpace(errorLog))
            {
                LogUtil.AddLog(errorLog, LogType.ERROR);
            }

            return queryResult;
        }
    }

}
