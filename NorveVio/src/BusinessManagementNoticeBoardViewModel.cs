/*
 * Drives the maintenance work-board screen. It loads SuyonggaTotalInfoDtoViewModel rows into a
 * paged list view model, tracks which rows are selected and checked, and sends most row commands
 * to other menus through Overlay.RequestMenu. A query starts from QueryCommand or LoadAsync and
 * goes to QueryAsync, which runs the list's PageQueryCommand; the list then raises ItemsLoaded and
 * selection events, and the handlers here update LastPageQueryParam, the toggle filter and
 * SelectedSuyongga. Bookmark edits made in the grid are gathered by BookMarkStatusChanged into
 * pending add and remove lists, and those lists control ApplyInterestSuyonggaCommand. Task
 * deletion and bookmark removal broadcast a DataReloadRequestMessageWithTarget, which this class
 * also receives so that it reloads itself.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// State lives in the fields below. The constructor must finish before anything reads
    /// HasSingleSuyongga, HasNoSuyongga or SelectedSuyongga, because those members dereference
    /// SuyonggaTotalInfoListVM without a null check.
    /// </summary>
    public class BusinessManagementNoticeBoardViewModel : DialogViewModel
    {
        /// <summary>
        /// Default text for the screen description. Assigning Description replaces it and raises
        /// change notification.
        /// </summary>
        private string _description = "유지관리 종합정보 - 업무관리 게시판 화면 설명문";
        private NoticeBoardByBusinessManagementQueryParameterDtoViewModel _queryParameterVM;
        private ColumnSelectorViewModel _columnSelectorVM;
        private bool _columnSelectorVisible = false;
        /// <summary>
        /// True while pending bookmark additions exist. Only the SuyonggaInfoListToBookmarkAdd
        /// setter sets it, and the remove setter reads it to work out HasOnlyRemoveItems.
        /// </summary>
        private bool _showBookMarkGroupPopup = false;
        /// <summary>
        /// True when pending removals exist and no additions do. In that case the apply command
        /// deletes the bookmarks directly instead of opening the interest-group menu.
        /// </summary>
        private bool _hasOnlyRemoveItems = false;
        /// <summary>
        /// BookMarkStatusChanged assigns lazy Where queries over RawItems to both lists. Each
        /// enumeration therefore re-reads every row's current BookMarkStat rather than a snapshot
        /// taken when the list was assigned.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;

        private bool _isShowMemoEnabled;
        private bool _isRegisterMemoEnabled;
        private bool _isRegisterASEnabled;
        /// <summary>
        /// Starts as true, but the constructor sets it to false, so the bound export control starts
        /// disabled.
        /// </summary>
        private bool _isExcelExportEnabled = true;

        /// <summary>
        /// Nothing in this class assigns these five flags. They only store a value and notify
        /// bindings, so they stay false unless a binding or an outside caller sets them.
        /// </summary>
        private bool _isInstallDoneManagementEnabled;
        private bool _isInstallChangeManagementEnabled;
        private bool _isRemoteUnitDumpAsNotAvailableEnabled;
        private bool _isRemoteUnitDumpAsLostEnabled;
        private bool _isRemoteUnitInstallCancelRetrieveEnabled;

        private ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        /// <summary>
        /// The HasSingleSuyongga getter writes this field on each read, so it holds the result of
        /// the latest check.
        /// </summary>
        private bool _hasSingleSuyongga = false;

        /// <summary>
        /// QueryAsync sets this to the first-page request. ItemsLoaded overwrites it with the
        /// list's own PageQueryDelegateParameter once the list has paged.
        /// </summary>
        private PaginationQueryItemViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel> _lastPageQueryParam;

        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        /// <summary>
        /// Column types currently checked in the column filter list. The ItemCheckedChanged handler
        /// built in CreateDataGridColumnFilterListViewModel rebuilds it on every check change.
        /// </summary>
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;

        #region 읽기/쓰기 속성 ReadWrite Property

        /// <summary>
        /// The constructor sets this once to ViewModelMain.Instance. Queries, toasts, the progress
        /// runner and the sub-panel are reached through it.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public SettingByMenu MenuSetting { get; set; }


        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value, nameof(Description));
        }

        public NoticeBoardByBusinessManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value, nameof(QueryParameterVM));
        }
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
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            // Only the presence of additions decides whether the popup shows: a null or empty
            // sequence hides it, and any element shows it. SetProperty returns false for the same
            // reference, so the popup state is recomputed only when a new sequence object is
            // assigned.
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    if (_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
                    {
                        ShowBookMarkGroupPopup = false;
                    }
                    else
                    {
                        ShowBookMarkGroupPopup = true;
                    }
                }
            }
        }
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;
            // The result depends on ShowBookMarkGroupPopup, so the add list must be assigned
            // first; BookMarkStatusChanged keeps that order. Example: 0 additions and 3 removals
            // leave the popup hidden and give true. 2 additions and 3 removals show the popup and
            // give false.
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else
                    {
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                    }
                }
            }
        }

        public bool IsExcelExportEnabled
        {
            get => _isExcelExportEnabled;
            set => SetProperty(ref _isExcelExportEnabled, value);
        }
        public bool IsShowMemoEnabled
        {
            get => _isShowMemoEnabled;
            set => SetProperty(ref _isShowMemoEnabled, value);
        }
        public bool IsRegisterMemoEnabled
        {
            get => _isRegisterMemoEnabled;
            set => SetProperty(ref _isRegisterMemoEnabled, value);
        }
        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled;
            set => SetProperty(ref _isRegisterASEnabled, value);
        }

        public bool IsInstallDoneManagementEnabled
        {
            get => _isInstallDoneManagementEnabled;
            set => SetProperty(ref _isInstallDoneManagementEnabled, value);
        }
        public bool IsInstallChangeManagementEnabled
        {
            get => _isInstallChangeManagementEnabled;
            set => SetProperty(ref _isInstallChangeManagementEnabled, value);
        }
        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get => _isRemoteUnitDumpAsNotAvailableEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
        }
        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get => _isRemoteUnitDumpAsLostEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
        }
        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get => _isRemoteUnitInstallCancelRetrieveEnabled;
            set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
        }


        /// <summary>
        /// Only the constructor assigns this list here. The weak event handlers are attached to
        /// that first instance, so a new list assigned later would receive no handlers and the old
        /// one would keep them.
        /// </summary>
        public ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            // When Items holds exactly one entry, each read overwrites the backing field with the
            // first raw item. This raises no PropertyChanged and does not update the sub-panel.
            // With zero or several entries, the read returns whatever was last set.
            get
            {
                if(HasSingleSuyongga)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set
            {
                // Only an actual change is pushed to the main window's sub-panel, so selecting the
                // same row twice does not push it again. Assigning null passes null to the
                // sub-panel's SuyonggaTotalInfo.
                if (SetProperty(ref _selectedSuyongga, value))
                {
                    MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
                }
            }
        }
        public bool HasSingleSuyongga
        {
            // Counts Items, not RawItems. An empty list gives false here and true for
            // HasNoSuyongga.
            get
            {
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
                return _hasSingleSuyongga;
            }
        }
        public bool HasNoSuyongga
        {
            get => SuyonggaTotalInfoListVM.Items.Count <= 0;
        }

        public PaginationQueryItemViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value, nameof(LastPageQueryParam));
        }

        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value, nameof(DataGridColumnFilterListVM));
        }

        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value, nameof(CheckedDataGridColumnTypeList));
        }

        #endregion

        #region Command Property

        private RelayCommand<object> _selectColumnCommand;
        /// <summary>
        /// Each command is created on first read and cached, so bindings and the constructor's
        /// assignments share one instance. Each handler checks its predicate again before working,
        /// so calling Execute directly with an argument that fails the predicate does nothing.
        /// </summary>
        public ICommand SelectColumnCommand => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));
        private RelayCommand<object> _applyInterestSuyonggaCommand;
        /// <summary>
        /// CanExecute follows IsDirty. IsDirty changes only in BookMarkStatusChanged and LoadAsync,
        /// and both call NotifyCanExecuteChanged on this field so the bound button re-evaluates.
        /// </summary>
        public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));
        private RelayCommand<object> _showMemoCommand;
        public ICommand ShowMemoCommand => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));
        private RelayCommand<object> _excelExportCommand;
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

        private RelayCommand<object> _queryCommand;
        /// <summary>
        /// The constructor gives QueryParameterVM this same instance, so the query panel's button
        /// runs OnQuery.
        /// </summary>
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));

        private RelayCommand<object> _registerMemoCommand;
        public ICommand RegisterMemoCommand => _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));
        private RelayCommand<object> _registerASCommand;
        public ICommand RegisterASCommand => _registerASCommand ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));
        private RelayCommand<object> _maintenanceHistoryBySuyonggaCommand;
        public ICommand MaintenanceHistoryBySuyonggaCommand => _maintenanceHistoryBySuyonggaCommand ?? (_maintenanceHistoryBySuyonggaCommand = new RelayCommand<object>(OnMaintenanceHistoryBySuyongga, CanMaintenanceHistoryBySuyongga));
        private RelayCommand<object> _registerNewTaskCommand;
        public ICommand RegisterNewTaskCommand => _registerNewTaskCommand ?? (_registerNewTaskCommand = new RelayCommand<object>(OnRegisterNewTask, CanRegisterNewTask));
        private RelayCommand<object> _taskProcessCommand;
        public ICommand TaskProcessCommand => _taskProcessCommand ?? (_taskProcessCommand = new RelayCommand<object>(OnTaskProcess, CanTaskProcess));
        private RelayCommand<object> _taskRemoveCommand;
        public ICommand TaskRemoveCommand => _taskRemoveCommand ?? (_taskRemoveCommand = new RelayCommand<object>(OnTaskRemove, CanTaskRemove));

        private RelayCommand<object> _toggleWaitingItemsCommand;
        public ICommand ToggleWaitingItemsCommand => _toggleWaitingItemsCommand ?? (_toggleWaitingItemsCommand = new RelayCommand<object>(OnToggleWaitingItems, CanToggleWaitingItems));
        private RelayCommand<object> _toggleProcessingItemsCommand;
        public ICommand ToggleProcessingItemsCommand => _toggleProcessingItemsCommand ?? (_toggleProcessingItemsCommand = new RelayCommand<object>(OnToggleProcessingItems, CanToggleProcessingItems));


        private bool CanSelectColumn(object obj)
        {
            return true;
        }
        /// <summary>
        /// 선택열 설정 콤보 팝업 토글
        /// </summary>
        /// <param name="obj"></param>
        private void OnSelectColumn(object obj)
        {
            try
            {
                if (CanSelectColumn(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");

                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
                // Flips the popup's visibility. The value logged on the line above is the state
                // before the flip.
                ColumnSelectorVisible = !ColumnSelectorVisible;
            }
            catch (Exception ex)
            {
                // The exception is logged with its type, message and stack trace, then swallowed,
                // so the user sees no dialog. The other command handlers in this class use the
                // same pattern.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

            }
        }

        private bool CanApplyInterestSuyongga(object obj)
        {
            if (IsDirty)
            {
                return true;
            }
            return false;
        }

        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (CanApplyInterestSuyongga(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");
                string errorLog = null;
                // There are two routes. If only removals are pending, they are deleted at once. If
                // any addition is pending, the interest-group menu opens with the additions and
                // removals together. If neither flag is set, the method does nothing.
                if (HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.WARN);
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.WARN);
                        progress?.Report(Res.common_Delete + ": " + Res.common_Begin);

                        // The removal query is enumerated here, at call time, so it holds the rows
                        // still marked YES with INTERIM_REMOVE at this moment. They are sent as
                        // one DELETE request.
                        var dbResult = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove,
                        SetType.DELETE, false, true, false);

                        if (dbResult.QueryResult.IsSuccess)
                        {
                            var successList = dbResult.ResultData?.SuccessList;
                            var failList = dbResult.ResultData?.FailList;

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList?.Count()}");
                            // A partial failure still counts as success: the success and failure
                            // counts are alerted, and the reload broadcast below still goes out.
                            if (failList?.Any() == true)
                            {
                                // Alerts raised inside the progress action are queued through
                                // BeginInvoke instead of being shown inline.
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList?.Count()} / 실패: {failList?.Count()}"));
                            }

                            // The reload targets are the current menu, the last accessed menu,
                            // this board and the interest-group menu. MenuType.NONE is used when
                            // either menu item is null, and Distinct drops repeats. This board
                            // receives its own message through InitMessaging and reloads.
                            var dataRefreshRequestMessage
                                = new DataReloadRequestMessageWithTarget<MenuType>(
                                new List<MenuType>()
                                {
                                    MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE,
                                    MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE,
                                    MenuType.유지관리종합정보_업무관리게시판,                        // 업무관리게시판
                                    MenuType.관심그룹                    // 단순조회테이블
                                }.Distinct().ToList(), MenuType.유지관리종합정보_업무관리게시판);
                            MessagingService.SendMessage(dataRefreshRequestMessage);
                        }
                        else
                        {
                            // The error text joins the query's ErrorLog, result code, display
                            // error code and reason. The closure captures it, so the queued alert
                            // shows it after the action has moved on.
                            errorLog = $"{dbResult.ErrorLog}\r\n- {dbResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {dbResult.QueryResult.ResultErrorCodeDisplay})\r\n- {dbResult.QueryResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, errorLog);
                            });

                        }

                        progress?.Report(Res.common_Delete + ": " + Res.common_End);
                    }, Res.common_BookmarkSuyongga, true, false, false);
                }
                else
                {
                    if (ShowBookMarkGroupPopup)
                    {
                        // Union keeps a row only once when the same reference appears in both
                        // lists. An empty union throws, and the catch below logs the exception
                        // without telling the user.
                        var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                        if (bookmarkTargetItems.Count() <= 0)
                        {
                            throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                        }

                        LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.WARN);

                        // The target rows go to the interest-group menu as loadParam, with this
                        // board named as the calling menu. Nothing is saved at this point.
                        IOverlayExtension.RequestMenu(MainVM, MenuType.관심그룹,
                            loadParam: bookmarkTargetItems,
                            fromMenu: MenuType.유지관리종합정보_업무관리게시판);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanShowMemo(object obj)
        {
            // Accepts a non-empty collection of rows or a single row. Any other argument,
            // including null, disables the command.
            var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items != null && !items.IsNullOrEmpty())
            {
                return true;
            }
            else if (obj is SuyonggaTotalInfoDtoViewModel item)
            {
                return true;
            }
            return false;
        }
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (CanShowMemo(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");
                // For a collection argument, its contents are not used. The row comes from the
                // list's checked rows, and exactly one row must be checked: none or several
                // produce a toast and stop.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        MainVM.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }
                    var item = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    // The memo detail opens only when the row's memo passes IsValidSuyonggaMemo.
                    // Otherwise a toast reports that no memo is registered.
                    if (item.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기,
                            loadParam: item);
                    }
                    else
                    {
                        MainVM.ToastAsync("등록된 메모가 없습니다!");
                    }
                    return;
                }
                else if (obj is SuyonggaTotalInfoDtoViewModel item1)
                {
                    // A single row passed directly skips the checked-row checks and is tested and
                    // shown as given.
                    if (item1.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기,
                             loadParam: item1);
                    }
                    else
                    {
                        MainVM.ToastAsync("등록된 메모가 없습니다!");
                    }
                }
                else
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanExcelExport(object obj)
        {
            return true;
        }


        private async void OnExcelExport(object obj)
        {
            try
            {
                if (CanExcelExport(obj))
                {

                    // Export needs the parent to be an IOverlay, which is used for the toast.
                    // Without one, the command returns without any message.
                    if (ParentViewModel is not IOverlay overlay)
                    {
                        return;
                    }

                    // Only rows already loaded on screen are exported, so an empty grid stops here
                    // with a toast and no file is written.
                    if (SuyonggaTotalInfoListVM.Items.Count == 0)
                    {
                        overlay.ToastAsync("조회된 이력정보가 없습니다.", NotiLevel.IMPORTANT);
                        return;
                    }

                    LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                    // The user picks the file path. Cancelling gives an empty path and ends the
                    // export before any progress is shown.
                    string filepath = UtilExcel.OpenExcelSaveDialog("유지관리종합정보_업무관리게시판", false);
                    if (filepath.IsNullOrEmpty())
                        return;

                    // Runs under MainVM's progress runner, whereas QueryAsync uses this view
                    // model's own.
                    await MainVM.RunActionInProgressAsync(async (progress) =>
                    {
                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                        // The rows loaded on screen: the checked columns, then the board's fixed columns.
                        var dics = new List<Dictionary<string, string>>();
                        // The rows are converted on a thread-pool thread through Task.Run, and the
                        // loop reads Items and the column selector from that thread.
                        await Task.Run(() =>
                        {
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                var dic = new Dictionary<string, string>();
                                // Each checked column adds the first key/value pair that
                                // CheckColumnByDic yields for this row. Without a selector, only
                                // the board's fixed columns are written.
                                if (ColumnSelectorVM != null)
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                ExcelConvertManager.FixColumnAdd(MenuType.유지관리종합정보_업무관리게시판, dic, row);
                                dics.Add(dic);
                            }
                        });

                        var addInfos = new Dictionary<string, string>();
                        // The header entry holds the query period: the filter's start and end
                        // dates, each in yyyy-MM-dd, joined by a single hyphen. The resulting text
                        // therefore has hyphens both inside the dates and between them.
                        addInfos.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));
                        // The row dictionaries become one table and are written in a single call
                        // to the path the user chose.
                        await UtilExcel.PagingExcelExport(filepath, "유지관리종합정보_업무관리게시판", addInfos, dics.ConvertToDataTable(), true);
                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    });
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        public async Task ExcelQueryAsync(string path, object loadParam, ColumnSelectorViewModel colvm = null)
        {
            try
            {
                // Any loadParam other than the board's pagination request is skipped without a
                // message. The finally block still clears LogStr and IsBusy.
                if (loadParam is PaginationQueryItemViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel> param)
                {
                    await MainVM.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.ERROR);

                        progress?.Report(Res.common_Begin);
                        // The progress text names the page being written, so each page export
                        // shows its own number.
                        progress?.Report($"엑셀 {param.TargetPageIndex}페이지 출력");

                        LogUtil.AddLog($"Start Excel Export 서버조회시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);
                        // Unlike OnExcelExport, this asks the server for param's page instead of
                        // reading the grid, and writes only the fixed columns.
                        var dbResult = await MainVM.DataQueryMaintenanceManagementNoticeBoardByWorkManagement(param, false);
                        // A failed query writes no file and adds no log entry here.
                        if (dbResult.QueryResult.IsSuccess)
                        {
                            var result = dbResult.ResultData.Items;
                            LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                            if (!result.IsNullOrEmpty())
                            {
                                // src -> all
                                var dics = new List<Dictionary<string, string>>();

                                // Conversion runs on a thread-pool thread. Afterwards the rows are
                                // sorted in descending order by each dictionary's second entry,
                                // and these values compare as strings, so 9, 10 and 100 come out
                                // as 9, 100, 10.
                                await Task.Run(() =>
                                {
                                    foreach (var item in result)
                                    {
                                        Dictionary<string, string> dic = new Dictionary<string, string>();

                                        ExcelConvertManager.FixColumnAdd(MenuType.유지관리종합정보_업무관리게시판, dic, item);
                                        dics.Add(dic);
                                    }
                                });

                                /*
                                 * Fixed Dict add <row_id | row_no>
                                 * 정렬 (Column(1): Value)
                                 */
                                var dt = dics.OrderByDescending(c => c.ToList()[1].Value).ToList().ConvertToDataTable();

                                // Drops the last five characters, the length of .xlsx, and adds
                                // the page number: report.xlsx on page 3 becomes report_3.xlsx. A
                                // path shorter than five characters throws, and the catch logs the
                                // exception.
                                var path2 = path.Substring(0, path.Length - 5);

                                LogUtil.AddLog($"End Excel Export 가공종료/엑셀출력시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                                Dictionary<string, string> param2 = new Dictionary<string, string>();
                                param2.Add("조회기간", this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));

                                UtilExcel.PagingExcelExport($"{path2}_{param.TargetPageIndex}.xlsx", "업무관리게시판", param2, dt);

                                LogUtil.AddLog($"End Excel Export 엑셀출력종료: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);
                            }
                            else
                            {
                                LogUtil.AddLog($"Excel Export 서버조회종료 RowCount = 0 ; {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);
                            }
                        }

                    }, "", true, false, false);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // IsBusy is cleared in both the catch and the finally block, so the busy state
                // ends after a failure too.
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        private bool CanQuery(object obj)
        {
            return true;
        }
        private async void OnQuery(object obj)
        {
            try
            {
                if (CanQuery(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"조회: obj={obj}");
                // Queries with the current QueryParameterVM in every case and ignores the command
                // argument.
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// The same test, a non-null and non-empty collection of rows, enables memo registration,
        /// AS registration, maintenance history, task processing and task removal.
        /// </summary>
        private bool CanRegisterMemo(object obj)
        {
            var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items != null && !items.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }
        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (CanRegisterMemo(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"{Res.common_MemoRegister}: obj={obj}");
                // The collection given as the command argument is passed on whole as loadParam.
                // The list's checked rows are not consulted.
                if (obj is not IEnumerable<SuyonggaTotalInfoDtoViewModel> items || items.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: items);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanRegisterAS(object obj)
        {
            var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items != null && !items.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }
        private async void OnRegisterAS(object obj)
        {
            try
            {
                if (CanRegisterAS(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"AS접수등록: obj={obj}");
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    if (items.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    // The menu receives a tuple of the rows and EditModeType.NEW, so the receiving
                    // view has to accept that tuple shape.
                    await Overlay.RequestMenu(MenuType.AS요청게시판_접수,
                             loadParam: (items, EditModeType.NEW));

                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanMaintenanceHistoryBySuyongga(object obj)
        {
            var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items != null && !items.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }
        private async void OnMaintenanceHistoryBySuyongga(object obj)
        {
            try
            {
                if (CanMaintenanceHistoryBySuyongga(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"수용가별 유지관리이력: obj={obj}");

                // As in OnShowMemo and OnTaskProcess, the row is taken from the list's checked
                // rows rather than from the argument, and exactly one row must be checked.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }
                var item = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                // The history query parameter is built with a null parent and only
                // SelectedSuyongga set. The target menu receives it as loadParam.
                MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel param
                    = new MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel(null)
                    {
                        SelectedSuyongga = item
                    };

                await Overlay.RequestMenu(MenuType.수용가별유지관리이력,
                                loadParam: param);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanRegisterNewTask(object obj)
        {
            return true;
        }
        private async void OnRegisterNewTask(object obj)
        {
            try
            {
                if (CanRegisterNewTask(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"신규 업무 등록: obj={obj}");

                // A new task starts with no load parameter, so no row needs to be checked, and the
                // registration menu opens with nothing filled in from this board.
                await Overlay.RequestMenu(MenuType.업무관리게시판_문의_요청등록,
                                loadParam: null);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanTaskProcess(object obj)
        {
            var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items != null && !items.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }
        private async void OnTaskProcess(object obj)
        {
            try
            {
                if (CanTaskProcess(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"업무처리: obj={obj}");
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }
                // A row whose WorkBoardItem is null fails the IsDone test below and goes to result
                // entry, not to the detail view.
                var item = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                // A task that is already done opens the work-board detail rather than result entry,
                // as the AS request board does for a done request.
                if (item.WorkBoardItem?.IsDone == true)
                {
                    await Overlay.RequestMenu(MenuType.업무관리게시판_상세보기, loadParam: item);
                    return;
                }

                // The result entry takes the checked row itself.
                await Overlay.RequestMenu(MenuType.업무관리게시판_처리등록,
                                loadParam: item);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanTaskRemove(object obj)
        {
            var items = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (items != null && !items.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }
        private async void OnTaskRemove(object obj)
        {
            try
            {
                if (CanTaskProcess(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"업무삭제: obj={obj}");
                // Unlike processing, deletion accepts any number of checked rows.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                // The checked rows' work items are deleted in one request, as the AS board deletes its requests.
                var workItemList = SuyonggaTotalInfoListVM.CheckedRawItems.Select(i => WorkBoardItemDtoViewModel.From(i.WorkBoardItem)).ToList();
                // Each converted item is marked DELETE before the user is asked. Cancelling
                // therefore only drops the converted list; nothing is sent.
                workItemList.ForEach(i => i.EditMode = EditModeType.DELETE);
                var answer = DialogManager.Confirm(Overlay, $"삭제된 업무요청 건은, 복구 불가능 합니다.삭제하시겠습니까?\r\n업무요청 삭제", null, false, false, false, MessageBoxIconType.INFO);
                // Both YES and OK count as consent. Any other answer returns before the request is
                // made.
                if (answer != DialogReturnType.YES && answer != DialogReturnType.OK)
                {
                    return;
                }
                string? errorLog = null;
                await RunActionInProgressAsync(async (progress) =>
                {
                    var dqr = await MainVM.DataQueryMaintenanceManagementWorkBoardRegister(workItemList, EldaVio.SetType.DELETE, BoardDmlDetailType.요청_삭제);
                    // Only the error log leaves the progress action. The alert and the reload are
                    // decided after the action completes.
                    if (!dqr.QueryResult.IsSuccess) errorLog = dqr.ErrorLog;
                }, Res.common_OnQuery);
                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    DialogManager.Alert(Overlay, errorLog);
                    return;
                }
                // On success, the reload goes to the current menu, the last accessed menu and this
                // board. Unlike the bookmark removal path, it does not target the interest-group
                // menu.
                MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE, MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE, MenuType.유지관리종합정보_업무관리게시판 }.Distinct().ToList(), MenuType.유지관리종합정보_업무관리게시판));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanToggleWaitingItems(object obj)
        {
            return true;
        }
        private async void OnToggleWaitingItems(object obj)
        {
            try
            {
                if (CanToggleWaitingItems(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"접수대기 항목 토글필터 항목 토글: obj={obj}");
                // Clears the selection of every waiting item in both the by-type list and the
                // by-request-target list. Null or empty lists are skipped, and the query is not
                // run again.
                if (!QueryParameterVM.ToggleFilterVM.WaitingByTypeStatusList.IsNullOrEmpty())
                {
                    foreach (var item in QueryParameterVM.ToggleFilterVM.WaitingByTypeStatusList)
                    {
                        item.IsSelected = false;
                    }
                }
                if (!QueryParameterVM.ToggleFilterVM.WaitingByRequestTargetStatusList.IsNullOrEmpty())
                {
                    foreach (var item in QueryParameterVM.ToggleFilterVM.WaitingByRequestTargetStatusList)
                    {
                        item.IsSelected = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanToggleProcessingItems(object obj)
        {
            return true;
        }
        private async void OnToggleProcessingItems(object obj)
        {
            try
            {
                if (CanToggleProcessingItems(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"처리중 항목 토글필터 항목 토글: obj={obj}");
                // Works like the waiting toggle, but clears the two processing lists instead.
                if (!QueryParameterVM.ToggleFilterVM.ProcessingByTypeStatusList.IsNullOrEmpty())
                {
                    foreach (var item in QueryParameterVM.ToggleFilterVM.ProcessingByTypeStatusList)
                    {
                        item.IsSelected = false;
                    }
                }
                if (!QueryParameterVM.ToggleFilterVM.ProcessingByRequestTargetStatusList.IsNullOrEmpty())
                {
                    foreach (var item in QueryParameterVM.ToggleFilterVM.ProcessingByRequestTargetStatusList)
                    {
                        item.IsSelected = false;
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region ViewModel LifeCycle
        public BusinessManagementNoticeBoardViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "유지관리 종합정보 업무관리 게시판 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // The query panel shares this view model's query and export commands, so its buttons
            // call OnQuery and OnExcelExport.
            QueryParameterVM = new NoticeBoardByBusinessManagementQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand
            };
            // Resets the date filter to the begin/end group used for maintenance. Both Excel
            // exports read StartDate and EndDate from this filter's current item for their header.
            QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.DATETIME_BEGIN_END_WITH_MAINTENANCE);

            // The memo and AS flags are switched on here, and the export flag is switched off.
            IsRegisterMemoEnabled = true;
            IsShowMemoEnabled = true;
            IsRegisterASEnabled = true;

            IsExcelExportEnabled = false;

            if (SuyonggaTotalInfoListVM == null)
            {
                // PageQueryDelegate lets the list run paged server queries itself; QueryAsync
                // starts one through PageQueryCommand. Rows show their Suyongga title as the
                // display name.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(MainVM)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) =>
                    {
                        return item.SuyonggaInfo.SuyonggaTitle;
                    },
                    PageQueryDelegate = MainVM.DataQueryMaintenanceManagementNoticeBoardByWorkManagement,
                };
                // Keyword search matches a lowercase substring of the Suyongga title, so the
                // keyword Abc finds xABCx. A blank keyword, or an object that is not a row, passes
                // the filter.
                SuyonggaTotalInfoListVM.Filter = obj =>
                {
                    if (obj is SuyonggaTotalInfoDtoViewModel item)
                    {
                        var keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }
                        keyword = keyword.ToLower();
                        return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);
                    }
                    return true;
                };
                // Initialisation comes before LoadAsync. LoadAsync is started without awaiting, so
                // the constructor returns before loading finishes.
                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync();
                // The list's own memo action uses this view model's ShowMemoCommand, so the
                // CanShowMemo rules apply to it as well.
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

                // The handlers are attached through WeakEventManager, so the list does not keep
                // this view model alive. Dispose removes the same eight handlers, and any new
                // handler needs a matching removal there.
                WeakEventManager<ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);

                // Selected Suyongga 가 변경 될 경우(by SelectedItem / by DataGrid currentCell)
                WeakEventManager<ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);
                // Starts the sub-panel on the row the list has selected, or null when nothing is
                // selected.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }


            // The column selector shares this filter list, so checking a column there updates
            // CheckedDataGridColumnTypeList and the set of columns OnExcelExport writes.
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.유지관리종합정보_업무관리게시판);
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM
            };

            // Creates the per-menu settings dictionary on the shared main view model if it does
            // not exist yet.
            if (MainVM.SettingByMenuDict == null)
            {
                MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
            }
        }

        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                ItemsControlViewModel<object, DataColumnItem> listVM = null;
                listVM = new ItemsControlViewModel<object, DataColumnItem>(null);
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) =>
                    {
                        return item.ColumnName;
                    },
                    GetItemCategoryDelegate = (item) =>
                    {
                        return item.ColumnGroup;
                    }
                };
                // Column search matches a lowercase substring of ColumnName. A blank keyword lets
                // every column through.
                listVM.Filter = obj =>
                   {
                       if (obj is DataColumnItem item)
                       {
                           string keyword = listVM.SearchKeyword;
                           if (string.IsNullOrWhiteSpace(keyword))
                           {
                               return true;
                           }
                           keyword = keyword.ToLower();
                           var columnName = item.ColumnName.ToLower();
                           var columnGroup = item.ColumnGroup.ToLower();

                           return columnName.Contains(keyword);
                       }
                       return true;
                   };
                listVM.InitiaizeVM();
                // On each check change, CheckedDataGridColumnTypeList is rebuilt and IsSelected is
                // written back to the entries in MainVM.AppConfig for this filter target. The
                // choice is therefore kept in the shared configuration, not only in this list.
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    var CurrentDataGridColumnFilterList = listVM?.CheckedItems.Select(i => i.Payload);
                    this.CheckedDataGridColumnTypeList
                          = CurrentDataGridColumnFilterList.Select(i => i.ColumnType).ToList();

                    foreach (var DataGridColumnFilterListener in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        // A fixed column stays selected whatever the user does: unchecking it
                        // still leaves its configuration entry at IsSelected true.
                        if (DataGridColumnFilterListener.IsFixedSelected ||
                            this.CheckedDataGridColumnTypeList.Contains(DataGridColumnFilterListener.ColumnType))
                        {
                            DataGridColumnFilterListener.IsSelected = true;
                        }
                        else
                        {
                            DataGridColumnFilterListener.IsSelected = false;
                        }
                    }

                    var selectedCount = listVM.Items.Where(i => i.IsSelected).Count();
                    var notSelectedCount = listVM.Items.Where(i => !i.IsSelected).Count();
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selectedCount} / notSelectedCount={notSelectedCount}");

                    // The summary line lists the names of the checked columns, joined by
                    // AggregatedPrint.
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
                };

                var dataGridColumnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (!dataGridColumnFilterList.IsNullOrEmpty())
                {
                    // After loading, each row's checked state is copied from the configuration
                    // entry with the same ColumnType, to both the row wrapper and its payload, so
                    // the list opens with the stored selection. The nested loop compares every row
                    // with every entry.
                    listVM.LoadData(dataGridColumnFilterList);

                    foreach (var lst in listVM.Items)
                    {
                        foreach (var item in dataGridColumnFilterList)
                        {
                            if (item.ColumnType == lst.Payload.ColumnType)
                            {
                                lst.Payload.IsSelected = lst.IsSelected = item.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    // A null or empty configuration list leaves the view model with no items, but
                    // the view model is still returned.
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
                }
                return listVM;

            }
            catch (Exception ex)
            {
                // Any exception during this setup is logged, and the method returns an empty view
                // model that has no parent.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            return new ItemsControlViewModel<object, DataColumnItem>(null);
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // Each load discards pending bookmark changes and notifies the apply command, so its
            // button turns off.
            IsDirtyMessageList = [];
            IsDirty = false;
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            // MenuSetting is created only when it is missing, so a value set by a caller survives
            // later loads.
            this.MenuSetting ??= new SettingByMenu();

            // Opening from the menu passes a MenuType, which runs a query with the current
            // QueryParameterVM. Any other non-null value goes to QueryAsync, which accepts only
            // the query-parameter view model type. Null runs no query.
            if (loadParam is MenuType menu)
            {
                LogUtil.AddLog("메뉴 초기 진입");
                await QueryAsync(QueryParameterVM);
            }
            else if (loadParam != null)
            {
                await QueryAsync(loadParam);
            }


            // 공통 실행 완료 후
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                // QueryAsync clears LogStr in its finally block, so any text here comes from the
                // base load when no query ran.
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Reloads through the base using the LoadParam property. The reload-message handler
            // calls this method with no argument.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // MessagingService is set after the base setup and before the registrations below.
            // Dispose uses the same instance to unregister.
            MessagingService = MessagingManager.Instance;

            // Register Messages
            // recipientViewModel가 INotifyPropertyChanged를 구현하면
            // IMessagingService.UnregisterAllMessages에서 WeakReference에 대한 Unregister 필요없이 자체 해제됨.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                // Only messages whose target list includes this board's menu type cause a reload.
                // Any other message is logged and ignored.
                if (message?.TargetList.Contains(MenuType.유지관리종합정보_업무관리게시판) == true)
                {
                    await ReLoadAsync();
                }
            });
            // The multi-item selection message is only logged; it changes no state.
            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
            });
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        public override void Destroyed()
        {
            // Dispose runs before the base Destroyed.
            base.Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard makes repeat calls skip the removals below, but the base
            // Dispose at the end still runs on every call.
            if (!disposedValue)
            {
                if (disposing)
                {

                    WeakEventManager<ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);

                    // Selected Suyongga 가 변경 될 경우(by SelectedItem / by DataGrid currentCell)
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);

                    // Removes both message registrations made in InitMessaging.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }


        #endregion

        #region Method

        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // The argument's type is checked, but the request itself is built from the
                // QueryParameterVM property, not from the argument.
                if (loadParam is NoticeBoardByBusinessManagementQueryParameterDtoViewModel)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.WARN);

                        progress?.Report(Res.common_Begin);
                        // 페이지 이동 인컨트롤 형태와 무관하게 항상 1페이지 고정
                        var queryParameter = new PaginationQueryItemViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false
                        };

                        // Stored before the query runs. ItemsLoaded later replaces it with the
                        // list's own parameter.
                        LastPageQueryParam = queryParameter;

                        // PageQueryCommand runs on a thread-pool thread through Task.Run, with
                        // AsAsync set to false, and the progress action waits for that Task to
                        // finish.
                        await Task.Run(() =>
                        {
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });


                        progress?.Report(Res.common_End);

                    }, Res.common_OnQuery, true, false, false);
                }
                else
                {
                    // A type mismatch is appended to LogStr with a dashed separator. Existing text
                    // A and a new mismatch B give A, a line break, the dashes, a line break, then
                    // B.
                    var log = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = log ?? "";
                    }
                    else
                    {
                        LogStr += "\r\n---------------\r\n" + log;
                    }

                }
                // Any text in LogStr at this point is shown to the user, and the finally block
                // then clears it.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }


        #endregion

        #region EventHandler

        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var result = e.RunResult;
            // A failed page run shows its Reason through BeginInvoke. A successful run does
            // nothing here.
            if (!result.IsSuccess)
            {
                string errLog = null;
                {
                    errLog = result.Reason;
                    BeginInvoke(() =>
                    {
                        DialogManager.Alert(Overlay, errLog);
                    });
                }
            }
        }
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM != null)
            {
                var count = SuyonggaTotalInfoListVM.Items.Count();
                // Keeps LastPageQueryParam matched to paging the list control did by itself.
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }

                {
                    // AttachedData is expected to hold the toggle filter. Null or any other type
                    // skips the filter update.
                    var toggleParam = SuyonggaTotalInfoListVM.AttachedData as BusinessManagementNoticeBoardToggleFilterDtoViewModel;
                    if(toggleParam is not null)
                    {
                        if(toggleParam is not null)
                        {
                            if (!toggleParam.WaitingByRequestTargetStatusList.IsNullOrEmpty())
                            {
                                foreach (var item in toggleParam.WaitingByRequestTargetStatusList)
                                {
                                    // For a user whose authority targets 업체, or any authority
                                    // other than 고객사, an entry matches when its ItemKey equals
                                    // CompanyID; for a 고객사 user it must equal DivisionID. A
                                    // matching entry gets the 내업무 marker appended to its
                                    // DisplayName.
                                    if (UserInfo.AuthorityItemInfo.AuthorityTarget == AuthorityTarget.업체)
                                    {
                                        if (UserInfo.CompanyID == item.ItemKey)
                                        {
                                            item.DisplayName = item.DisplayName + $"(내업무)";
                                        }
                                    }
                                    else if (UserInfo.AuthorityItemInfo.AuthorityTarget == AuthorityTarget.고객사)
                                    {
                                        if (UserInfo.DivisionID == item.ItemKey)
                                        {
                                            item.DisplayName = item .DisplayName + $"(내업무)";
                                        }
                                    }
                                    else
                                    {
                                        if (UserInfo.CompanyID == item.ItemKey)
                                        {
                                            item.DisplayName = item.DisplayName + $"(내업무)";
                                        }
                                    }
                                }
                            }
                            // Entries in the processing list are marked by the same rule.
                            if (!toggleParam.ProcessingByRequestTargetStatusList.IsNullOrEmpty())
                            {
                                foreach (var item in toggleParam.ProcessingByRequestTargetStatusList)
                                {
                                    if (UserInfo.AuthorityItemInfo.AuthorityTarget == AuthorityTarget.업체)
                                    {
                                        if (UserInfo.CompanyID == item.ItemKey)
                                        {
                                            item.DisplayName = item.DisplayName + $"(내업무)";
                                        }
                                    }
                                    else if (UserInfo.AuthorityItemInfo.AuthorityTarget == AuthorityTarget.고객사)
                                    {
                                        if (UserInfo.DivisionID == item.ItemKey)
                                        {
                                            item.DisplayName = item.DisplayName + $"(내업무)";
                                        }
                                    }
                                    else
                                    {
                                        if (UserInfo.CompanyID == item.ItemKey)
                                        {
                                            item.DisplayName = item.DisplayName + $"(내업무)";
                                        }
                                    }
                                }
                            }
                        }
                        // The marked filter replaces QueryParameterVM.ToggleFilterVM; the toggle
                        // commands later clear its items one by one.
                        QueryParameterVM.ToggleFilterVM = toggleParam;
                    }
                }
                // The summary shows the loaded row count, plus the word AttachedData when a filter
                // arrived with the load; otherwise that part is empty.
                SuyonggaTotalInfoListVM.PaginationInfo
                    = $"신규 데이터 로드: {count}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only logs. A null collection view skips even the log.
            var collectionView = SuyonggaTotalInfoListVM.ItemCollectionView;

            if (collectionView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            // The first item of the change sets the summary and SelectedSuyongga. An empty change
            // leaves both unchanged.
            var item = e.Items.FirstOrDefault();
            if (item != null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo
                    = $"{item.Payload.SuyonggaInfo.SuyonggaTitle}/{item.Payload.SuyonggaInfo.MeterManId}";
                SelectedSuyongga = item.Payload;
               
            }
        }
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
           
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");
            // The summary joins the titles of all checked rows through AggregatedPrint.
            SuyonggaTotalInfoListVM.PaginationInfo
                = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();
        }


        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var displayIndex = -1;
            var isFrozen = false;
            string? displayName = null;
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> rowItem = null;

            // Column details are read only when the current cell is valid; otherwise rowItem stays
            // null.
            var cellInfo = SuyonggaTotalInfoListVM.CurrentCell;
            if (cellInfo.IsValid)
            {
                var column = cellInfo.Column;
                rowItem = cellInfo.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                isFrozen = column.IsFrozen;
                displayIndex = column.DisplayIndex;
                displayName = column.Header?.ToString() ?? "TemplateCol";
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
            }

            // Only in cell selection mode does the current cell decide SelectedSuyongga, and an
            // invalid cell then clears it. Row selection goes through ItemSelectionChanged
            // instead.
            if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedSuyongga = rowItem?.Payload;
            }

        }
        private async void CellDoubleClick(object sender, ItemsControlViewModel<NoticeBoardByBusinessManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // A double-click only logs the cell and row; it opens nothing.
            var rowItem = e.RowItem;
            var cell = e.Cells.FirstOrDefault();
            var column = cell.Column;
            var isFrozen = column.IsFrozen;
            var displayIndex = column.DisplayIndex;
            var displayName = column.Header ?? "TemplateCol";
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
            if (rowItem != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName=" + rowItem?.SuyonggaInfo.SuyName);
            }
        }

        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            // The selected row is read only for the log line below.
            var recipientViewModel = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            var assignBookmarkGroup = e.AssignBookmarkGroup;

            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={recipientViewModel?.SuyonggaInfo.IsBookmarked} / BookMarkStat={recipientViewModel?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // A row is pending when its BookMarkStat equals one of two exact flag combinations: NO
            // with INTERIM_ADD, or YES with INTERIM_REMOVE. A plain YES or NO is not pending.
            var srcCount = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)
                                                                    || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)).Count();
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)
                                                        || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            if (IsDirty)
            {
                var addList = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                var addCount = addList.Count();
                // The add list is assigned before the remove list, because the remove setter reads
                // the popup flag that the add setter sets.
                SuyonggaInfoListToBookmarkAdd = addList;


                var removeList = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                var removeCount = removeList.Count();
                SuyonggaInfoListToBookmarkRemove = removeList;

                var messages = new List<string>();
                var log = $"- {Res.common_InterestGroup}";
                var all = $"{Res.common_All}: {srcCount}";
                string addStr = null;
                string removeStr = null;
                // Example: 3 pending additions and 1 removal give srcCount 4 and a message with
                // the interest-group label followed by (All: 4 / Add: 3 / Delete: 1), using the
                // resource labels. A zero count leaves out its part.
                if (addCount > 0)
                {
                    addStr = $" / {Res.common_Add}: {addCount}";
                }
                if (removeCount > 0)
                {
                    removeStr = $" / {Res.common_Delete}: {removeCount}";
                }
                log += $"({all}{addStr}{removeStr})";
                messages.Add(log);

                IsDirtyMessageList = messages;
            }
            else
            {
                // When nothing is pending, the message list is emptied but the add and remove
                // lists keep their last queries. Since those queries are lazy, they now enumerate
                // as empty.
                IsDirtyMessageList = [];
            }
            // Re-evaluates the apply command so its enabled state follows IsDirty.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }
        #endregion
    }
}
