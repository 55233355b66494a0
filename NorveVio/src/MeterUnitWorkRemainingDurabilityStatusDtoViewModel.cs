/*
 * Runs a WPF screen that lists remaining-durability statistics grouped by a chosen criterion. The
 * rows are limited to a set of checked durability ranges, and the screen adds paging, keyword
 * filtering, Excel export and a jump to the work-registration menu. The constructor fills the
 * criterion list and the checkable range list, builds QueryParameterVM, and creates the paged list
 * view model, whose page query delegate calls MainVM's data query. Checking a range or changing
 * the criterion combo copies both selections into QueryParameterVM and calls QueryAsync, which
 * requests page one with 100 rows. The weak event handlers and the reload message registration are
 * removed again in Dispose.
 */
using LanvoRix;
using FensaTia;
using ObvoTo;
using DorleZo;
using NorveVio.Localization;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 계량기잔여내구연한 현황
    /// </summary>
    public class MeterUnitWorkRemainingDurabilityStatusDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// parentViewModel is passed straight to the base class. The order below matters: the two
        /// lists are filled before QueryParameterVM is built from them, and QueryParameterVM exists
        /// before the list view model starts loading with it.
        /// </summary>
        public MeterUnitWorkRemainingDurabilityStatusDtoViewModel(ViewModelBase parentViewModel = null)
           : base(parentViewModel)
        {
            this.WhoAmI = "기준별 잔여 내구연한 현황 DTO VM";
            this.MainVM = ViewModelMain.Instance;

            this.UserInfo = this.MainVM.AppConfig.UserInfo;

            // By default the criterion list leaves out T_미설정기사. Setting CustomerSite to one of the
            // listed server codes brings it back, and the first remaining value becomes the
            // selected criterion.
            MeterRemainingDurabilityItemList = Enum.GetValues<MeterRemainingDurabilityItem>().Where(i => i != MeterRemainingDurabilityItem.T_미설정기사);
            MeterRemainingDurabilityItemSelected = MeterRemainingDurabilityItemList.First();

            // Each durability value becomes a checkable item labelled with its display-attribute
            // name. EXCEED, UNDER_1YEAR and BETWEEN_1TO2 start checked and every other value
            // starts unchecked. The query is lazy, so the items are only created when AddRange
            // enumerates it.
            var meterDurabilityListQuery = Enum.GetValues<MeterDurability>().Select(i =>
            {
                var name = i.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                var isSelected = i switch
                {
                    MeterDurability.EXCEED => true,
                    MeterDurability.UNDER_1YEAR => true,
                    MeterDurability.BETWEEN_1TO2 => true,
                    _ => false
                };

                return new SelectableItemViewModel<MeterDurability>(name, isSelected, i);
            });

            // Reading MeterDurabilityList creates the collection and wires its CollectionChanged
            // handler on first use. That handler subscribes items arriving with an Add
            // notification to Item_IsSelectedChanged. Each item already has its IsSelected value
            // when it is added, so the starting check marks do not raise a query.
            MeterDurabilityList.Clear();
            MeterDurabilityList.AddRange(meterDurabilityListQuery);
            // Setting MeterDurabilitySelected also rebuilds SelectedMeterDurabilityListDisplayName
            // from the items checked at this point.
            MeterDurabilitySelected = MeterDurabilityList.First();

            // The command getters create and cache their RelayCommand instances. The parameter
            // view model therefore holds the same instances this view model exposes, and its
            // buttons run OnQuery and OnExcelExport here.
            QueryParameterVM = new MeterRemainingDurabilityQueryParameterDtoViewModel(this) { QueryCommand = QueryCommand, ExcelExportCommand = ExcelExportCommand };
            // SelectedMeterDurabilityList is a lazy query over the check marks, not a copied list.
            // The same object is stored as the starting "old" selection that
            // Item_IsSelectedChanged compares against.
            QueryParameterVM.MeterDurabilityList = SelectedMeterDurabilityList;
            SelectedMeterDurabilityOldList = QueryParameterVM.MeterDurabilityList;

           
            if (this.MeterRemainingDurabilityInfoListVM == null)
            {
                // The list view model shows each row by its ItemType and groups by ItemName, using
                // an empty string when ItemName is null. Page loads go through MainVM's
                // remaining-durability query, whose parameter type matches the one QueryAsync and
                // the full export build.
                this.MeterRemainingDurabilityInfoListVM = new ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>(this.MainVM)
                {
                    IsTitleVisible = false,

                    GetItemDisplayNameDelegate = (item) => item.ItemType.ToString(),
                    GetItemCategoryDelegate = (item) => item.ItemName ?? "",

                    PageQueryDelegate = this.MainVM.DataQueryMeterUnitAssetManagementOverviewByRemainingDurability,
                };

                // The keyword filter is a case-insensitive substring match on ItemName, done by
                // lowering both strings. Example: the keyword "Ab" keeps a row named "xabx". A
                // blank or whitespace keyword keeps every row, and objects that are not row view
                // models always pass.
                this.MeterRemainingDurabilityInfoListVM.Filter = (obj =>
                {
                    if (obj is MeterRemainingDurabilityInfoItemDtoViewModel item)
                    {
                        var keyword = this.MeterRemainingDurabilityInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                            return true;

                        keyword = keyword.ToLower();
                        return item.ItemName.ToLower().Contains(keyword);
                    }
                    return true;
                });

                // InitiaizeVM runs before LoadAsync. LoadAsync is not awaited, so the constructor
                // returns while the first load may still be running.
                this.MeterRemainingDurabilityInfoListVM.InitiaizeVM();
                this.MeterRemainingDurabilityInfoListVM.LoadAsync();


                // WeakEventManager subscriptions do not let the list view model keep this view
                // model alive. Each of the eight handlers registered here is removed again, with
                // the same event names, in Dispose(bool).
                WeakEventManager<ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>, RunResultEventArgs>.AddHandler(this.MeterRemainingDurabilityInfoListVM, nameof(this.MeterRemainingDurabilityInfoListVM.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>, EventArgs>.AddHandler(this.MeterRemainingDurabilityInfoListVM, nameof(this.MeterRemainingDurabilityInfoListVM.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(this.MeterRemainingDurabilityInfoListVM, nameof(this.MeterRemainingDurabilityInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>, ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.MeterRemainingDurabilityInfoListVM, nameof(this.MeterRemainingDurabilityInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>, ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.MeterRemainingDurabilityInfoListVM, nameof(this.MeterRemainingDurabilityInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>, ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(this.MeterRemainingDurabilityInfoListVM, nameof(this.MeterRemainingDurabilityInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>, ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(this.MeterRemainingDurabilityInfoListVM, nameof(this.MeterRemainingDurabilityInfoListVM.CellDoubleClick), CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(this.MeterRemainingDurabilityInfoListVM, nameof(this.MeterRemainingDurabilityInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);

                // Copies whatever row the list view model already has selected. It is null when
                // nothing is selected.
                this.SelectedMeterRemainingDurabilityInfoItem = this.MeterRemainingDurabilityInfoListVM.SelectedItem?.Payload;
            }

        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        private ServerCode _customerSite;
        /// <summary>
        /// Changing the site code can widen the criterion list. Twelve server codes are listed; for
        /// any of them, the full MeterRemainingDurabilityItem list is restored, the first value is
        /// selected and the division area is shown.
        /// </summary>
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set
            {
                // SetProperty returns false when the value is unchanged, so setting the same site
                // twice does not reset the chosen criterion. A site code that is not listed leaves
                // the list, the selection and IsDivisionVisible as they were.
                if (SetProperty(ref _customerSite, value))
                {
                    switch (_customerSite)
                    {
                        case ServerCode.S_광주광역시:
                        case ServerCode.S_광주동구:
                        case ServerCode.S_광주서구:
                        case ServerCode.S_광주남구:
                        case ServerCode.S_광주북구:
                        case ServerCode.S_광주광산구:
                        case ServerCode.S_광주5개구:
                        case ServerCode.S_밀양시:
                        case ServerCode.S_부산광역시:
                        case ServerCode.S_부산동구:
                        case ServerCode.S_부산서구:
                        case ServerCode.S_경남통합:
                            MeterRemainingDurabilityItemList = Enum.GetValues<MeterRemainingDurabilityItem>();
                            MeterRemainingDurabilityItemSelected = MeterRemainingDurabilityItemList.First();
                            IsDivisionVisible = true;
                            break;
                    }

                }
            }
        }

        private string _customerSiteName;
        public string CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }
        /// <summary>
        /// Starts hidden and is only set to true by the CustomerSite setter. No code in this class
        /// sets it back to false.
        /// </summary>
        private bool _isDivisionVisible = false;
        public bool IsDivisionVisible
        {
            get => _isDivisionVisible;
            set => SetProperty(ref _isDivisionVisible, value);
        }

        /// <summary>
        /// The paged grid of durability rows. Its events drive TotalCount, the PaginationInfo text
        /// and SelectedMeterRemainingDurabilityInfoItem.
        /// </summary>
        private ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel> _meterRemainingDurabilityInfoListVM;
        public ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel> MeterRemainingDurabilityInfoListVM
        {
            get => this._meterRemainingDurabilityInfoListVM;
            set { SetProperty(ref this._meterRemainingDurabilityInfoListVM, value); }
        }

        /// <summary>
        /// Set from the list's initial selection, from ItemSelectionChanged, and from
        /// SelectedCellCollectionChanged when the grid selects by cell.
        /// </summary>
        private MeterRemainingDurabilityInfoItemDtoViewModel _selectedMeterRemainingDurabilityInfoItem;
        public MeterRemainingDurabilityInfoItemDtoViewModel SelectedMeterRemainingDurabilityInfoItem
        {
            get => _selectedMeterRemainingDurabilityInfoItem;
            set { SetProperty(ref this._selectedMeterRemainingDurabilityInfoItem, value); }
        }

        /// <summary>
        /// QueryAsync sets this to the page-one request it is about to run. ItemsLoaded replaces it
        /// with the request the list view model last used, whenever that request is non-null.
        /// </summary>
        private PaginationQueryItemViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel> _lastPageQueryParam;
        public PaginationQueryItemViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => this._lastPageQueryParam;
            set { SetProperty(ref this._lastPageQueryParam, value); }
        }

        private MeterRemainingDurabilityQueryParameterDtoViewModel _queryParameterVM;
        public MeterRemainingDurabilityQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        /// <summary>
        /// ItemsLoaded sets this to the number of rows currently held in the list, not the
        /// server-side TotalItemsCount, so a page of 100 rows gives 100.
        /// </summary>
        private int _totalCount;
        public int TotalCount
        {
            get => _totalCount;
            set => SetProperty(ref _totalCount, value);
        }

        /// <summary>
        /// Feeds the criterion combo box. It is replaced as a whole by the CustomerSite setter,
        /// which raises a property change for the bound control.
        /// </summary>
        private IEnumerable<MeterRemainingDurabilityItem> _meterRemainingDurabilityItemList;
        public IEnumerable<MeterRemainingDurabilityItem> MeterRemainingDurabilityItemList
        {
            get => _meterRemainingDurabilityItemList;
            set => SetProperty(ref _meterRemainingDurabilityItemList, value);
        }

        private MeterRemainingDurabilityItem _meterRemainingDurabilityItemSelected;
        public MeterRemainingDurabilityItem MeterRemainingDurabilityItemSelected
        {
            get => _meterRemainingDurabilityItemSelected;
            set => SetProperty(ref _meterRemainingDurabilityItemSelected, value);
        }


        /// <summary>
        /// Created on first read, and the CollectionChanged handler is attached at that moment.
        /// Only Add and Remove actions subscribe or unsubscribe items; Replace, Move and Reset
        /// notifications leave subscriptions unchanged.
        /// </summary>
        private ObservableCollection<SelectableItemViewModel<MeterDurability>> _meterDurabilityList;
        public ObservableCollection<SelectableItemViewModel<MeterDurability>> MeterDurabilityList
        {
            get
            {
                if (this._meterDurabilityList == null)
                {
                    this._meterDurabilityList = [];
                    this._meterDurabilityList.CollectionChanged += (sender, e) =>
                    {
                        if (e.Action.Equals(NotifyCollectionChangedAction.Remove))
                        {
                            if (e.OldItems != null)
                            {
                                foreach (var niold in e.OldItems.Cast<SelectableItemViewModel<MeterDurability>>())
                                {
                                    niold.IsSelectedChanged -= this.Item_IsSelectedChanged;
                                }
                            }
                        }
                        else if (e.Action.Equals(NotifyCollectionChangedAction.Add))
                        {
                            if (e.NewItems != null)
                            {
                                foreach (var ninew in e.NewItems.Cast<SelectableItemViewModel<MeterDurability>>())
                                {
                                    ninew.IsSelectedChanged += this.Item_IsSelectedChanged;
                                }
                            }
                        }
                    };

                }
                return this._meterDurabilityList;
            }
        }

        /// <summary>
        /// Runs on every check or uncheck of a durability item. It keeps at least one range
        /// checked, skips a query when a single checked range has not changed, and otherwise
        /// records the new selection and requeries.
        /// </summary>
        private async void Item_IsSelectedChanged(object sender, EventArgs e)
        {
            LogUtil.AddLog($"선택변경: ");

            this.MainVM.ToastAsync($"잔여내구연한 선택 변경: new ={SelectedMeterDurabilityList.Count()}");
            // Unchecking the last checked range shows an alert and checks again the first range
            // from the previous selection. The FirstOrDefault predicate assigns IsSelected = true
            // to the first matching item as it is evaluated.
            if (SelectedMeterDurabilityList.Count() == 0)
            {
                DialogManager.Alert(this.MainVM, "최소 1건이상은 체크가 필요합니다.", null, false);
                var lastoneitem = SelectedMeterDurabilityOldList.First();
                MeterDurabilityList.Where(c => c.Payload == lastoneitem).FirstOrDefault(c => c.IsSelected = true);
            }
            else if(SelectedMeterDurabilityOldList.Count() == 1 && SelectedMeterDurabilityList.Count() == 1 && SelectedMeterDurabilityOldList.FirstOrDefault() == SelectedMeterDurabilityList.FirstOrDefault())
            {
                return;
            }
            else
            {
                // ToList takes a fixed snapshot. Later comparisons therefore see the check state
                // at this moment and not the live, lazily re-evaluated selection.
                SelectedMeterDurabilityOldList = SelectedMeterDurabilityList.ToList();


                // The criterion is copied as well as the ranges, so the query reflects both combo
                // boxes and not only the changed check mark.
                QueryParameterVM.MeterRemainingDurabilityItem = this.MeterRemainingDurabilityItemSelected;
                QueryParameterVM.MeterDurabilityList = this.SelectedMeterDurabilityList;

                await QueryAsync(QueryParameterVM);
            }
        }
        /// <summary>
        /// Evaluated again on each enumeration, so every Count() or First() call reflects the check
        /// marks at that instant.
        /// </summary>
        public IEnumerable<MeterDurability> SelectedMeterDurabilityList => MeterDurabilityList.Where(i => i.IsSelected == true).Select(i => i.Payload);

        private IEnumerable<MeterDurability> _selectedMeterDurabilityOldList;
        /// <summary>
        /// The range selection that was last queried. It is read when the user tries to clear every
        /// check, and when deciding whether a single-item selection has changed.
        /// </summary>
        public IEnumerable<MeterDurability> SelectedMeterDurabilityOldList
        {
            get => _selectedMeterDurabilityOldList;
            set => SetProperty(ref _selectedMeterDurabilityOldList, value);
        }



        private SelectableItemViewModel<MeterDurability> _meterDurabilitySelected;
        /// <summary>
        /// The setter rebuilds the display text even when SetProperty reports no change. The text
        /// comes from the checked ranges, not from the single item assigned here.
        /// </summary>
        public SelectableItemViewModel<MeterDurability> MeterDurabilitySelected
        {
            get => this._meterDurabilitySelected;
            set
            {
                SetProperty(ref this._meterDurabilitySelected, value);

                // Joins the display names of the checked ranges with commas through
                // AggregatedPrint, using "항목" as the item label.
                SelectedMeterDurabilityListDisplayName = SelectedMeterDurabilityList.Select(i => i.GetDisplayAttributeInfo(DisplayAttrType.NAME)).AggregatedPrint(false, ",", 1, "항목");
            }
        }


        private string _selectedMeterDurabilityListDisplayName;
        public string SelectedMeterDurabilityListDisplayName
        {
            get => _selectedMeterDurabilityListDisplayName;
            set => SetProperty(ref _selectedMeterDurabilityListDisplayName, value);
        }
        /// <summary>
        /// Row buffer for the Excel export. Each row is one dictionary from column name to cell
        /// text. OnExcelExport replaces it with a new empty list at the start of every export.
        /// </summary>
        private List<Dictionary<string, string>> _dics = new();
        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }

            set { SetProperty(ref _dics, value); }
        }



        /// <summary>
        /// Each command is created on first access and cached in its backing field, so bindings and
        /// QueryParameterVM share one instance per command.
        /// </summary>
        public ICommand ExcelExportCommand => this._excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
        public ICommand QueryCommand => this._queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
        public ICommand MeterRemainingDurabilityItemComboSelectionChangedCommand => _meterRemainingDurabilityItemComboSelectionChangedCommand ??= new RelayCommand<object>(OnMeterRemainingDurabilityItemComboSelectionChanged, CanMeterRemainingDurabilityItemComboSelectionChanged);
        public ICommand MeterRemainingDurabilityComboSelectionChangedCommand => _meterRemainingDurabilityComboSelectionChangedCommand ??= new RelayCommand<object>(OnMeterRemainingDurabilityComboSelectionChanged, CanMeterRemainingDurabilityComboSelectionChanged);
        public ICommand RegisterSuyonggaLinkCommand => _registerSuyonggaLinkCommand ??= new RelayCommand<object>(OnRegisterSuyonggaLink, CanRegisterSuyonggaLink);


        private RelayCommand<object> _excelExportCommand;
        private RelayCommand<object> _queryCommand;
        private RelayCommand<object> _meterRemainingDurabilityItemComboSelectionChangedCommand;
        private RelayCommand<object> _meterRemainingDurabilityComboSelectionChangedCommand;
        private RelayCommand<object> _registerSuyonggaLinkCommand;




        /// <summary>
        /// Always returns true, so the command is always enabled and the check at the start of
        /// OnExcelExport never stops the export.
        /// </summary>
        private bool CanExcelExport(object obj)
        {
            return true;
        }
        /// <summary>
        /// Asks whether to export the current page or every page, picks a file path, fills dics
        /// with one dictionary per row, and writes the workbook inside MainVM's progress wrapper.
        /// Any exception is only logged.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (CanExcelExport(obj) == false)
                    return;

                // With no rows loaded, there is nothing to export and no dialog is shown.
                if (this.MeterRemainingDurabilityInfoListVM.Items.Count == 0)
                {
                    MainVM.ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                dics = new List<Dictionary<string, string>>();

                // The button order fixes the results: 현재 returns OK, 전체 returns
                // Apply, and 취소 matches neither branch, so nothing happens.
                var selitems = new List<string> { "현재", "전체", "취소" };
                var result = DialogManager.ConfirmAlt(this.MainVM, Res.app_ExcelExportTypeQuestion, null, false, false, false, selitems);
                if (result == DialogReturnType.OK)
                {
                    // An empty path from the save dialog ends the export before any rows are
                    // built.
                    var filepath = UtilExcel.OpenExcelSaveDialog("계량기종합정보_기준별잔여내구연한현황_현재");
                    if (string.IsNullOrEmpty(filepath)) return;
                    await MainVM.RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync: " +
                                $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report($"{FensaTia.Localization.Res.common_Excel}: " + FensaTia.Localization.Res.common_Begin);

                        // currentpage refers to the same list as dics, so the rows added on the
                        // background task end up in dics.
                        var currentpage = dics;

                        await Task.Run(() =>
                        {
                            // Only the rows currently held in the list view model's Items are
                            // exported here, so this is the loaded page, not the whole result set.
                            foreach (var i in this.MeterRemainingDurabilityInfoListVM.Items.Select(c => c.Payload))
                            {
                                var dic = new Dictionary<string, string>();
                                ExcelConvertManager.FixColumnAdd(MenuType.계량기종합정보, dic, i);
                                currentpage.Add(dic);
                            }
                        });
                        // The sheet gets a header dictionary with a single "항목" entry, which holds
                        // the display name of the selected criterion.
                        DataTable toatlDt = UtilExcel.ConvertToDataTable(currentpage);
                        var infoitemdic = new Dictionary<string, string>();
                        infoitemdic.Add("항목", $"{this.MeterRemainingDurabilityItemSelected.GetDisplayAttributeInfo(DisplayAttrType.NAME)}" ?? "");
                        UtilExcel.PagingExcelExport(filepath, $"계량기종합정보_기준별잔여내구연한현황", infoitemdic, toatlDt, true, false, false, "");
                        progress?.Report($"{FensaTia.Localization.Res.common_Excel}: " + FensaTia.Localization.Res.common_End);
                    }, "");
                }

                else if (result == DialogReturnType.APPLY)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("계량기종합정보_기준별잔여내구연한현황_전체");
                    if (string.IsNullOrEmpty(filepath)) return;
                    await MainVM.RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync: " +
                                $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{FensaTia.Localization.Res.common_Begin}");

                        // Pages of 500 are requested until TotalItemsCount is covered, rounding
                        // up. Example: 1234 rows gives 1234 / 500 = 2.468, so 3 pages. With 0 rows
                        // the loop does not run and an empty table is written.
                        int totalpage = (int)Math.Ceiling((double)(this.MeterRemainingDurabilityInfoListVM.TotalItemsCount / 500d));

                        foreach (var i in Enumerable.Range(1, totalpage))
                        {
                            // Each request reuses QueryParameterVM with page i and size 500.
                            // AsAsync is true, and the rows are read from the returned ResultData
                            // rather than from the list view model.
                            var pageQueryParam = new PaginationQueryItemViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, i, 500, QueryParameterVM) { AsAsync = true };
                            progress?.Report($"엑셀 출력자료 조회중 {i}/{totalpage}");
                            var queryresult = await MainVM.DataQueryMeterUnitAssetManagementOverviewByRemainingDurability(pageQueryParam);
                            // If a page query fails, the export stops and no file is written.
                            if (queryresult.QueryResult.IsSuccess)
                            {
                                IEnumerable<MeterRemainingDurabilityInfoItemDtoViewModel> result = queryresult.ResultData.Items;

                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})");

                                // An empty or null page adds no rows, and the loop moves on to the
                                // next page.
                                if (false == result.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var i in result)
                                        {
                                            var dic = new Dictionary<string, string>();
                                            ExcelConvertManager.FixColumnAdd(MenuType.계량기종합정보, dic, i);
                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                LogUtil.AddLog($"엑셀 출력자료 조회 실패 {i}/{totalpage}");
                                MainVM.ToastAsync($"엑셀 출력자료 조회 실패 {i}/{totalpage}");
                                return;
                            }
                            // Waits 100 ms after each page before sending the next request.
                            await Task.Delay(100);
                        }

                        progress?.Report($"엑셀파일로 저장중...");
                        await Task.Delay(10);

                        // The rows from every page are turned into one DataTable and written with
                        // AllRowExcelExport, under the same single "항목" header entry as the
                        // current-page export.
                        var toaldt = await UtilExcel.ConvertToDataTableAsync(dics);
                        var infoitemdic = new Dictionary<string, string>();
                        infoitemdic.Add("항목", $"{this.MeterRemainingDurabilityItemSelected.GetDisplayAttributeInfo(DisplayAttrType.NAME)}" ?? "");
                        await UtilExcel.AllRowExcelExport(toaldt, filepath, $"계량기종합정보_기준별잔여내구연한현황", infoitemdic);
                    }, "");
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Always returns true, so querying is always enabled.
        /// </summary>
        private bool CanQuery(object obj)
        {
            return true;
        }
        /// <summary>
        /// Reruns the query with QueryParameterVM as it stands. Unlike the combo and check
        /// handlers, it does not copy the current criterion or ranges into the parameters first.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (CanQuery(obj) == false)
                    return;

                LogUtil.AddLog($"조회: obj={obj}");
                await QueryAsync(this.QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        private bool CanMeterRemainingDurabilityItemComboSelectionChanged(object obj)
        {
            return true;
        }
        /// <summary>
        /// Runs when the criterion combo changes. A null argument is logged and then ignored.
        /// Otherwise both selections are copied into QueryParameterVM and page one is queried
        /// again.
        /// </summary>
        private async void OnMeterRemainingDurabilityItemComboSelectionChanged(object obj)
        {
            try
            {
                if (CanMeterRemainingDurabilityItemComboSelectionChanged(obj) == false)
                    return;

                LogUtil.AddLog($"필터콤보박스 변경(항목): obj={obj}");

                if (obj == null) return;

                QueryParameterVM.MeterRemainingDurabilityItem = this.MeterRemainingDurabilityItemSelected;
                QueryParameterVM.MeterDurabilityList = this.SelectedMeterDurabilityList;

                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        private bool CanMeterRemainingDurabilityComboSelectionChanged(object obj)
        {
            return true;
        }
        /// <summary>
        /// Logs the argument and returns early when it is null. Apart from logging, it makes no
        /// changes and runs no query.
        /// </summary>
        private async void OnMeterRemainingDurabilityComboSelectionChanged(object obj)
        {
            try
            {
                if (CanMeterRemainingDurabilityComboSelectionChanged(obj) == false)
                    return;

                LogUtil.AddLog($"필터콤보박스 변경(내구연한): obj={obj}");

                if (obj == null) return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Enabled only when the argument is a non-empty sequence of row view models, so a null,
        /// empty or differently typed argument disables the link.
        /// </summary>
        private bool CanRegisterSuyonggaLink(object obj)
        {
            if (obj is IEnumerable<MeterRemainingDurabilityInfoItemDtoViewModel> items && items.IsNullOrEmpty() == false)
                return true;
            return false;
        }
        private async void OnRegisterSuyonggaLink(object obj)
        {
            try
            {
                if (CanRegisterSuyonggaLink(obj) == false)
                    return;

                LogUtil.AddLog($"수용가등록관리 링크: obj={obj}");

                // Builds the parameters for the work-registration menu with the durability filter
                // turned on. They carry the chosen criterion, the passed rows and the payload of
                // MeterDurabilitySelected; that payload is the first durability value unless
                // MeterDurabilitySelected has been reassigned.
                var vm = new MeterUnitWorkRegisterManagementQueryParameterDtoViewModel(null) 
                { 
                    IsUseDurabilityFilter = true,
                    DurabilityItem = this.MeterRemainingDurabilityItemSelected,
                    DurabilityItemsList = obj as IEnumerable<MeterRemainingDurabilityInfoItemDtoViewModel> ,
                    MeterDurabilityItem = this.MeterDurabilitySelected.Payload
                };
                // Opens the work-registration menu and hands it the parameter object as its load
                // parameter.
                await this.MainVM.RequestMenu(MenuType.계량기작업등록관리, loadParam: vm);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// After the base load, page one is queried with the current QueryParameterVM.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            await QueryAsync(this.QueryParameterVM);
        }

        /// <summary>
        /// Registers for reload requests. A request reloads this screen only when its TargetList
        /// contains MenuType.계량기종합정보; any other target is ignored. Dispose(bool) removes the
        /// registration.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            this.MessagingService = MessagingManager.Instance;

            this.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                if (message != null && message.TargetList.Contains(MenuType.계량기종합정보))
                    await this.ReLoadAsync();
            });
        }

        /// <summary>
        /// Dispose runs before the base teardown, so event handlers and message registrations are
        /// released before the base class finishes.
        /// </summary>
        public override void Destroyed()
        {
            this.Dispose();
            base.Destroyed();
        }
        #region IDisposable Support

        /// <summary>
        /// disposedValue prevents a second removal. The handler removal only runs when called with
        /// disposing true, and base.Dispose is called in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    // ⚠ 약한 이벤트 핸들러 해지 추가
                    WeakEventManager<ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>, RunResultEventArgs>.RemoveHandler(this.MeterRemainingDurabilityInfoListVM, nameof(this.MeterRemainingDurabilityInfoListVM.RunCompleted), RunCompleted);
                    WeakEventManager<ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>, EventArgs>.RemoveHandler(this.MeterRemainingDurabilityInfoListVM, nameof(this.MeterRemainingDurabilityInfoListVM.ItemsLoaded), ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(this.MeterRemainingDurabilityInfoListVM, nameof(this.MeterRemainingDurabilityInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>, ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.MeterRemainingDurabilityInfoListVM, nameof(this.MeterRemainingDurabilityInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>, ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.MeterRemainingDurabilityInfoListVM, nameof(this.MeterRemainingDurabilityInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>, ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(this.MeterRemainingDurabilityInfoListVM, nameof(this.MeterRemainingDurabilityInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>, ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(this.MeterRemainingDurabilityInfoListVM, nameof(this.MeterRemainingDurabilityInfoListVM.CellDoubleClick), CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(this.MeterRemainingDurabilityInfoListVM, nameof(this.MeterRemainingDurabilityInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);

                    this.MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Accepts only MeterRemainingDurabilityQueryParameterDtoViewModel. Any other argument adds
        /// a type-mismatch line to LogStr. A non-empty LogStr is logged and shown in an alert, and
        /// the finally block clears it so each call starts with an empty log.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is MeterRemainingDurabilityQueryParameterDtoViewModel parameter)
                {
                    await this.MainVM.RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report($"{FensaTia.Localization.Res.common_Begin}");

                        if (this.MeterRemainingDurabilityInfoListVM != null)
                        {
                            var pageindex = this.MeterRemainingDurabilityInfoListVM.CurrentPageIndex;
                            var totalpages = this.MeterRemainingDurabilityInfoListVM.TotalPagesCount;
                            var lastqueryparam = MeterRemainingDurabilityInfoListVM.PageQueryDelegateParameter;
                        }

                        // PageMoveType.FirstPage with page 1 makes each new query start from the top.
                        // AsAsync is false, so the results are loaded into the list itself.
                        var param = new PaginationQueryItemViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, this.QueryParameterVM) { AsAsync = false };
                        // Stored first, because the command executed below reads
                        // LastPageQueryParam to get its argument.
                        LastPageQueryParam = param;
                        // The page query command runs on a thread-pool thread. Only the Execute
                        // call is awaited through Task.Run, so the end-of-query progress report
                        // may come before the command's own work has finished.
                        await Task.Run(() =>
                        {
                            this.MeterRemainingDurabilityInfoListVM.PageQueryCommand.Execute(this.LastPageQueryParam);
                        });
                        progress?.Report($"{FensaTia.Localization.Res.common_End}");

                    }, FensaTia.Localization.Res.common_OnQuery);
                }
                else
                {
                    var logStr = $"loadParam type mismatch: {loadParam}";

                    if (string.IsNullOrWhiteSpace(this.LogStr))
                        this.LogStr = logStr;
                    else
                        this.LogStr += "\r\n---------------\r\n" + logStr;
                }

                if (string.IsNullOrWhiteSpace(this.LogStr) == false)
                {
                    LogUtil.AddLog(this.LogStr);
                    DialogManager.Alert(this.MainVM, this.LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
            }
            finally
            {
                this.LogStr = "";
            }
        }

        #region ItemsControlViewModel events

        /// <summary>
        /// Logs the thread on which the list view model finished a run.
        /// </summary>
        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var result = e.RunResult;

            if (result.IsSuccess == false)
            {
                var str = result.Reason;
            }
        }

        /// <summary>
        /// After each load, it records the request the list view model used, sets TotalCount to the
        /// number of rows held, and writes a short load summary into PaginationInfo.
        /// </summary>
        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {this.MeterRemainingDurabilityInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (this.MeterRemainingDurabilityInfoListVM != null)
            {
                int count = this.MeterRemainingDurabilityInfoListVM.Items.Count();

                if (this.MeterRemainingDurabilityInfoListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = this.MeterRemainingDurabilityInfoListVM.PageQueryDelegateParameter;
                }

                // An empty or null Items collection resets TotalCount to 0, so a query with no
                // results clears the previous count.
                if (false == this.MeterRemainingDurabilityInfoListVM.Items.IsNullOrEmpty())
                {
                    int totalCount = this.MeterRemainingDurabilityInfoListVM.Items.Count;
                    this.TotalCount = totalCount;
                }
                else
                {
                    this.TotalCount = 0;
                }

                // Example: 100 loaded rows with no attached data gives "신규 데이터 로드: 100항목 / ". When
                // AttachedData is set, the word AttachedData is added after the slash.
                this.MeterRemainingDurabilityInfoListVM.PaginationInfo = $"신규 데이터 로드: {count}항목 / {(this.MeterRemainingDurabilityInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// Logs the view's row count and the change details. When ItemCollectionView is null, it
        /// does nothing.
        /// </summary>
        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            var lcv = this.MeterRemainingDurabilityInfoListVM.ItemCollectionView;
            if (lcv != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {lcv.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        private void ItemSelectionChanged(object? sender, ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {this.MeterRemainingDurabilityInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Only the first selected row is used. Its name and total count are written to
            // PaginationInfo as "name/count", and it becomes the selected item.
            var info = e.Items.FirstOrDefault();//정보항목 선택됨
            if (info != null)
            {
                this.MeterRemainingDurabilityInfoListVM.PaginationInfo = $"{info.Payload.ItemName}/{info.Payload.TotalCount}";
                SelectedMeterRemainingDurabilityInfoItem = info.Payload;
            }

        }

        /// <summary>
        /// 자동선택모드가 아닌경우 발생(단, 네비게이션모드의 체크박스 컬럼 체크/체크해제))
        /// </summary>
        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            // Lists the names of all checked rows, comma-joined through AggregatedPrint, in the
            // pagination text.
            this.MeterRemainingDurabilityInfoListVM.PaginationInfo = this.MeterRemainingDurabilityInfoListVM.CheckedItems.Select(i => i.Payload.ItemName).AggregatedPrint(false, ",", 1, "항목");
        }

        private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {this.MeterRemainingDurabilityInfoListVM.SelectionMode} / {this.MeterRemainingDurabilityInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string displanName = null;
            SelectableItemViewModel<MeterRemainingDurabilityInfoItemDtoViewModel> item = null;
            // The current cell decides the selected item. When the cell is not valid, item stays
            // null.
            var currentCellInfo = this.MeterRemainingDurabilityInfoListVM.CurrentCell;

            if (currentCellInfo.IsValid)
            {
                var col = currentCellInfo.Column;
                item = currentCellInfo.Item as SelectableItemViewModel<MeterRemainingDurabilityInfoItemDtoViewModel>;
                isFrozen = col.IsFrozen;
                displayIndex = col.DisplayIndex;
                // A column without a header is logged as "TemplateCol".
                displanName = col.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }

            // Only when the grid selects by cell does the cell's row become the selected item. An
            // invalid current cell then clears the selection to null.
            if (this.MeterRemainingDurabilityInfoListVM.SelectionUnit == System.Windows.Controls.DataGridSelectionUnit.Cell)
            {
                this.SelectedMeterRemainingDurabilityInfoItem = item?.Payload;
            }
        }

        /// <summary>
        /// Logs the double-clicked cell's column details and the row's ItemName when a row is
        /// present. It changes no state.
        /// </summary>
        private async void CellDoubleClick(object? sender, ItemsControlViewModel<MeterRemainingDurabilityQueryParameterDtoViewModel, MeterRemainingDurabilityInfoItemDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {this.MeterRemainingDurabilityInfoListVM.SelectionMode} / {this.MeterRemainingDurabilityInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.RowItem;

            var currentCellInfo = e.Cells.FirstOrDefault();

            var isvalid = currentCellInfo.IsValid;
            var col = currentCellInfo.Column;
            var celItem = currentCellInfo.Item;
            var isFrozen = col.IsFrozen;
            var displayIndex = col.DisplayIndex;
            var displanName = col.Header ?? "TemplateCol";

            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");

            if (item != null)
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  ItemName={item?.ItemName}");
        }

        private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
        {

        }

        #endregion
    }
}
