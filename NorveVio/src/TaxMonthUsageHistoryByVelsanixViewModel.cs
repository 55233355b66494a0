/*
 * Drives a dialog that queries monthly meter records into a paged list, exports them to Excel, and
 * writes them to a fixed-width .dat file in code page 949. The constructor builds the query panel,
 * the list and a sub panel. InitiaizeVM adds a side panel whose checked meter-reader nodes feed
 * QueryParameterVM.TargetIdList. QueryAsync runs one page query and stores its parameter in
 * LastPageQueryParam, and the .dat export later reads the year and month from that parameter, so a
 * query has to run before the .dat export. Dispose removes the weak event handlers and the reload
 * message registration added at setup.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Input;
using static FensaTia.Localization.Res;
using AppRes = NorveVio.Localization.Res;

namespace NorveVio
{
    /// <summary>
    /// Overlay, IsBusy, LogStr, ParentViewModel and RunActionInProgressAsync are used here but not
    /// declared in this class; the progress wrapper, busy flag and dialogs all come from that
    /// shared layer.
    /// </summary>
    public class TaxMonthUsageHistoryByVelsanixViewModel : DialogViewModel
    {
        /// <summary>
        /// Code page 949 encoding, set in the constructor. FixToByteLength measures field widths
        /// with it, and File.WriteAllText writes with it, so the byte widths that are measured
        /// match the bytes that land in the file.
        /// </summary>
        private Encoding euckrEncoding;

        #region 상위 Frame(사이드 패널, 오버레이)
        /// <summary>
        /// Assign through SidePanelVM rather than this field, because only the property setter
        /// attaches and detaches the checked-items handler.
        /// </summary>
        private CommunicationManagementSidePanelViewModel _sidePanelVM;

        #endregion

        #region 검침이력 목록

        /// <summary>
        /// Created once in the constructor; the Query, Excel and .dat paths all read its Items or
        /// its PageQueryCommand.
        /// </summary>
        private ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel> _suyonggaTotalInfoListVM;

        #endregion

        #region 우측 패널 화면

        private SubPanelViewModel _subPanelVM;

        #endregion

        #region 조회

        private TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// Set by QueryAsync. GumchimDataLickClick reads StartYear and StartMonth from its Payload,
        /// so it stays null until the first query, and a .dat export before then ends in that
        /// method's catch.
        /// </summary>
        private PaginationQueryItemViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel> _lastPageQueryParam;

        #endregion

        #region 조회(상세)

        private TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel _queryParameterByDetailVM;

        #endregion

        private MenuType _selectedMenuType;
        private bool _isExcelExportEnabled = true;
        /// <summary>
        /// One dictionary per exported row, keyed by column. OnExcelExport clears it and refills it
        /// on every export, so it only ever holds the latest export.
        /// </summary>
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();


        /// <summary>
        /// The steps run in order: the query panel gets the commands, the encoding is registered,
        /// the list is built and loaded, its events are hooked, and the sub panel is created.
        /// </summary>
        public TaxMonthUsageHistoryByVelsanixViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "월과금정례일지침출력 - 가온 VM";
            #region Global Variables

            // MainVM must be set before the list is created, because the list's PageQueryDelegate
            // comes from MainVM.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            // Reading QueryCommand and ExcelExportCommand here creates the lazy RelayCommands. The
            // query panel then shares the same instances, so its buttons run OnQuery and
            // OnExcelExport and use the same CanExecute checks.
            QueryParameterVM = new TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel(this)
            {
                QueryCommand = this.QueryCommand,
                ExcelExportCommand = this.ExcelExportCommand,
            };
            #endregion

            // The provider is registered before GetEncoding(949), so the code-page lookup on the
            // next line can find that encoding.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            euckrEncoding = System.Text.Encoding.GetEncoding(949);

            #region 수용가 검침이력 목록

            if (SuyonggaTotalInfoListVM == null)
            {
                // Pages are fetched through MainVM.DataQueryTaxMeterHistoryVelsanix. The title is
                // hidden because the dialog supplies its own heading.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    PageQueryDelegate = MainVM.DataQueryTaxMeterHistoryVelsanix
                };
                // The predicate accepts every item, whether null or not and with or without a
                // search keyword, so the view shows all loaded rows.
                SuyonggaTotalInfoListVM.Filter = new Predicate<TaxMonthUsageHistoryByVelsanixDtoViewModel>(
                    obj =>
                    {
                        if (obj is not null)
                        {
                            var result = true;
                            var keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                            if (string.IsNullOrWhiteSpace(keyword))
                            {
                                return true;
                            }
                            keyword = keyword.ToLower();

                            return result;
                        }
                        return true;
                    }
                );

                SuyonggaTotalInfoListVM.InitiaizeVM();
                // LoadAsync is started but not awaited, so the constructor returns while the list
                // is still loading.
                SuyonggaTotalInfoListVM.LoadAsync();

                // Weak subscriptions keep the list VM from holding this VM alive through its
                // events. The event names are strings and must match the list VM's events exactly,
                // and Dispose removes the same set with the same names and argument types.
                WeakEventManager<ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>, ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>, ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>, ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>, ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                SuyonggaTotalInfoListVM.FrozenColumnCount = 0;
            }
            // The sub panel starts closed with its toggle shown; the user opens it.
            SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900,
                IsSubPanelOn = false,
                IsSubPanelToggleVisible = true,
            };
            #endregion
        }

        #region Properties

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        #region 상위 Frame(사이드 패널, 오버레이)

        public CommunicationManagementSidePanelViewModel SidePanelVM
        {
            get => _sidePanelVM;
            set
            {
                // The old panel is captured before SetProperty overwrites the field. When the
                // value becomes null, this is the only reference left to unhook from.
                var oldSidePanelVM = _sidePanelVM;
                if (SetProperty(ref _sidePanelVM, value))
                {
                    if (_sidePanelVM is not null)
                    {
                        // TargetFilterVM is not null-checked here; InitiaizeVM sets TargetFilterVM
                        // on the panel before assigning it. When one non-null panel replaces
                        // another, only the new panel gets the handler, and nothing is removed
                        // from the old one.
                        _sidePanelVM.TargetFilterVM.AddCheckedItemCollectionChangedEvent(TargetFilterVM_CheckedItemCollectionChanged);
                    }
                    else
                    {
                        // Unhooking happens only when the property changes to null.
                        oldSidePanelVM?.TargetFilterVM?.RemoveCheckedItemCollectionChangedEvent(TargetFilterVM_CheckedItemCollectionChanged);
                    }
                }
            }
        }

        #endregion

        #region 검침이력 목록

        public ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set
            {
                SetProperty(ref _suyonggaTotalInfoListVM, value);
            }
        }

        #endregion

        #region 우츠 패널 화면

        public SubPanelViewModel SubPanelVM
        {
            get => _subPanelVM;
            set
            {
                SetProperty(ref _subPanelVM, value);
            }
        }

        #endregion

        #region 조회

        public TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }
        public PaginationQueryItemViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }

        #endregion

        #region 조회(상세)

        public TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel QueryParameterByDetailVM
        {
            get => _queryParameterByDetailVM;
            set => SetProperty(ref _queryParameterByDetailVM, value);
        }

        #endregion

        public MenuType SelectedMenuType
        {
            get => _selectedMenuType;
            set => SetProperty(ref _selectedMenuType, value);
        }

        public bool IsExcelExportEnabled
        {
            get => _isExcelExportEnabled;
            set => SetProperty(ref _isExcelExportEnabled, value);
        }

        /// <summary>
        /// Public view of _dics, which holds the rows built by the latest Excel export.
        /// </summary>
        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }

        #endregion

        #region Eventhandler

        /// <summary>
        /// Copies the side panel's checked meter-reader IDs into QueryParameterVM; it does not
        /// query by itself, and the next QueryAsync uses the IDs. Only the 사업소_검침원 filter type is
        /// handled, and other types leave the parameters untouched. When no items are checked,
        /// TargetIdList becomes empty. If items are checked but none of them is a meter-reader
        /// node, the previous list stays.
        /// </summary>
        private async void TargetFilterVM_CheckedItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            LogUtil.AddLog("TargetFilterVM_CheckedItemCollectionChanged");
            if (!SidePanelVM.TargetFilterVM.CheckedItems.IsNullOrEmpty())
            {
                if (SidePanelVM.TargetFilterVM.SelectedTargetFilterType == TargetFilterType.사업소_검침원)
                {
                    var targetItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByMeterManInfoViewModel>();
                    if (!targetItems.IsNullOrEmpty())
                    {
                        QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                        // The Select is not materialized, so TargetIdList re-enumerates
                        // CheckedItems each time it is read. For example, checking readers with
                        // MeterManId 3 and 7 yields {3, 7}, and a later check shows up without
                        // this handler running.
                        QueryParameterVM.TargetIdList = targetItems.Select(i => i.Payload.MeterManId);
                    }
                }
            }

            else
            {
                if (SidePanelVM.TargetFilterVM.SelectedTargetFilterType == TargetFilterType.사업소_검침원)
                {
                    QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                    QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
                }
            }
        }
        #endregion

        #region Command
        private ICommand _excelExportCommand;
        /// <summary>
        /// Each command is created on first access and then reused, so every binding of this VM
        /// shares one instance.
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

        private ICommand _queryCommand;
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));

        private ICommand _exportBatFileCommand;
        public ICommand ExportBatFileCommand => _exportBatFileCommand ?? (_exportBatFileCommand = new RelayCommand<object>(OnExportBatFile, CanExportBatFile));

        #endregion

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
        }

        /// <summary>
        /// Always allows the export; the YES answer and the chosen file path decide whether
        /// anything is written.
        /// </summary>
        private bool CanExcelExport(object obj)
        {
            return true;
        }

        /// <summary>
        /// Excel 파일로 내보내기
        /// </summary>
        /// <param name="obj">CommandParameter</param>
        private async void OnExcelExport(object obj)
        {
            // Asks whether to export, asks for a file path, builds one dictionary per loaded row,
            // converts the rows to a DataTable and writes it under the sheet title. Exceptions
            // that reach the catch are only logged, and no dialog is shown here.
            try
            {
                if (!CanExcelExport(obj)) return;

                LogUtil.AddLog($"{common_Excel} 내보내기: obj={obj}");

                #region File 저장
                // The null-forgiving Value assumes Confirm returns an answer; if it returned null,
                // Value would throw and the catch would log it.
                var confirmResultType = DialogManager.Confirm(Overlay, AppRes.app_ExcelExportTypeQuestion)!.Value;

                // Only the YES answer leads to an export. Every other answer, and cancelling the
                // file dialog, ends without writing anything.
                if ((DialogReturnType.YES == confirmResultType))
                {
                    // An empty or null path means the dialog was cancelled, and the method returns
                    // before any progress UI starts.
                    var filepath = UtilExcel.OpenExcelSaveDialog("월과금 정례일 지침출력");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await RunActionInProgressAsync(
                        async progress =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                            progress?.Report(common_Excel + ": " + common_Begin);

                            // Rows are built on a worker thread, which reads
                            // SuyonggaTotalInfoListVM.Items from that thread. The loop covers
                            // every loaded item in list order, not just the filtered or selected
                            // ones.
                            await Task.Run(() =>
                            {
                                dics.Clear();

                                foreach (var item in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                                {
                                    Dictionary<string, string> dic = new();

                                    // FixColumnAdd fills the dictionary with this menu's fixed
                                    // columns from the row's payload, so the column set is decided
                                    // by the menu type, not by the grid.
                                    ExcelConvertManager.FixColumnAdd(
                                        MenuType.월과금_정례일_지침출력,
                                        dic,
                                        item
                                    );

                                    dics.Add(dic);
                                }

                            });

                            // Conversion and writing happen after Task.Run completes, so the table
                            // sees the finished list of dictionaries.
                            DataTable dt = UtilExcel.ConvertToDataTable(dics);

                            UtilExcel.PagingExcelExport(filepath, "월과금 정례일 지침출력", null, dt);

                            
                            progress?.Report(common_Excel + ": " + common_End);

                        });
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        /// <summary>
        /// Always true, so QueryCommand is never disabled.
        /// </summary>
        private bool CanQuery(object obj)
        {
            return true;
        }

        /// <summary>
        /// Queries with the panel's own QueryParameterVM; errors are logged and not shown.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj)) return;

                LogUtil.AddLog($"조회: obj={obj}");

                // 조회 및 화면에 보여줌...
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        /// <summary>
        /// Returns false only when the parameter is the list VM and it has no items. Any other
        /// parameter, including null, returns true, so a caller can run the command before any data
        /// is loaded.
        /// </summary>
        private bool CanExportBatFile(object obj)
        {
            if (obj is ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel> itemsControlVM)
            {
                if (!itemsControlVM.Items.Any())
                {
                    return false;
                }
                return true;
            }

            return true;
        }
        /// <summary>
        /// 서식파일 저장
        /// </summary>
        /// <param name="obj">CommandParameter</param>
        private async void OnExportBatFile(object obj)
        {

            // Confirms, then writes the .dat file from the collection passed as the command
            // parameter. Unlike OnExcelExport, only an explicit NO stops here, and every other
            // answer goes on.
            try
            {
                if (!CanExportBatFile(obj)) return;
                LogUtil.AddLog($"서식파일 내보내기: obj={obj}");

                #region File 저장
                var confirmResultType = DialogManager.Confirm(Overlay, "서식파일을 저장하시겠습니까?")!.Value;

                if ((DialogReturnType.NO == confirmResultType))
                {
                    return;
                }

                // Nothing is written unless the parameter is the item collection itself. A list VM
                // or null passes CanExportBatFile but stops after the confirm dialog.
                if (obj is ObservableCollection<SelectableItemViewModel<TaxMonthUsageHistoryByVelsanixDtoViewModel>> itemsControlVM)
                {
                    await RunActionInProgressAsync(
                        async progress =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                            progress?.Report("서식파일: " + common_Begin);

                            // Payloads are copied into a list in collection order, and the lines
                            // in the file follow that order.
                            GumchimDataLickClick(
                                itemsControlVM.Select(c => c.Payload).ToList()
                            );
                            progress?.Report("서식파일: " + common_End);
                        },
                        common_Excel);
                }

                #endregion
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        #region Initialize ViewModel

        /// <summary>
        /// Builds the side panel over a copy of the main customer tree, limits it to one filter
        /// type, and selects that type. Because the filter works on a copy, checking nodes in this
        /// dialog acts on that copy and not on MainVM's tree.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

            var managementCategoryVM = new List<ManagementCategoryFilterViewModel>
            {
                new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByMeterUnitCompany),
            };

            var targetFilterVM = MainVM.HierarchicalCustomerInfoDeepCopy();
            var sidePanelVM = new CommunicationManagementSidePanelViewModel(managementCategoryVM, this)
            {
                TargetFilterVM = targetFilterVM,
                IsSidePanelAlarmSectionVisible = false,
                IsSidePaneToggleVisible = true
            };
            // The panel is initialized before it is assigned. Assigning it through the property
            // then attaches TargetFilterVM_CheckedItemCollectionChanged.
            sidePanelVM.InitiaizeVM();
            SidePanelVM = sidePanelVM;
            #region TargetFilterVM Set Property

            // 사이드 패널의 대상 필터 설정
            // 전체에서 필터를 줄여서 사용하는 것이 아닌 모든 필터를 명시하고 추가하는 것으로 설정
            if (SidePanelVM is not null && SidePanelVM.TargetFilterVM is not null)
            {
                // 초기 상태 설정
                SidePanelVM.TargetFilterVM.ExpandAllTreeItems(null);
                // 허용하는 대상 필터 타입을 초기화
                SidePanelVM.TargetFilterVM.TargetFilterTypeList.Clear();

                // The list holds exactly one type, so the Contains test below passes only when the
                // main VM already has 사업소_검침원 selected.
                List<TargetFilterType> list = null;
                {
                    list = new List<TargetFilterType>()
                    {
                        TargetFilterType.사업소_검침원,
                    };
                }

                SidePanelVM.TargetFilterVM.TargetFilterTypeList = list;
                // 기본 대상 필터 설정
                if (SidePanelVM.TargetFilterVM.TargetFilterTypeList.Contains(MainVM.HierarchicalCustomerInfoVM.SelectedTargetFilterType))
                {
                    SidePanelVM.TargetFilterVM.SelectedTargetFilterType = MainVM.HierarchicalCustomerInfoVM.SelectedTargetFilterType;
                }
                else
                {
                    // With the single-entry list, the fallback also resolves to 사업소_검침원. For
                    // example, a different type selected in the main VM still ends up as 사업소_검침원
                    // here.
                    SidePanelVM.TargetFilterVM.SelectedTargetFilterType = SidePanelVM.TargetFilterVM.TargetFilterTypeList.FirstOrDefault();
                }
                SidePanelVM.TargetFilterVM.CustomerByCompanyNode.CanOnlySingleItemCheck = false;   // 체크 관리 유형을 다중 체크로 변경

            }

            #endregion

        }
        /// <summary>
        /// (1) 화면 활성화 딜레이 최소화
        /// (2) 필요에 따라 Async method 호출하여 데이터 로딩 기능
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // Only acts when loadParam is a query parameter of this dialog's type, and then only
            // when the first query filter item has the expected type. In that case it copies the
            // start year and month, re-checks the side-panel nodes for the given reader IDs, and
            // runs QueryAsync.
            await base.LoadAsync(loadParam, caller);
            if (loadParam is TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel loadParamVM)
            {
                var startVM = loadParamVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem;
                // The first filter item is assumed to be the year/month filter; any other type
                // leaves frQueryFilter null, and no query runs.
                var frQueryFilter = QueryParameterVM.QueryFilterVM.QueryFilterItems.FirstOrDefault() as QueryFilterByTaxMonthUsageHistoryByVelsanixDtoViewModel;
                if (frQueryFilter is not null)
                {
                    frQueryFilter.StartYear = startVM.StartYear;
                    frQueryFilter.StartMonth = startVM.StartMonth;
                
                    if(loadParamVM.TargetFilter == TargetFilterType.사업소_검침원)
                    {
                        foreach (var parentSearchCodeNode in SidePanelVM.TargetFilterVM.CustomerByMeterManNode.ChildrenNodeItems)
                        {
                            var innerInfoVMList = parentSearchCodeNode.ChildrenNodeItems.OfType<TreeViewItemByMeterManInfoViewModel>();

                            foreach (var item in innerInfoVMList)
                            {
                                // Nodes are only ever checked here, never unchecked, so checks the
                                // user made earlier stay set.
                                if (loadParamVM.TargetIdList.Contains(item.Payload.MeterManId))
                                {
                                    item.IsChecked = true;
                                }
                            }

                            if (!parentSearchCodeNode.ChildrenNodeItems.IsNullOrEmpty())
                            {
                                // A parent is checked only when every child is checked. For
                                // example, with 2 of 3 children matched the parent is left as it
                                // was, and with 3 of 3 it becomes checked.
                                if (parentSearchCodeNode.ChildrenNodeItems.Where(c => c.IsChecked).Count() == parentSearchCodeNode.ChildrenNodeItems.Count())
                                {
                                    parentSearchCodeNode.IsChecked = true;
                                }
                            }

                        }
                        // This is set after the loop, so loadParam's IDs are the final value even
                        // if the checks above raise the side panel's checked-items handler and
                        // rewrite TargetIdList.
                        QueryParameterVM.TargetIdList = loadParamVM.TargetIdList;
                    }

                    await QueryAsync(QueryParameterVM);
                }
            }
        }
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base reload receives the LoadParam property.
            await base.ReLoadAsync(LoadParam, caller);
        }
        #endregion

        #region Messaging Methods

        /// <summary>
        /// 메시지(전역 알림) 등록
        /// </summary>
        /// <param name="caller"></param>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // Reloads when a reload message lists 월과금_정례일_지침출력 among its targets, and ignores
            // messages for other menus. Dispose unregisters this handler.
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;

            // Data 다시 불러오기
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                if (message is not null && message.TargetList.Contains(MenuType.월과금_정례일_지침출력))
                {
                    await ReLoadAsync(null);
                }
            });
        }
        #endregion

        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed, so the handlers and the message registration are
            // removed while the list VM and the messaging service are still in place.
            Dispose();

            base.Destroyed();
        }

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // RemoveHandler needs the same source, event name and delegate that the
                    // constructor used; any mismatch in one of these lines leaves that
                    // subscription in place.
                    WeakEventManager<ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>, ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>, ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>, ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>, ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }
            // The base Dispose is called whether or not disposing is true.
            base.Dispose(disposing);
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }


        /// <summary>
        /// Runs one page query inside the progress wrapper, then shows any text collected in LogStr
        /// as an error dialog. The finally block clears LogStr and IsBusy on every path, including
        /// after exceptions.
        /// </summary>
        public async Task QueryAsync(object? loadParam)
        {
            try
            {
                // The type check only gates the query; the page parameter below wraps the
                // QueryParameterVM property, not the argument.
                if (loadParam is TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel queryPrameterVM)
                {
                    await RunActionInProgressAsync(
                        async (progress) =>
                        {
                            // [-] 성능 측정용 #1
                            {
                                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                            }

                            progress?.Report(common_Begin ?? "");

                            #region 이전 데이터 삭제(Cleans up)
                            if (SuyonggaTotalInfoListVM is not null)
                            {
                                var currentPageIndexText = SuyonggaTotalInfoListVM.CurrentPageIndex;
                                var totalPagesCount = SuyonggaTotalInfoListVM.TotalPagesCount;
                                var pageQueryDelegateParameter = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                            }
                            #endregion

                            // Stored in LastPageQueryParam before the query runs, so the .dat
                            // export's year and month come from the parameters of the last query
                            // started.
                            PaginationQueryItemViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel> param = new(PageMoveType.LastPage, 0, 1, 40000, QueryParameterVM);
                            param.AsAsync = false;
                            LastPageQueryParam = param;

                            // PageQueryCommand.Execute is called on a worker thread, and the await
                            // waits only for Execute to return.
                            await Task.Run(() =>
                            {
                                SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                            });

                            progress?.Report(common_End ?? "");

                        }, common_OnQuery);
                }
                else
                {
                    // For example, with LogStr empty and loadParam "x", LogStr becomes "loadParam
                    // type mismatch: x", which is then logged and shown. Text that is already
                    // present gets a dashed separator line before the message is appended.
                    string message = $"loadParam type mismatch: {loadParam}";

                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = message ?? "";
                    }
                    else
                    {
                        LogStr = LogStr + $"\r\n" + $"---------------" + $"\r\n" + message;
                    }
                }

                // This check runs after both branches, so any LogStr text set during the query is
                // also shown in the alert.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, logType: LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Writes one fixed-width record per item. An empty list does nothing. Errors are logged
        /// and, when the parent is an overlay, shown as an alert.
        /// </summary>
        private void GumchimDataLickClick(System.Collections.Generic.List<TaxMonthUsageHistoryByVelsanixDtoViewModel> datalist)
        {
            try
            {
                if (datalist.Any())
                {
                    string desktopDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                    var frQueryFilter = LastPageQueryParam.Payload.QueryFilterVM.QueryFilterItems.FirstOrDefault() as QueryFilterByTaxMonthUsageHistoryByVelsanixDtoViewModel;

                    // StartYear and StartMonth must form a valid date; an invalid month throws
                    // into the catch. The records and the default file name use the month before
                    // this one.
                    var selectDate = new DateTime(frQueryFilter.StartYear, frQueryFilter.StartMonth, 1);
                    // StartMonth 1 rolls back to month 12 of the previous year, so the file name
                    // and every record carry that previous year and month.
                    string defaultFileName = "result_" + selectDate.AddMonths(-1).ToString("yyyyMM"); // 기본 파일 이름
                    string filter = " (*.dat)|* .dat";

                    string selectedFilePath = UtilUI.SaveFileDialog(
                        Res.common_SelectFile,
                        desktopDir,
                        filter,
                        defaultFileName
                    );

                    // A cancelled save dialog is reported with the save-failed alert, and no file
                    // is written.
                    if(selectedFilePath.IsNullOrEmpty())
                    {
                        DialogManager.Alert(Overlay, Res.common_FileSaveFailed);
                        return;
                    }

                    // Create a StringBuilder to hold all the lines
                    var sb = new StringBuilder();

                    var count = 0;

                    string blankStr = "";


                    // Every record is 333 bytes in the encoding:
                    // 6+1+15+1+2+2+30+56+2+13+13+60+30+1+100+1. The literals are single-byte
                    // ASCII, and FixToByteLength returns exact widths, so each line has the same
                    // length.
                    foreach (var item in datalist)
                    {

                        string line = string.Empty;

                        line += selectDate.AddMonths(-1).ToString("yyyyMM").PadRight(6, ' ');
                        line += "1";
                        // Hyphens are dropped before the field is padded, so "12-345" becomes
                        // "12345" followed by 10 spaces. SuyNo must not be null, because Replace
                        // runs before FixToByteLength's null handling.
                        line += FixToByteLength(item.SuyNo.Replace("-", ""), 15, euckrEncoding);
                        line += "1";
                        line += "01";
                        line += FixToByteLength(item.GumchimIl, 2, euckrEncoding);
                        line += FixToByteLength(item.SuyName, 30, euckrEncoding);
                        line += FixToByteLength(item.SuyAddr, 56, euckrEncoding);
                        line += "00";
                        // Values are truncated toward zero before formatting: 123.9 becomes "123"
                        // and -1.5 becomes "-1". A missing value is written as "0".
                        line += FixToByteLength(item.MeterValue.HasValue ? Math.Truncate(item.MeterValue.Value).ToString() : "0", 13, euckrEncoding);
                        line += FixToByteLength(item.UsedValue.HasValue ? Math.Truncate(item.UsedValue.Value).ToString() : "0", 13, euckrEncoding);
                        // FixToByteLength turns the empty string into a field of 60 spaces.
                        line += FixToByteLength(blankStr, 60, euckrEncoding);
                        line += FixToByteLength(item.SuyTelNo, 30, euckrEncoding);
                        line += "0";
                        // The address appears a second time in a wider, 100-byte field; longer
                        // addresses are cut at a whole character.
                        line += FixToByteLength(item.SuyAddr, 100, euckrEncoding);
                        line += "0";

                        // Every line except the last ends with Environment.NewLine, so the file
                        // has no trailing line break.
                        if (datalist.Count() - 1 == count)
                        {
                            sb.Append(line);
                        }
                        else
                        {
                            sb.AppendLine(line);
                        }

                        count++;
                    }

                    // Write all the lines to the file at once
                    File.WriteAllText(selectedFilePath, sb.ToString(), euckrEncoding);
                    // The toast is started but not awaited; the method returns as soon as the file
                    // is written.
                    ToastAsync("서식이 다운로드되었습니다! " + selectedFilePath);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
                // The alert goes to the parent's overlay; when the parent is not an IOverlay, the
                // error is only logged.
                if(ParentViewModel is not IOverlay parentVM) return;
                DialogManager.Alert(
                    parentVM,
                    "파일 저장중 문제가 발생했습니다."
                );
            }

        }

        /// <summary>
        /// Returns a string that encodes to exactly byteLength bytes. Null counts as empty, an
        /// exact fit is returned unchanged, longer input is cut at a whole-character boundary, and
        /// shorter input is right-padded with spaces. Padding adds byte counts as characters, which
        /// works because a space is one byte in this encoding.
        /// </summary>
        public static string FixToByteLength(string input, int byteLength, Encoding encoding)
        {
            if (input == null)
            {
                input = "";
            }
            // Get the byte representation of the input with the specified encoding
            byte[] inputBytes = encoding.GetBytes(input);

            // If the byte length is exactly what we need, return the input as-is
            if (inputBytes.Length == byteLength)
            {
                return input;
            }

            // If the byte length exceeds the specified length, truncate the string
            if (inputBytes.Length > byteLength)
            {
                // Truncate character by character until the byte length fits
                int totalBytes = 0;
                int charCount = 0;

                // Characters are kept while their running byte total fits, so a two-byte character
                // is never split. For example, at width 5, three two-byte characters (6 bytes)
                // keep two of them (4 bytes) plus one space.
                for (int i = 0; i < input.Length; i++)
                {
                    int charByteCount = encoding.GetByteCount(input[i].ToString());

                    if (totalBytes + charByteCount > byteLength)
                        break;

                    totalBytes += charByteCount;
                    charCount++;
                }

                string truncatedInput = input.Substring(0, charCount);

                // Re-pad the truncated string in case the last character causes byte length to be insufficient
                byte[] finalBytes = encoding.GetBytes(truncatedInput.PadRight(truncatedInput.Length + (byteLength - encoding.GetByteCount(truncatedInput)), ' '));

                // After the padding, finalBytes has exactly byteLength bytes, so decoding that
                // range gives back the padded string.
                return encoding.GetString(finalBytes, 0, byteLength);
            }

            // If the byte length is less than needed, pad the right side with spaces
            byte[] paddedBytes = encoding.GetBytes(input.PadRight(input.Length + (byteLength - inputBytes.Length), ' '));

            // For example, "AB" at width 5 gives "AB" followed by three spaces.
            return encoding.GetString(paddedBytes, 0, byteLength); // Return the string with exact byte length
        }

        #endregion

        #region Eventhandlers

        /// <summary>
        /// 작업 완료 이벤트 수신
        /// </summary>
        /// <param name="sender">이벤트 발신자</param>
        /// <param name="e">작업 완료 상태 정보</param>
        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            // Only failed runs are reported, with the run's Reason as the message. BeginInvoke
            // posts the alert instead of showing it on the thread that raised the event, which the
            // log line records.
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            var runResult = e.RunResult;
            if (!runResult.IsSuccess)
            {
                string? errLog = null;
                errLog = runResult.Reason;
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }
        }

        /// <summary>
        /// 아이템 로딩 완료 이벤트 수신(검침이력 목록 포함)
        /// </summary>
        /// <param name="sender">이벤트 발신자</param>
        /// <param name="e">이벤트 인자</param>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            // Writes the count of loaded items into PaginationInfo. For example, 120 items with no
            // AttachedData gives "신규 데이터 로드: 120항목 / " followed by an extra space, because the
            // null piece interpolates as empty.
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM is not null)
            {
                int totalRecordCount = SuyonggaTotalInfoListVM.Items.Count();
                var pageQueryDelegateParameter = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;

                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {totalRecordCount}항목 / " +
                                                    $"{(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// 아이템 컬렉션 변경 이벤트 수신
        /// </summary>
        /// <param name="sender">이벤트 발신자</param>
        /// <param name="e">컬렉션 변경 관련 상태 정보</param>
        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // Only logs the change. When the list has no collection view yet, the event is
            // ignored.
            var collectionView = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (collectionView is not null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    var isLoaded = SuyonggaTotalInfoListVM.IsLoaded;

                }

            }
        }

        /// <summary>
        /// 아이템 선택 상태 변경 이벤트 수신
        /// </summary>
        /// <param name="sender">이벤트 발신자</param>
        /// <param name="e">선택 상태 변경 정보</param>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// 루트 아이템 체크 상태 변경 이벤트 수신
        /// </summary>
        /// <param name="sender">이벤트 발신자</param>
        /// <param name="e">체크 상태 변경 정보</param>
        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// 셀 드래그 선택 상태 변경 이벤트 수신
        /// </summary>
        /// <param name="sender">이벤트 발신자</param>
        /// <param name="e">셀 선택 상태 변경 정보</param>
        private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>.CellSelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// 셀 더블 클랙 이벤트 수신
        /// </summary>
        /// <param name="sender">이벤트 발신자</param>
        /// <param name="e">셀 더블 클릭 상태 정보</param>
        private async void CellDoubleClick(object? sender, ItemsControlViewModel<TaxMonthUsageHistoryByVelsanixQueryParameterDtoViewModel, TaxMonthUsageHistoryByVelsanixDtoViewModel>.CellDoubleClickEventArgs e)
        {
        }

        /// <summary>
        /// 북마크 상태 변경 이벤트 수신
        /// </summary>
        /// <param name="sender">이벤트 발신자</param>
        /// <param name="e">북마크 상태 변경 정보</param>
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
        }

        #endregion
    }


}
