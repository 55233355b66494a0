/*
 * Shows hourly metering results for a paged list of Suyongga rows and handles the actions on them:
 * querying, drill-down menus, memos, bookmark changes and Excel export. The constructor must run
 * first, because it builds SuyonggaTotalInfoListVM, sets its page query to
 * MainVM.DataQueryAreaSuyonggaHistoryByHour and attaches the event handlers where most of the
 * logic lives. QueryAsync asks for page 1. ItemsLoaded then works out the dynamic date columns
 * from the loaded rows. A double-click on one of those date columns copies that date's hourly
 * values into each row's sub-info. The selected row is mirrored to MainVM's sub panel and drawn as
 * a chart, and column choices are written back into MainVM.AppConfig.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Action = System.Action;

namespace NorveVio
{
    public class RemoteUsagedbyHourViewModel : DialogViewModel
    {
        /// <summary>
        /// Set once in the constructor from ViewModelMain.Instance and used for the data queries,
        /// AppConfig, the sub panel that mirrors SelectedSuyongga, progress runs and toasts, so it
        /// must be assigned before the result list is built.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public SettingByMenu MenuSetting { get; set; }

        #region ===============================  PROPERTIES (Designer DataContext 대응) 

        private MeterHistoryByDayHourQueryParameterDtoViewModel _queryParameterVM;

        /// <summary>
        /// Holds the filter whose CurrentQueryFilterItem StartDate and EndDate feed QueryAsync, the
        /// all-pages Excel export, the drill-down menus and the export header; it also holds this
        /// view model's QueryCommand and ExcelExportCommand so its panel can trigger them.
        /// </summary>
        public MeterHistoryByDayHourQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        private ColumnSelectorViewModel _columnSelectorVM;

        /// <summary>
        /// Wraps the same DataGridColumnFilterListVM instance built in the constructor; Excel
        /// export reads the checked columns through ColumnSelectorVM.DataGridColumnFilterListVM, so
        /// a column unchecked in the selector is missing from every exported row.
        /// </summary>
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }
        private bool _columnSelectorVisible;

        /// <summary>
        /// Flipped by OnSelectColumn on each call; nothing else in this class sets it.
        /// </summary>
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }
        private bool _showBookMarkGroupPopup;

        /// <summary>
        /// True when the pending add list is non-empty; OnApplyInterestSuyongga then takes the
        /// group-menu path, and the remove-list setter reads it to decide HasOnlyRemoveItems.
        /// </summary>
        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }
        private bool _hasOnlyRemoveItems;

        /// <summary>
        /// True only when there are pending removals and no pending additions;
        /// OnApplyInterestSuyongga then deletes the bookmarks directly instead of opening the 관심그룹
        /// menu.
        /// </summary>
        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;

        /// <summary>
        /// Holds a deferred Where query over RawItems, so every enumeration re-reads the rows'
        /// current BookMarkStat rather than a snapshot; BookMarkStatusChanged passes a new query on
        /// each bookmark change and a null or empty result clears the popup flag.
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
                        return;
                    }
                    ShowBookMarkGroupPopup = true;
                }
            }
        }

        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;

        /// <summary>
        /// Must be assigned after SuyonggaInfoListToBookmarkAdd because it reads
        /// ShowBookMarkGroupPopup: with 2 pending adds and 1 removal the flag is already true, so
        /// HasOnlyRemoveItems becomes false; with 0 adds and 1 removal it becomes true.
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
                        return;
                    }
                    HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                }
            }
        }
        private bool _isExcelExportEnabled = true;
        /// <summary>
        /// The field starts true, but the constructor sets it to false.
        /// </summary>
        public bool IsExcelExportEnabled                      // default = true
        {
            get => _isExcelExportEnabled;
            set => SetProperty(ref _isExcelExportEnabled, value);
        }
        private bool _isShowMemoEnabled;

        /// <summary>
        /// The field starts false; the constructor turns this flag on, together with the memo
        /// registration, day history and AS registration flags.
        /// </summary>
        public bool IsShowMemoEnabled                        // default = true
        {
            get => _isShowMemoEnabled;
            set => SetProperty(ref _isShowMemoEnabled, value);
        }
        private bool _isRegisterMemoEnabled;

        public bool IsRegisterMemoEnabled                    // default = true
        {
            get => _isRegisterMemoEnabled;
            set => SetProperty(ref _isRegisterMemoEnabled, value);
        }
        private bool _isMeterHistoryByDayEnabled;

        public bool IsMeterHistoryByDayEnabled
        {
            get => _isMeterHistoryByDayEnabled;
            set => SetProperty(ref _isMeterHistoryByDayEnabled, value);
        }

        private bool _isRegisterASEnabled;

        public bool IsRegisterASEnabled                     // default = true
        {
            get => _isRegisterASEnabled;
            set => SetProperty(ref _isRegisterASEnabled, value);
        }

        private bool _isInstallDoneManagementEnabled;

        /// <summary>
        /// This flag and the install-change and remote-unit flags below are not set by the
        /// constructor, so they keep their false default until assigned.
        /// </summary>
        public bool IsInstallDoneManagementEnabled
        {
            get => _isInstallDoneManagementEnabled; // default = false
            set => SetProperty(ref _isInstallDoneManagementEnabled, value);
        }
        private bool _isInstallChangeManagementEnabled;

        public bool IsInstallChangeManagementEnabled
        {
            get => _isInstallChangeManagementEnabled; // default = false
            set => SetProperty(ref _isInstallChangeManagementEnabled, value);
        }
        private bool _isRemoteUnitDumpAsNotAvailableEnabled;

        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get => _isRemoteUnitDumpAsNotAvailableEnabled; // default = false
            set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
        }
        private bool _isRemoteUnitDumpAsLostEnabled;

        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get => _isRemoteUnitDumpAsLostEnabled; // default = false
            set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
        }
        private bool _isRemoteUnitInstallCancelRetrieveEnabled;

        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get => _isRemoteUnitInstallCancelRetrieveEnabled; // default = false
            set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
        }




        private ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        /// <summary>
        /// Paged result list whose row Payload is a SuyonggaTotalInfoDtoViewModel; it also holds
        /// two sets of dynamic column settings (count, header sequence, toggle flag), the first
        /// filled by ItemsLoaded and the second by the date-column double-click.
        /// </summary>
        public ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }

        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            // With exactly one row in Items, every read replaces the stored value with the first
            // raw item, so a single result is returned no matter what was assigned; this path
            // bypasses the setter, so the display name and sub panel are not refreshed by it.
            get
            {
                if (HasSingleSuyongga)
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();

                return _selectedSuyongga;
            }
            set
            {
                // Only on a real change does the setter refresh the display name used by export
                // and push the row to MainVM's sub panel; assigning null gives a null display name
                // through the ?. chain and clears the panel's row.
                if (SetProperty(ref _selectedSuyongga, value))
                {
                    SelectedSuyonggaDisplayName = _selectedSuyongga?.SuyonggaInfo.SuyonggaTitle;

                    MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
                }
            }
        }

        private bool _hasSingleSuyongga;
        public bool HasSingleSuyongga
        {
            // Recomputed from Items.Count on every read, the backing field only keeps the last
            // answer; like HasNoSuyongga it needs SuyonggaTotalInfoListVM to be non-null.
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

        private PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> _lastPageQueryParam;

        /// <summary>
        /// Written by QueryAsync before it runs the page command, and again by ItemsLoaded whenever
        /// the list exposes a PageQueryDelegateParameter, so it follows the most recent page
        /// request.
        /// </summary>
        public PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> LastPageQueryParam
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

        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;

        /// <summary>
        /// Rebuilt as a concrete list on every check change in the column list, and used there to
        /// decide which entries of MainVM.AppConfig.DataGridColumnFilteListDict are marked
        /// selected.
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }

        // View에 표시되지 않지만 Export(저장) 시 사용하는 필드
        private string _selectedSuyonggaDisplayName = "";

        /// <summary>
        /// Follows the title of SelectedSuyongga through its setter; it is null when the selection
        /// is cleared.
        /// </summary>
        public string SelectedSuyonggaDisplayName
        {
            get => _selectedSuyonggaDisplayName;
            set => SetProperty(ref _selectedSuyonggaDisplayName, value);
        }
        private DateTime? _selectedDateColumnDisplayName;

        /// <summary>
        /// Date of the dynamic column in focus: ItemsLoaded sets it from the first qualifying HOUR
        /// row, a date-column double-click moves it, and a failed run or an unmatched double-click
        /// clears it to null.
        /// </summary>
        public DateTime? SelectedDateColumnDisplayName
        {
            get => _selectedDateColumnDisplayName;
            set => SetProperty(ref _selectedDateColumnDisplayName, value);
        }

        private int _meteringResultCountByDay;

        /// <summary>
        /// Largest per-row item count from the last load; each change is copied to
        /// SuyonggaTotalInfoListVM.DynamicColumnCount when the list exists, and ItemsLoaded resets
        /// it to 0 before scanning.
        /// </summary>
        public int MeteringResultCountByDay
        {
            get => _meteringResultCountByDay;
            set
            {
                if (SetProperty(ref _meteringResultCountByDay, value))
                {
                    if (SuyonggaTotalInfoListVM != null)
                        SuyonggaTotalInfoListVM.DynamicColumnCount = _meteringResultCountByDay;
                }
            }
        }

        private SeriesChartViewModel _usageTrendByDayChartVM;

        /// <summary>
        /// Replaced by a freshly built chart from SeriesDayChartInit on every row selection, not
        /// updated in place.
        /// </summary>
        public SeriesChartViewModel UsageTrendByDayChartVM
        {
            get => _usageTrendByDayChartVM;
            set => SetProperty(ref _usageTrendByDayChartVM, value);
        }
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();

        /// <summary>
        /// Export buffer in which each element is one row as column name to text; every export
        /// replaces it with a new list, and parallel loops append to it under lock(dics) before it
        /// becomes a DataTable.
        /// </summary>
        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }
        #endregion

        /// <summary>
        /// Builds the screen in order: query parameters with their commands, the result list with
        /// its filter and event handlers, the initial selection, then the column list and the
        /// selector that wraps it; the command getters create the commands lazily here.
        /// </summary>
        public RemoteUsagedbyHourViewModel(ViewModelBase parentViewModel = default) : base(parentViewModel)
        {
            // 뷰모델명 저장
            WhoAmI = "구역사용량(시) VM";
            
            MainVM = ViewModelMain.Instance;

            UserInfo = MainVM.AppConfig.UserInfo;

            // Reading QueryCommand and ExcelExportCommand here creates them, so the parameter
            // panel and this class share the same command instances.
            this.QueryParameterVM = new MeterHistoryByDayHourQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };
            // Resets the filter with QueryFilterGroupType.NONE and false before any query reads
            // CurrentQueryFilterItem.
            this.QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE, false);



            IsMeterHistoryByDayEnabled = true;
            IsRegisterMemoEnabled = true;
            IsShowMemoEnabled = true;
            IsRegisterASEnabled = true;
            IsExcelExportEnabled = false;

            // The field is unassigned at this point in construction, so this block builds and
            // wires the result list.
            if (SuyonggaTotalInfoListVM == null)
            {
                // Rows display SuyonggaTitle and are categorised by SuyonggaNumber, with an empty
                // string for a null number; BindingPath names the item list under each row's
                // Payload.
                this.SuyonggaTotalInfoListVM = new ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,

                    GetItemDisplayNameDelegate = item => item.SuyonggaInfo.SuyonggaTitle,
                    GetItemCategoryDelegate = item => item.SuyonggaInfo.SuyonggaNumber ?? "",

                    BindingPath = "Payload.MeteringResultInfo.MeteringResultItemList",

                    // PageQeuryDelegate를 설정하면 IsLoadedAll 속성 값에 따라서 자동으로 추가조회(ItemsControlViewModel.QueryPageSequence) 실행
                    // 단, 이때 SuyonggaTotalInfoListVM의 PageQeuryDelegate를 추가조회실행하지 않고 LastRunParameter.PageQueryDelegateParameter.PageQueryAsync()를 호출하면
                    // 마지막 추가조회 페이지 부터 조회되어 누락이 생김!!!
                    PageQueryDelegate = MainVM.DataQueryAreaSuyonggaHistoryByHour,
                };

                // Case-insensitive substring match of SearchKeyword against SuyonggaTitle; a null
                // row or a blank keyword passes. Example: keyword "Ab" becomes "ab" and keeps a
                // row titled "xABy".
                SuyonggaTotalInfoListVM.Filter = obj =>
                {
                    if (obj == null) return true;
                    string keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(keyword)) return true;
                    keyword = keyword.ToLower();

                    return obj.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);
                };

                // InitiaizeVM runs before LoadAsync, whose task is not awaited, so the constructor
                // goes on attaching handlers while the load is starting.
                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync();

                // Gives the list the same ShowMemoCommand instance so its row actions reach
                // OnShowMemo.
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;
                
                // 서버간 통신작업으로 RunResult가 실패할 경우
                SuyonggaTotalInfoListVM.RunCompleted += (sender, e) =>
                {
                    LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
                    RunResult result = e.RunResult;
                    // On failure the reason is alerted through BeginInvoke, since QueryAsync runs
                    // the page command inside Task.Run, and the focused date column is cleared; a
                    // successful run changes nothing here.
                    if (result.IsSuccess == false)
                    {
                        string errLog = null;
                        errLog = result.Reason;
                        BeginInvoke(() => { DialogManager.Alert(Overlay, errLog); });

                        SelectedDateColumnDisplayName = null;
                    }
                };

                SuyonggaTotalInfoListVM.ItemsLoaded += (sender, e) =>
                {
                    // Runs after each page arrives: records the latest page parameters, rescans
                    // every loaded row to size and label the dynamic date columns, then writes a
                    // load summary.
                    LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                    if (SuyonggaTotalInfoListVM != null)
                    {
                        // Counted before the scan; the count goes into PaginationInfo at the end
                        // even when it is zero.
                        int receivedItemCount = SuyonggaTotalInfoListVM.Items.Count();

                        if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                        {
                            LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                        }

                        if (SuyonggaTotalInfoListVM.Items.IsNullOrEmpty() == false)
                        {
                            // Stays empty when no row has items, so a page of item-less rows
                            // assigns an empty header sequence.
                            IEnumerable<object> dataTimeColumnHeaderSequence = Enumerable.Empty<object>();

                            bool isDynamicTemplateColumnMade = false;

                            // Starts the maximum from zero; the setter pushes 0 to
                            // DynamicColumnCount immediately if the previous value differed.
                            MeteringResultCountByDay = 0;

                            foreach (var suyonggaTotalInfoDto in SuyonggaTotalInfoListVM.Items)
                            {
                                var meteringResultInfo = suyonggaTotalInfoDto.Payload.MeteringResultInfo;

                                if (meteringResultInfo == null) continue;

                                var meteringResultItemList = meteringResultInfo.MeteringResultItemList;

                                // Example: rows with 3, 7 and 5 items leave
                                // MeteringResultCountByDay at 7 and the headers built from the
                                // 7-item row; a later row with the same count does not replace
                                // them, because the test is strictly less than.
                                if (meteringResultInfo.MeteringResultItemListCount > 0)
                                {
                                    // 선택된 날짜에 따른 동적 열 설정 :: 날짜별 동적 열은 구역사용량에서만 동적 열을 최초 1회 생성... 수용가사용량(시) 및 각종 통계조회에 적용하지 않음
                                    var firstItem = meteringResultItemList.First();
                                    // Only the first item of each row is checked; a first item
                                    // whose DataType is not HOUR throws out of the handler, so the
                                    // headers, the toggle and PaginationInfo below are not updated
                                    // for that load.
                                    if (firstItem.DataType == MeteringResultDataType.HOUR)
                                    {
                                        // The first row whose first item has
                                        // MeteringResultCountByHour above zero sets
                                        // SelectedDateColumnDisplayName to that item's date, and
                                        // the flag stops later rows from replacing or clearing it.
                                        if (isDynamicTemplateColumnMade == false && firstItem.MeteringResultCountByHour > 0)
                                        {
                                            SelectedDateColumnDisplayName = firstItem.MeteringDateTime;
                                            isDynamicTemplateColumnMade = true;

                                        }
                                    }
                                    else
                                    {
                                        throw new ArgumentException("DataType is Not HOUR");
                                    }

                                    //동적 열 생성을 위한 날짜 선별
                                    if (MeteringResultCountByDay < meteringResultInfo.MeteringResultItemListCount)
                                    {
                                        MeteringResultCountByDay = meteringResultInfo.MeteringResultItemListCount;
                                        dataTimeColumnHeaderSequence = MeteringResultItemDtoViewModel.MakeDataItemDateTimeHeader(meteringResultItemList);
                                    }
                                }
                                else
                                {
                                    // A row with no items clears the selected date unless an
                                    // earlier row in the same pass has already set it.
                                    if (isDynamicTemplateColumnMade == false)
                                    {
                                        SelectedDateColumnDisplayName = null;
                                    }
                                }
                            }
                            // Headers are assigned before DynamicColumnNoti is flipped; flipping
                            // it makes the property change on every load, even when count and
                            // headers repeat the previous ones.
                            SuyonggaTotalInfoListVM.DynamicColumnHeaderSequence = dataTimeColumnHeaderSequence;
                            SuyonggaTotalInfoListVM.DynamicColumnNoti = !SuyonggaTotalInfoListVM.DynamicColumnNoti;
                        }


                        // Written on every load with the received count; the second part reads
                        // AttachedData only when the list has attached data, otherwise it is
                        // empty.
                        SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {receivedItemCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
                    }
                };

                SuyonggaTotalInfoListVM.ItemCollectionChanged += (sender, e) =>
                {
                    // Logs only when the list's collection view is a ListCollectionView; no state
                    // changes here.
                    if (SuyonggaTotalInfoListVM.ItemCollectionView is ListCollectionView listView)
                    {
                        LogUtil.AddLog($"ItemCollectionChanged / Total Count: {listView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
                    }
                };

                SuyonggaTotalInfoListVM.ItemSelectionChanged += (sender, e) =>
                {
                    // Only the first selected item is used; with none selected nothing changes, so
                    // the previous selection, PaginationInfo and chart stay as they were.
                    LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                    var item = e.Items.FirstOrDefault();

                    if (item != null)
                    {
                        SuyonggaTotalInfoListVM.PaginationInfo = $"{item.Payload.SuyonggaInfo.SuyonggaTitle}/{item.Payload.SuyonggaInfo.MeterManId}";

                        SelectedSuyongga = item.Payload;
                        // Selection order matters: SelectedSuyongga updates the sub panel first,
                        // then a new chart is built for the row and its Y range initialised after
                        // assignment.
                        UsageTrendByDayChartVM = SeriesDayChartInit(item);
                        UsageTrendByDayChartVM.YaxisVisibleRangeInitialize();
                    }
                };

                SuyonggaTotalInfoListVM.ItemCheckedChanged += (sender, e) =>
                {
                    // Shows the checked rows' titles joined by commas in PaginationInfo, with the
                    // other arguments passed to AggregatedPrint as they stand.
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

                    SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint(false, ",", 1, "항목");
                };

                SuyonggaTotalInfoListVM.SelectedCellCollectionChanged += (sender, e) =>
                {
                    LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                    // The row comes from the grid's current cell, not from e.Cells; when the
                    // current cell is not valid selectedRow stays null.
                    int displayIndex = -1;
                    bool isFrozen = false;
                    string displayName = null;
                    SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> selectedRow = null;

                    DataGridCellInfo currentCell = SuyonggaTotalInfoListVM.CurrentCell;
                    if (currentCell.IsValid)
                    {
                        DataGridColumn column = currentCell.Column;
                        selectedRow = currentCell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                        isFrozen = column.IsFrozen;
                        displayIndex = column.DisplayIndex;
                        // Columns without a header are logged as TemplateCol.
                        displayName = column.Header?.ToString() ?? "TemplateCol";
                        LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
                    }

                    // Only in cell selection mode does the current cell decide SelectedSuyongga,
                    // and an invalid current cell then clears the selection to null; in other
                    // modes the selection comes from ItemSelectionChanged.
                    if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
                    {
                        SelectedSuyongga = selectedRow?.Payload;
                    }
                };

                // Two outcomes: on a dynamically generated date column the clicked date's hourly
                // values are spread into every row's MeteringResultSubInfo and the second dynamic
                // column set; on a column that is not a DataGridBindingTemplateColumn the 수용가별종합정보
                // menu opens for the clicked row. A template column that is not dynamic does
                // nothing.
                SuyonggaTotalInfoListVM.CellDoubleClick += async (sender, e) =>
                {
                    LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                    SuyonggaTotalInfoDtoViewModel rowItem = e.RowItem;
                    // Only the first cell in the event is inspected for the column.
                    DataGridCellInfo cellInfo = e.Cells.FirstOrDefault();
                    DataGridColumn column = cellInfo.Column;
                    bool isFrozen = column.IsFrozen;
                    int displayIndex = column.DisplayIndex;
                    object displayName = column.Header ?? "TemplateCol";
                    LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");

                    if (column is DataGridBindingTemplateColumn templateColumn)
                    {
                        // 동적 생성된 날짜 열을 더블클릭한 경우 해당 날짜의 시간단위 데이터를 하위 열로 표시
                        if (AttachedProperties.GetIsDynamicallyGenerated(templateColumn))
                        {
                            LogUtil.AddLog($"동적생성컬럼: {displayName}");

                            // The clicked date comes from the DataContext of the element behind
                            // the column's BindingExp; if any part of this pattern does not match,
                            // nothing is changed.
                            if (templateColumn.BindingExp is BindingExpression bindingExpression
                                && bindingExpression.Target is FrameworkElement element
                                && element.DataContext is MeteringResultItemDtoViewModel meteringResultItem)
                            {
                                DateTime? meterDateTime = meteringResultItem.MeteringDateTime;
                                IEnumerable<object> hourColumnHeaderSequence = null;
                                MeteringResultItemDtoViewModel matchedItem = null;
                                int hourColumnCount = 0;

                                // For each row, the HOUR item with the same MeteringDateTime is
                                // looked up and its DataByHour copied into that row's
                                // MeteringResultSubInfo, along with the clicked row's
                                // PatternValidRange; rows with no info, no items, no match or
                                // empty hourly data keep their previous sub-info.
                                foreach (var suyonggaTotalInfoDto in SuyonggaTotalInfoListVM.Items)
                                {
                                    var meteringResultInfo = suyonggaTotalInfoDto.Payload.MeteringResultInfo;
                                    var meteringResultSubInfo = suyonggaTotalInfoDto.Payload.MeteringResultSubInfo;

                                    if (meteringResultInfo == null) continue;

                                    var meteringResultItemList = meteringResultInfo.MeteringResultItemList;
                                    if (meteringResultItemList.IsNullOrEmpty()) continue;

                                    matchedItem = meteringResultItemList
                                        .Where(i => i.DataType == MeteringResultDataType.HOUR && i.MeteringDateTime == meterDateTime)
                                        .FirstOrDefault();

                                    if (matchedItem != null && matchedItem.DataType == MeteringResultDataType.HOUR && matchedItem.DataByHour.IsNullOrEmpty() == false)
                                    {
                                        var dataByHour = matchedItem.DataByHour;
                                        meteringResultSubInfo.DataType = MeteringResultDataType.HOUR;
                                        meteringResultSubInfo.PatternValidRange = rowItem.MeteringResultInfo.PatternValidRange;
                                        meteringResultSubInfo.MeteringResultItemList = dataByHour.ToList();
                                        // hourColumnCount ends as the count of the last matching
                                        // row, while the headers come from the first: matches with
                                        // 24 and then 23 hourly values give a count of 23 and
                                        // headers built from the 24 values.
                                        hourColumnCount = dataByHour.Count();

                                        if (hourColumnHeaderSequence == null)
                                            hourColumnHeaderSequence = MeteringResultItemDtoViewModel.MakeDataItemDateTimeHeader(dataByHour);
                                    }
                                }

                                // Count and headers are set before the toggle, as in ItemsLoaded;
                                // with no match in any row the count is 0 and the headers are
                                // null.
                                SuyonggaTotalInfoListVM.DynamicColumnCount2 = hourColumnCount;
                                SuyonggaTotalInfoListVM.DynamicColumnHeaderSequence2 = hourColumnHeaderSequence;
                                SuyonggaTotalInfoListVM.DynamicColumnNoti2 = !SuyonggaTotalInfoListVM.DynamicColumnNoti2;

                                // matchedItem holds the lookup from the last row that reached it,
                                // so the date is kept only when that row matched, otherwise it is
                                // cleared.
                                if (matchedItem != null)
                                    SelectedDateColumnDisplayName = meterDateTime;
                                else
                                    SelectedDateColumnDisplayName = null;
                            }
                        }
                    }
                    else if (rowItem != null)
                    {
                        // Passes all raw rows together with the clicked row to the target menu.
                        var overallQueryParameter = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                        {
                            SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                            SelectedSuyonggaInfo = rowItem,
                        };

                        // 조회기간 연동
                        var currentQueryFilterItem = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                        // Only StartDate and EndDate come from this screen's current filter; the
                        // other constructor arguments are fixed values.
                        overallQueryParameter.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true, null)
                        {
                            StartDate = currentQueryFilterItem.StartDate,
                            EndDate = currentQueryFilterItem.EndDate,
                        };

                        await this.Overlay.RequestMenu(MenuType.수용가별종합정보, null, false, null, default, overallQueryParameter, ".ctor");
                    }
                };

                // Recomputes all pending bookmark state from every raw row after any bookmark
                // toggle; the event arguments and the selected row are only logged.
                SuyonggaTotalInfoListVM.BookMarkStatusChanged += (sender, e) =>
                {
                    SuyonggaTotalInfoDtoViewModel suyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
                    bool rbtn = e.AssignBookmarkGroup;
                    LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={suyongga?.SuyonggaInfo.IsBookmarked} / BookMarkStat={suyongga?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={rbtn} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                    // A row is pending when its BookMarkStat equals exactly NO|INTERIM_ADD or
                    // YES|INTERIM_REMOVE; the parenthesised flag combinations are constant
                    // patterns, so any other mix of flags does not count.
                    this.IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat is (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) or (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                    if (this.IsDirty)
                    {

                        // cnt_1 counts both kinds; cnt_2 and cnt_3 enumerate the add and remove
                        // queries just assigned, and the add list has to be assigned first because
                        // the remove setter reads the popup flag it sets.
                        int cnt_1 = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat is (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) or (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                        this.SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat is (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                        int cnt_2 = SuyonggaInfoListToBookmarkAdd.Count();
                        this.SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat is (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                        int cnt_3 = SuyonggaInfoListToBookmarkRemove.Count();

                        List<string> dirtyMessage = new();
                        string dirtyMessageToAdd = "- " + FensaTia.Localization.Res.common_InterestGroup;
                        string basicDirtyMessage;
                        string addDirtyMessage = null;
                        string removeDirtyMessage = null;
                        // Example: 2 adds and 1 removal give one line, "- " + InterestGroup + "("
                        // + All + ": 3 / " + Add + ": 2 / " + Delete + ": 1)", with the localized
                        // words; a zero part drops out because its string stays null and
                        // interpolates as empty.
                        basicDirtyMessage = $"{FensaTia.Localization.Res.common_All}: {cnt_1}";
                        if (cnt_2 > 0)
                        {
                            addDirtyMessage = $" / {FensaTia.Localization.Res.common_Add}: {cnt_2}";
                        }
                        if (cnt_3 > 0)
                        {
                            removeDirtyMessage = $" / {FensaTia.Localization.Res.common_Delete}: {cnt_3}";
                        }

                        dirtyMessageToAdd += $"({basicDirtyMessage}{addDirtyMessage}{removeDirtyMessage})";
                        dirtyMessage.Add(dirtyMessageToAdd);

                        this.IsDirtyMessageList = dirtyMessage;
                    }
                    else
                    {
                        this.IsDirtyMessageList = [];
                    }

                    // Refreshes the Apply command's enabled state, which depends on IsDirty; the
                    // ?. skips this when the command has not been created yet.
                    _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
                };

                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            this.DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.구역사용량조회_시);

            this.ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM
            };

            if (this.MainVM.SettingByMenuDict == null)
            {
                this.MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
            }
        }
        #region ============================================== COMMANDS : [Command Implementation / Manual]
        // ICommand : 모델 → 뷰모델 → 뷰 이벤트를 매칭시켜주는 인터페이스
        /// <summary>
        /// 직접 작성하는 Command 구현 내 Predicate<T> 메서드는 플리커링을 방지하기 위해 파라미터 T를 object로 전달받도록 구현할 것!!!
        /// </summary>
        #region === Command :: SelectColumnCommand
        private RelayCommand<object> _selectColumnCommand;

        public ICommand SelectColumnCommand
        {
            get
            {
                return _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));
            }
        }
        private bool CanSelectColumn(object obj)
        {
            return true;
        }

        /// <summary>
        /// Each call flips ColumnSelectorVisible; like every command handler here, any exception is
        /// logged and not rethrown.
        /// </summary>
        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!CanSelectColumn(obj))
                    return;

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

        #region === Command :: ApplyInterestSuyonggaCommand
        private RelayCommand<object> _applyInterestSuyonggaCommand;

        public ICommand ApplyInterestSuyonggaCommand
        {
            get
            {
                return _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));
            }
        }
        /// <summary>
        /// Enabled only while BookMarkStatusChanged has left IsDirty true.
        /// </summary>
        private bool CanApplyInterestSuyongga(object obj)
        {
            if (this.IsDirty)
            {
                // 인터레스트 그룹 추가 또는 제거하기 위해 취할 수 있는 "인터레스트 그룹 적용" 명령이 활성화 된 경우
                return true;
            }
            return false;
        }
        /// <summary>
        /// Picks a path from flags set in BookMarkStatusChanged: removals alone are deleted at once
        /// and the related menus reloaded; any pending additions send all pending rows to the 관심그룹
        /// menu; with neither flag nothing happens. Errors, including the empty-target exception,
        /// are only logged.
        /// </summary>
        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (!CanApplyInterestSuyongga(obj))
                    return;

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                string errorLog = null;

                if (HasOnlyRemoveItems)
                {
                    // SAVE 후 ReLoad 까지!!!
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);

                    // Deletion runs inside the progress overlay, with the bookmark resource string
                    // as its title and begin and end reports around the save call.
                    await this.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{FensaTia.Localization.Res.common_Delete}: {FensaTia.Localization.Res.common_Begin}");

                        // Rows listed in failList are logged by count and alerted.
                        var result = await this.MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE);

                        // On success, partial failures only raise an alert; the reload message is
                        // then sent in either case, naming both 구역사용량조회_시 and 관심그룹 with this menu
                        // as the target argument.
                        if (result.QueryResult.IsSuccess)
                        {
                            IEnumerable<SuyonggaTotalInfoDtoViewModel> successList = result.ResultData.SuccessList;
                            IEnumerable<SuyonggaTotalInfoDtoViewModel> failList = result.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            DataReloadRequestMessageWithTarget<MenuType> drstm = new(new List<MenuType> { MenuType.구역사용량조회_시, MenuType.관심그룹 }.Distinct().ToList(), MenuType.구역사용량조회_시);
                            this.MessagingService.SendMessage(drstm);
                        }
                        else
                        {
                            // 요청된 작업에 실패한 경우
                            var rs = result.QueryResult;
                            errorLog = $"{result.ErrorLog}\r\n- {rs.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {rs.ResultErrorCodeDisplay})\r\n- {rs.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            // 요청된 작업이 실패하였을 때 수용가 로드를 실행하면 조회가 실패하므로 "수용가 재조회"는 하지 않고 메시지팝업 후에 변경전 상태값으로 되돌려야 함!
                            this.BeginInvoke(new Action(() =>
                            {
                                DialogManager.Alert(this.Overlay, errorLog);
                            }));
                        }
                        progress?.Report($"{FensaTia.Localization.Res.common_Delete}: {FensaTia.Localization.Res.common_End}");

                    }, FensaTia.Localization.Res.common_BookmarkSuyongga);

                    // Returns so the add path below is not also tried after a deletion.
                    return;
                }

                else if (ShowBookMarkGroupPopup)
                {
                    // 그룹변경 팝업이 출력되는 경우
                    // IsDirty 드랍다운 메시지 및 버튼 활성화만 실행
                    // 등록할 사용자 그룹을 선택할 때
                    // 드랍다운 메시지 내 팝업 허가 버튼이 없는데 취소하면 DB에 반영이 안됨...            
                    var bookmarkTargetItems = this.SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    // Union drops duplicates, so a row in both lists is passed once; an empty
                    // union throws, which the catch only logs.
                    if (bookmarkTargetItems.Count() <= 0)
                    {
                        throw new TargetParameterCountException($"bookmarkTargetItems count is 0");
                    }

                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.DEBUG);
                    // Opens 관심그룹 with this menu as the requester and the pending rows as its data.
                    IOverlayExtension.RequestMenu(this.MainVM, MenuType.관심그룹, null, false, null, MenuType.구역사용량조회_시, bookmarkTargetItems,
                        nameof(this.OnApplyInterestSuyongga));
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion
        #region === Command :: ShowMemoCommand
        private RelayCommand<object> _showMemoCommand;

        public ICommand ShowMemoCommand
        {
            get
            {
                return _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));
            }
        }
        /// <summary>
        /// Accepts either a non-empty list or a single row; any other argument disables the
        /// command.
        /// </summary>
        private bool CanShowMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty())
                return true;

            if (obj is SuyonggaTotalInfoDtoViewModel single)
                return true;

            return false;
        }
        /// <summary>
        /// For a list argument the list itself is not used: exactly one checked row is required, so
        /// 0 checked gives the no-selection toast and 2 or more the single-item toast. A single row
        /// is used as given. In both cases the memo detail menu opens only when IsValidSuyonggaMemo
        /// is true.
        /// </summary>
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj))
                    return;

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_MemoShow}: obj={obj}");

                // case1: 목록 전체 중 선택 행 이벤트
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list1 && !list1.IsNullOrEmpty())
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        this.MainVM.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }

                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        this.MainVM.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var first1 = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                    if (first1.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo == true)
                    {
                        await this.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, default, first1, nameof(OnShowMemo));
                    }
                    else
                    {
                        this.MainVM.ToastAsync("등록된 메모가 없습니다!");
                    }
                    return;
                }

                // case2: 단일 행 이벤트
                if (obj is SuyonggaTotalInfoDtoViewModel single)
                {
                    if (single.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo == true)
                    {
                        await this.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, default, single, nameof(OnShowMemo));
                        return;
                    }
                    this.MainVM.ToastAsync("등록된 메모가 없습니다!");
                    return;
                }
                this.MainVM.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion
        #region === Command :: ExcelExportCommand
        private RelayCommand<object> _excelExportCommand;

        public ICommand ExcelExportCommand
        {
            get
            {
                return _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
            }
        }
        private bool CanExcelExport(object obj)
        {

            return true;
        }
        /// <para>Description :</para>
        /// 현재 날짜 혹은 전체날짜(기간전체) 시간단위 사용량 엑셀 출력 
        /// <para>Parameter   :</para>
        /// object obj
        /// <para>Return      :</para>
        /// void
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                    return;

                // An empty result stops here, before IsBusy is set.
                if (SuyonggaTotalInfoListVM.Items.Count() == 0)
                {
                    Overlay.ToastAsync($"조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}");

                // IsBusy is set here and cleared once the chosen export, or the cancel, is done.
                IsBusy = true;

                // Each export starts from a new buffer, which both branches append to.
                dics = new List<Dictionary<string, string>>();

                // The button list maps OK to "현재" (current rows only) and Apply to "전체" (all
                // pages). The third button falls through both branches and exports nothing.
                var hlr_1 = DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion, isDefault: false, altButtonTextList: new List<string> { "현재", "전체", "취소" });

                if (hlr_1 == DialogReturnType.OK)
                {
                    await this.RunActionInProgressAsync(async (progress) =>
                    {
                        var filepath = UtilExcel.OpenExcelSaveDialog("구역사용량조회_시_현재");
                        if (string.IsNullOrEmpty(filepath))
                            return;

                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_Begin}");

                        // row : 행 단위 출력
                        Parallel.ForEach(SuyonggaTotalInfoListVM.Items.Select(c => c.Payload).OrderBy(c => c.SuyonggaInfo.SuyonggaNumber), row =>
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            if (ColumnSelectorVM != null)
                            {
                                // One entry per checked column: CheckColumnByDic is called for the
                                // column and row, and only the first element it yields is kept.
                                dic.AddRange(
                                    ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                    .Select(i =>
                                        ExcelConvertManager.CheckColumnByDic(i.Payload, row)
                                        .FirstOrDefault()
                                    )
                                );
                            }

                            // FixColumnAdd then adds this menu's fixed columns to the same
                            // dictionary.
                            ExcelConvertManager.FixColumnAdd(MenuType.구역사용량조회_시, dic, row);

                            lock (dics)
                                dics.Add(dic);
                        });

                        DataTable dt = UtilExcel.ConvertToDataTable(dics);
                        Dictionary<string, string> addinfo = new Dictionary<string, string>();
                        // The 조회기간 header entry is the start and end dates, each formatted as
                        // yyyy-MM-dd and joined by "-".
                        addinfo.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));
                        UtilExcel.PagingExcelExport(filepath, "구역사용량조회_시", addinfo, dt);
                        progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_End}");

                    }, ""/* 메시지에 이미 {0} 포함됨*/);
                }
                else if (hlr_1 == DialogReturnType.APPLY)
                {
                    await MainVM.RunActionInProgressAsync(async (IProgress<string> progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report($"{FensaTia.Localization.Res.common_Begin ?? ""}");

                        var filepath = UtilExcel.OpenExcelSaveDialog("구역사용량조회_시_전체");
                        if (string.IsNullOrEmpty(filepath))
                            return;

                        // Pages of 500: a TotalItemsCount of 1234 gives ceil(2.468) = 3 pages; a
                        // count of 0 gives none, so no query runs and the save step receives an
                        // empty buffer.
                        var totalpage = (int)Math.Ceiling((double)SuyonggaTotalInfoListVM.TotalItemsCount / 500);

                        // Pages are numbered from 1 here, and each request is built fresh with
                        // PageMoveType.InitPage, so every page is asked for directly rather than by
                        // moving on from the previous one.
                        foreach (var i in Enumerable.Range(1, totalpage))
                        {
                            // Each page uses 500 rows, against 100 for the screen's own query in
                            // QueryAsync, with AsAsync set to true.
                            PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> pqparam = new PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>(
                                PageMoveType.InitPage, 0, i, 500, QueryParameterVM)
                            {
                                AsAsync = true,
                            };

                            progress?.Report($"엑셀 출력자료 조회중 {i}/{totalpage}");
                            // One request per page through MainVM.DataQueryMeterHistoryByDay, with
                            // this screen's query parameters.
                            var result = await MainVM.DataQueryMeterHistoryByDay(pqparam);

                            // A page whose query fails stops the export with an alert, and no
                            // file is written.
                            if (result.QueryResult.IsSuccess)
                            {
                                var pageItems = result.ResultData.Items;
                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);
                                // row : 행 단위 출력
                                if (pageItems.IsNullOrEmpty() == false)
                                {
                                    Parallel.ForEach(
                                     pageItems,
                                        row =>
                                        {
                                            Dictionary<string, string> dic = new Dictionary<string, string>();
                                            if (ColumnSelectorVM != null)
                                            {
                                                dic.AddRange(
                                                    ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                                    .Select(i =>
                                                        ExcelConvertManager.CheckColumnByDic(i.Payload, row)
                                                        .FirstOrDefault()
                                                    )
                                                );
                                            }

                                            ExcelConvertManager.FixColumnAdd(MenuType.구역사용량조회_시, dic, row);

                                            lock (dics)
                                                dics.Add(dic);

                                        });
                                }

                            }
                            else
                            {
                                string errorLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {i}/{totalpage}\r\n{errorLog}"));
                                return;
                            }
                            // Short pause between page requests.
                            await Task.Delay(100);
                        }

                        progress?.Report($"엑셀파일로 저장중...");
                        await Task.Delay(10);
                        // The whole buffer is converted to a DataTable and written in a single
                        // call, with 10000 passed to it as it stands.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "구역사용량조회_시", null, 10000);


                    }, ""/* 메시지에 이미 {0} 포함됨*/);
                }
                IsBusy = false;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion
        #region === Command :: QueryCommand
        private RelayCommand<object> _queryCommand;

        public ICommand QueryCommand
        {
            get
            {
                return _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
            }
        }
        private bool CanQuery(object obj)
        {
            return true;
        }

        /// <summary>
        /// The task from QueryAsync is discarded, so this catch sees only errors raised before its
        /// first await; QueryAsync's own finally still resets LogStr and IsBusy.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                    return;

                LogUtil.AddLog($"조회: obj={obj}");

                _ = QueryAsync(null);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion
        #region === Command :: MeterHistoryByDayPerSuyonggaCommand
        private RelayCommand<object> _meterHistoryByDayPerSuyonggaCommand;

        public ICommand MeterHistoryByDayPerSuyonggaCommand
        {
            get
            {
                return _meterHistoryByDayPerSuyonggaCommand ?? (_meterHistoryByDayPerSuyonggaCommand = new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga));
            }
        }
        /// <summary>
        /// Requires a non-empty list argument, although the action itself works on the checked
        /// rows.
        /// </summary>
        private bool CanMeterHistoryByDayPerSuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty())
                return true;
            else
                return false;
        }
        /// <summary>
        /// Opens 수용가별종합정보 for the single checked row, with all raw rows and the current start and
        /// end dates, as the double-click path does; 0 or several checked rows only show a toast.
        /// </summary>
        private async void OnMeterHistoryByDayPerSuyongga(object obj)
        {
            try
            {
                if (!CanMeterHistoryByDayPerSuyongga(obj))
                    return;

                LogUtil.AddLog($" 일단위 수용가 검침이력: obj={obj}");

                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }


                var suyonggaTotalInfoDtoVM = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                var overallByHourQueryParameter = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = suyonggaTotalInfoDtoVM,
                };

                // 조회기간 연동
                var currentQueryFilterItem = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                overallByHourQueryParameter.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true, null)
                {
                    StartDate = currentQueryFilterItem.StartDate,
                    EndDate = currentQueryFilterItem.EndDate,
                };

                await this.Overlay.RequestMenu(MenuType.수용가별종합정보, null, false, null, default, overallByHourQueryParameter, nameof(OnMeterHistoryByDayPerSuyongga));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion
        #region === Command :: RegisterMemoCommand
        private RelayCommand<object> _registerMemoCommand;

        public ICommand RegisterMemoCommand
        {
            get
            {
                return _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));
            }
        }
        /// <summary>
        /// Needs a non-empty list; unlike CanShowMemo, a single row does not qualify.
        /// </summary>
        private bool CanRegisterMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty())
                return true;
            else
                return false;
        }

        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (!CanRegisterMemo(obj))
                    return;

                LogUtil.AddLog($"메모등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
                {
                    // 등록하기 팝업을 열면서 인자에 수용가 목록을 전달하여 
                    // 팝업된 메뉴의 AttachedData로 설정 >> 팝업 메뉴가 로드되면서 DataGrid.ItemsSource로 설정됨
                    await this.Overlay.RequestMenu(MenuType.수용가메모게시판_등록, null, false, null, default, list, nameof(OnRegisterMemo));
                }
                else
                {
                    this.Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion
        #endregion
        #region ============================================== METHODS : [base Overridable Methods]

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }


        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// Reloads with the stored LoadParam; the loadParam argument is not passed on.
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(this.LoadParam, caller);
        }
        /// <summary>
        /// MessagingService is assigned after the base call, so the reload messages sent by
        /// OnApplyInterestSuyongga go through MessagingManager.Instance.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            base.MessagingService = MessagingManager.Instance;
        }
        public override void Destroyed()
        {
            base.Destroyed();
        }
        #endregion
        #region ============================================== METHODS : [Another Overridable / Custom Methods]

        /// <summary>
        /// Starts a new query at page 1 with 100 rows (PageMoveType.InitPage), stores it as
        /// LastPageQueryParam and runs the list's PageQueryCommand; the outcome reaches ItemsLoaded
        /// and RunCompleted, and the finally clears LogStr and IsBusy even if the run throws.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                await RunActionInProgressAsync(async progress =>
                {
                    progress?.Report($"{FensaTia.Localization.Res.common_Begin ?? ""}");

                    PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> queryParam =
                     new PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100
                     , QueryParameterVM)
                    {
                        AsAsync = false
                    };

                    LastPageQueryParam = queryParam;

                    // Execute runs on a thread-pool thread, so the list's handlers can fire off
                    // the calling thread, which is why they alert through BeginInvoke.
                    await Task.Run(() =>
                    {
                        SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                    });
                    progress?.Report($"{FensaTia.Localization.Res.common_End ?? ""}");
                });
            }
            finally
            {
                this.LogStr = "";// 프로그래스바 종료시 로그메시지 텍스트 블록 초기화 
                base.IsBusy = false;
            }
        }
        #endregion

        #region === Method :: SeriesDayChartInit 특정 수용가 일별 Chart 초기화
        /// <para>Description :</para>
        /// 특정 수용가의 Chart VM 초기화
        /// <para>Parameter   :</para>
        /// rowItem
        /// <para>Return      :</para>
        /// SeriesChartViewModel
        public SeriesChartViewModel SeriesDayChartInit(SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> rowItem)
        {
            // Builds a new chart for one row: a date X axis, a numeric Y axis, then two line
            // series on the same timestamps (MeteringUsage and MeteringPattern) plus alarm
            // markers; the axes are set up before the try, so a failed series step still returns a
            // chart with axes.
            var usageTrendByDayChartVM = new SeriesChartViewModel(this, SeriseChartDataType.USAGE_TREND_HOUR, SeriseChartToolTipType.USAGE_TREND_HOUR)
            {
                ChartTitle = "",
                ShowLegend = false,
                ShowCustomLegend = true,
            };

            usageTrendByDayChartVM.ClearAxesX();
            usageTrendByDayChartVM.ClearAxesY();

            usageTrendByDayChartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", "MM-dd", "HH시mm분");
            usageTrendByDayChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxMeterRate", "", "###0", "HH시mm분ss초", Visibility.Visible);

            try
            {
                var hmNullableDateTimeOrder = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c => c.MeteringDateTime);

                // Null readings become NaN instead of being dropped, so both value sequences keep
                // one point per item and stay aligned with the timestamps: usages 5, null, 7 give
                // 5, NaN, 7.
                var nullableDoubleHmNoArray = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c => c.MeteringUsage is { } meterVal ? meterVal : (double?)double.NaN);
                var nullableDoubleDailyMeterNoArray = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c => c.MeteringPattern is { } meterVal ? meterVal : (double?)double.NaN);

                // 선이나 포인트에 대해 별도 이벤트 데이터를 전달
                IEnumerable<ToolTipMetadata> pointMatedataArray = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c => new ToolTipMetadata(string.IsNullOrEmpty(c.AbnormalUsageListString) ? null : c.AbnormalUsageListString));

                // 에러 마커 동적생성.
                var markerAnnotationArray = rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Where(c => c.DeviceAlarmList?.Contains(DeviceAlarmStatus.원격단말기_수신데이터오류이상) == true || c.AbnormalUsageList?.Contains(AbnormalUsedType.OVER_USE_HOUR) == true)
                    .Select(i => new MarkerAnnotation
                    {
                        X1 = i.MeteringDateTime,
                        Y1 = i.MeteringPattern is not null ? i.MeteringPattern : 0,
                        Note = i.AbnormalUsageListString,
                    });

                // Markers go to items with the receive-data alarm or OVER_USE_HOUR, placed at the
                // pattern value or at 0 when it is null; FindResource throws for a missing key,
                // and the catch then logs and returns the chart without series.
                var brushHmNo = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                var brushDailyMeterNo = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");

                usageTrendByDayChartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "검침값", brushHmNo));
                usageTrendByDayChartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "사용량", (SolidColorBrush)App.Current.FindResource("SaturdayNormalBackgroundBrush")));

                // Both series share pointMatedataArray, so a timestamp shows the same tooltip
                // metadata on either line, and an empty AbnormalUsageListString gives null
                // metadata.
                usageTrendByDayChartVM.InsertXyDataSeries(SeriesChartDataType.HourDouble, hmNullableDateTimeOrder, nullableDoubleHmNoArray, pointMatedataArray, ChartGraphType.Line, brushHmNo, brushHmNo.Color, "사용량");
                usageTrendByDayChartVM.InsertXyDataSeries(SeriesChartDataType.HourDouble, hmNullableDateTimeOrder, nullableDoubleDailyMeterNoArray, pointMatedataArray, ChartGraphType.Line, brushDailyMeterNo, brushDailyMeterNo.Color, "사용량 패턴");

                usageTrendByDayChartVM.InsertAnnotaionData(markerAnnotationArray);

                return usageTrendByDayChartVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return usageTrendByDayChartVM;
            }
        }
        #endregion

        // UserControls :: 조회제어특성과 동일
        #region === DataGridColumnFilterListViewModel :: Creator
        /// <summary>
        /// 해당메뉴 Vm에 전역변수로 선언후 구현한 메서드 호출하여 반환값 할당하여 선언 
        /// </summary>
        /// <param name="filterTarget"></param>
        /// <returns></returns>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            // Builds the checklist for one filter target from
            // MainVM.AppConfig.DataGridColumnFilteListDict and keeps that dictionary's IsSelected
            // flags in step with later checks; any exception, including a missing key for
            // filterTarget, is logged and an empty list with no parent is returned instead.
            ItemsControlViewModel<object, DataColumnItem> listVM = new(null);

            try
            {
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = item => item.ColumnName,
                    GetItemCategoryDelegate = item => item.ColumnGroup,
                };

                // Case-insensitive substring match of SearchKeyword against ColumnName; a null
                // item or a blank keyword passes.
                listVM.Filter = obj =>
                {
                    if (obj == null) return true;
                    string keyword = listVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(keyword)) return true;
                    keyword = keyword.ToLower();
                    string name = obj.ColumnName.ToLower();
                    string group = obj.ColumnGroup.ToLower();
                    return name.Contains(keyword);
                };
                listVM.InitiaizeVM(nameof(CreateDataGridColumnFilterListViewModel));

                // Each check change rewrites IsSelected on every config entry of this target:
                // fixed entries stay selected and the others follow their ColumnType. Example:
                // checked types A and C with B fixed leave A, B and C selected and every other
                // entry cleared.
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    var itemVM = listVM?.CheckedItems?.Select(i => i.Payload);

                    // 조회 결과 요약표 컬럼설정 토글 버튼 선택 후 변경된 컬럼 선택 정보를 적용하면 가상화되지 않은 항목!(Fixed == true) 을 제외한
                    // 모든 동적어댑터 컬럼이 제거되고 ColumnSelectorVM에서 선택된 항목에 대해서만 동적 컬럼이 생성됨

                    this.CheckedDataGridColumnTypeList = itemVM.Select(i => i.ColumnType).ToList();

                    // 전체 컬럼 목록에 대해서...
                    foreach (var item in this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        if (item.IsFixedSelected || this.CheckedDataGridColumnTypeList.Contains(item.ColumnType))
                        {
                            item.IsSelected = true;
                        }
                        else
                        {
                            item.IsSelected = false;
                        }
                    }

                    int selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                    int notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");

                    // Lists the checked display names in PaginationInfo, joined by commas.
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(false, ",", 1, "항목");
                };

                // 캐시로 전달받은 데이터 또는 APP Setting File에서 읽어온 Columns 정보를 항목에 할당한다. 
                var tempDataGridColumnFilterList = this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                // A null or empty config list leaves listVM with no items, which is only logged.
                if (tempDataGridColumnFilterList.IsNullOrEmpty() == false)
                {
                    listVM.LoadData(tempDataGridColumnFilterList);

                    // 타입값 매칭되는 항목에 대해서 초기 설정한 값을 우측 항목(ItemsControlViewModel)에 반영되도록 함...
                    foreach (var item in listVM.Items)
                    {
                        foreach (var defaultItem in tempDataGridColumnFilterList)
                        {
                            if (defaultItem.ColumnType == item.Payload.ColumnType)
                            {
                                item.Payload.IsSelected = item.IsSelected = defaultItem.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
                }

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // The fallback has no parent view model and no delegates, filter or handlers.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }

        #endregion
    }
}
