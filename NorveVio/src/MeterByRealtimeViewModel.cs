/*
 * Shows a paged, searchable grid of SuyonggaTotalInfoDtoViewModel rows for the real-time menu and
 * runs the actions offered on those rows. The constructor builds the query-parameter VM, the
 * grid's list VM (its PageQueryDelegate is MainVM.DataQueryMeterHistoryByRealTime) and a
 * column-filter list, and subscribes to the list's events. LoadAsync, OnQuery and the reload
 * message all lead to QueryAsync, which runs the list's PageQueryCommand for page 1 with 100 rows.
 * Bookmark toggles in the grid raise BookMarkStatusChanged, which recomputes IsDirty and the
 * pending add and remove sets that ApplyInterestSuyonggaCommand then deletes on the server or
 * hands to the interest-group menu. Other commands open memo, AS or per-Suyongga menus through the
 * overlay, and Excel export writes either the loaded page or every page fetched 500 rows at a
 * time.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using ObvoTo;
using DorleZo;
using FenteTro;
using NorveVio.Localization;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// Identifiers used here but not declared in the class, such as IsDirty, IsDirtyMessageList,
    /// LogStr, IsBusy, Overlay, MessagingService, LoadParam, BeginInvoke and
    /// RunActionInProgressAsync, are inherited from DialogViewModel or its bases. They are not
    /// locals or fields of this class.
    /// </summary>
    public class MeterByRealtimeViewModel : DialogViewModel
    {
        #region public variables


        /// <summary>
        /// The constructor sets this to the ViewModelMain singleton. The list VM, the reload
        /// broadcast and several commands reach shared application state through it.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        /// <summary>
        /// Copied from MainVM.AppConfig once, at construction. LoadAsync reads
        /// UserInfo.AuthorityItemInfo to decide whether the meter-filter defaults apply.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        public SettingByMenu MenuSetting { get; set; }

        #endregion


        #region constructor
        /// <summary>
        /// The order matters. The query-parameter VM and the list VM must exist before any handler
        /// or command body runs, because those bodies dereference them without null checks.
        /// </summary>
        public MeterByRealtimeViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // This readable label identifies the instance in diagnostics. No logic in this class
            // reads it.
            WhoAmI = "실시간 검침조회 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // Reading QueryCommand and ExcelExportCommand here creates the lazy RelayCommand
            // instances. As a result, the parameter panel and this VM share the same command
            // objects.
            QueryParameterVM = new MeterHistoryByRealTimeQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand
            };
            // The filter is reset with the NONE group and false before the grid is built. This
            // means the first query starts from that reset filter state.
            QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE, false);

            // These assignments override the field initializers. Memo, AS and per-day history are
            // enabled, and Excel export is turned off, even though its backing field defaults to
            // true.
            IsMeterHistoryByDayEnabled = true;
            IsRegisterMemoEnabled = true;
            IsShowMemoEnabled = true;
            IsRegisterASEnabled = true;
            IsExcelExportEnabled = false;

            // The backing field is still null when construction reaches this point. So the list VM
            // is created and wired once for each new instance.
            if (SuyonggaTotalInfoListVM == null)
            {
                // The list VM pages through MainVM.DataQueryMeterHistoryByRealTime. The full Excel
                // export calls the same method directly, so both paths read the same server data.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<MeterHistoryByRealTimeQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(MainVM)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item => item.SuyonggaInfo.SuyonggaTitle,
                    PageQueryDelegate = MainVM.DataQueryMeterHistoryByRealTime
                };

                // A null item or a blank keyword lets the row through. Otherwise the match is a
                // case-insensitive substring test on SuyonggaTitle, done by lowering both sides.
                // For example, the keyword "AB" keeps a row titled "xabz".
                SuyonggaTotalInfoListVM.Filter = (obj) =>
                {
                    if (obj != null)
                    {
                        var searchKeyword = SuyonggaTotalInfoListVM.SearchKeyword;

                        if (string.IsNullOrWhiteSpace(searchKeyword)) return true;

                        var lower = searchKeyword.ToLower();
                        return obj.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(lower);
                    }

                    return true;
                };

                // The list is initialized before loading. LoadAsync is not awaited, because a
                // constructor cannot await, so loading continues after the constructor returns.
                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync();

                // The grid invokes this same command with a single row object. CanShowMemo accepts
                // that shape as well as a non-empty sequence.
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

                // Every subscription here is removed in Dispose(bool). A handler added to this
                // block needs a matching removal there, or the list VM keeps this instance
                // reachable.
                SuyonggaTotalInfoListVM.RunCompleted += SuyonggaTotalInfoListVM_RunCompleted;
                SuyonggaTotalInfoListVM.ItemsLoaded += SuyonggaTotalInfoListVM_ItemsLoaded;
                SuyonggaTotalInfoListVM.ItemCollectionChanged += SuyonggaTotalInfoListVM_ItemCollectionChanged;
                SuyonggaTotalInfoListVM.ItemSelectionChanged += SuyonggaTotalInfoListVM_ItemSelectionChanged;
                SuyonggaTotalInfoListVM.ItemCheckedChanged += SuyonggaTotalInfoListVM_ItemCheckedChanged;
                SuyonggaTotalInfoListVM.SelectedCellCollectionChanged += SuyonggaTotalInfoListVM_SelectedCellCollectionChanged;
                SuyonggaTotalInfoListVM.CellDoubleClick += SuyonggaTotalInfoListVM_CellDoubleClick;
                SuyonggaTotalInfoListVM.BookMarkStatusChanged += SuyonggaTotalInfoListVM_BookMarkStatusChanged;

                // The selection may be null this early. Assigning a non-null value pushes it to
                // the main window's sub panel through the SelectedSuyongga setter.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            // The same column list instance is given to ColumnSelectorVM. Columns checked in the
            // selector therefore decide which fields each Excel export row contains.
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.검침관리종합정보_실시간검침조회);
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM
            };

            // Only a missing dictionary is created. An existing one on the shared MainVM is kept
            // as is.
            if (MainVM.SettingByMenuDict == null)
            {
                MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
            }
        }
        #endregion


        #region properties
        /// <summary>
        /// The constructor reassigns all five of these flags, so these initial values apply only
        /// until it runs.
        /// </summary>
        private bool _isExcelExportEnabled = true;
        private bool _isShowMemoEnabled = false;
        private bool _isRegisterMemoEnabled = false;
        private bool _isMeterHistoryByDayEnabled = false;
        private bool _isRegisterASEnabled = false;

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

        public bool IsMeterHistoryByDayEnabled
        {
            get => _isMeterHistoryByDayEnabled;
            set => SetProperty(ref _isMeterHistoryByDayEnabled, value);
        }

        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled;
            set => SetProperty(ref _isRegisterASEnabled, value);
        }

        /// <summary>
        /// QueryAsync and the full Excel export both wrap this object in their pagination requests.
        /// Replacing it changes what later queries send.
        /// </summary>
        private MeterHistoryByRealTimeQueryParameterDtoViewModel _queryParameterVM;
        public MeterHistoryByRealTimeQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        private ColumnSelectorViewModel _columnSelectorVM;
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }

        /// <summary>
        /// OnSelectColumn flips this flag on each invocation.
        /// </summary>
        private bool _columnSelectorVisible = false;
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);

        }

        /// <summary>
        /// Only the SuyonggaInfoListToBookmarkAdd setter writes this flag. It is true exactly when
        /// the pending-add set is non-empty, and it selects the hand-off branch of
        /// OnApplyInterestSuyongga.
        /// </summary>
        private bool _showBookMarkGroupPopup = false;
        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }

        /// <summary>
        /// This flag is true when removals are pending and no additions are. It selects the direct
        /// server-delete branch of OnApplyInterestSuyongga.
        /// </summary>
        private bool _hasOnlyRemoveItems = false;
        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }

        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                // SetProperty reports a change only when the reference differs.
                // BookMarkStatusChanged assigns a new Where query each time, so the popup flag is
                // recomputed on each assignment.
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    #region OnlyRemoveItems 라벨용은 별도 Property로 분리함
                    // The stored value is a deferred LINQ query over RawItems. Later enumerations,
                    // such as Count and Union in OnApplyInterestSuyongga, therefore re-read the
                    // current BookMarkStat values.
                    if (_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
                    {
                        ShowBookMarkGroupPopup = false;
                    }
                    else
                    {
                        ShowBookMarkGroupPopup = true;
                    }
                    #endregion
                }
            }
        }


        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;
            set
            {
                // This setter reads ShowBookMarkGroupPopup, so the add set must be assigned first.
                // BookMarkStatusChanged follows that order.
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    #region OnlyRemoveItems 라벨용은 별도 Property로 분리함
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else
                    {
                        // Two examples: 2 pending adds and 1 pending removal give a popup of true
                        // and HasOnlyRemoveItems of false. No adds and 3 removals give a popup of
                        // false and HasOnlyRemoveItems of true.
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                    }
                    #endregion
                }
            }
        }


        private ItemsControlViewModel<MeterHistoryByRealTimeQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        public ItemsControlViewModel<MeterHistoryByRealTimeQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }

        /// <summary>
        /// Selection is written by the grid handlers, and the getter can also force it to the only
        /// item.
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                // When the grid holds one row, that row becomes the selection, whatever was set
                // before. The count comes from Items, and the chosen element from RawItems.
                if (HasSingleSuyongga)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set
            {
                if (SetProperty(ref _selectedSuyongga, value))
                {
                    // The main window's sub panel follows the selection. It receives the value
                    // only when the reference actually changes.
                    MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
                }

            }


        }


        private bool _hasSingleSuyongga = false;
        public bool HasSingleSuyongga
        {
            get
            {

                // This getter has a side effect. It assigns SelectedSuyongga through the setter,
                // not the getter, so reading SelectedSuyongga, which calls this property, does not
                // recurse.
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
                if (_hasSingleSuyongga)
                {
                    SelectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }

                return _hasSingleSuyongga;
            }
        }


        public bool HasNoSuyongga
        {
            // Computed on each read from the displayed Items. Nothing is cached.
            get => SuyonggaTotalInfoListVM.Items.Count <= 0;
        }


        /// <summary>
        /// This holds the latest page request. QueryAsync sets it before executing, and ItemsLoaded
        /// overwrites it with the parameter the list actually used, so paging moves done inside the
        /// grid are reflected too.
        /// </summary>
        private PaginationQueryItemViewModel<MeterHistoryByRealTimeQueryParameterDtoViewModel> _lastPageQueryParam;
        public PaginationQueryItemViewModel<MeterHistoryByRealTimeQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }

        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }

        /// <summary>
        /// Updated by the column list's ItemCheckedChanged handler to the ColumnType of every
        /// checked column.
        /// </summary>
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }

        /// <summary>
        /// These are export rows, one dictionary of column name to text per grid row. OnExcelExport
        /// replaces the list at the start of each export, and rows are appended from thread-pool
        /// work.
        /// </summary>
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }
        #endregion


        #region ICommands
        /// <summary>
        /// The fields keep the concrete RelayCommand type so that NotifyCanExecuteChanged can be
        /// called. The properties below expose only ICommand.
        /// </summary>
        private RelayCommand<object> _selectColumnCommand;
        private RelayCommand<object> _applyInterestSuyonggaCommand;
        private RelayCommand<object> _showMemoCommand;

        private RelayCommand<object> _excelExportCommand;
        private RelayCommand<object> _queryCommand;
        private RelayCommand<object> _registerMemoCommand;

        private RelayCommand<object> _registerASCommand;

        private RelayCommand<object> _registerASHistoryCommand;

        private RelayCommand<object> _meterHistoryByDayPerSuyonggaCommand;

        /// <summary>
        /// Each getter creates its command on first read with ??= and returns that same instance
        /// afterwards. CommunityToolkit's RelayCommand does not check CanExecute inside Execute, so
        /// each On* method repeats its own Can* test.
        /// </summary>
        public ICommand SelectColumnCommand => _selectColumnCommand ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn);
        public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ??= new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga);
        public ICommand ShowMemoCommand => _showMemoCommand ??= new RelayCommand<object>(OnShowMemo, CanShowMemo);
        public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
        public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
        public ICommand RegisterMemoCommand => _registerMemoCommand ??= new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo);

        public ICommand RegisterASCommand => _registerASCommand ??= new RelayCommand<object>(OnRegisterAS, CanRegisterAS);

        public ICommand RegisterASHistoryCommand => _registerASHistoryCommand ??= new RelayCommand<object>(OnRegisterASHistory, CanRegisterASHistory);

        public ICommand MeterHistoryByDayPerSuyonggaCommand => _meterHistoryByDayPerSuyonggaCommand ??= new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga);
        #endregion

        #region ICommand Funcs

        #region OnSelectColumn
        private bool CanSelectColumn(object obj)
        {
            return true;
        }

        /// <summary>
        /// Toggles the column selector's visibility. As in every command body here, exceptions are
        /// logged with type, message and stack trace and are not rethrown.
        /// </summary>
        private void OnSelectColumn(object obj)
        {

            try
            {
                if (!CanSelectColumn(obj)) return;

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_SelectColumn}: obj={obj}");

                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

                ColumnSelectorVisible = !ColumnSelectorVisible;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion







        /// <summary>
        /// The apply button follows IsDirty. BookMarkStatusChanged and LoadAsync change IsDirty and
        /// then call NotifyCanExecuteChanged so that bound controls re-query this.
        /// </summary>
        private bool CanApplyInterestSuyongga(object obj)
        {
            if (IsDirty)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This is async void, as command delegates require, so the try/catch is the only place its
        /// exceptions can be handled.
        /// </summary>
        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (!CanApplyInterestSuyongga(obj)) return;

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                string errorLog = null;
                // Removal-only changes are deleted on the server from here. Changes that include
                // additions are passed to the interest-group menu instead.
                if (HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);


                    // The work runs inside the inherited progress wrapper, titled with the
                    // bookmark resource. The progress argument may be null, hence ?.Report.
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report($"{FensaTia.Localization.Res.common_Delete}: {FensaTia.Localization.Res.common_Begin}");


                        // Only the pending-removal set is sent, with SetType.DELETE. Because the
                        // set is a deferred query, it is evaluated against BookMarkStat at this
                        // moment.
                        DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>> returnObj = await MainVM.FundamentalDataSaveInterestGroupItem(
                            bookmarkItemList: SuyonggaInfoListToBookmarkRemove,
                            setType: SetType.DELETE);


                        RunResult runResult = returnObj.QueryResult;

                        // A successful call can still include per-item failures. In that case the
                        // user sees a success and failure count, and the reload message is still
                        // sent.
                        if (runResult.IsSuccess)
                        {
                            IEnumerable<SuyonggaTotalInfoDtoViewModel> successList = returnObj.ResultData.SuccessList;
                            IEnumerable<SuyonggaTotalInfoDtoViewModel> failList = returnObj.ResultData.FailList;

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            if (failList.Any())
                            {
                                // BeginInvoke routes the alert through the inherited dispatcher
                                // helper rather than showing it from inside the progress callback.
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }


                            // The targets are the current menu, the last accessed menu, this menu
                            // and the overall menu. A missing menu item becomes NONE, and Distinct
                            // drops repeats, so if the current menu is this menu it appears once.
                            var reloadMsg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() {

                                MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE,
                                MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE,
                                MenuType.검침관리종합정보_실시간검침조회,    //실시간검침
                                MenuType.검침관리종합정보,//종합정보
                            }.Distinct().ToList(), MenuType.검침관리종합정보_실시간검침조회);


                            // The list always contains this menu, which is the target that the
                            // InitMessaging handler checks before calling ReLoadAsync.
                            MessagingService.SendMessage(reloadMsg);


                        }
                        else
                        {
                            // The error text joins the server ErrorLog, the result code with its
                            // display error code, and the reason. It is both logged and alerted.
                            errorLog = $"{returnObj.ErrorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);

                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, errorLog);
                            });
                        }

                        progress?.Report($"{FensaTia.Localization.Res.common_Delete}: {FensaTia.Localization.Res.common_End}");
                    }, FensaTia.Localization.Res.common_BookmarkSuyongga);
                }
                else if (ShowBookMarkGroupPopup)
                {
                    // The union combines pending additions and removals into one set. An item
                    // cannot be in both, because the two BookMarkStat values differ. For example,
                    // 2 adds and 1 removal give 3 items.
                    IEnumerable<SuyonggaTotalInfoDtoViewModel> bookMarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);

                    if (bookMarkTargetItems.Count() <= 0)
                    {
                        // An empty set raises this exception. The catch below only logs it, so
                        // nothing is opened.
                        throw new TargetParameterCountException($"bookmarkTargetItems count is 0");
                    }
                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookMarkTargetItems.Count()}", LogType.DEBUG);

                    // Additions are not saved here. The combined set becomes the load parameter of
                    // the interest-group menu, with this menu given as the origin.
                    MainVM.RequestMenu(MenuType.관심그룹, fromMenu: MenuType.검침관리종합정보_실시간검침조회, loadParam: bookMarkTargetItems);
                }

                
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }



        /// <summary>
        /// A non-empty sequence or a single row item enables the command. Null or any other type
        /// disables it.
        /// </summary>
        private bool CanShowMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items1 && !items1.IsNullOrEmpty())
            {
                return true;
            }
            else if (obj is SuyonggaTotalInfoDtoViewModel items2)
            {

                return true;
            }

            return false;
        }

        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj)) return;

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_MemoShow}: obj={obj}");


                // On the sequence path, the passed items only gate the call. The row actually used
                // is taken from the grid's checked rows, and exactly one must be checked.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        MainVM.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }
                    else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        MainVM.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                        return;
                    }

                    SuyonggaTotalInfoDtoViewModel item = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    // Exactly one row is checked at this point, so FirstOrDefault yields that row.
                    // Its memo validity decides between opening the memo detail menu and showing a
                    // toast.
                    if (item.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await IOverlayExtension.RequestMenu(Overlay, targetMenu: MenuType.수용가메모게시판_상세보기, loadParam: item);
                    }
                    else
                    {
                        MainVM.ToastAsync("등록된 메모가 없습니다!");
                    }
                }
                else if (obj is SuyonggaTotalInfoDtoViewModel item1)
                {
                    if (item1.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                       await IOverlayExtension.RequestMenu(Overlay, targetMenu: MenuType.수용가메모게시판_상세보기, loadParam: item1);
                    }
                    else
                    {
                        MainVM.ToastAsync("등록된 메모가 없습니다!");
                    }
                }
                else
                {
                    MainVM.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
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

        /// <summary>
        /// Exports either the rows currently shown or all rows the server reports. In both modes,
        /// column values come from the columns checked in ColumnSelectorVM plus the fixed columns.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) return;

                // The empty check uses the shown page's Items, and it applies to both export
                // modes.
                if (SuyonggaTotalInfoListVM.Items.Count==0)
                {
                    ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}");

               // The row list is replaced, so rows from an earlier export do not carry into this
               // file.
               dics = new List<Dictionary<string, string>>(); 

                System.Collections.Generic.List<string> selections = new List<string>() { "현재", "전체", "취소" };
                // The code treats OK as "current page only" and APPLY as "all pages". Any other
                // result ends the method without exporting.
                var result = DialogManager.ConfirmAlt(Overlay, Res.app_ExcelExportTypeQuestion, null, false, false, false, selections, null, MessageBoxIconType.INFO);

                if (result.Value == DialogReturnType.OK)
                { 
                    // An empty path means the save dialog was cancelled, so the export stops
                    // before any work starts.
                    string filepath = UtilExcel.OpenExcelSaveDialog("검침관리종합정보_실시간검침조회_현재", false);
                    if (string.IsNullOrEmpty(filepath)) return;

                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_Begin);

                        // Rows are built on the thread pool. The table is converted only after
                        // this task finishes, so dics is complete by then.
                        await Task.Run(() =>
                        {
                            // 화면에 보여지는 이력정보 페이지목록 Export
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> dic = new Dictionary<string, string>();


                                if (ColumnSelectorVM != null)
                                {
                                    // For each checked column, this takes the first entry that
                                    // CheckColumnByDic produces for the row. The fixed columns for
                                    // this menu are added after them.
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => 
                                    ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));

                                }
                                ExcelConvertManager.FixColumnAdd(MenuType.검침관리종합정보_실시간검침조회, dic, row);


                                dics.Add(dic);
                            }

                        });

                        // Conversion and writing happen after all rows are built. The sheet name
                        // is the menu's name.
                        var dt = UtilExcel.ConvertToDataTable(dics);

                        UtilExcel.PagingExcelExport(filepath, "검침관리종합정보_실시간검침조회", null, dt, true);

                        progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_End);
                    });

                }
                else if (result.Value == DialogReturnType.APPLY)
                {
                    string filepath = UtilExcel.OpenExcelSaveDialog("검침관리종합정보_실시간검침조회_전체", false);
                    if (string.IsNullOrEmpty(filepath)) return;

                    // The all-pages export runs under MainVM's progress wrapper rather than this
                    // VM's.
                    await MainVM.RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                        // The page count is the ceiling of the total over 500. For example, 1234
                        // items give 2.468, so 3 pages, numbered 1 to 3. A total of 0 gives no
                        // pages, and an empty file is written.
                        int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / (double)500);
                        var count = Enumerable.Range(1, totalpage);
                        foreach (long row in count)
                        {
                            // Each request asks for page row with 500 items and AsAsync set to
                            // true. The current-page query in QueryAsync uses 100 items and false.
                            var param = new PaginationQueryItemViewModel<MeterHistoryByRealTimeQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, (int)row, 500, QueryParameterVM)
                            {
                                AsAsync = true
                            };

                            progress?.Report($"엑셀 출력자료 조회중 {row}/{totalpage}");
                            // The paging method is called directly rather than through the list
                            // VM, so the grid's contents and LastPageQueryParam stay as they are
                            // during the export.
                            DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>> pageResult = await MainVM.DataQueryMeterHistoryByRealTime(param, false);
                            if (pageResult.QueryResult.IsSuccess)
                            {
                                IEnumerable<SuyonggaTotalInfoDtoViewModel> result = pageResult.ResultData.Items;
                                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);

                                if (!result.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        // Each fetched row is turned into a dictionary the same
                                        // way as in the current-page export, with checked columns
                                        // first and fixed columns after.
                                        foreach (var row in result)
                                        {
                                            Dictionary<string, string> dic = new Dictionary<string, string>();


                                            if (ColumnSelectorVM != null)
                                            {
                                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i =>
                                                ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));

                                            }
                                            ExcelConvertManager.FixColumnAdd(MenuType.검침관리종합정보_실시간검침조회, dic, row);


                                            dics.Add(dic);

                                        }

                                    });

                                }
                            }
                            else
                            {
                                // If any page fails, the user is alerted with the page number and
                                // the lambda returns. No file is written, and rows already
                                // collected stay in dics until the next export replaces it.
                                string errorLog = $"{pageResult.ErrorLog}\r\n- {pageResult.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {pageResult.QueryResult.ResultErrorCodeDisplay})\r\n- {pageResult.QueryResult.Reason}";
                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {row}/{totalpage}\r\n{errorLog}"));
                                return;
                            }

                            // There is a 100 ms pause between page requests.
                            await Task.Delay(100);
                        }


                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay(10);

                        // The table is built asynchronously from every collected row and written
                        // with AllRowExcelExport, unlike the current-page path, which uses
                        // PagingExcelExport.
                        System.Data.DataTable dat = await UtilExcel.ConvertToDataTableAsync(dics);
                        await UtilExcel.AllRowExcelExport(dat, filepath, "검침관리종합정보_실시간검침조회");

                    });

                 
                }




            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }



        private bool CanQuery(object obj)
        {
            return true;
        }

        /// <summary>
        /// The command argument is logged but not used as the query. The query always runs with
        /// this VM's own QueryParameterVM.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj)) return;


                LogUtil.AddLog($"조회: obj={obj}");

                await QueryAsync(QueryParameterVM);


            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }




        /// <summary>
        /// Enabled only for a non-empty sequence of rows. The memo register menu receives that
        /// sequence as passed, with no count limit.
        /// </summary>
        private bool CanRegisterMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (!CanRegisterMemo(obj)) return;


                LogUtil.AddLog($"메모등록: obj={obj}");


                if(obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    await IOverlayExtension.RequestMenu(Overlay, targetMenu: MenuType.수용가메모게시판_등록, loadParam: items);
                }
                else
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        private bool CanRegisterAS(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Several rows may be sent at once. The AS register menu receives the tuple (items,
        /// EditModeType.NEW) as its load parameter, so that menu must unpack a tuple.
        /// </summary>
        private async void OnRegisterAS(object obj)
        {
            try
            {
                if (!CanRegisterAS(obj)) return;


                LogUtil.AddLog($"AS접수: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    if (items.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }
                    await IOverlayExtension.RequestMenu(Overlay, targetMenu: MenuType.AS요청게시판_접수, loadParam: (items,EditModeType.NEW));
                }
                else
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// This uses the same gate as AS registration. The body then also requires exactly one row.
        /// </summary>
        private bool CanRegisterASHistory(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
            {
                return true;
            }

            return false;

        }

        private async void OnRegisterASHistory(object obj)
        {
            try
            {
                if (!CanRegisterASHistory(obj)) return;


                LogUtil.AddLog($"AS이력등록: obj={obj}");


                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                {
                    if (items.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }else if(items.Count() > 1)
                    {
                        MainVM.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                        return;

                    }
                    await IOverlayExtension.RequestMenu(Overlay, targetMenu: MenuType.AS요청게시판_이력등록, loadParam: (items,EditModeType.NEW));
                }
                else
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanMeterHistoryByDayPerSuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items && !items.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The argument only gates the call. The row used is the grid's single checked row, and
        /// zero or several checked rows end with a toast.
        /// </summary>
        private async void OnMeterHistoryByDayPerSuyongga(object obj)
        {
            try
            {
                if (!CanMeterHistoryByDayPerSuyongga(obj)) return;


                LogUtil.AddLog($" 일단위 수용가 검침이력: obj={obj}");


                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }
                else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }

                SuyonggaTotalInfoDtoViewModel vm = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                // The per-Suyongga menu receives every raw row together with the chosen one, so it
                // can switch between them.
                OverallBySuyonggaQueryParameterDtoViewModel vm2 = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = vm
                };


                QueryFilterBaseDtoViewModel period = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                // The range ends at the current filter's start and begins two months earlier. A
                // filter starting in month 5 yields a range from month 3 up to that start. The
                // constructor arguments are passed as they stand.
                vm2.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12)
                {
                    StartDate = period.StartDate.AddMonths(-2),
                    EndDate = period.StartDate,
                };


                await IOverlayExtension.RequestMenu(Overlay, targetMenu: MenuType.수용가별종합정보, loadParam: vm2);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion


        #region IViewModel members
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// The base load runs first. The dirty state is then reset, and the apply command is told
        /// to re-query CanExecute so its button disables.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller
            );

            IsDirtyMessageList = Enumerable.Empty<string>();
            IsDirty = false;

            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            // This applies only to users whose AuthorityTarget is 고객사. The meter filter group is
            // found by comparing display names rather than enum values, and only the first match
            // is changed.
            if (QueryParameterVM != null && UserInfo.AuthorityItemInfo.AuthorityTarget == AuthorityTarget.고객사)
            {
                var queryFilterGroup = QueryParameterVM.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                if (!queryFilterGroup.IsNullOrEmpty())
                {
                    if (queryFilterGroup.First() is QueryFilterByMeterUnitDtoViewModel filterByMeterUnit)
                    {
                        filterByMeterUnit.IsExcludeDisposedFaucet = true;
                        // The status selection is reset to the first item flagged IsSelected. If
                        // none is flagged, it is null.
                        filterByMeterUnit.SelectedFaucetStatus = filterByMeterUnit.FaucetStatusList.FirstOrDefault(i => i.IsSelected);
                    }
                }
            }

            // A MenuType load parameter means the menu was entered normally, so it queries with
            // this VM's own parameters. Any other non-null value goes to QueryAsync, which rejects
            // types other than the query-parameter VM. A null value runs no query.
            if (loadParam is MenuType menuType)
            {

                LogUtil.AddLog($"메뉴 초기 진입");
                await QueryAsync(QueryParameterVM);
            }
            else if (loadParam != null)
            {
                await QueryAsync(loadParam);
            }

            // When a query ran, QueryAsync has already shown and cleared LogStr. This alert covers
            // text left when no query ran.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);

                DialogManager.Alert(Overlay, $"{LogStr}");
            }
        }


        /// <summary>
        /// This forwards the inherited LoadParam property rather than its own loadParam argument,
        /// so the argument has no effect on the reload.
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);


            // The singleton messenger is assigned before registration. Dispose(bool) later
            // unregisters both message types from this same service.
            MessagingService = MessagingManager.Instance;
            // Reloads happen only when the message's target list contains this menu. The bookmark
            // delete path sends such a message.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                if (message != null && message.TargetList.Contains(MenuType.검침관리종합정보_실시간검침조회))
                {
                    await ReLoadAsync();
                }

            });


            // This registration logs incoming multi-selection messages and takes no other action.
            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
            });




        }

        /// <summary>
        /// Disposes this VM's subscriptions before the base teardown runs.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        /// <summary>
        /// disposedValue prevents a second disposal from unsubscribing again. Event removal mirrors
        /// the subscriptions made in the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    SuyonggaTotalInfoListVM.RunCompleted -= SuyonggaTotalInfoListVM_RunCompleted;
                    SuyonggaTotalInfoListVM.ItemsLoaded -= SuyonggaTotalInfoListVM_ItemsLoaded;
                    SuyonggaTotalInfoListVM.ItemCollectionChanged -= SuyonggaTotalInfoListVM_ItemCollectionChanged;
                    SuyonggaTotalInfoListVM.ItemSelectionChanged -= SuyonggaTotalInfoListVM_ItemSelectionChanged;
                    SuyonggaTotalInfoListVM.ItemCheckedChanged -= SuyonggaTotalInfoListVM_ItemCheckedChanged;
                    SuyonggaTotalInfoListVM.SelectedCellCollectionChanged -= SuyonggaTotalInfoListVM_SelectedCellCollectionChanged;
                    SuyonggaTotalInfoListVM.CellDoubleClick -= SuyonggaTotalInfoListVM_CellDoubleClick;
                    SuyonggaTotalInfoListVM.BookMarkStatusChanged -= SuyonggaTotalInfoListVM_BookMarkStatusChanged;

                    // After the handlers are detached, the list data is cleared so the grid no
                    // longer holds loaded rows.
                    SuyonggaTotalInfoListVM?.ClearData();

                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);



                }
            }

            base.Dispose(disposing);

        }

        #endregion


        #region methods
        /// <summary>
        /// Runs the first-page query through the grid's list VM. A wrong parameter type is reported
        /// through LogStr. In the finally block, LogStr and IsBusy are always cleared.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {


                // The matched object only gates the query. The request itself is built from
                // QueryParameterVM.
                if (loadParam is MeterHistoryByRealTimeQueryParameterDtoViewModel obj)
                {
                    await RunActionInProgressAsync(async progress =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                            progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                            // The request is the initial page move for page 1 with 100 rows and
                            // AsAsync set to false. The full export uses 500 rows and true
                            // instead.
                            var pqi = new PaginationQueryItemViewModel<MeterHistoryByRealTimeQueryParameterDtoViewModel>
                                (PageMoveType.InitPage, 0, 1, 100, QueryParameterVM)
                            {
                                AsAsync = false
                            };

                            // The request is recorded before it runs. ItemsLoaded may later
                            // replace it with the parameter the list actually used.
                            LastPageQueryParam = pqi;
                            // The command's Execute runs on the thread pool, and awaiting the task
                            // waits until Execute returns.
                            await Task.Run(() =>
                            {
                                SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                            });

                            progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                        }, FensaTia.Localization.Res.common_OnQuery);
                }
                else
                {
                    // Mismatch messages accumulate in LogStr, separated by a dashed line, when
                    // text is already present.
                    string logStr = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = logStr ?? "";
                    }
                    else
                    {
                        LogStr = LogStr + "\r\n---------------\r\n" + logStr;
                    }
                }

                // The accumulated text is logged and alerted here, before the finally block clears
                // it.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);

                    DialogManager.Alert(Overlay, $"{LogStr}");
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


        /// <summary>
        /// Builds the checkable column list for a grid target from MainVM.AppConfig. Each item
        /// starts with the IsSelected value stored there, and checking a column writes the new
        /// selection back into that stored list.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {

            try
            {
                ItemsControlViewModel<object, DataColumnItem> listVM = new ItemsControlViewModel<object, DataColumnItem>(null);
                // Items are labelled by ColumnName and grouped by ColumnGroup.
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = item => item.ColumnName,
                    GetItemCategoryDelegate = item => item.ColumnGroup,
                };




                // A blank keyword shows every column. Otherwise only a case-insensitive substring
                // match on ColumnName keeps a column.
                listVM.Filter = (obj) =>
                {

                    if (obj is DataColumnItem obj2)
                    {
                        var SearchKeyword = listVM.SearchKeyword;

                        if (string.IsNullOrWhiteSpace(SearchKeyword)) return true;

                        var lower = SearchKeyword.ToLower();
                        var columnName = obj2.ColumnName.ToLower();
                        var columnGroup = obj2.ColumnGroup.ToLower();

                        return columnName.Contains(lower);
                    }

                    return true;
                };


                listVM.InitiaizeVM(nameof(CreateDataGridColumnFilterListViewModel));

                listVM.ItemCheckedChanged +=
                (object sender,
                    ItemsControlViewModel<object, DataColumnItem>.ItemSelectionChangedEventArgs e) =>
                {
                    // This is recomputed from all checked items on each change, not just from the
                    // items in the event.
                    CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload)
                        .Select(i => i.ColumnType)
                        .ToList();



                    // The selection is written back into the AppConfig list for this target. A
                    // column flagged IsFixedSelected stays selected even when unchecked, and every
                    // other column follows the checked set.
                    foreach (var targetItems in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        if (targetItems.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(targetItems.ColumnType))
                        {
                            targetItems.IsSelected = true;
                        }
                        else
                        {
                            targetItems.IsSelected = false;
                        }
                    }

                    int selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                    int notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();

                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                    // The summary text lists the checked column names joined by commas.
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(false, ",", 1, "항목");

                };

                // A target missing from the dictionary throws there and ends in the catch, which
                // returns an empty list VM. A null or empty entry returns the configured list VM
                // without items.
                List<DataColumnItem> tempColumnList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (tempColumnList.IsNullOrEmpty())
                {
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);

                    return listVM;
                }

                listVM.LoadData(tempColumnList);

                // Each item's selection is copied from the matching AppConfig entry by ColumnType,
                // into both the item VM and its payload, so the grid starts with the stored
                // choices.
                foreach (SelectableItemViewModel<DataColumnItem> item in listVM.Items)
                {
                    foreach (DataColumnItem tempColumnItem in tempColumnList)
                    {
                        if (tempColumnItem.ColumnType == item.Payload.ColumnType)
                        {
                            item.Payload.IsSelected = item.IsSelected = tempColumnItem.IsSelected;
                        }
                    }
                }

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                // On failure the caller still receives a usable, empty list VM instead of null.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }
        #endregion


        #region Event Handlers
        /// <summary>
        /// Failed page runs alert their Reason through BeginInvoke. Successful runs only log.
        /// </summary>
        private async void SuyonggaTotalInfoListVM_RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            RunResult result = e.RunResult;

            if (!result.IsSuccess)
            {
                string errLog = null;
                errLog = result.Reason;
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }
        }


        private async void SuyonggaTotalInfoListVM_ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");


            if (SuyonggaTotalInfoListVM != null)
            {
                int loadedCount = SuyonggaTotalInfoListVM.Items.Count();
                // The list's own last request replaces LastPageQueryParam. This keeps it current
                // after paging moves made inside the grid.
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }

                // The footer shows how many rows were loaded, plus the marker AttachedData when
                // the list carries attached data.
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {loadedCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData is not null ? "AttachedData" : null) } ";
            }
        }

        private async void SuyonggaTotalInfoListVM_ItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (SuyonggaTotalInfoListVM.ItemCollectionView is CollectionView cView)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {cView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }
        private async void SuyonggaTotalInfoListVM_ItemSelectionChanged(object sender, ItemsControlViewModel<MeterHistoryByRealTimeQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Only the first item in the event is used. It updates the footer with its title and
            // MeterManId and becomes SelectedSuyongga.
            var itemViewModel = e.Items.FirstOrDefault();

            if (itemViewModel != null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo = $"{itemViewModel.Payload.SuyonggaInfo.SuyonggaTitle}/{itemViewModel.Payload.SuyonggaInfo.MeterManId}";

                SelectedSuyongga = itemViewModel.Payload;
            }
        }

        private async void SuyonggaTotalInfoListVM_ItemCheckedChanged(object sender, ItemsControlViewModel<MeterHistoryByRealTimeQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            // The footer lists the titles of all currently checked rows.
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint(false, ",", 1, "항목");

        }

        private async void SuyonggaTotalInfoListVM_SelectedCellCollectionChanged(object sender, ItemsControlViewModel<MeterHistoryByRealTimeQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string displanName = null;

            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> item = null;
            // Only a valid current cell supplies a row. Without one, item stays null.
            if (SuyonggaTotalInfoListVM.CurrentCell is DataGridCellInfo gridCell && gridCell.IsValid)
            {
                DataGridColumn column = gridCell.Column;
                item = gridCell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                isFrozen = column.IsFrozen;
                displayIndex = column.DisplayIndex;
                displanName = column.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }

            // In cell selection mode the selection follows the current cell's row and becomes null
            // when there is no valid cell. In other modes ItemSelectionChanged handles selection.
            if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedSuyongga = item?.Payload;
            }
        }


        private async void SuyonggaTotalInfoListVM_CellDoubleClick(object sender, ItemsControlViewModel<MeterHistoryByRealTimeQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var rowItem = e.RowItem;

            // Only the first cell of the event is inspected. Its column decides what the
            // double-click does.
            var cell = e.Cells.FirstOrDefault();
            DataGridColumn column = cell.Column;
            bool isFrozen = column.IsFrozen;
            int displayIndex = column.DisplayIndex;
            object displanName = column.Header ?? "TemplateCol";
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");






            // A double-click on a template column only logs, whether or not the column was
            // generated dynamically. Other columns with a row open the per-Suyongga menu.
            if (column is DataGridBindingTemplateColumn column2)
            {
                if (AttachedProperties.GetIsDynamicallyGenerated(column2) == true)
                {
                    LogUtil.AddLog($"동적생성컬럼: {displanName}");
                }
            }
            else if (rowItem != null)
            {
                OverallBySuyonggaQueryParameterDtoViewModel vm2 = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = rowItem,

                };

                QueryFilterBaseDtoViewModel period = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                // Unlike the per-day command, which starts two months earlier, this passes the
                // current filter's start and end dates unchanged.
                vm2.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12)
                {
                    StartDate = period.StartDate,
                    EndDate = period.EndDate,

                };

                await IOverlayExtension.RequestMenu(Overlay, targetMenu: MenuType.수용가별종합정보, loadParam : vm2);
            }
        }

        /// <summary>
        /// Recomputes the pending bookmark changes from every raw row, then refreshes the dirty
        /// message and the apply command's enabled state.
        /// </summary>
        private void SuyonggaTotalInfoListVM_BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            var selectedItem = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            var assignBookmarkGroup = e.AssignBookmarkGroup;

            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={selectedItem?.SuyonggaInfo.IsBookmarked} / BookMarkStat={selectedItem?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");


            // A row is pending when its flags are exactly NO|INTERIM_ADD, which marks an addition,
            // or exactly YES|INTERIM_REMOVE, which marks a removal. Because the test is exact
            // equality, any other flag combination does not count.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            if (IsDirty)
            {
                var countSuyonggaTotalInfoListBookMark = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                // The add set is assigned before the remove set, because the remove setter derives
                // HasOnlyRemoveItems from the popup flag that this assignment updates.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                var countSuyonggaTotalInfoListBookMarkAdd = SuyonggaInfoListToBookmarkAdd.Count();
                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                var countSuyonggaTotalInfoListBookMarkRemove = SuyonggaInfoListToBookmarkRemove.Count();

                List<string> bookmarkMsgList = new List<string>();
                var bookmarkMsg = "- " + FensaTia.Localization.Res.common_InterestGroup;

                var PAllCountOnce = $"{FensaTia.Localization.Res.common_All}: {countSuyonggaTotalInfoListBookMark}";

                string CountOnceAdd = null;
                string CountOnceRemove = null;

                // A zero count leaves its part null, so it drops out of the message. For example,
                // 3 pending changes made of 2 adds and 1 removal give "- {InterestGroup}({All}: 3
                // / {Add}: 2 / {Delete}: 1)".
                if (countSuyonggaTotalInfoListBookMarkAdd > 0)
                {
                    CountOnceAdd = $" / {FensaTia.Localization.Res.common_Add}: {countSuyonggaTotalInfoListBookMarkAdd}";
                }
                if (countSuyonggaTotalInfoListBookMarkRemove > 0)
                {
                    CountOnceRemove = $" / {FensaTia.Localization.Res.common_Delete}: {countSuyonggaTotalInfoListBookMarkRemove}";
                }



                bookmarkMsg += $"({PAllCountOnce}{CountOnceAdd}{CountOnceRemove})";

                bookmarkMsgList.Add(bookmarkMsg);

                IsDirtyMessageList = bookmarkMsgList;
            }
            else
            {
                IsDirtyMessageList = Enumerable.Empty<string>();
            }

            // Without this call, a button bound to ApplyInterestSuyonggaCommand would keep its old
            // enabled state after IsDirty changes.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }
        #endregion
    }
}
