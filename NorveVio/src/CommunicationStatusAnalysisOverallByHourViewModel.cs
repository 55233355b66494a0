/*
 * Runs the hourly communication status analysis screen. A query parameter VM holds the search
 * conditions. QueryAsync sends page 1 through a paged list VM whose PageQueryDelegate calls
 * MainVM.DataQueryCommunicationStatusAnalysisOverallByHour, and events raised by that list VM feed
 * selection, check and bookmark state back into this class. Most row commands read the list VM's
 * checked rows and open another menu through Overlay.RequestMenu, handing over the rows and the
 * current filter dates. Bookmark toggles are tallied into add and remove sets that decide how
 * ApplyInterestSuyonggaCommand saves. Handlers hooked in the constructor and messages registered
 * in InitMessaging are released in Dispose.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using DorleZo;
using FenteTro;
using ObvoTo;
using EldaVio;
using PellaRen;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace NorveVio
{
    // 통신현황분석(시)
    public class CommunicationStatusAnalysisOverallByHourViewModel : DialogViewModel
    {
        #region >>>>>> Constructor <<<<<<
        /// <summary>
        /// Builds the parts in dependency order: the query parameter VM, the shared sharp-decline
        /// VM, the result list VM with its filter and handlers, and then the column filter list
        /// that the column selector and the Excel export both read. QueryCommand and
        /// ExcelExportCommand are read in the parameter VM's initializer, and their lazy getters
        /// create the RelayCommand instances at that point. The list VM is parented to
        /// parentViewModel, not to this instance.
        /// </summary>
        public CommunicationStatusAnalysisOverallByHourViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "통신현황분석 시단위 VM";
            // MainVM comes from the ViewModelMain singleton. The page query delegate, the 관심그룹
            // menu request and the column configuration below are all reached through it.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // 조회 조건
            QueryParameterVM = new CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand
            };

            // 통신현황 급락 현황
            CommStatusSharpDeclineVM = MainVM.CommStatusSharpDeclineVM;

            // 통신현황분석(시)(목록)
            if (SuyonggaTotalInfoListVM == null)
            {
                // The backing field is always null while the constructor runs, so this block
                // builds the list VM once. Display name and category come from SuyonggaInfo with
                // null-conditional access, and a missing number gives an empty category.
                // PageQueryDelegate points at the main VM's hourly query, so every page command
                // the list executes, including the one from QueryAsync, ends up in that method.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(parentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item => item.SuyonggaInfo?.SuyonggaTitle,
                    GetItemCategoryDelegate = item => item.SuyonggaInfo?.SuyonggaNumber ?? "",
                    PageQueryDelegate = MainVM.DataQueryCommunicationStatusAnalysisOverallByHour
                };

                // Search filter applied to each row. An empty or whitespace keyword keeps the row.
                // Otherwise the row is kept when its SuyonggaTitle contains the keyword, ignoring
                // case. Example: the keyword "AB" is lowered to "ab" and keeps the title "xAbY". A
                // null row is kept, not filtered out.
                SuyonggaTotalInfoListVM.Filter = obj =>
                {
                    if (obj != null)
                    {
                        string keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword)) { return true; }
                        keyword = keyword.ToLower();
                        return obj.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);
                    }
                    return true;
                };

                // InitiaizeVM runs before LoadAsync. LoadAsync is not awaited, so the constructor
                // returns without waiting for loading to finish.
                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync();

                // Handlers are attached through WPF's generic WeakEventManager by event name, so
                // the list VM holds only weak references back to this instance. Each name string
                // is resolved at run time and must match an event on the list VM. Dispose removes
                // the same eight handlers with the same names, so any handler added here needs a
                // matching RemoveHandler there.
                WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                // ItemCheckedChanged reuses the selection event args type. Its handler keeps
                // SelectedTargetSuyonggaList in step with the checked rows.
                WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                // Bookmark toggles on rows arrive through this event. They drive IsDirty, the add
                // and remove sets, and whether ApplyInterestSuyonggaCommand is enabled.
                WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>
                    .AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Takes the row the list VM already reports as selected, or null when it has no
                // selected item yet.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
                SuyonggaTotalInfoListVM.FrozenColumnCount = 0;
            }

            // 사용자 Column Filter
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.통신현황분석_시);
            // The selector gets the same filter list instance as DataGridColumnFilterListVM, so
            // the columns checked in the selector are the extra columns the Excel export appends
            // to each row. If building the list fails, CreateDataGridColumnFilterListViewModel
            // returns an empty list VM without a parent, and the export then adds only the fixed
            // columns.
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
                ColumnSelectorHeight = 450
            };
        }
        #endregion

        /// <summary>
        /// Set once at construction from ViewModelMain.Instance. Queries, the 관심그룹 menu request and
        /// the app configuration for column filters are all reached through this reference.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }



        #region >>>>>> Field <<<<<<

        private SubPanelViewModel? _subPanelVM;
        private ItemsControlViewModel<object, DataColumnItem>? _dataGridColumnFilterListVM;
        /// <summary>
        /// Rebuilt by the column filter list's ItemCheckedChanged handler as the ColumnType of
        /// every checked column. It stays null until the first check change.
        /// </summary>
        private IEnumerable<DataColumnType>? _checkedDataGridColumnTypeList;
        private CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel? _queryParameterVM;
        private CommunicationStatusSharpDeclineViewModel? _commStatusSharpDeclineVM;
        private ColumnSelectorViewModel? _columnSelectorVM;
        /// <summary>
        /// Flipped by SelectColumnCommand, so one command both opens and closes the column
        /// selector.
        /// </summary>
        private bool _columnSelectorVisible = false;
        /// <summary>
        /// Set only by the SuyonggaInfoListToBookmarkAdd setter: true when pending additions exist,
        /// false when there are none. HasOnlyRemoveItems is derived from it.
        /// </summary>
        private bool _showBookMarkGroupPopup = false;
        /// <summary>
        /// True when removals are pending and no addition has opened the group popup.
        /// OnApplyInterestSuyongga then deletes directly instead of opening the 관심그룹 menu.
        /// </summary>
        private bool _hasOnlyRemoveItems = false;
        /// <summary>
        /// Holds a lazy LINQ query over RawItems built in BookMarkStatusChanged. Every enumeration
        /// re-reads each row's current BookMarkStat instead of a stored snapshot.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkAdd;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkRemove;
        private ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel,
            SuyonggaTotalInfoDtoViewModel>? _suyonggaTotalInfoListVM;
        /// <summary>
        /// Backing field for SelectedSuyongga. The getter overwrites it with the first raw row
        /// whenever Items holds exactly one entry.
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel? _selectedSuyongga;
        private bool _hasSingleSuyongga = false;
        /// <summary>
        /// The pagination parameter built by the latest QueryAsync. It is the argument passed to
        /// the list VM's PageQueryCommand.
        /// </summary>
        private PaginationQueryItemViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel>? _lastPageQueryParam;
        /// <summary>
        /// A ToList snapshot of the checked rows taken in ItemCheckedChanged. Its setter also
        /// updates _selectedSuyonggaCountByList.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _selectedTargetSuyonggaList;
        private int _selectedSuyonggaCountByList = 0;
        #endregion
        #region >>>>>> Property <<<<<<
        public SubPanelViewModel? SubPanelVM
        {
            get { return _subPanelVM; }
            set { SetProperty(ref _subPanelVM, value); }
        }


        // DataGrid의 사용자 Column Filter ListViewModel
        public ItemsControlViewModel<object, DataColumnItem>? DataGridColumnFilterListVM
        {
            get { return _dataGridColumnFilterListVM; }
            set { SetProperty(ref _dataGridColumnFilterListVM, value); }
        }


        // 체크된 사용자 Column Filter DataColumnType List
        public IEnumerable<DataColumnType>? CheckedDataGridColumnTypeList
        {
            get { return _checkedDataGridColumnTypeList; }
            set { SetProperty(ref _checkedDataGridColumnTypeList, value); }
        }


        #region >>>>> 조회 조건
        // 조회 조건
        public CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel? QueryParameterVM
        {
            get { return _queryParameterVM; }
            set { SetProperty(ref _queryParameterVM, value); }
        }
        #endregion
        #region >>>>> 통신현황급락 현황
        // 통신현황 급락 현황
        public CommunicationStatusSharpDeclineViewModel? CommStatusSharpDeclineVM
        {
            get { return _commStatusSharpDeclineVM; }
            set { SetProperty(ref _commStatusSharpDeclineVM, value); }
        }
        #endregion
        #region >>>>> ColumnSelectorVM
        // ColumnSelectorViewModel
        public ColumnSelectorViewModel? ColumnSelectorVM
        {
            get { return _columnSelectorVM; }
            set { SetProperty(ref _columnSelectorVM, value); }
        }

        // ColumnSelectorVM 보기
        public bool ColumnSelectorVisible
        {
            get { return _columnSelectorVisible; }
            set { SetProperty(ref _columnSelectorVisible, value); }
        }
        #endregion
        #region >>>>> BookMark 관련 Property
        // 관심그룹 설정 Popup의 Open/Close
        public bool ShowBookMarkGroupPopup
        {
            get { return _showBookMarkGroupPopup; }
            set { SetProperty(ref _showBookMarkGroupPopup, value); }
        }

        // BookMark 지정 또는 해제 Items만 있는지 여부
        // 지정아이템과 해제아이템은 저장로직이 다름
        public bool HasOnlyRemoveItems
        {
            get { return _hasOnlyRemoveItems; }
            set { SetProperty(ref _hasOnlyRemoveItems, value); }
        }

        // BookMark 등록 대상 SuyonggaInfoList
        public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkAdd
        {
            get { return _suyonggaInfoListToBookmarkAdd; }
            set
            {
                // The popup flag is recomputed only when SetProperty reports a change. The popup
                // opens exactly when the add set has at least one row. BookMarkStatusChanged
                // assigns this property before SuyonggaInfoListToBookmarkRemove, because the
                // remove setter reads ShowBookMarkGroupPopup to decide HasOnlyRemoveItems.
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

        // BookMark 해제 대상 SuyonggaInfoList
        public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkRemove
        {
            get { return _suyonggaInfoListToBookmarkRemove; }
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
                        // Removal-only means there are no pending additions. With 0 adds and 2
                        // removes the popup is closed, so this becomes true. With 1 add and 2
                        // removes the popup is open, so this becomes false and saving goes through
                        // the group screen.
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                    }
                }
            }
        }
        #endregion
        #region >>>>> 통신현황분석(시)(목록)
        // 통신현황분석(시)(목록)
        public ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel,
            SuyonggaTotalInfoDtoViewModel>? SuyonggaTotalInfoListVM
        {
            get
            {
                return _suyonggaTotalInfoListVM;
            }
            set
            {
                SetProperty(ref _suyonggaTotalInfoListVM, value);
            }
        }


        // DataGrid에서 현재 선택된 항목명
        // Normal Row Selection Mode / Multi Items Selection Mode
        public SuyonggaTotalInfoDtoViewModel? SelectedSuyongga
        {
            get
            {
                // When Items holds exactly one entry, the getter returns the first of RawItems
                // whatever selection was stored, and it replaces the backing field with that row.
                // With zero or several items, the last stored selection is returned.
                if (HasSingleSuyongga)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }

            set
            {
                SetProperty(ref _selectedSuyongga, value);
            }
        }
        #endregion
        // Suyongga가 한건 뿐인지 여부
        // 주기계 변경사항 부분 및 메모 조회 수정 부분 등에서 사용
        public bool HasSingleSuyongga
        {
            get
            {
                // Counts the list VM's Items on every read and caches the answer in
                // _hasSingleSuyongga. SelectedSuyongga uses it, so reading SelectedSuyongga also
                // recounts.
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1 ? true : false;
                _ = _hasSingleSuyongga;
                return _hasSingleSuyongga;
            }
        }

        // Suyongga가 없는지 여부
        public bool HasNoSuyongga
        {
            get
            {
                return SuyonggaTotalInfoListVM.Items.Count <= 0;
            }
        }

        // 최종조회 Parameter 보관
        public PaginationQueryItemViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel>? LastPageQueryParam
        {
            get { return _lastPageQueryParam; }
            set { SetProperty(ref _lastPageQueryParam, value); }
        }

        // 검색결과 목록에서 선택된 목록
        public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SelectedTargetSuyonggaList
        {
            get { return _selectedTargetSuyonggaList; }
            set
            {
                // The count changes only when a new reference is assigned. A null or empty
                // sequence gives 0, and otherwise Count() walks the sequence. Example: a snapshot
                // of three checked rows sets SelectedSuyonggaCountByList to 3.
                if (SetProperty(ref _selectedTargetSuyonggaList, value))
                {
                    if (_selectedTargetSuyonggaList.IsNullOrEmpty())
                    {
                        SelectedSuyonggaCountByList = 0;
                        return;
                    }
                    SelectedSuyonggaCountByList = _selectedTargetSuyonggaList.Count();
                }
            }
        }

        // 검색결과 목록에서 선택된 수량
        public int SelectedSuyonggaCountByList
        {
            get { return _selectedSuyonggaCountByList; }
            set { SetProperty(ref _selectedSuyonggaCountByList, value); }
        }
        #endregion


        #region >>>>>> Command <<<<<<

        #region >>>>>> Excel 내보내기
        private RelayCommand<object>? _excelExportCommand;
        public ICommand ExcelExportCommand
        {
            // The command is created on the first read and reused afterwards. The constructor's
            // read, when it builds QueryParameterVM, is what first creates it.
            get { return _excelExportCommand = _excelExportCommand ?? new RelayCommand<object>(OnExcelExport, CanExcelExport); }
        }
        /// <summary>
        /// Always allows export. An empty result is caught inside OnExcelExport, which shows a
        /// toast instead of disabling the command.
        /// </summary>
        private bool CanExcelExport(object obj)
        {
            return true;
        }
        // Excel 내보내기
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        /// <summary>
        /// Rows collected for the export, one dictionary per grid row keyed by column. The list is
        /// replaced at the start of each export, filled inside Task.Run, and converted to a
        /// DataTable once every row is in.
        /// </summary>
        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }
            set { SetProperty(ref _dics, value); }
        }
        /// <summary>
        /// async void, so the command can start it without awaiting. Every exception is caught and
        /// logged only, and finally always clears IsBusy, including after the early returns that
        /// follow the confirm dialog.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) { return; }
                // An empty Items collection stops here with a toast, before the buffer is reset,
                // IsBusy is set or any dialog opens.
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    (ParentViewModel as IOverlay).ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }
                LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}");


                // The buffer is replaced before either path fills it, so rows from an earlier
                // export are never carried into this one. IsBusy is raised before the modal choice
                // is shown.
                dics = new List<Dictionary<string, string>>();
                IsBusy = true;
                DialogReturnType? res = DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion, isDefault: false, altButtonTextList: new List<string>() { "현재", "전체", "취소" });
                // The dialog shows three buttons: "현재", "전체" and "취소". The first comes back as OK
                // and exports the current page. The second comes back as Apply and exports
                // everything. Any other result, including the third button, leaves the method
                // without writing a file.
                if (res == DialogReturnType.OK) // 현재 화면 = 현재 페이지..
                {
                    string? filepath = UtilExcel.OpenExcelSaveDialog("통신현황분석(시)_현재");
                    // An empty path ends the export without writing. The finally block then clears
                    // IsBusy.
                    if (string.IsNullOrEmpty(filepath)) { return; }
                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_Begin}");

                        // Rows are converted on a worker thread. Each row gets the fixed columns
                        // for MenuType.통신현황분석_시, then one entry for every column checked in the
                        // selector, taken as the first pair CheckColumnByDic yields for that
                        // column and row.
                        await Task.Run(() =>
                        {
                            // Reads Items through each entry's Payload at run time, so only the
                            // rows the list VM currently holds are written.
                            foreach (SuyonggaTotalInfoDtoViewModel row in SuyonggaTotalInfoListVM.Items.Select(x => x.Payload))
                            {
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                ExcelConvertManager.FixColumnAdd(MenuType.통신현황분석_시, dic, row);
                                if (ColumnSelectorVM != null)
                                {
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM!.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                }

                                dics.Add(dic);
                            }
                        });


                        // Conversion and writing run after the awaited worker task, so dics is
                        // complete before it is turned into one DataTable and passed to
                        // PagingExcelExport.
                        DataTable dt = UtilExcel.ConvertToDataTable(dics);
                        UtilExcel.PagingExcelExport(filepath, "통신현황분석(시)", null, dt);
                        progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_End}");
                    });
                }
                else if (res == DialogReturnType.APPLY) // 전체(통신현황분석(시)_전체)
                {
                    string? filepath = UtilExcel.OpenExcelSaveDialog("통신현황분석(시)_전체");
                    if (string.IsNullOrEmpty(filepath)) { return; }
                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(FensaTia.Localization.Res.common_Begin);

                        // 페이지 계산 한번 싹
                        int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / (double)500);
                        foreach (int param in Enumerable.Range(1, totalpage))
                        {
                            // Each request is built from the current QueryParameterVM, so
                            // conditions changed on screen after the last query change what is
                            // exported. The 500 here must match the divisor above, or pages are
                            // skipped or fetched twice. AsAsync is true here, while QueryAsync
                            // uses false.
                            PaginationQueryItemViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel> param2 =
                                new PaginationQueryItemViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel>
                                (
                                    PageMoveType.InitPage, 0, param, 500, QueryParameterVM
                                )
                                {
                                    AsAsync = true
                                };
                            progress?.Report($"엑셀 출력자료 조회중 {param}/{totalpage}");
                            // A page whose query does not succeed stops the export with an alert,
                            // and no file is written.
                            DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>> resp = await MainVM.DataQueryCommunicationStatusAnalysisOverallByHour(param2, false);

                            if (!resp.QueryResult.IsSuccess)
                            {
                                string errLog = $"{resp.ErrorLog}\r\n- {resp.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {resp.QueryResult.ResultErrorCodeDisplay})\r\n- {resp.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                // This runs after several awaits, so the alert is posted through
                                // BeginInvoke instead of being shown directly. The return leaves
                                // the progress action before anything is written.
                                this.BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {param}/{totalpage}\r\n{errLog}"));
                                return;
                            }
                            // A page that succeeds but comes back empty adds no rows, and the loop
                            // goes on to the next page.
                            if (resp.QueryResult.IsSuccess)
                            {
                                IEnumerable<SuyonggaTotalInfoDtoViewModel> result = resp.ResultData.Items;
                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.DEBUG);
                                if (!result.IsNullOrEmpty())
                                {
                                    // Each page's rows are turned into dictionaries on a worker
                                    // thread with the same fixed-plus-checked column rule as the
                                    // current-page path. They are appended to one shared buffer,
                                    // so the pages end up in the order they were fetched.
                                    await Task.Run(() =>
                                    {
                                        // 다운로드
                                        foreach (SuyonggaTotalInfoDtoViewModel row in result)
                                        {
                                            Dictionary<string, string> dic = new Dictionary<string, string>();
                                            ExcelConvertManager.FixColumnAdd(MenuType.통신현황분석_시, dic, row);        //선택정보 엑셀 row삽입
                                            if (ColumnSelectorVM != null)
                                            {
                                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM!.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                            }

                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }
                            // A 100 ms pause follows every successful page before the next
                            // request.
                            await Task.Delay(100);
                        }
                        progress?.Report($"엑셀파일로 저장중...");
                        await Task.Delay(10);
                        // Rows from every page are converted asynchronously into one DataTable and
                        // written in a single AllRowExcelExport call, only after all pages have
                        // been fetched.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "통신현황분석(시)");
                    });
                }
                else { IsBusy = false; return; }

            }
            catch (Exception ex) { LogUtil.AddLog(ex.ToString(), LogType.ERROR); }
            finally { IsBusy = false; }
        }
        #endregion
        #region >>>>>> 조회
        // 조회
        private RelayCommand<object>? _queryCommand;
        public ICommand QueryCommand
        {
            get { return _queryCommand = _queryCommand ?? new RelayCommand<object>(OnQuery, CanQuery); }
        }
        private bool CanQuery(object obj)
        {
            return true;
        }
        /// <summary>
        /// Starts QueryAsync with the live QueryParameterVM. The obj argument is only logged, and
        /// exceptions are logged without telling the user.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj)) { return; }
                LogUtil.AddLog($"조회: obj={obj}");
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex) { LogUtil.AddLog(ex.ToString(), LogType.ERROR); }
        }
        #endregion
        #region >>>>>> 컬럼선택
        // 컬럼선택
        private RelayCommand<object>? _selectColumnCommand;
        public ICommand SelectColumnCommand
        {
            get { return _selectColumnCommand = _selectColumnCommand ?? new RelayCommand<object>(OnSelectColumn, CanSelectColumn); }
        }
        private bool CanSelectColumn(object obj)
        {
            return true;
        }
        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!CanSelectColumn(obj)) { return; }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_SelectColumn}: obj={obj}");
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

                // ColumnSelectorVM Open
                ColumnSelectorVisible = !ColumnSelectorVisible;
                _ = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex) { LogUtil.AddLog(ex.ToString(), LogType.ERROR); }
        }
        #endregion
        #region >>>>>> 관심항목 그룹설정
        // 관심 항목 그룹설정
        private RelayCommand<object>? _applyInterestSuyonggaCommand;
        public ICommand ApplyInterestSuyonggaCommand
        {
            get { return _applyInterestSuyonggaCommand = _applyInterestSuyonggaCommand ?? new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga); }
        }
        /// <summary>
        /// Enabled only while IsDirty is true, that is while BookMarkStatusChanged has found
        /// pending bookmark changes. That handler calls NotifyCanExecuteChanged so bound buttons
        /// re-query this method.
        /// </summary>
        private bool CanApplyInterestSuyongga(object obj)
        {
            if (IsDirty) { return true; }
            return false;
        }
        /// <summary>
        /// Saves pending bookmark changes along one of two routes chosen by flags that
        /// BookMarkStatusChanged sets. Removal-only changes are deleted here with progress shown.
        /// Any set that includes additions is handed to the 관심그룹 menu. If neither flag is set,
        /// nothing happens.
        /// </summary>
        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (!CanApplyInterestSuyongga(obj)) { return; }
                LogUtil.AddLog($"{FensaTia.Localization.Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                string? errorLog = null;
                // Removal-only changes are saved right here with SetType.DELETE. Any mix that
                // includes additions goes to the 관심그룹설정 screen instead, where the group is chosen.
                if (HasOnlyRemoveItems)
                {
                    // The removal set is a lazy query, so this count and the request below both
                    // re-read the rows' current flags.
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}");
                    await RunActionInProgressAsync(
                        async progress =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                            progress?.Report($"{FensaTia.Localization.Res.common_Delete}: {FensaTia.Localization.Res.common_Begin}");

                            // Only the removal set is sent, with SetType.DELETE. The response
                            // splits the sent rows into success and failure lists.
                            DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>> response =
                                await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true);
                            RunResult qr = response.QueryResult;
                            if (qr.IsSuccess)
                            {
                                IEnumerable<SuyonggaTotalInfoDtoViewModel> successList = response.ResultData.SuccessList;
                                IEnumerable<SuyonggaTotalInfoDtoViewModel> failList = response.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                // A partial failure still counts as success: the alert shows both
                                // counts, and the reload message below is sent anyway. The message
                                // names this menu and 관심그룹, so this screen's own InitMessaging
                                // handler reloads it.
                                if (failList.Any())
                                {
                                    BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                }

                                // 수용가 메타정보 또는 통신현황 이력 등 다시 조회하여 데이터 갱신
                                MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>()
                                {
                                            MenuType.통신현황분석_시, MenuType.관심그룹
                                }));
                            }
                            else
                            {
                                // On failure nothing is reloaded. The alert text joins the
                                // response log, the result code, the display error code and the
                                // reason.
                                errorLog = $"{response.ErrorLog}\r\n- {qr.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";
                                LogUtil.AddLog(errorLog);
                                this.BeginInvoke(() =>
                                {
                                    DialogManager.Alert(Overlay, errorLog);
                                });
                            }
                            progress?.Report($"{FensaTia.Localization.Res.common_Delete}: {FensaTia.Localization.Res.common_End}");
                        }, message: FensaTia.Localization.Res.common_BookmarkSuyongga);
                }
                else if (ShowBookMarkGroupPopup)
                {
                    // 변경 대상 수집: 추가(_suyonggaInfoListToBookmarkAdd) + 삭제(_suyonggaInfoListToBookmarkRemove)
                    IEnumerable<SuyonggaTotalInfoDtoViewModel> bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);

                    // Union merges the add and remove sets into one sequence without duplicates,
                    // so each row appears once. An empty merge throws, and the catch below only
                    // logs it.
                    if (bookmarkTargetItems.Count() <= 0)
                    {
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    }

                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}");
                    // Opens the 관심그룹 menu with this menu named as the source and the merged rows
                    // as the payload. The group choice and the saving happen in that menu.
                    MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.통신현황분석_시, bookmarkTargetItems);
                }

            }
            catch (Exception ex) { LogUtil.AddLog(ex.ToString(), LogType.ERROR); }
        }
        #endregion

        #region >>>>>> 메모
        // 메모
        private RelayCommand<object>? _showMemoCommand;
        public ICommand ShowMemoCommand
        {
            get { return _showMemoCommand = _showMemoCommand ?? new RelayCommand<object>(OnShowMemo, CanShowMemo); }
        }
        /// <summary>
        /// Accepts either a non-empty row list or a single row. Anything else, null included,
        /// disables the command.
        /// </summary>
        private bool CanShowMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty()) { return true; }
            if (obj is SuyonggaTotalInfoDtoViewModel one) { return true; }
            return false;
        }
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj)) { return; }
                LogUtil.AddLog($"{FensaTia.Localization.Res.common_MemoShow}: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty())
                {
                    // In the list path the passed list only enables the command. The row shown
                    // comes from the list VM's checked rows, which must number exactly one: none
                    // gives the no-selection toast, and two or more gives the single-item toast.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }

                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                        return;
                    }

                    SuyonggaTotalInfoDtoViewModel selItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    // The memo detail menu opens only when the row's memo reports
                    // IsValidSuyonggaMemo. Otherwise a toast says no memo is registered.
                    if (selItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, selItem);
                    }
                    else
                    {
                        (ParentViewModel as IOverlay).ToastAsync("등록된 메모가 없습니다!");
                    }

                }
                else if (obj is SuyonggaTotalInfoDtoViewModel one)
                {
                    if (one.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        // A single row passed directly skips the checked-row count and goes to the
                        // same memo validity check.
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, one);
                    }
                    else
                    {
                        (ParentViewModel as IOverlay).ToastAsync("등록된 메모가 없습니다!");
                    }

                }
                else
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex) { LogUtil.AddLog(ex.ToString(), LogType.ERROR); }
        }
        #endregion
        #region >>>>>> 메모등록
        // 메모
        private RelayCommand<object>? _registerMemoCommand;
        public ICommand RegisterMemoCommand
        {
            get { return _registerMemoCommand = _registerMemoCommand ?? new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo); }
        }
        private bool CanRegisterMemo(object obj)
        {
            // Requires a non-empty row list. Unlike the single-row commands, it does not look at
            // the checked rows.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty()) { return true; }
            return false;
        }
        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (!CanRegisterMemo(obj)) { return; }
                LogUtil.AddLog($"메모등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
                {
                    // The whole passed list is handed to the memo registration menu, so several
                    // rows can be registered at once.
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, null, false, null, MenuType.NONE, list);
                }
                else
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex) { LogUtil.AddLog(ex.ToString(), LogType.ERROR); }
        }
        #endregion
        #region >>>>>> AS접수등록
        // AS접수등록
        private RelayCommand<object>? _registerASCommand;
        public ICommand RegisterASCommand
        {
            get { return _registerASCommand = _registerASCommand ?? new RelayCommand<object>(OnRegisterAS, CanRegisterAS); }
        }
        private bool CanRegisterAS(object obj)
        {
            // Same rule as memo registration: a non-empty row list enables the command.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty()) { return true; }
            return false;
        }
        /// <summary>
        /// Sends every row of the passed list, not the checked rows, to the AS request menu.
        /// </summary>
        private async void OnRegisterAS(object obj)
        {
            try
            {
                if (!CanRegisterAS(obj)) { return; }
                LogUtil.AddLog($"AS접수등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
                {
                    if (list.IsNullOrEmpty())
                    {
                        (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }
                    // The list goes out with EditModeType.NEW as a tuple, so the AS screen
                    // opens in insert mode.
                    await Overlay.RequestMenu(MenuType.AS요청게시판_접수, null, false, null, MenuType.NONE, (list, EditModeType.NEW));
                }
                else
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex) { LogUtil.AddLog(ex.ToString(), LogType.ERROR); }
        }
        #endregion
        #region >>>>>> 수용가별 통신이력
        // 수용가별 통신이력
        private RelayCommand<object>? _communicationHistoryBySuyonggaCommand;
        public ICommand CommunicationHistoryBySuyonggaCommand
        {
            get { return _communicationHistoryBySuyonggaCommand = _communicationHistoryBySuyonggaCommand ?? new RelayCommand<object>(OnCommunicationHistoryBySuyongga, CanCommunicationHistoryBySuyongga); }
        }
        private bool CanCommunicationHistoryBySuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty()) { return true; }
            return false;
        }
        /// <summary>
        /// The passed list only enables the command. The checks below use the list VM's checked
        /// rows: none gives the no-selection toast, two or more gives the single-item toast.
        /// </summary>
        private async void OnCommunicationHistoryBySuyongga(object obj)
        {
            try
            {
                if (!CanCommunicationHistoryBySuyongga(obj)) { return; }
                LogUtil.AddLog($"수용가별 통신이력: obj={obj}");

                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }

                // Opens the customer overview for the checked customer on its 통신현황 tab.
                await OpenOverallBySuyonggaAsync(MenuType.수용가별종합정보_통신현황);

            }
            catch (Exception ex) { LogUtil.AddLog(ex.ToString(), LogType.ERROR); }
        }
        #endregion
        /// <summary>
        /// Opens the customer overview (수용가별종합정보) for the first checked customer on the tab given, handing it this
        /// result's rows and this query's start and end dates.
        /// </summary>
        private async Task OpenOverallBySuyonggaAsync(MenuType tab)
        {
            // The payload carries every raw row plus the first checked row as the selection.
            // Callers have already confirmed that exactly one row is checked.
            var payLoad = new OverallBySuyonggaQueryParameterDtoViewModel()
            {
                SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                SelectedSuyonggaInfo = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault(),
                SelectedMenuType = tab
            };
            // Only the start and end dates are copied from the current filter into a new
            // QueryFilterBaseDtoViewModel. No other setting of the current filter goes into the
            // payload.
            var baseQueryParamVM = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
            payLoad.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12)
            {
                StartDate = baseQueryParamVM.StartDate,
                EndDate = baseQueryParamVM.EndDate
            };
            // loadParam is passed by name, and the other RequestMenu parameters keep their
            // defaults.
            await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: payLoad);
        }

        #region >>>>>> 수용가별 검침이력
        // 수용가별 검침이력
        private RelayCommand<object>? _gumchimHistoryBySuyonggaCommand;
        public ICommand GumchimHistoryBySuyonggaCommand
        {
            get { return _gumchimHistoryBySuyonggaCommand = _gumchimHistoryBySuyonggaCommand ?? new RelayCommand<object>(OnGumchimHistoryBySuyongga, CanGumchimHistoryBySuyongga); }
        }
        private bool CanGumchimHistoryBySuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty()) { return true; }
            return false;
        }
        /// <summary>
        /// Follows the single-checked-row pattern and then opens the overview on the tab named by
        /// MenuType.수용가별종합정보_검침이력_시.
        /// </summary>
        private async void OnGumchimHistoryBySuyongga(object obj)
        {
            try
            {
                if (!CanGumchimHistoryBySuyongga(obj)) { return; }
                LogUtil.AddLog($"수용가별 검침이력: obj={obj}");

                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }

                // Opens the customer overview for the checked customer on its 검침이력(시) tab.
                await OpenOverallBySuyonggaAsync(MenuType.수용가별종합정보_검침이력_시);

            }
            catch (Exception ex) { LogUtil.AddLog(ex.ToString(), LogType.ERROR); }
        }
        #endregion
        #region >>>>>> 빠른 필터(원격미조치)
        // 빠른 필터(원격미조치)
        private RelayCommand<object>? _remoteNotOperactionFastFilter;
        public ICommand RemoteNotOperactionFastFilterCommand
        {
            get { return _remoteNotOperactionFastFilter = _remoteNotOperactionFastFilter ?? new RelayCommand<object>(OnRemoteNotOperactionFastFilter); }
        }
        /// <summary>
        /// With obj true: in JoJungCodeList, marked entries are checked and unmarked ones
        /// unchecked; in MeterTypeList, marked entries are checked and the rest keep their state.
        /// With obj false or not a bool, marked entries in both lists are unchecked and others are
        /// left alone. Example: JoJung entry A is marked, and B is unmarked and checked. Turning
        /// the filter on gives A checked and B unchecked. Turning it off gives A unchecked and
        /// leaves B checked.
        /// </summary>
        private async void OnRemoteNotOperactionFastFilter(object obj)
        {
            try
            {
                LogUtil.AddLog($"빠른필터: obj={obj}");
                // Each list is handled only when ToggleFilterVM exists and the list has entries.
                // ItemsLoaded sets ToggleFilterVM from the list VM's AttachedData, so it can be
                // null before the first load.
                if (QueryParameterVM.ToggleFilterVM != null && !QueryParameterVM.ToggleFilterVM.JoJungCodeList.IsNullOrEmpty())
                {
                    if (obj is bool fastFilterOn && fastFilterOn)
                    {
                        foreach (SelectableItemViewModel<FilterStatusInfo> item in QueryParameterVM.ToggleFilterVM.JoJungCodeList)
                        {
                            if (item.Payload.IsMarking == true)
                            {
                                item.Payload.IsChecked = item.Payload.IsMarking;
                            }
                            else
                            {
                                item.Payload.IsChecked = false;
                            }
                        }
                    }
                    else
                    {
                        foreach (SelectableItemViewModel<FilterStatusInfo> item in QueryParameterVM.ToggleFilterVM.JoJungCodeList)
                        {
                            if (item.Payload.IsMarking == true)
                            {
                                item.Payload.IsChecked = !item.Payload.IsMarking;
                            }
                        }
                    }
                    // Assigning a new List built from the same entries gives the property a new
                    // reference. Its setter then sees a change, even though the entries were
                    // edited in place.
                    QueryParameterVM.ToggleFilterVM.JoJungCodeList = QueryParameterVM.ToggleFilterVM.JoJungCodeList.ToList();
                }
                if (QueryParameterVM.ToggleFilterVM != null && !QueryParameterVM.ToggleFilterVM.MeterTypeList.IsNullOrEmpty())
                {
                    if (obj is bool fastFilterOn2 && fastFilterOn2)
                    {
                        foreach (SelectableItemViewModel<FilterStatusInfo> item in QueryParameterVM.ToggleFilterVM.MeterTypeList)
                        {
                            if (item.Payload.IsMarking == true)
                            {
                                item.Payload.IsChecked = item.Payload.IsMarking;
                            }
                        }
                    }
                    else
                    {
                        foreach (SelectableItemViewModel<FilterStatusInfo> item in QueryParameterVM.ToggleFilterVM.MeterTypeList)
                        {
                            if (item.Payload.IsMarking == true)
                            {
                                item.Payload.IsChecked = !item.Payload.IsMarking;
                            }
                        }
                    }
                    // Same new-reference assignment for MeterTypeList, made only when that list
                    // was touched.
                    QueryParameterVM.ToggleFilterVM.MeterTypeList = QueryParameterVM.ToggleFilterVM.MeterTypeList.ToList();
                }
            }
            catch (Exception ex) { LogUtil.AddLog(ex.ToString(), LogType.ERROR); }
        }
        #endregion
        #region >>>>>> 통신현황 트랜드
        // 통신현황 트랜트
        private RelayCommand<object>? _communicationStatusTrendCommand;
        public ICommand CommunicationStatusTrendCommand
        {
            get { return _communicationStatusTrendCommand = _communicationStatusTrendCommand ?? new RelayCommand<object>(OnCommunicationStatusTrend); }
        }
        /// <summary>
        /// Passes the QueryParameterVM instance itself as the payload, so the table view starts
        /// from the conditions set on this screen.
        /// </summary>
        public async void OnCommunicationStatusTrend(object obj)
        {
            try
            {
                LogUtil.AddLog($"통신현황 트랜드: obj={obj}");
                // 조회조건 사전두기..
                await Overlay.RequestMenu(MenuType.통신현황분석_시_표보기, null, false, null, MenuType.NONE, QueryParameterVM);

            }
            catch (Exception ex) { LogUtil.AddLog(ex.ToString(), LogType.ERROR); }
        }
        #endregion
        #region >>>>>> 시단위 수용가 검침이력
        // 시단위 수용가 검침이력
        private RelayCommand<object>? _meterHistoryByHourPerSuyonggaCommand;
        public ICommand MeterHistoryByHourPerSuyonggaCommand
        {
            get { return _meterHistoryByHourPerSuyonggaCommand = _meterHistoryByHourPerSuyonggaCommand ?? new RelayCommand<object>(OnMeterHistoryByHourPerSuyongga, CanMeterHistoryByHourPerSuyongga); }
        }
        private bool CanMeterHistoryByHourPerSuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty()) { return true; }
            return false;
        }
        /// <summary>
        /// Requires exactly one checked row, like the other single-row commands. It then opens the
        /// overview with a payload that sets no SelectedMenuType.
        /// </summary>
        private async void OnMeterHistoryByHourPerSuyongga(object obj)
        {
            try
            {
                if (!CanMeterHistoryByHourPerSuyongga(obj)) { return; }
                LogUtil.AddLog($" 시단위 수용가 검침이력: obj={obj}");

                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }
                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }

                SuyonggaTotalInfoDtoViewModel checkedItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                // All raw rows go in as the list, and the single checked row goes in as the
                // selection.
                OverallBySuyonggaQueryParameterDtoViewModel queryParameter = new OverallBySuyonggaQueryParameterDtoViewModel()
                {
                    SuyonggaTotalInfoList = this.SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = checkedItem
                };
                QueryFilterBaseDtoViewModel sd = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                // The extra filter handed to the detail screen takes this screen's current filter
                // dates, so the detail screen receives the same period.
                queryParameter.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(monthRangeStart: 1, monthRangeEnd: 12)
                {
                    StartDate = sd.StartDate,
                    EndDate = sd.EndDate
                };

                await Overlay.RequestMenu(MenuType.수용가별종합정보, null, false
                    , null
                    , MenuType.NONE
                    , queryParameter);

            }
            catch (Exception ex) { LogUtil.AddLog(ex.ToString(), LogType.ERROR); }
        }
        #endregion
        #region >>>>>> 통신원본 분석
        // 통신원본 분석
        private RelayCommand<object>? _originalCommunicationAnalysisCommand;
        public ICommand OriginalCommunicationAnalysisCommand
        {
            get { return _originalCommunicationAnalysisCommand = _originalCommunicationAnalysisCommand ?? new RelayCommand<object>(OnOriginalCommunicationAnalysis, CanOriginalCommunicationAnalysis); }
        }
        private bool CanOriginalCommunicationAnalysis(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty()) { return true; }
            return false;
        }
        private async void OnOriginalCommunicationAnalysis(object obj)
        {
            try
            {
                if (!CanOriginalCommunicationAnalysis(obj)) { return; }
                LogUtil.AddLog($"통신원본 분석: obj={obj}");

                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }
                // First() finds a row here because the count checks above leave exactly one
                // checked row.
                SuyonggaTotalInfoDtoViewModel checkedItem = SuyonggaTotalInfoListVM.CheckedRawItems.First();
                // A checked row without SuyonggaInfo is refused with a toast instead of being sent
                // to the analysis menu.
                if (checkedItem.SuyonggaInfo == null)
                {
                    (ParentViewModel as IOverlay).ToastAsync("수용가 정보가 없습니다.");
                    return;
                }
                await Overlay.RequestMenu(MenuType.통신원본분석, null, false
                    , null
                    , MenuType.NONE
                    , checkedItem);
            }
            catch (Exception ex) { LogUtil.AddLog(ex.ToString(), LogType.ERROR); }
        }
        #endregion
        #region >>>>>> 통신시험
        // 통신시험
        private RelayCommand<object>? _communicationTestCommand;
        public ICommand CommunicationTestCommand
        {
            get { return _communicationTestCommand = _communicationTestCommand ?? new RelayCommand<object>(OnCommunicationTest, CanCommunicationTest); }
        }
        private bool CanCommunicationTest(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty()) { return true; }
            return false;
        }
        /// <summary>
        /// Same single-checked-row rule. The checked row itself is the payload for the 통신시험 menu.
        /// </summary>
        private async void OnCommunicationTest(object obj)
        {
            try
            {
                if (!CanCommunicationTest(obj)) { return; }
                LogUtil.AddLog($"통신시험: obj={obj}");

                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }

                SuyonggaTotalInfoDtoViewModel checkedItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                await Overlay.RequestMenu(MenuType.통신시험, null, false
                    , null
                    , MenuType.NONE
                    , checkedItem);
            }
            catch (Exception ex) { LogUtil.AddLog(ex.ToString(), LogType.ERROR); }
        }
        #endregion
        #endregion

        #region >>>>>> Method <<<<<<
        #region >>>>>> Initiaize / Load / Messaging
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// After the base load, the target ids, target filter and display text are copied when
        /// loadParam is a CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel. Any
        /// other loadParam leaves the conditions unchanged. A query with QueryParameterVM runs in
        /// every case.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            if (loadParam is CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel queryParam)
            {
                QueryParameterVM.TargetIdList = queryParam.TargetIdList;
                QueryParameterVM.TargetFilter = queryParam.TargetFilter;
                QueryParameterVM.TargetDisplayText = queryParam.TargetDisplayText;
            }
            await QueryAsync(QueryParameterVM);

        }
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// MessagingService is assigned after the base call. Dispose uses the same instance to
        /// unregister both message types.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;

            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                // Reacts only when the message's target list contains this menu, as the bookmark
                // delete in OnApplyInterestSuyongga sends, and then reloads the screen.
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                // 부모 Target MenuType.통신현황분석_시 대한 인식 필요
                if (message != null && message.TargetList.Contains(MenuType.통신현황분석_시))
                {
                    await ReLoadAsync();  // ReLoadAsync로 해야 나옴
                }
            });

            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                if (message != null)
                {
                    var menu = message.TargetMenus;
                    IEnumerable<SuyonggaTotalInfoDtoViewModel> vm = message.Items;
                    if (menu.Contains(MenuType.통신현황분석_시))
                    {
                    }
                }
            });
        }

        #endregion

        #region >>>>>> Dispose 등
        /// <summary>
        /// Dispose runs before base.Destroyed, so handlers and message registrations are released
        /// before the base teardown.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        /// <summary>
        /// When disposedValue is false and disposing is true, all eight weak handlers added in the
        /// constructor are removed and both message registrations are dropped. base.Dispose is
        /// called on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>
                        .RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        #endregion
        #region >>>>>> QueryAsync
        /// <summary>
        /// Only a CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel starts a
        /// query. Any other argument appends a type-mismatch line to LogStr, which is then shown in
        /// an alert. The page parameter itself is built from QueryParameterVM, not from the
        /// argument.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel queryParam)
                {
                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(
                        async progress =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                            progress?.Report($"{FensaTia.Localization.Res.common_Begin}");

                            if (SuyonggaTotalInfoListVM != null)
                            {
                                int? currentPageIndex = SuyonggaTotalInfoListVM.CurrentPageIndex;
                                int? totalPageCount = SuyonggaTotalInfoListVM.TotalPagesCount;
                                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                                {
                                    CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel currentQueryParameter = SuyonggaTotalInfoListVM.PageQueryDelegateParameter.Payload;
                                }
                            }

                            // Every query restarts at page 1 with InitPage. The 1 and 100 sit in
                            // the positions the export uses for the page number and the page size.
                            // AsAsync is false here.
                            PaginationQueryItemViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel> pageParam = new PaginationQueryItemViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel>(
                                PageMoveType.InitPage, 0, 1, 100, QueryParameterVM
                            )
                            {
                                AsAsync = false
                            };
                            // Stored in LastPageQueryParam before it runs, and that property is
                            // what the page command receives.
                            LastPageQueryParam = pageParam;
                            // Execute is invoked from a worker thread. The loaded rows and any
                            // failure come back through the list VM events hooked in the
                            // constructor, such as ItemsLoaded and RunCompleted.
                            await Task.Run(() =>
                            {
                                SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                            });

                            progress?.Report($"{FensaTia.Localization.Res.common_End}");
                        }, message: FensaTia.Localization.Res.common_OnQuery);
                }
                else
                {
                    string addMessage = $"loadParam type mismatch: {loadParam}";
                    // Messages pile up with a dashed separator, so several failures show in one
                    // alert.
                    LogStr = (String.IsNullOrWhiteSpace(LogStr) ? addMessage : LogStr + "\r\n---------------\r\n" + addMessage);
                }

                // 로딩 실패
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // Any text in LogStr means a failure: the busy flag is cleared and the text is
                    // logged and shown. The finally block then empties LogStr so the next query
                    // starts clean.
                    IsBusy = false;
                    LogUtil.AddLog(LogStr);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex) { LogUtil.AddLog(ex.ToString(), LogType.ERROR); IsBusy = false; }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }
        #endregion
        #region >>>>>> CreateDataGridColumnFilterListViewModel
        // CreateDataGridColumnFilterListViewModel
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            // Builds the column chooser from AppConfig.DataGridColumnFilteListDict[filterTarget]
            // and writes every check change back to those config entries' IsSelected. On any
            // exception it returns an empty list VM without a parent instead of null.
            try
            {
                ItemsControlViewModel<object, DataColumnItem> listVM = new ItemsControlViewModel<object, DataColumnItem>(null);
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = item => item.ColumnName,
                    GetItemCategoryDelegate = item => item.ColumnGroup
                };

                // Search matches the lowercased column name only, and an empty keyword keeps every
                // column. Example: the keyword "Date" becomes "date" and keeps a column named
                // "StartDate".
                listVM.Filter = obj =>
                {
                    if (obj != null)
                    {
                        DataColumnItem item = obj;
                        string keyword = listVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword)) { return true; }
                        keyword = keyword.ToLower();
                        string columnName = item.ColumnName.ToLower();
                        string columnGroup = item.ColumnGroup.ToLower();
                        return columnName.Contains(keyword);
                    }
                    return true;
                };

                listVM.InitiaizeVM("CreateDataGridColumnFilterListViewModel");

                // On each check change, the checked ColumnTypes are collected again. Each config
                // entry for this target is then selected when it is fixed or its type is checked,
                // and unselected otherwise. Example: a fixed column A and a checked column B
                // become selected, while an unchecked column C becomes unselected. PaginationInfo
                // then lists the checked display names.
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();
                    foreach (var item in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        if (item.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(item.ColumnType))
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
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
                };

                // Append AppConfig.DataGridColumnList[MenuType.통신현황분석_시]
                List<DataColumnItem>? dataGridColumnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];

                if (!dataGridColumnFilterList.IsNullOrEmpty())
                {
                    // After loading, each list item's IsSelected and its payload's IsSelected are
                    // both set from the config entry with the same ColumnType, so the chooser
                    // opens with the saved selection. The nested loop compares every item with
                    // every config entry.
                    listVM.LoadData(dataGridColumnFilterList, false, true);

                    foreach (var item in listVM.Items)
                    {
                        foreach (var item2 in dataGridColumnFilterList)
                        {
                            if (item2.ColumnType == item.Payload.ColumnType)
                            {
                                item.Payload.IsSelected = item.IsSelected = item2.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY");
                }

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(ex.ToString(), LogType.ERROR);
                // A failure returns a fresh empty list VM, so the selector and the export still
                // get an object to read.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }
        #endregion

        #region >>>>>> SuyonggaTotalInfoListVM 여러 Event 처리
        // RunCompleted
        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            // Only failures are handled: the reason is shown through BeginInvoke. A successful run
            // needs nothing here.
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            RunResult response = e.RunResult;
            if (!response.IsSuccess)
            {
                string? errLog = null;
                errLog = response.Reason;
                this.BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }
        }
        // ItemsLoaded
        // SuyonggaInfoListVM.LoadData 시점에 발생
        // ListVM.Items로 바인딩된 기준으로 볼때 ItemsSource가 바뀌면서 발생
        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM != null)
            {
                int itemCount = SuyonggaTotalInfoListVM.Items.Count();
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel currentQueryParameter = SuyonggaTotalInfoListVM.PageQueryDelegateParameter.Payload;
                }
                // Each load replaces ToggleFilterVM with the list VM's AttachedData cast to
                // CommunicationStatusAnalysisOverallDtoViewModel. A null AttachedData sets it to
                // null, and an object of another type throws InvalidCastException.
                QueryParameterVM.ToggleFilterVM = (CommunicationStatusAnalysisOverallDtoViewModel)SuyonggaTotalInfoListVM.AttachedData;
                // Shows the loaded count, with the word AttachedData added when extra data came
                // back with the page.
                SuyonggaTotalInfoListVM.PaginationInfo = $@"신규 데이터 로드: {itemCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : "")} ";
            }
        }

        // ItemCollectionChanged
        // ItemsLoaded() 이후에 발생
        private void ItemCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            System.Windows.Data.ListCollectionView? obj = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (obj != null)
            {
                // Only logs the counts and the collection action.
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {obj.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove && SuyonggaTotalInfoListVM.IsLoaded)
                {
                }
            }
        }

        // ItemSelectionChanged
        private void ItemSelectionChanged(object? sender, ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Only the first item of the event is used. An item without SuyonggaInfo clears
            // SelectedSuyongga, and an event with no items leaves the selection as it was.
            var swvmItem = e.Items.FirstOrDefault();
            if (swvmItem != null)
            {
                if (swvmItem.Payload.SuyonggaInfo != null)
                {
                    SuyonggaTotalInfoListVM.PaginationInfo = $"{swvmItem.Payload.SuyonggaInfo.SuyonggaTitle}/{swvmItem.Payload.SuyonggaInfo.MeterManId}";
                    SelectedSuyongga = swvmItem.Payload;
                    SubPanelVM.SuyonggaTotalInfo = SelectedSuyongga;
                }
                else
                {
                    SelectedSuyongga = null;
                }
            }
        }
        // ItemCheckedChanged
        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            // When the event carries items, the checked rows are copied with ToList, so later
            // check changes do not alter the stored snapshot. PaginationInfo is refreshed with the
            // checked titles in every case.
            if(e.Items.FirstOrDefault() != null)
            {
               SelectedTargetSuyonggaList = SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
            }
                        

            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo?.SuyonggaTitle).AggregatedPrint();
        }

        // SelectedCellCollectionChanged
        // IEnumerable<DataGridCellInfo>
        private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }

        // 두번 클릭 시 발생하는 Event
        private async void CellDoubleClick(object? sender, ItemsControlViewModel<CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // DataGridCellInfo is a struct, so with no cells FirstOrDefault yields a default value
            // whose Column is null. Null is not a DataGridBindingTemplateColumn, so the row still
            // opens as long as RowItem is set.
            SuyonggaTotalInfoDtoViewModel rowItem = e.RowItem;
            DataGridCellInfo cellItem = e.Cells.FirstOrDefault();

            _ = cellItem.IsValid;
            DataGridColumn column = cellItem.Column;
            DependencyObject element = cellItem.Item as DependencyObject;
            // Template객체는 트리거되지 않음
            if (!(column is DataGridBindingTemplateColumn) && rowItem != null)
            {
                // The double-clicked row, not a checked row, becomes SelectedSuyonggaInfo. All raw
                // rows and the current filter's start and end dates go with it.
                OverallBySuyonggaQueryParameterDtoViewModel queryParameter = new OverallBySuyonggaQueryParameterDtoViewModel()
                {
                    SuyonggaTotalInfoList = this.SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = rowItem
                };
                QueryFilterBaseDtoViewModel sd = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                queryParameter.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(monthRangeStart: 1, monthRangeEnd: 12)
                {
                    StartDate = sd.StartDate,
                    EndDate = sd.EndDate
                };

                await Overlay.RequestMenu(MenuType.수용가별종합정보, null, false
                    , null
                    , MenuType.NONE
                    , queryParameter);
            }
        }

        private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
        {
            // Reads the selected row only for the log line below; it may be null when the toggled
            // row was not selected first.
            SuyonggaTotalInfoDtoViewModel selItem = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            BookMarkStatus st = e.BookMarkStat;
            bool assignBookmarkGroup = e.AssignBookmarkGroup;

            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={selItem?.SuyonggaInfo.IsBookmarked} / BookMarkStat={selItem?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={st} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // A row counts as changed when its BookMarkStat equals NO|INTERIM_ADD, a pending
            // addition, or YES|INTERIM_REMOVE, a pending removal. The test is equality with the
            // combined flags, so a row with any extra bit set does not count.
            this.IsDirty =
                this.SuyonggaTotalInfoListVM.RawItems.Any(i =>
                    i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            if (IsDirty)
            {
                // The add set must be assigned before the remove set: its setter sets
                // ShowBookMarkGroupPopup, which the remove setter reads to decide
                // HasOnlyRemoveItems.
                int allChangedItemsCount = this.SuyonggaTotalInfoListVM.RawItems.Count(i =>
                    i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                // 지정, 지정해제 로 구분
                // 지정 = Add, 지정해제 = Delete = Remove
                SuyonggaInfoListToBookmarkAdd = this.SuyonggaTotalInfoListVM.RawItems.Where(i =>
                        i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                int bookmarkAddItemsCount = SuyonggaInfoListToBookmarkAdd.Count();
                SuyonggaInfoListToBookmarkRemove = this.SuyonggaTotalInfoListVM.RawItems.Where(i =>
                    i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                int bookmarkRemoveItemsCount = SuyonggaInfoListToBookmarkRemove.Count();

                List<string> dirtyMsg = new List<string>();
                // Example: 2 pending additions and 1 removal give "- group(all: 3 / add: 2 /
                // delete: 1)", written with the resource labels. A zero count leaves out its part.
                dirtyMsg.Add($@"- {FensaTia.Localization.Res.common_InterestGroup}({FensaTia.Localization.Res.common_All}: {allChangedItemsCount}"
                    + (bookmarkAddItemsCount > 0 ? $" / {FensaTia.Localization.Res.common_Add}: {bookmarkAddItemsCount}" : null)
                    + (bookmarkRemoveItemsCount > 0 ? $" / {FensaTia.Localization.Res.common_Delete}: {bookmarkRemoveItemsCount}" : null)
                    + ")"
                );
                IsDirtyMessageList = dirtyMsg;
            }
            else
            {
                // With nothing pending, the message list is emptied while the add and remove sets
                // keep their last values. The apply command is disabled at that point, so those
                // sets are not used.
                IsDirtyMessageList = [];
            }

            // 관심항목 저장 버튼을 enable/disable 시키기 위해 호출
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }
        #endregion

        #endregion
    }
}
