/*
 * Drives a paged grid of records fetched through MainVM.DataQueryRemoteUnitWorkersStatus. The
 * constructor wires a list view model to that query, and QueryAsync starts each search by running
 * the list's page command for page 1 with 100 rows. The list raises eight events, added through
 * WeakEventManager in the constructor and removed in Dispose. Their handlers update the pagination
 * text, the selected record and the side panel. A column filter list built from the app
 * configuration is shared with the column selector and decides which columns go into Excel
 * exports. Bookmark changes either delete directly or hand items to the interest group menu,
 * depending on two flags kept by the bookmark list setters.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using AlraVio;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using static FensaTia.Localization.Res;
using Res = NorveVio.Localization.Res;
using Action = System.Action;
using ObvoTo;

namespace NorveVio
{
    /// <summary>
    /// Commands are created lazily, collaborators are built in the constructor, and teardown runs
    /// through Destroyed, which calls Dispose to detach the list event handlers before base
    /// teardown.
    /// </summary>
    public class RemoteUnitWorkersStatusViewModel : DialogViewModel
    {
        #region Fields
        private SubPanelViewModel _subPanelVM;
        private RemoteUnitWorkersStatusQueryParameterDtoViewModel _queryParameterVM;
        private ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        /// <summary>
        /// Holds the page-1 query most recently built by QueryAsync; the all-pages export builds
        /// its own parameters and does not touch it.
        /// </summary>
        private PaginationQueryItemViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel> _lastPageQueryParam;
        private ColumnSelectorViewModel _columnSelectorVM;
        private bool _columnSelectorVisible;
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        /// <summary>
        /// Refilled with the column type of every checked column each time a checkbox in the column
        /// filter list changes; see the handler in CreateDataGridColumnFilterListViewModel.
        /// </summary>
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        private bool _showBookMarkGroupPopup;
        private bool _hasOnlyRemoveItems;
        /// <summary>
        /// The two bookmark lists feed OnApplyInterestSuyongga, and their setters recompute
        /// ShowBookMarkGroupPopup and HasOnlyRemoveItems.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        private RelayCommand<object> _queryCommand;
        private RelayCommand<object> _excelExportCommand;
        private RelayCommand<object> _selectColumnCommand;
        private RelayCommand<object> _applyInterestSuyonggaCommand;
        /// <summary>
        /// Rows per server query and per output file in the all-pages export; 25,000 total rows
        /// give Ceiling(2.5) = 3 queries, for pages 1, 2 and 3.
        /// </summary>
        private const int excelDownloadPageSize = 10000;
        #endregion

        #region Commands

        #region Local
        /// <summary>
        /// Each command is created on first read with ??= and then reused, so the instances handed
        /// to QueryParameterVM in the constructor are the same ones the view binds to. The backing
        /// fields stay null until read, which is why LoadAsync uses ?. on the apply command.
        /// </summary>
        public ICommand QueryCommand
        {
            get
            {
                return _queryCommand ??=
                    new RelayCommand<object>(OnQuery, CanQuery);
            }
        }
        public ICommand ExcelExportCommand
        {
            get
            {
                return _excelExportCommand ??=
                    new RelayCommand<object>(OnExcelExport, CanExcelExport);
            }
        }
        public ICommand SelectColumnCommand //컬럼표시
        {
            get
            {
                return _selectColumnCommand ??=
                    new RelayCommand<object>(OnSelectColumn, CanSelectColumn);
            }
        }
        public ICommand ApplyInterestSuyonggaCommand
        {
            get
            {
                return _applyInterestSuyonggaCommand ??=
                    new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga);
            }
        }
        #endregion



        #region Excel export
        /// <summary>
        /// Always true, so the guard at the top of OnExcelExport never returns early.
        /// </summary>
        private bool CanExcelExport(object obj)
        {
            return true;
        }
        /// <summary>
        /// async void, so no exception can reach the command caller; everything is caught and
        /// logged here. The user first picks current-page or all-pages export, then a save path,
        /// and an empty path ends the method without writing anything.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) return;
                LogUtil.AddLog($"{common_Excel} 내보내기: obj={obj}");
                // IsBusy is set before the choice dialog is shown and cleared in finally on every
                // exit, an early return after an empty file path included.
                IsBusy = true;
                // The three button labels map to OK (current page), Apply (all pages) and a
                // cancel option. Cancel, or closing the dialog, matches neither branch, so nothing
                // is exported.
                DialogReturnType? ret = DialogManager.ConfirmAlt(Overlay, Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string> { "현재", "전체", "취소" });
                if (ret == DialogReturnType.OK) //현재페이지 전체조회
                {
                    string filepath = UtilExcel.OpenExcelSaveDialog("계량기작업자별작업현황", false);
                    if (string.IsNullOrEmpty(filepath))
                        return;
                    // Current-page export writes the rows already held in
                    // SuyonggaTotalInfoListVM.Items to the chosen path, without another server
                    // query.
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{common_Excel}: {common_Begin}");
                        var excelItemSource = new List<Dictionary<string, string>>();
                        // Row dictionaries are built on a thread-pool thread. The DataTable
                        // conversion and file write that follow run after the await, back in the
                        // progress action.
                        await Task.Run(() =>
                        {
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                // Each checked column adds the first key/value pair that
                                // CheckColumnByDic returns for this row. When ColumnSelectorVM is
                                // null this step is skipped, and the dictionary holds only what
                                // FixColumnAdd puts in.
                                if (ColumnSelectorVM != null)
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                ExcelConvertManager.FixColumnAdd(MenuType.원격단말기작업자별작업현황조회, dic, row);
                                excelItemSource.Add(dic);
                            }
                        });
                        // ConvertToDataTable turns the list of per-row dictionaries into one table
                        // for PagingExcelExport.
                        DataTable excelData = UtilExcel.ConvertToDataTable(excelItemSource);
                        UtilExcel.PagingExcelExport(filepath, "계량기작업자별작업현황", null, excelData, true, false, false, "");
                        progress?.Report($"{common_Excel}: {common_End}");
                    });
                }
                else if (ret == DialogReturnType.APPLY)
                {
                    string filepath = UtilExcel.OpenExcelSaveDialog("계량기작업자별작업현황", false);
                    if (string.IsNullOrEmpty(filepath))
                        return;
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(common_Begin ?? "");

                        // The page count rounds up, so a partial last page is still fetched:
                        // 25,000 items at 10,000 per page give 3 pages. With 0 items Range(1, 0)
                        // is empty, and no query runs and no file is made.
                        var totalPages = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / (double)excelDownloadPageSize);
                        var pageNumbers = Enumerable.Range(1, totalPages);

                        foreach (var pageNumber in pageNumbers)
                        {
                            // Each page is requested by number with AsAsync set. Pages are awaited
                            // one after another, so at most one page query is in flight at a time.
                            var queryParam = new PaginationQueryItemViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel>
                                (PageMoveType.DesignatedPage, 0, pageNumber, excelDownloadPageSize, QueryParameterVM)
                            { AsAsync = true };
                            // ExcelQueryAsync writes each page to its own numbered file derived
                            // from filepath rather than to filepath itself.
                            await ExcelQueryAsync(filepath, queryParam, ColumnSelectorVM);
                        }
                    });
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Runs one server page query and writes its rows to a separate workbook. loadParam must be
        /// a PaginationQueryItemViewModel of RemoteUnitWorkersStatusQueryParameterDtoViewModel. For
        /// any other type, or null, the as-cast yields null and the method only clears LogStr and
        /// IsBusy in finally.
        /// </summary>
        public async Task ExcelQueryAsync(string path, object loadParam, ColumnSelectorViewModel colvm = null)
        {
            var param = loadParam as PaginationQueryItemViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel>;
            try
            {
                if (param != null)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.ERROR);
                        progress?.Report(common_Begin ?? "");
                        progress?.Report($"엑셀 {param.TargetPageIndex}페이지 출력");
                        LogUtil.AddLog("Start Excel Export 서버조회시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                        var dqr = await MainVM.DataQueryRemoteUnitWorkersStatus(param);
                        // On success the rows are converted. On failure the error text is logged,
                        // and an alert naming the page is posted with BeginInvoke, since this code
                        // may run off the UI thread.
                        if (dqr.QueryResult.IsSuccess)
                        {
                            var result = dqr.ResultData.Items;
                            LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);

                            // An empty page only logs a zero-row entry, so no file is written for
                            // that page number.
                            if (!result.IsNullOrEmpty())
                            {
                                var excelItemSource = new List<Dictionary<string, string>>();

                                await Task.Run(() =>
                                {
                                    foreach (var row in result)
                                    {
                                        Dictionary<string, string> dic = new Dictionary<string, string>();
                                        if (colvm != null)
                                            dic.AddRange(colvm.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                        ExcelConvertManager.FixColumnAdd(MenuType.원격단말기작업자별작업현황조회, dic, row);
                                        excelItemSource.Add(dic);
                                    }
                                });
                                DataTable excelData = UtilExcel.ConvertToDataTable(excelItemSource);
                                LogUtil.AddLog("End Excel Export 가공종료/엑셀출력시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                                // path is expected to end in a five-character extension: for
                                // report.xlsx and page 3, the stem report gives report_3.xlsx. A
                                // path shorter than five characters makes Substring throw, and the
                                // catch below logs it.
                                string newPath = path.Substring(0, path.Length - 5);
                                UtilExcel.PagingExcelExport($"{newPath}_{param.TargetPageIndex}.xlsx", "계량기작업자별작업현황", null, excelData, false, false, false, "");
                                LogUtil.AddLog("End Excel Export 엑셀출력종료: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                            }
                            else
                            {
                                LogUtil.AddLog("Excel Export 서버조회종료 RowCount = 0 ; " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                            }
                        }
                        else
                        {
                            var errLog = $"{dqr.ErrorLog}\r\n- {dqr.QueryResult.ResultCode}({common_ErrorCode}: {dqr.QueryResult.ResultErrorCodeDisplay})\r\n- {dqr.QueryResult.Reason}";
                            LogUtil.AddLog(errLog, LogType.ERROR);
                            BeginInvoke(new Action(() => DialogManager.Alert(Overlay, $"엑셀 {param.TargetPageIndex}페이지 출력 실패\r\n{errLog}")));
                        }
                    });
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // LogStr and IsBusy are reset whether the page succeeded, failed or threw.
                LogStr = "";
                IsBusy = false;
            }
        }
        #endregion



        /// <summary>
        /// Always true, so OnQuery's guard never stops a query.
        /// </summary>
        private bool CanQuery(object obj)
        {
            return true;
        }
        /// <summary>
        /// Awaits QueryAsync with the current QueryParameterVM. Any exception is logged here, since
        /// none can propagate out of an async void handler.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj)) return;
                LogUtil.AddLog($"조회: obj={obj}");
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }



        private bool CanSelectColumn(object obj)
        {
            return true;
        }
        /// <summary>
        /// Flips ColumnSelectorVisible on each invocation; the column list itself is created in the
        /// constructor, not here.
        /// </summary>
        private void OnSelectColumn(object obj) //컬럼 표시선택
        {
            try
            {
                if (!CanSelectColumn(obj)) return;
                LogUtil.AddLog($"{common_SelectColumn}: obj={obj}");
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
                ColumnSelectorVisible = !ColumnSelectorVisible;
                _ = ColumnSelectorVM.DataGridColumnFilterListVM;

            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }



        /// <summary>
        /// Enabled only while IsDirty is true. LoadAsync clears IsDirty and calls
        /// NotifyCanExecuteChanged so a bound control refreshes; RelayCommand does not re-query
        /// CanExecute on its own.
        /// </summary>
        private bool CanApplyInterestSuyongga(object obj)
        {
            if (IsDirty) return true;
            else return false;
        }
        /// <summary>
        /// Chooses between two bookmark paths using flags kept by the list setters. With
        /// HasOnlyRemoveItems, bookmarks are deleted directly on the server; otherwise, with
        /// ShowBookMarkGroupPopup, the items go to the interest group menu. With both flags false,
        /// nothing happens beyond the log line.
        /// </summary>
        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (!CanApplyInterestSuyongga(obj)) return;
                LogUtil.AddLog($"{common_ApplyFavoriteSuyongga}: obj={obj}");
                string? errorLog = null;
                if (HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}");
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{common_Delete}: {common_Begin}");
                        var ret = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true, true);
                        // A successful call can still report per-item failures in FailList. Those
                        // only add an alert with the success and fail counts, and the reload
                        // message below is sent either way.
                        if (ret.QueryResult.IsSuccess)
                        {
                            var successList = ret.ResultData.SuccessList;
                            var failList = ret.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            // Builds a reload message targeting this menu type and sends it
                            // through MessagingService, which InitMessaging assigns.
                            var reloadMsg = new DataReloadRequestMessageWithTarget<MenuType>(
                                new List<MenuType> { MenuType.원격단말기작업자별작업현황조회 }.Distinct().ToList(), MenuType.원격단말기작업자별작업현황조회);
                            MessagingService.SendMessage(reloadMsg);
                        }
                        else
                        {
                            // errorLog is captured by the alert lambda, so the posted alert shows
                            // this formatted text even after the progress action returns.
                            errorLog = $"{ret.ErrorLog}\r\n- {ret.QueryResult.ResultCode}({common_ErrorCode}: {ret.QueryResult.ResultErrorCodeDisplay})\r\n- {ret.QueryResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            BeginInvoke(new Action(() => DialogManager.Alert(Overlay, errorLog)));
                        }
                        progress?.Report($"{common_Delete}: {common_End}");
                    }, common_BookmarkSuyongga);
                }
                else if (ShowBookMarkGroupPopup)
                {
                    // Union merges the add and remove lists and drops duplicates by default
                    // equality, so an item in both counts once: 2 adds and 3 removes sharing 1
                    // item give 4 targets.
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    // An empty target set throws; the catch below logs it, and the user sees no
                    // alert.
                    if (bookmarkTargetItems.Count() <= 0) throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    else
                    {
                        LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}");
                    }
                    // Opens the interest group menu, passing this menu type and the merged items.
                    MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.원격단말기작업자별작업현황조회, bookmarkTargetItems);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }



        private bool CanFrozenHistory(object obj)
        {
            return true;
        }
        /// <summary>
        /// Only logs the call; it reads and changes no state.
        /// </summary>
        private void OnFrozenHistory(object obj)
        {
            try
            {
                if (!CanFrozenHistory(obj)) return;
                LogUtil.AddLog($"동파이력: obj={obj}");
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Construction order matters: MainVM is set first because the sub panel, the list's
        /// PageQueryDelegate and the column filter list all read from it.
        /// </summary>
        public RemoteUnitWorkersStatusViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "원격단말기 작업자별 작업현황 조회 VM";
            MainVM = ViewModelMain.Instance;
            // UserInfo 프로퍼티 초기화
            UserInfo = MainVM.AppConfig.UserInfo;
            // The parameter view model receives this view model's own QueryCommand and
            // ExcelExportCommand, which forces their lazy creation here.
            QueryParameterVM = new RemoteUnitWorkersStatusQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand
            };

            SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900,
                IsSubPanelOn = false,
                IsSubPanelToggleVisible = true,
            };

            // In a fresh instance the backing field starts null, so this whole list setup, handler
            // registration included, runs once per view model.
            if (SuyonggaTotalInfoListVM == null)
            {
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item => item.SuyonggaInfo?.SuyonggaTitle,
                    GetItemCategoryDelegate = item => item.SuyonggaInfo?.SuyonggaNumber ?? "",
                    PageQueryDelegate = MainVM.DataQueryRemoteUnitWorkersStatus,
                };
                // Case-insensitive substring match on SuyonggaTitle, so keyword "Ab" matches title
                // "xaby". A blank or whitespace keyword, and objects of any other type, always
                // pass.
                SuyonggaTotalInfoListVM.Filter = obj =>
                {
                    if (obj is SuyonggaTotalInfoDtoViewModel item)
                    {
                        string searchText = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(searchText))
                            return true; // 검색어가 없으면 항목을 표시
                        searchText = searchText.ToLower();
                        // 이름을 확인하여 검색어가 포함된 아이템 필터
                        return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(searchText);
                    }
                    return true;
                };
                SuyonggaTotalInfoListVM.InitiaizeVM();
                // LoadAsync is started but not awaited, so the constructor returns before the list
                // finishes loading.
                SuyonggaTotalInfoListVM.LoadAsync();

                // WeakEventManager holds this view model only weakly, so the list's events do not
                // keep it alive. Dispose removes the same eight handlers with matching type
                // arguments.
                WeakEventManager<ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>,
                    ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>,
                    ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>,
                    ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>,
                    ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>,
                    BookMarkStatusChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);

                // Reads the list's current selection at build time. With exactly one loaded item,
                // the SelectedSuyongga getter overrides this anyway.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;

                SuyonggaTotalInfoListVM.FrozenColumnCount = 0; //Fixed to Left
            }

            // The filter list is built after the grid list, and the same instance is given to
            // ColumnSelectorVM. Checking a column there therefore changes both the selector and
            // the columns the Excel export includes.
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.원격단말기작업자별작업현황조회);
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM
            };
        }
        #endregion

        #region Public Properties

        #region Common
        /// <summary>
        /// Set once in the constructor from ViewModelMain.Instance; every server query, menu
        /// request and configuration read goes through it.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public SubPanelViewModel SubPanelVM
        {
            get => _subPanelVM;
            set => SetProperty(ref _subPanelVM, value);
        }
        public RemoteUnitWorkersStatusQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }
        #endregion

        #region Item
        public ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }
        /// <summary>
        /// When exactly one item is loaded, reading this returns the first raw item and overwrites
        /// the stored field, without raising change notification. Otherwise it returns whatever the
        /// setter last stored.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                if (HasSingleSuyongga)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set => SetProperty(ref _selectedSuyongga, value);
        }
        /// <summary>
        /// Recomputed from Items.Count on every read and cached into _hasSingleSuyongga; 1 item
        /// gives true, and 0 or 2 give false.
        /// </summary>
        public bool HasSingleSuyongga
        {
            get
            {
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
                if (_hasSingleSuyongga)
                    return _hasSingleSuyongga;
                else
                    return _hasSingleSuyongga;
            }
        }
        /// <summary>
        /// True when the loaded Items collection is empty; like HasSingleSuyongga, it reads the
        /// list directly on every access.
        /// </summary>
        public bool HasNoSuyongga
        {
            get
            {
                return SuyonggaTotalInfoListVM.Items.Count == 0;
            }
        }

        private bool _hasSingleSuyongga = false;
        /// <summary>
        /// QueryAsync assigns this before executing the page command, so it reflects the most
        /// recent search.
        /// </summary>
        public PaginationQueryItemViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel> LastPageQueryParam { get => _lastPageQueryParam; set => SetProperty(ref _lastPageQueryParam, value); }
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM //컬럼표시
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }
        #endregion
        #region Favorites
        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }
        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }
        /// <summary>
        /// Setting a different list makes ShowBookMarkGroupPopup true when the list has items and
        /// false when it is null or empty. Assigning the same reference leaves the flag unchanged,
        /// because SetProperty then returns false.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    if (_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
                    {
                        ShowBookMarkGroupPopup = false;
                    }
                    else ShowBookMarkGroupPopup = true;
                }
            }
        }
        /// <summary>
        /// HasOnlyRemoveItems becomes true only when this list has items and ShowBookMarkGroupPopup
        /// is false at that moment, so the add list must be assigned first. With 0 adds and 2
        /// removes the delete path runs; with 1 add and 2 removes the popup path runs. Changing the
        /// add list later does not recompute this flag.
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                }
            }
        }
        #endregion

        #endregion

        #region Methods

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Clears the dirty state before querying, so the apply-bookmark command stays disabled
        /// until something sets IsDirty again.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            // A MeterUnitWorkResultHistoryQueryParameterDtoViewModel argument is forwarded as is.
            // QueryAsync proceeds only for a RemoteUnitWorkersStatusQueryParameterDtoViewModel and
            // reports a type mismatch otherwise. Any other argument, null included, queries with
            // QueryParameterVM.
            if (loadParam is MeterUnitWorkResultHistoryQueryParameterDtoViewModel param)
            {
                await QueryAsync(param);
            }
            else
                await QueryAsync(QueryParameterVM);
        }
        /// <summary>
        /// The stored LoadParam is passed to the base class, not the loadParam argument.
        /// </summary>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // Assigned after the base setup; OnApplyInterestSuyongga sends its reload message
            // through it.
            MessagingService = MessagingManager.Instance;
        }
        /// <summary>
        /// Dispose runs first, so the list handlers are detached before base teardown.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        #endregion

        #region Third-party Methods
        #region IDisposable
        /// <summary>
        /// The disposedValue guard keeps a repeated call from removing the handlers again. Handlers
        /// are removed only on the disposing path, and the base Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
                    WeakEventManager<ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>,
                        ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>,
                        ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>,
                        ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>,
                        ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>,
                        BookMarkStatusChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region Custom Methods

        #region 서버조회
        /// <summary>
        /// Starts a fresh search at page 1 with 100 rows. The argument only gates the run by type;
        /// the query itself carries QueryParameterVM. The list's page command runs on a thread-pool
        /// thread and reaches the server through the list's PageQueryDelegate.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is RemoteUnitWorkersStatusQueryParameterDtoViewModel param)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(common_Begin ?? "");
                        if (SuyonggaTotalInfoListVM != null)
                        {
                            var pageIndex = SuyonggaTotalInfoListVM.CurrentPageIndex;
                            var pageCount = SuyonggaTotalInfoListVM.TotalPagesCount;
                            var delegateParameter = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                            if (delegateParameter != null)
                            {
                                var dlgParam = delegateParameter;
                            }
                        }
                        // The local shadows the property of the same name; this.LastPageQueryParam
                        // receives the same object two lines below.
                        var LastPageQueryParam = new PaginationQueryItemViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM);
                        // Unlike the export pages, which set AsAsync to true, this page query is
                        // built with AsAsync false.
                        LastPageQueryParam.AsAsync = false;
                        this.LastPageQueryParam = LastPageQueryParam;
                        await Task.Run(() =>
                        {
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });
                        progress?.Report(common_End ?? "");
                    }, common_OnQuery);
                }
                else
                {
                    // The mismatch text is appended to any existing LogStr below a dashed
                    // separator line; a non-empty LogStr then triggers the alert below.
                    string logst = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                        LogStr = logst ?? "";
                    else
                        LogStr = $"{LogStr}\r\n---------------\r\n{logst}";
                }

                // Any LogStr text left after either path is logged and shown in an alert; finally
                // then clears it, so the next call starts empty.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }
        #endregion

        /// <summary>
        /// Builds the checkable column list for filterTarget from
        /// MainVM.AppConfig.DataGridColumnFilteListDict. Check changes are written back into the
        /// configuration's own DataColumnItem objects. Any exception, a missing dictionary key
        /// included, is logged, and an empty list view model without parent is returned, so callers
        /// never get null.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                // 옵션 설정에서 선택한 항목 표시
                ItemsControlViewModel<object, DataColumnItem> listVM = null;
                listVM = new ItemsControlViewModel<object, DataColumnItem>(null);
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = item => item.ColumnName,
                    GetItemCategoryDelegate = item => item.ColumnGroup
                };
                // Matches the search keyword case-insensitively against ColumnName only; a blank
                // keyword and non-column objects always pass.
                listVM.Filter = obj =>
                {
                    if (obj is DataColumnItem item)
                    {
                        string searchText = listVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(searchText))
                            return true; // 검색어가 없으면 항목을 표시
                        searchText = searchText.ToLower();
                        string name = item.ColumnName.ToLower();
                        string group = item.ColumnGroup.ToLower();
                        // 이름을 확인하여 검색어가 포함된 아이템 필터
                        return name.Contains(searchText);
                    }
                    return true;
                };
                listVM.InitiaizeVM();
                // On every check change, the checked column types are recorded first. Each
                // configured item's IsSelected is then set true if the item is fixed or checked,
                // and false otherwise, so a fixed column stays selected even when unchecked.
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();
                    // 지정된 DataGridColumnFilterTarget에 해당하는 설정 항목
                    var shownItems = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                    foreach (var shownItem in shownItems)
                    {
                        // 고정 항목이거나 체크된 항목인 경우
                        if (shownItem.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(shownItem.ColumnType))
                        {
                            shownItem.IsSelected = true;
                        }
                        // 체크되지 않은 항목인 경우
                        else
                        {
                            shownItem.IsSelected = false;
                        }
                    }

                    var selItemsCount = listVM.Items.Where(i => i.IsSelected == true).Count();
                    var notSelItemsCount = listVM.Items.Where(i => i.IsSelected == false).Count();
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                    // PaginationInfo shows the display names of the checked columns, joined by
                    // AggregatedPrint.
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
                };
                List<DataColumnItem> list = null;
                list = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                // A null or empty configuration list leaves listVM without items and logs an
                // error; listVM is still returned.
                if (!list.IsNullOrEmpty())
                {
                    listVM.LoadData(list, false, true);
                    // Copies each configured IsSelected onto both the payload and its selectable
                    // wrapper by matching ColumnType. This loops items × config entries, so 30
                    // columns mean 900 comparisons. If two config entries share a ColumnType, the
                    // later one wins.
                    foreach (SelectableItemViewModel<DataColumnItem> selectableItem in listVM.Items)
                    {
                        foreach (var appConfigItem in list)
                        {
                            if (appConfigItem.ColumnType == selectableItem.Payload.ColumnType)
                            {
                                selectableItem.Payload.IsSelected = selectableItem.IsSelected = appConfigItem.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
                }
                return listVM;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }

        #endregion

        #region Item Event handler

        /// <summary>
        /// A failed run shows its Reason in an alert posted with BeginInvoke, because this handler
        /// may be called off the UI thread. A successful run needs no action here.
        /// </summary>
        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (!e.RunResult.IsSuccess)
            {
                string? errLog = null;
                errLog = e.RunResult.Reason;
                BeginInvoke(new Action(() =>
                DialogManager.Alert(Overlay, errLog)));
            }
        }

        /// <summary>
        /// Sets PaginationInfo to the loaded item count, followed by the literal text AttachedData
        /// when the list has attached data.
        /// </summary>
        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} " +
                $"/  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            if (SuyonggaTotalInfoListVM != null)
            {
                var currentTotalItemsCount = SuyonggaTotalInfoListVM.Items.Count();
                var delegateParameter = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                if (delegateParameter != null)
                {
                    var dlgParam = delegateParameter;
                }
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {currentTotalItemsCount}항목 / {((SuyonggaTotalInfoListVM.AttachedData != null) ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// Only logs; nothing here changes state. A null ItemCollectionView skips the log line.
        /// </summary>
        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            var icv = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (icv != null) LogUtil.AddLog($"ItemCollectionChanged / Total Count: {icv.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count}" +
                $" / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }

        /// <summary>
        /// Only the first selected item matters: it becomes SelectedSuyongga and the sub panel's
        /// record, and PaginationInfo shows its title and MeterManId. If its SuyonggaInfo is null,
        /// both are cleared; an empty selection changes nothing.
        /// </summary>
        private void ItemSelectionChanged(object? sender, ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel,
            SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} " +
                $"/ ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var first = e.Items.FirstOrDefault();
            if (first != null)
            {
                if (first.Payload.SuyonggaInfo != null)
                {
                    SuyonggaTotalInfoListVM.PaginationInfo = $"{first.Payload.SuyonggaInfo.SuyonggaTitle}/{first.Payload.SuyonggaInfo.MeterManId}";
                    SelectedSuyongga = first.Payload;
                    SubPanelVM.SuyonggaTotalInfo = SelectedSuyongga;
                }
                else
                {
                    SelectedSuyongga = null;
                    SubPanelVM.SuyonggaTotalInfo = null;
                }
            }
        }
        /// <summary>
        /// Refreshes PaginationInfo with the titles of all checked rows; rows whose SuyonggaInfo is
        /// null add null to the joined text.
        /// </summary>
        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel,
            SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  " +
                $"/ IsBackground={Thread.CurrentThread.IsBackground}");
            if (e.Items.FirstOrDefault() is SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> first)
            {
                var list = SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
            }
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo?.SuyonggaTitle).AggregatedPrint();
        }
        /// <summary>
        /// Only logs the selection mode, selection unit and cell count.
        /// </summary>
        private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel,
            SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / " +
                $"{SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} " +
                $"/ IsBackground={Thread.CurrentThread.IsBackground}");
        }
        /// <summary>
        /// Only logs the double-click details; no navigation or state change follows.
        /// </summary>
        private async void CellDoubleClick(object? sender, ItemsControlViewModel<RemoteUnitWorkersStatusQueryParameterDtoViewModel,
            SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} " +
                $"/ {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }
        #endregion

        #region Bookmark/MapVM Event Handlers
        /// <summary>
        /// Empty body. The constructor subscribes it and Dispose removes it, so deleting this
        /// method means dropping both registrations.
        /// </summary>
        private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
        {
        }
        #endregion
    }
}
