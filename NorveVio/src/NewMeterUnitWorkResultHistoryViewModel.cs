using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using ObvoTo;
using DorleZo;
using NorveVio.Localization;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Res = FensaTia.Localization.Res;
using Path = System.IO.Path;

namespace NorveVio
{
    public class NewMeterUnitWorkResultHistoryViewModel : DialogViewModel
    {
        #region Constructor
        public NewMeterUnitWorkResultHistoryViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "계량기 작업결과이력(신설) VM";

            TitleText = MenuType.계량기작업결과이력_신설.GetDisplayAttributeInfo<MenuType>(DisplayAttrType.NAME);

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // 조회조건 뷰모델
            QueryParameterVM = new NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel(this);
            // The query panel's buttons share this view model's commands.
            QueryParameterVM.QueryCommand = QueryCommand;
            QueryParameterVM.ExcelExportCommand = ExcelExportCommand;

            SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900,
                IsSubPanelOn = false,
                IsSubPanelToggleVisible = true,
            };

            NewMeterUnitWorkResultHistoryDtoVM = new NewMeterUnitWorkResultHistoryDtoViewModel(this);

            if (SuyonggaTotalInfoListVM == null)
            {
                // 데이터 표출 뷰모델
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => { return item.SuyonggaInfo?.SuyonggaTitle; },
                    GetItemCategoryDelegate = (item) => { return item.SuyonggaInfo?.SuyonggaNumber ?? ""; },
                    FrozenColumnCount = 3,
                    PageQueryDelegate = MainVM.DataQueryNewMeterUnitWorkResultHistory,
                };

                SuyonggaTotalInfoListVM.Filter = obj =>
                {
                    if (obj is SuyonggaTotalInfoDtoViewModel item)
                    {
                        var keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword)) return true;

                        keyword = keyword.ToLower();

                        return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);
                    }

                    return true;
                };

                SuyonggaTotalInfoListVM.InitiaizeVM();
                _ = SuyonggaTotalInfoListVM.LoadAsync();

                // The list events are subscribed weakly, so the list view model does not keep this
                // screen alive. Dispose removes the same handlers.
                WeakEventManager<ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.계량기작업결과이력);
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
                ColumnSelectorHeight = 400,
            };
        }

        #endregion //Constructor

        #region Properties
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        #region SubPanel
        public SubPanelViewModel SubPanelVM
        {
            get => _subPanelVM;
            set => SetProperty(ref _subPanelVM, value);
        }
        private SubPanelViewModel _subPanelVM = null;
        #endregion //SubPanel

        #region QueryCondition - Begin
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }
        private QueryFilterViewModel _queryFilterVM = null;

        public NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }
        private NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel _queryParameterVM = null;
        #endregion //QueryCondition - End

        #region ViewModels -- ItemsControl - I/F
        public NewMeterUnitWorkResultHistoryDtoViewModel NewMeterUnitWorkResultHistoryDtoVM
        {
            get => _newMeterUnitWorkResultHistoryDtoVM;
            set => SetProperty(ref _newMeterUnitWorkResultHistoryDtoVM, value);
        }
        private NewMeterUnitWorkResultHistoryDtoViewModel _newMeterUnitWorkResultHistoryDtoVM = null;

        public ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }
        private ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM = null;

        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get 
            {
                // When exactly one row is listed, the getter always returns the first raw row and
                // overwrites any value set earlier.
                if (HasSingleSuyongga) _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                return _selectedSuyongga; 
            }
            set => SetProperty(ref _selectedSuyongga, value);
        }
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga = null;

        public bool HasSingleSuyongga
        {
            get
            {
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
                return _hasSingleSuyongga;
            }
        }
        private bool _hasSingleSuyongga = false;

        public bool HasNoSuyongga
        {
            get
            {
                return SuyonggaTotalInfoListVM.Items.Count <= 0;
            }
        }

        /// <summary>
        /// PageQueryParamVM 으로 Query를 수행한 이전 마지막 페이지 조회조건의 복사본
        /// 출력실행 등에 필요한 사전정보로 활용
        /// </summary>
        public PaginationQueryItemViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }
        
        private PaginationQueryItemViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel> _lastPageQueryParam = null;

        /// <summary>
        /// 계량기 정보입력 화면에 사용할 계량기 등록 뷰모델
        /// </summary>
        public MeterUnitResistAndExportViewModel MeterUnitResistViewModel
        {
            get => _meterUnitResistViewModel;
            set => SetProperty(ref _meterUnitResistViewModel, value);
        }
        private MeterUnitResistAndExportViewModel _meterUnitResistViewModel = null;

        /// <summary>
        /// 계량기 정보출력 화면에 사용할 계량기 등록 뷰모델
        /// </summary>
        public MeterUnitResistAndExportViewModel MeterUnitExportViewModel
        {
            get => _meterUnitExportViewModel;
            set => SetProperty(ref _meterUnitExportViewModel, value);
        }
        private MeterUnitResistAndExportViewModel _meterUnitExportViewModel = null;
        #endregion //ViewModels

        /// <summary>
        /// 관련 단독화면 자동전환을 위한 화면정보: 예) 커맨드 처리
        /// </summary>
        public MenuType SelectedMenuType
        {
            get => _selectedMenuType;
            set => SetProperty(ref _selectedMenuType, value);
        }
        private MenuType _selectedMenuType = MenuType.계량기작업결과이력_신설;

        #region ColumnSelect
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }
        private ColumnSelectorViewModel _columnSelectorVM = null;

        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }
        private bool _columnSelectorVisible = false;

        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM = null;

        /// <summary>
        /// 선택한 컬럼 항목들을 저장⁄불러오기 위한 정보
        /// </summary>
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList = null;
        #endregion //ColumnSelect
        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }
        private bool _showBookMarkGroupPopup = false;

        /// <summary>
        /// 삭제 대상 항목만이 선택된 경우 처리 이벤트 바인딩 최적화
        /// </summary>
        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }
        private bool _hasOnlyRemoveItems = false;

        /// <summary>
        /// 관심수용가 그룹에 추가할 수용가 정보: bookmark Add item
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    // The group popup is shown exactly while there are rows to add.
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
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd = null;

        /// <summary>
        /// 관심수용가 그룹에서 해제할 수용가 정보: bookmark Remove item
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
                    else
                    {
                        // This is true only while the add popup is off, that is, when no rows are
                        // marked Add. It reads ShowBookMarkGroupPopup, so the Add list must be
                        // assigned before this list, as BookMarkStatusChanged does.
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                    }
                }
            }
        }
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove = null;

        public MeterUniitManagementSidePanelViewModel SidePanelVM
        {
            get => _sidePanelVM;
            set
            {
                if (SetProperty(ref _sidePanelVM, value))
                {
                    if(_sidePanelVM != null)
                        _sidePanelVM.TargetFilterVM.AddCheckedItemCollectionChangedEvent(TargetFilterVM_CheckedItemCollectionChanged);
                    else
                        _sidePanelVM.TargetFilterVM.RemoveCheckedItemCollectionChangedEvent(TargetFilterVM_CheckedItemCollectionChanged);
                }
            }
        }
        private MeterUniitManagementSidePanelViewModel _sidePanelVM = null;

        private async void TargetFilterVM_CheckedItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            LogUtil.AddLog("TargetFilterVM_CheckedItemCollectionChanged");

            // When nothing is checked, the query target is cleared to an empty ID list, so the
            // query runs without target IDs.
            if (!SidePanelVM.TargetFilterVM.CheckedItems.IsNullOrEmpty())
            {
                // SideFilterSelectionStateDict 정보가 없다면 추가
                if (!MainVM.SideFilterSelectionStateDict.TryGetValue(SelectedMenuType, out var item))
                {
                    // The first time for this menu, an empty entry is registered. Each case below
                    // then replaces it with the checked items of the selected filter type.
                    item = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
                    MainVM.SideFilterSelectionStateDict.Add(SelectedMenuType, item);
                }

                // The filter type is copied even when no case matches. In that case, TargetIdList
                // keeps its previous value.
                QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                switch (SidePanelVM.TargetFilterVM.SelectedTargetFilterType)
                {
                    case TargetFilterType.사업_단말기업체:
                        var inCompanyTarget = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                        if (inCompanyTarget.IsNullOrEmpty()) break;

                        item = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>()
                        {
                            { SidePanelVM.TargetFilterVM.SelectedTargetFilterType, inCompanyTarget.ToList() },
                        };

                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = item;

                        QueryParameterVM.TargetIdList = inCompanyTarget.Select(i => i.Payload.ProjectCompanyMapId);
                        break;
                    case TargetFilterType.사업소_검침원:
                        var scmTarget = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByMeterManInfoViewModel>();
                        if (scmTarget.IsNullOrEmpty()) break;

                        item = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>()
                        {
                            { SidePanelVM.TargetFilterVM.SelectedTargetFilterType, scmTarget.ToList() },
                        };

                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = item;

                        QueryParameterVM.TargetIdList = scmTarget.Select(i => i.Payload.MeterManId);
                        break;
                    case TargetFilterType.사업소_블록:
                        var smartMeteringBlockTarget = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByBlockInfoViewModel>();
                        if (smartMeteringBlockTarget.IsNullOrEmpty()) break;

                        item = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>()
                        {
                            { SidePanelVM.TargetFilterVM.SelectedTargetFilterType, smartMeteringBlockTarget.ToList() },
                        };

                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = item;

                        QueryParameterVM.TargetIdList = smartMeteringBlockTarget.Select(i => i.Payload.BlockId);
                        break;
                    case TargetFilterType.사업소_행정동:
                        var siTarget = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByDistrictInfoViewModel>();
                        if (siTarget.IsNullOrEmpty()) break;

                        item = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>()
                        {
                            { SidePanelVM.TargetFilterVM.SelectedTargetFilterType, siTarget.ToList() },
                        };

                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = item;

                        QueryParameterVM.TargetIdList = siTarget.Select(i => i.Payload.LocGovId);
                        break;
                    case TargetFilterType.사업소_법정동:
                        var guTarget = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByDistrictInfoViewModel>();
                        if (guTarget.IsNullOrEmpty()) break;

                        item = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>()
                        {
                            { SidePanelVM.TargetFilterVM.SelectedTargetFilterType, guTarget.ToList() },
                        };

                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = item;

                        QueryParameterVM.TargetIdList = guTarget.Select(i => i.Payload.LocGovId);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
                QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
            }
        }
        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        #endregion //Properties

        #region Commands
        private RelayCommand<object> _queryCommand;
        private RelayCommand<object> _excelExportCommand;
        private RelayCommand<object> _selectColumnCommand;
        private RelayCommand<object> _applyInterestSuyonggaCommand;
        private RelayCommand<object> _maintenanceManagementDetailViewCommand;
        private RelayCommand<object> _overallBySuyonggaCommand;
        private RelayCommand<object> _newMeterUnitWorkRegistCommand;
        private RelayCommand<object> _approveMeterUnitWorkCommand;
        private RelayCommand<object> _historyDetailViewCommand;
        private RelayCommand<object> _workResultReflectRequstDataByTaxExportCommand;

        /// <summary>
        /// 조회
        /// </summary>
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));

        /// <summary>
        /// Excel 출력
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

        /// <summary>
        /// 컬럼표시 선택
        /// </summary>
        public ICommand SelectColumnCommand => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));

        /// <summary>
        /// 관심수용가 적용
        /// </summary>
        public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));

        /// <summary>
        /// 수용가 관리내역  수용가별 이력 상세화면으로 전환한다.: 유지보수 처리 이력보기
        /// </summary>
        public ICommand MaintenanceManagementDetailViewCommand => _maintenanceManagementDetailViewCommand ?? (_maintenanceManagementDetailViewCommand = new RelayCommand<object>(OnMaintenanceManagementDetailView, CanMaintenanceManagementDetailView));

        /// <summary>
        /// 수용가별 이력화면으로 전환한다.
        /// </summary>
        public ICommand OverallBySuyonggaCommand => _overallBySuyonggaCommand ?? (_overallBySuyonggaCommand = new RelayCommand<object>(OnOverallBySuyongga, CanOverallBySuyongga));

        /// <summary>
        /// 계량기 작업결과 등록(신규) 화면 전환
        /// </summary>
        public ICommand NewMeterUnitWorkRegistCommand => _newMeterUnitWorkRegistCommand ?? (_newMeterUnitWorkRegistCommand = new RelayCommand<object>(OnNewMeterUnitWorkRegist, CanNewMeterUnitWorkRegist));

        /// <summary>
        /// 다건/단건 승인처리
        /// </summary>
        public ICommand ApproveMeterUnitWorkCommand => _approveMeterUnitWorkCommand ?? (_approveMeterUnitWorkCommand = new RelayCommand<object>(OnApproveMeterUnitWork, CanApproveMeterUnitWork));

        /// <summary>
        /// 작업결과 실적 상세보기
        /// </summary>
        public ICommand HistoryDetailViewCommand => _historyDetailViewCommand ?? (_historyDetailViewCommand = new RelayCommand<object>(OnHistoryDetailView, CanHistoryDetailView));

        /// <summary>
        /// 계량기 작업결과내역-요금반영/요청정보 엑셀내보내기
        /// </summary>
        public ICommand WorkResultReflectRequstDataByTaxExportCommand => _workResultReflectRequstDataByTaxExportCommand ?? (_workResultReflectRequstDataByTaxExportCommand = new RelayCommand<object>(OnWorkResultReflectRequstDataByTaxExport, CanWorkResultReflectRequstDataByTaxExport));

        #region Execution
        private bool CanExcelExport(object obj)
        {
            return true;
        }
        /// <summary>
        /// 조회목록을 Excel 파일로 출력한다.
        /// </summary>
        /// <param name="obj"></param>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) return;

                // 현재 페이지 데이터를 Excel로 출력
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");
                dics = new List<Dictionary<string, string>>();
                IsBusy = true;
                var ret = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" }, null, MessageBoxIconType.INFO);
                // OK is "현재", the page now shown, and Apply is "전체", every page re-queried from the
                // server. "취소" falls through.
                if (ret == DialogReturnType.OK)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("계량기작업결과이력(신설)_현재", false);
                    if (string.IsNullOrEmpty(filepath)) return;

                    await RunActionInProgressAsync(
                     async (progress) =>
                     {
                         LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                         progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                         await Task.Run(() =>
                         {
                             // This reads the rows already loaded in the list, so only the current
                             // page is exported.
                             foreach (var item in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                             {
                                 Dictionary<string, string> dic = new Dictionary<string, string>();
                                 ExcelConvertManager.FixColumnAdd(MenuType.계량기작업결과이력_신설, dic, item);
                                 if (ColumnSelectorVM != null) dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, item, MenuType.계량기작업결과이력_신설).FirstOrDefault()));
                                 dics.Add(dic);
                             }
                         });
                         System.Data.DataTable dt = UtilExcel.ConvertToDataTable(dics);
                         UtilExcel.PagingExcelExport(filepath, "계량기작업결과이력(신설)", null, dt, true);


                         progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                     },
                        ""
                    );
                }
                else if (ret == DialogReturnType.APPLY)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("계량기작업결과이력(신설)_전체", false);
                    if (string.IsNullOrEmpty(filepath)) return;


                    await RunActionInProgressAsync(
                     async (progress) =>
                     {
                         LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                         progress?.Report($"{Res.common_Begin}");

                         // list로 묶었을 때 최대 갯수가 500개가 되므로, 500개 이상시 마다 list 추가
                         // 전체 건수를 500으로 나누었을 때의 값이 list 갯수
                         var totalpage = (int)Math.Ceiling((double)SuyonggaTotalInfoListVM.TotalItemsCount / 500);
                         var range = Enumerable.Range(1, totalpage);
                         foreach (var i in range)
                         {
                             // Every page request uses the current QueryParameterVM, so the export
                             // reflects the filters as they are now, not those of the last query.
                             var param = new PaginationQueryItemViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, i, 500, QueryParameterVM) { AsAsync = true };

                             progress?.Report($"엑셀 출력자료 조회중 {i}/{totalpage}");
                             var result = await MainVM.DataQueryNewMeterUnitWorkResultHistory(param);

                             if (!result.QueryResult.IsSuccess)
                             {
                                 string errLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                                 LogUtil.AddLog(errLog, LogType.ERROR);
                                 BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {i}/{totalpage}\r\n{errLog}", null, false, false));
                                 return;
                             }
                             if (result.QueryResult.IsSuccess)
                             {
                                 var items = result.ResultData.Items;
                                 LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);

                                 if (!items.IsNullOrEmpty())
                                 {
                                     await Task.Run(() =>
                                     {
                                         foreach (var item in items)
                                         {
                                             Dictionary<string, string> dic = new Dictionary<string, string>();
                                             ExcelConvertManager.FixColumnAdd(MenuType.계량기작업결과이력_신설, dic, item);
                                             if (ColumnSelectorVM != null) dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, item, MenuType.계량기작업결과이력_신설).FirstOrDefault()));
                                             dics.Add(dic);
                                         }
                                     });
                                 }
                             }
                             // A 100 ms pause separates page requests.
                             await Task.Delay(100);
                         }
                         progress?.Report($"엑셀파일로 저장중...");
                         await Task.Delay(10);

                         System.Data.DataTable dt = await UtilExcel.ConvertToDataTableAsync(dics);
                         await UtilExcel.AllRowExcelExport(dt, filepath, "계량기작업결과이력(신설)", null, 10000);
                     },
                        ""
                    );
                }
            }
            catch (Exception ex)
            {
                string msg = ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace;
                LogUtil.AddLog($"{msg}", LogType.ERROR);
            }
            finally
            {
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
                if (!CanQuery(obj)) return;

                LogUtil.AddLog($"조회: obj={obj}");

                // 조회조건에 SidePanel에서 선택한 대상을 설정
                QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;

                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                string msg = ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace;
                LogUtil.AddLog($"{msg}", LogType.ERROR);
            }
        }
        private bool CanSelectColumn(object obj)
        {
            return true;
        }

        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!CanSelectColumn(obj)) return;

                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");

                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

                ColumnSelectorVisible = !ColumnSelectorVisible;

                var checkedColumns = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception ex)
            {
                string msg = ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace;
                LogUtil.AddLog($"{msg}", LogType.ERROR);
            }
        }

        private bool CanApplyInterestSuyongga(object obj) 
        {
            return base.IsDirty;
        }
        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (!CanApplyInterestSuyongga(obj)) return;

                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");
                string errorLog = null;

                // Remove-only changes are saved directly. Any Add means the group popup is opened
                // with both lists instead.
                if (HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}");
                    await RunActionInProgressAsync(
                        async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                            progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");


                            //관심수용가 해제 처리
                            var resultRemove = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE);

                            if (resultRemove.QueryResult.IsSuccess)
                            {
                                var successList = resultRemove.ResultData.SuccessList;
                                var failList = resultRemove.ResultData.FailList;

                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                if (failList.Any())
                                {
                                    BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                }

                                // 신규납품관리 재조회
                                MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.계량기작업결과이력_신설, MenuType.관심그룹 }));
                            }
                            else
                            {
                                errorLog = $"{resultRemove.ErrorLog}\r\n- {resultRemove.QueryResult.ResultCode}({Res.common_ErrorCode}: {resultRemove.QueryResult.ResultErrorCodeDisplay})\r\n- {resultRemove.QueryResult.Reason}";
                                LogUtil.AddLog($"{errorLog}", LogType.ERROR);

                                BeginInvoke(() =>
                                {
                                    DialogManager.Alert(Overlay, errorLog, null, false, false);
                                });
                            }
                            progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                        },
                        Res.common_BookmarkSuyongga
                    );

                    return;
                }

                if (ShowBookMarkGroupPopup)
                {
                    // The popup receives the union of the Add and Remove rows, so it can apply
                    // both kinds in one pass.
                    var targetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    if (targetItems.Count() <= 0)
                    {
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    }

                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {targetItems.Count()}");

                    IOverlayExtension.RequestMenu(this.MainVM, MenuType.관심그룹, null, false, null, MenuType.계량기작업결과이력_신설, targetItems, "OnApplyInterestSuyongga");
                }
            }
            catch (Exception ex)
            {
                string msg = ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace;
                LogUtil.AddLog($"{msg}", LogType.ERROR);
            }
        }

        private bool CanMaintenanceManagementDetailView(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                if (!items.IsNullOrEmpty())
                    return true;

            return false;
        }
        private async void OnMaintenanceManagementDetailView(object obj)
        {
            try
            {
                // This works from the list's checked rows, not from the command argument, so
                // exactly one row must be checked.
                if(SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                else if(SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                var suyonggaTotalInfo = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                if(suyonggaTotalInfo.HistoryBySuyonggaMaintenance is not null)
                {
                    var maintenanceKey = suyonggaTotalInfo.HistoryBySuyonggaMaintenance.MaintenanceKey;
                    var dataMngType = suyonggaTotalInfo.HistoryBySuyonggaMaintenance.MngType;
                    // These management types open the AS maintenance wrap view. All other types
                    // open the maintenance work-history detail.
                    if (dataMngType == MngType.AS요청 ||
                        dataMngType == MngType.AS승인 ||
                        dataMngType == MngType.AS거절 ||
                        dataMngType == MngType.AS처리 ||
                        dataMngType == MngType.AS이력)
                    {
                        IEnumerable<SuyonggaTotalInfoDtoViewModel> list = new List<SuyonggaTotalInfoDtoViewModel> { suyonggaTotalInfo };
                        var param = new AfterServiceItemDetailViewQueryParameterDtoViewModel(null) {TargetSuyonggaInfoList = list, TargetSuyonggaInfo = suyonggaTotalInfo, MaintenanceKey = maintenanceKey  };
                        _ = await IOverlayExtension.RequestMenu(Overlay, MenuType.AS요청게시판_상세, null, false, null, default(MenuType), param);
                    }
                    else
                    {
                        var param = new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel(null) { SuyonggaTotalInfo = suyonggaTotalInfo, MaintenanceKey= maintenanceKey, MngType = dataMngType };
                        _ = await IOverlayExtension.RequestMenu(Overlay, MenuType.유지관리게시판_상세보기, null, false, null, default(MenuType), param);

                    }
                }
                else
                {
                    MainVM.ToastAsync("이력정보가 없습니다! HistoryBySuyonggaMaintenance is NULL!");
                }
            }
            catch (Exception ex)
            {
                string msg = ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace;
                LogUtil.AddLog($"{msg}", LogType.ERROR);
            }
        }

        private bool CanOverallBySuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                if (!items.IsNullOrEmpty())
                    return true;

            return false;
        }
        private async void OnOverallBySuyongga(object obj)
        {
            try
            {
                if (!CanOverallBySuyongga(obj)) return;

                LogUtil.AddLog($"수용가별이력: obj={obj}");

                // Only a single row is allowed. The whole one-item list is still passed, so the
                // target screen has a list to sync.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoInfoList)
                {
                    if (suyonggaInfoInfoList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    else if (suyonggaInfoInfoList.Count() > 1)
                    {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    // 상세보기 화면에서는 단일항목만 동기화
                    var suyonggaTotalInfo = suyonggaInfoInfoList.FirstOrDefault();

                    var param = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                    {
                        SuyonggaTotalInfoList = suyonggaInfoInfoList,
                        SelectedSuyonggaInfo = suyonggaTotalInfo
                    };

                    var q_currentInfo = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;

                    // The history screen inherits the start and end dates of the current query
                    // filter.
                    param.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true)
                    {
                        StartDate = q_currentInfo.StartDate,
                        EndDate = q_currentInfo.EndDate,
                    };

                    _ = await IOverlayExtension.RequestMenu(Overlay, MenuType.수용가별종합정보, null, false, null, default(MenuType), param);
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                string msg = ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace;
                LogUtil.AddLog($"{msg}", LogType.ERROR);
            }
        }

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            IOverlayExtension.RequestMenu(this.Overlay, MenuType.MANUAL_WEB, null, false, null, default(MenuType), this.ManualLinkUrl);
        }

        public bool CanNewMeterUnitWorkRegist(object obj)
        {
            return true;
        }
        public async void OnNewMeterUnitWorkRegist(object obj)
        {
            try
            {
                if (!CanNewMeterUnitWorkRegist(obj)) return;

                LogUtil.AddLog($"계량기 작업결과 등록(신규): obj={obj}");

                var param = new RegisterMeterUnitWorkResultQueryParameterDtoViewModel(null) { EditMode = EditModeType.NEW };
                _ = await IOverlayExtension.RequestMenu(Overlay, MenuType.계량기작업결과이력_신설_등록, null, false, null, default(MenuType), param);
            }
            catch (Exception ex)
            {
                string msg = ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace;
                LogUtil.AddLog($"{msg}", LogType.ERROR);
            }
        }

        public bool CanApproveMeterUnitWork(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                if (!items.IsNullOrEmpty())
                    return true;

            return false;
        }

        public async void OnApproveMeterUnitWork(object obj)
        {
            try
            {
                if (!CanApproveMeterUnitWork(obj)) return;

                LogUtil.AddLog($"승인: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoInfoList)
                {
                    if (suyonggaInfoInfoList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    // Rows without HistoryByMeterUnitMaintenance are skipped with a warning. For
                    // example, if 5 rows are checked and 1 has no history, the confirm dialog
                    // counts 4.
                    var historyBySuyonggaMaintenance = suyonggaInfoInfoList.Select(i => i.HistoryByMeterUnitMaintenance);
                    if (historyBySuyonggaMaintenance.IsNullOrEmpty() || historyBySuyonggaMaintenance.All(i => i == null))
                    {
                        Overlay.ToastAsync("이력정보가 없습니다! HistoryByMeterUnitMaintenance is NULL!");
                        return;
                    }
                    else if (historyBySuyonggaMaintenance.Any(i => i == null))
                    {
                        Overlay.ToastAsync("이력정보가 없는 항목이  있습니다!", NotiLevel.IMPORTANT);
                    }

                    var meterSuyonggaMapKeyList = historyBySuyonggaMaintenance.Where(i => i != null).Select(i => i.MeterSuyonggaMapKey);
                    // If every remaining row has a blank map key, the approval is aborted before
                    // the confirm dialog.
                    if (meterSuyonggaMapKeyList.IsNullOrEmpty() || meterSuyonggaMapKeyList.All(i => string.IsNullOrWhiteSpace(i)))
                    {
                        Overlay.ToastAsync("계량기 수용가 매핑 키가 없습니다! meterSuyonggaMapKeyList is NULL!");
                        return;
                    }

                    int numSelectRows = meterSuyonggaMapKeyList.Count();
                    var ret = DialogManager.ConfirmSave(Overlay, $"총 {numSelectRows:N0}건에 대한 승인을 진행하시겠습니까?", null, false, false);
                    if (ret == DialogReturnType.YES)
                    {
                        string errorLog = null;
                        await RunActionInProgressAsync(
                            async (progress) =>
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                                progress?.Report($"{Res.common_Begin}");

                                var result = await MainVM.DataQueryMeterUnitWorkResultRegisterGrant(meterSuyonggaMapKeyList, SetType.UPDATE, true, true);
                                var qr = result.QueryResult;
                                if (qr.IsSuccess)
                                {
                                    var successList = result.ResultData.SuccessList;
                                    var failList = result.ResultData.FailList;

                                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");

                                    if (failList.Any())
                                        DialogManager.Alert(Overlay, $"승인 일부 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                                    else
                                        DialogManager.DisplayMessage(Overlay, "승인 성공");
                                    // Asks this screen to re-run its query. The handler in
                                    // InitMessaging reacts only when this menu is in the target
                                    // list.
                                    MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.계량기작업결과이력_신설 }.Distinct().ToList(), MenuType.계량기작업결과이력_신설));
                                }
                                else
                                {
                                    errorLog = result.ErrorLog;
                                    if (string.IsNullOrWhiteSpace(errorLog))
                                    {
                                        errorLog = $"{errorLog}\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";
                                    }
                                    else
                                    {
                                        errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";
                                    }
                                }
                                progress?.Report($"{Res.common_End}");
                            },
                            "승인"
                        );

                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LogUtil.AddLog(errorLog, LogType.ERROR);

                            DialogManager.Alert(Overlay, errorLog, null, false, false);
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                string msg = ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace;
                LogUtil.AddLog($"{msg}", LogType.ERROR);
            }
        }

        public bool CanHistoryDetailView(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> items)
                if (!items.IsNullOrEmpty())
                    return true;

            return false;
        }

        public async void OnHistoryDetailView(object obj)
        {
            try
            {
                if (!CanHistoryDetailView(obj)) return;

                LogUtil.AddLog($"계량기 작업결과 등록 - 상세보기: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoInfoList)
                {
                    if (suyonggaInfoInfoList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    else if (suyonggaInfoInfoList.Count() > 1)
                    {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var targetItem = suyonggaInfoInfoList.FirstOrDefault();

                    var param = new RegisterMeterUnitWorkResultQueryParameterDtoViewModel(null) { EditMode = EditModeType.VIEW, TargetSuyonggaInfo = targetItem };
                    _ = await IOverlayExtension.RequestMenu(Overlay, MenuType.계량기작업결과이력_신설_등록, null, false, null, default(MenuType), param);
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                string msg = ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace;
                LogUtil.AddLog($"{msg}", LogType.ERROR);
            }
        }

        private bool CanWorkResultReflectRequstDataByTaxExport(object obj) => true;
        private async void OnWorkResultReflectRequstDataByTaxExport(object obj)
        {
            try
            {
                if (!CanWorkResultReflectRequstDataByTaxExport(obj)) return;

                List<Dictionary<string, string>> dics;
                string filename;
                string dataFormPath;
                int rowindex = 0;
                bool issuccessworksheet = false;

                dics = new List<Dictionary<string, string>>();
                // The start row index given to the template writer depends on the site: 2 for the
                // "인천" site and 1 for all others.
                if (this.MainVM.CustomerSite.GetDisplayAttributeInfo<ServerCode>(DisplayAttrType.GROUPNAME) == "인천")
                {
                    rowindex = 2;
                }
                else
                {
                    rowindex = 1;
                }

                filename = "(신설)작업결과반영요청자료(요금).xlsx";
                // The template is looked up at Data\서식\신설반영결과출력\<site data name>\<filename>,
                // relative to the working directory. If it is absent, the export stops.
                dataFormPath = Path.Combine(@"Data\서식\신설반영결과출력\", this.MainVM.CustomerSite.GetDisplayAttributeInfo<ServerCode>(DisplayAttrType.GROUPNAME), filename);

                if (string.IsNullOrWhiteSpace(dataFormPath) || File.Exists(dataFormPath) == false)
                {
                    DialogManager.Alert(Overlay, "서식정보가 없거나 준비중입니다.");
                    return;
                }
                string xaml = @"<StackPanel xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' 
                                                 xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' Orientation='Vertical' Margin='8' 
                                                 HorizontalAlignment='Center' VerticalAlignment='Center'>
                                        <TextBlock Margin = '0,0,0,10'
                                            Style = '{StaticResource Header1LeftAlignTextBlockStyle}'
                                            TextTrimming = 'None'
                                            TextWrapping = 'Wrap' >
                                            <Run Text = '“요금정보/수용가시스템” 자료 출력' />
                                        </TextBlock>
                                        <TextBlock FontWeight=""Bold"" Style=""{StaticResource Header2LeftAlignTextBlockStyle}"">
                                            <Run Text=' 작업완료/승인 완료된 항목만 서식 다운로드 가능 합니다' /><LineBreak/>
                                        </TextBlock>
                                        <TextBlock FontWeight=""Bold"" Style=""{StaticResource Header3LeftAlignTextBlockStyle}"">
                                            <Run Text='  - “선택”: 선택 다건 수용가 출력' /><LineBreak/>
                                            <Run Text='  - “전체”: 조회결과 전체 수용가 출력' />
                                        </TextBlock>
                                </StackPanel>";
                DialogReturnType? result = DialogManager.ConfirmAlt(Overlay, xaml, null, true, false, false, new List<string>() { "선택", "전체", "취소" });
                // OK is the first button, "선택", and covers checked rows only. Apply is "전체" and
                // covers the whole query result. "취소" falls through and does nothing.
                if (result == DialogReturnType.OK)
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }

                    var filepath = UtilExcel.OpenExcelSaveDialog("(신설) 작업결과반영요청자료(요금)_선택", false);
                    if (string.IsNullOrEmpty(filepath)) return;
                    // Only rows that are approved and whose meter status is not 계량기오류 are
                    // exported. Checked rows that fail this test are dropped silently.
                    IEnumerable<SuyonggaTotalInfoDtoViewModel> ExportSuyonggaList = SuyonggaTotalInfoListVM.CheckedRawItems.Where(c => c.HistoryByMeterUnitMaintenance.ApprovalStatus == ApprovalStatus.승인 && c.HistoryByMeterUnitMaintenance.MeterStatus != MeterStatus.작업불가);
                    if (!ExportSuyonggaList.Any())
                    {
                        Overlay.ToastAsync("선택한 이력중 '승인완료'된 이력이 없습니다.");
                        return;
                    }
                    await Task.Run(() =>
                    {
                        foreach (var item in ExportSuyonggaList)
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            ExcelConvertManager.NewMeterDeviceExportResultTempByTax(this.MainVM.CustomerSite, dic, item);
                            dics.Add(dic);
                        }
                    });


                    var dt = UtilExcel.ConvertToDataTable(dics);
                    // The template is opened fresh for every file written, because each write
                    // consumes the stream.
                    using (System.IO.FileStream fs = new FileStream(dataFormPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        issuccessworksheet = UtilExcel.MeterDeviceExportResultDown(filepath, fs, rowindex, dt, true);
                    }
                    if (issuccessworksheet)
                    {
                        if (ExportSuyonggaList.Any())
                        {
                            var ret = (await MainVM.DataQueryMeterUnitWorkResultExportData(ExportSuyonggaList, MeterModNotiType.요금, UserInfo.UserSeqId)).QueryResult;
                            if (ret.IsSuccess)
                            {
                                Overlay.ToastAsync("반영일자 업데이트 성공");
                                // Refreshes the list so the updated reflect dates appear.
                                QueryAsync(QueryParameterVM);
                            }
                            else
                            {
                                Overlay.ToastAsync("반영일자 업데이트 실패 -- " + ret.ResultErrorCode.ToString());
                            }

                        }
                    }
                }
                else if (result == DialogReturnType.APPLY)
                {
                    filename = "(신설) 작업결과반영요청자료(요금)_전체";
                    var filepath = UtilExcel.OpenExcelSaveDialog(filename, false);
                    if (string.IsNullOrEmpty(filepath)) return;
                    await RunActionInProgressAsync(
                        async (progress) =>
                        {
                            List<SuyonggaTotalInfoDtoViewModel> ExportSuyonggaList = new List<SuyonggaTotalInfoDtoViewModel>();
                            // list로 묶었을 때 최대 갯수가 500개가 되므로, 500개 이상시 마다 list 추가
                            // 전체 건수를 500으로 나누었을 때의 값이 list 갯수
                            var totalpage = (int)Math.Ceiling((double)SuyonggaTotalInfoListVM.TotalItemsCount / 500);
                            var range = Enumerable.Range(1, totalpage);
                            foreach (var i in range)
                            {
                                var param = new PaginationQueryItemViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, i, 500, QueryParameterVM) { AsAsync = true };

                                progress?.Report($"엑셀 출력자료 조회중 {i}/{totalpage}");
                                var result = await MainVM.DataQueryNewMeterUnitWorkResultHistory(param);
                                if (!result.QueryResult.IsSuccess)
                                {
                                    string errLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                                    LogUtil.AddLog(errLog, LogType.ERROR);
                                    BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {i}/{totalpage}\r\n{errLog}", null, false, false));
                                    return;
                                }
                                if (result.QueryResult.IsSuccess)
                                {
                                    var items = result.ResultData.Items;
                                    // This is the same approved-and-not-errored rule as the
                                    // selected-rows export, applied to each fetched page.
                                    var approvedItems = items.Where(c => c.HistoryByMeterUnitMaintenance.ApprovalStatus == ApprovalStatus.승인 && c.HistoryByMeterUnitMaintenance.MeterStatus != MeterStatus.작업불가);
                                    LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);

                                    if (!items.IsNullOrEmpty())
                                    {
                                        ExportSuyonggaList.AddRange(approvedItems);
                                    }
                                }
                                await Task.Delay(100);
                            }
                            progress?.Report($"엑셀파일로 저장중...");
                            await Task.Delay(10);

                            // Rows are split into files of at most 20000 rows each. For example,
                            // 45000 approved rows give three files holding 20000, 20000 and 5000
                            // rows.
                            int max = 20000;
                            int n = 0;
                            var fileSaveResults = new Dictionary<string, bool>();
                            foreach (var ids in ExportSuyonggaList.Chunk(max))
                            {
                                dics = new List<Dictionary<string, string>>();
                                foreach (var item in ids)
                                {
                                    Dictionary<string, string> dic = new Dictionary<string, string>();
                                    ExcelConvertManager.NewMeterDeviceExportResultTempByTax(this.MainVM.CustomerSite, dic, item);
                                    dics.Add(dic);
                                }
                                var dt = UtilExcel.ConvertToDataTable(dics);
                                // Each chunk gets its own file, named from the chosen path with a
                                // zero-based suffix. For example, "out.xlsx" becomes "out_0.xlsx",
                                // "out_1.xlsx" and so on.
                                var FName = Path.Combine(Path.GetDirectoryName(filepath) ?? "", $"{Path.GetFileNameWithoutExtension(filepath)}_{n}{Path.GetExtension(filepath)}");
                                using (System.IO.FileStream fs = new FileStream(dataFormPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                                {
                                    var issuc = UtilExcel.MeterDeviceExportResultDown(FName, fs, rowindex, dt, false);
                                    fileSaveResults.Add(FName, issuc);
                                }
                                n += 1;
                            }
                            int allcount = fileSaveResults.Count;
                            int successCt = fileSaveResults.Where(c => c.Value == true).Count();
                            string msg = $"전체 {allcount}개 파일중 {successCt}개 저장성공";
                            Overlay.ToastAsync(msg);
                            await Task.Delay(100);
                            // The reflect date is updated once at least one file has saved. The
                            // whole collected list is sent, whichever file each row went into.
                            if (successCt > 0 && ExportSuyonggaList.Any())
                            {
                                var ret = (await MainVM.DataQueryMeterUnitWorkResultExportData(ExportSuyonggaList, MeterModNotiType.요금, UserInfo.UserSeqId)).QueryResult;
                                if (ret.IsSuccess)
                                {
                                    Overlay.ToastAsync("반영일자 업데이트 성공");
                                    QueryAsync(QueryParameterVM);
                                }
                                else
                                {
                                    Overlay.ToastAsync("반영일자 업데이트 실패 -- " + ret.ResultErrorCode.ToString());
                                }

                            }

                        },
                    ""
               );
                }

            }
            catch (Exception ex)
            {
                string msg = ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace;
                LogUtil.AddLog($"{msg}", LogType.ERROR);
            }
        }
        #endregion //Execution
        #endregion //Commands

        #region Initialization
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

            if (SidePanelVM == null)
            {
                var managementCategory = new List<ManagementCategoryFilterViewModel>();
                managementCategory.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByCompany, true));
                managementCategory.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByBlock, true));
                managementCategory.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByAdminArea, true));
                managementCategory.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByAdminArea, true));
                managementCategory.Add(new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByAdminArea, true));
                HierarchicalCustomerInfoDtoViewModel targetFilterItems = MainVM.HierarchicalCustomerInfoDeepCopy();
                var panelVM = new MeterUniitManagementSidePanelViewModel(managementCategory, this)
                {
                    TargetFilterVM = targetFilterItems,
                    IsSidePanelAlarmSectionVisible = false,
                    IsSidePaneToggleVisible = true,
                };
                panelVM.InitiaizeVM();
                SidePanelVM = panelVM;

                if (SidePanelVM != null && SidePanelVM.TargetFilterVM != null)
                {
                    SidePanelVM.TargetFilterVM.ExpandAllTreeItems();
                    SidePanelVM.TargetFilterVM.TargetFilterTypeList.Clear();
                    List<TargetFilterType> list = null;
                    // Company-role users see only the contractor filter. Other users get all five
                    // filter types.
                    if (UserInfo.AsCompanyRole)
                    {
                        list = [TargetFilterType.사업_단말기업체];
                    }
                    else
                    {
                        list = [TargetFilterType.사업소_검침원, TargetFilterType.사업소_블록, TargetFilterType.사업소_행정동, TargetFilterType.사업소_법정동, TargetFilterType.사업_단말기업체];
                    }
                    SidePanelVM.TargetFilterVM.TargetFilterTypeList = list;
                    // The filter type chosen in the main view is kept if this screen offers it.
                    // Otherwise INCOMPANY is used.
                    if (SidePanelVM.TargetFilterVM.TargetFilterTypeList.Contains(MainVM.HierarchicalCustomerInfoVM.SelectedTargetFilterType))
                    {
                        SidePanelVM.TargetFilterVM.SelectedTargetFilterType = MainVM.HierarchicalCustomerInfoVM.SelectedTargetFilterType;
                    }
                    else
                    {
                        SidePanelVM.TargetFilterVM.SelectedTargetFilterType = TargetFilterType.사업_단말기업체;
                    }
                    // Allows several contractors to be checked at once.
                    SidePanelVM.TargetFilterVM.CustomerByCompanyNode.CanOnlySingleItemCheck = false;
                }
            }
        }

        /// <summary>
        /// Override 가능한 RESTful LoadAsync
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            await QueryAsync(this.QueryParameterVM);
        }

        /// <summary>
        /// Override 가능한 RESTful ReLoadAsync
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The stored LoadParam is passed to the base, not the argument of this call.
            await base.ReLoadAsync(this.LoadParam, caller);
        }

        /// <summary>
        /// Override 가능한 MessageHandler 처리기
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;

            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");

                if (message != null)
                {
                    // The reload runs only when the message lists this menu. Messages for other
                    // screens are ignored.
                    if (message.TargetList.Contains(MenuType.계량기작업결과이력_신설))
                    {
                        await QueryAsync(QueryParameterVM);
                    }
                }
            });
        }

        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed, so the handlers and the message registration are
            // removed while the objects still exist.
            this.Dispose();
            base.Destroyed();
        }
        #endregion //Initialization
        
        #region IDisposable
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    QueryParameterVM?.Dispose();
                    QueryParameterVM = null;


                    // Stops reload messages from reaching a disposed screen.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }

            base.Dispose(disposing);
        }
        #endregion //IDisposable

        #region AsyncData
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel queryVM)
                {
                    await RunActionInProgressAsync(
                       async (progress) =>
                       {
                           LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                           progress?.Report($"{Res.common_Begin}");

                           if (this.SuyonggaTotalInfoListVM != null)
                           {
                               var currPageIndex = this.SuyonggaTotalInfoListVM.CurrentPageIndex;
                               var totalpages = this.SuyonggaTotalInfoListVM.TotalPagesCount;

                               if (this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                               {
                                   var page = this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                               }
                           }

                           // A new query always starts at page 1 with 100 rows. It is kept as
                           // LastPageQueryParam for later use.
                           var param = new PaginationQueryItemViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, this.QueryParameterVM) { AsAsync = false };
                           LastPageQueryParam = param;
                           await Task.Run(() =>
                           {
                               SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                           });

                           progress?.Report($"{Res.common_End}");
                       },
                       $"{Res.common_OnQuery}"
                   );
                }
                else
                {
                    var mismatchLog = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = mismatchLog;
                    }
                    else
                    {
                        LogStr += "\r\n---------------\r\n" + mismatchLog;
                    }
                }

                // LogStr collects messages from this query only. The finally block clears it, so
                // each call starts empty.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    this.IsBusy = false;
                    LogUtil.AddLog($"{LogStr}", LogType.ERROR);

                    DialogManager.Alert(Overlay, LogStr, null, false, false);
                }
            }
            catch (Exception ex)
            {
                string msg = ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace;
                LogUtil.AddLog($"{msg}", LogType.ERROR);

                this.IsBusy = false;
            }
            finally
            {
                LogStr = "";
                this.IsBusy = false;
            }
        }
        #endregion //AsyncData

        #region Utilities
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                ItemsControlViewModel<object, DataColumnItem> listVM = new ItemsControlViewModel<object, DataColumnItem>(null);
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) => { return item.ColumnName; },
                    GetItemCategoryDelegate = (item) => { return item.ColumnGroup; },
                };
                listVM.Filter = obj =>
                {
                    if (obj is DataColumnItem item)
                    {
                        var keyword = listVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword)) return true;

                        keyword = keyword.ToLower();

                        return item.ColumnName.ToLower().Contains(keyword);
                    }

                    return true;
                };
                listVM.InitiaizeVM();

                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i=>i.Payload).Select(i => i.ColumnType).ToList();
                    // The column choice is written back into the shared AppConfig list. Columns
                    // fixed as selected always stay selected.
                    foreach (var columnItem in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        if (columnItem.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(columnItem.ColumnType))
                        {
                            columnItem.IsSelected = true;
                        }
                        else
                        {
                            columnItem.IsSelected = false;
                        }
                    }
                    int selItemsCount = listVM.Items.Where(i => i.IsSelected == true).Count();
                    int notSelItemsCount = listVM.Items.Where(i => i.IsSelected == false).Count();

                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
                };

                var dataColumnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];

                if (!dataColumnFilterList.IsNullOrEmpty())
                {
                    listVM.LoadData(dataColumnFilterList, false);
                    foreach (var item in listVM.Items)
                    {
                        foreach (var columnItem in dataColumnFilterList)
                        {
                            // Each row is matched to the saved column by ColumnType. The saved
                            // flag is copied to both the payload and the row.
                            if (columnItem.ColumnType == item.Payload.ColumnType)
                                item.Payload.IsSelected = item.IsSelected = columnItem.IsSelected;
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
                }

                return listVM;
            }
            catch (Exception ex)
            {
                string msg = ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace;
                LogUtil.AddLog($"{msg}", LogType.ERROR);
                // On failure an empty list is returned, so the constructor can still build the
                // column selector.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }
        #endregion //Utilities

        #region Event Handlers
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var retAsync = e.RunResult;
            if (!retAsync.IsSuccess)
            {
                string? errLog = null;
                errLog = retAsync.Reason;

                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog, null, false, false);
                });
            }
        }

        private void ItemsLoaded(object sender, EventArgs e)
        {
            // PageQuery(AsyncData)인 경우 -> ItemQuery(SyncData) 요청을 다시 한 경우에 대한 처리 필요
            // 현재는 PageQuery -> ItemQuery 다시 하지 않음!!!
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");


            if (this.SuyonggaTotalInfoListVM != null)
            {
                var selectedItemCount = this.SuyonggaTotalInfoListVM.Items.Count();

                if (this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    var page = this.SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }

                // for toggle query control
                QueryParameterVM.ToggleFilterVM = (NewMeterUnitWorkResultHistoryDtoViewModel)SuyonggaTotalInfoListVM.AttachedData;

                // 페이지 정보
                this.SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {selectedItemCount}항목 / {(this.SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        private void ItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            var view = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (view != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {view.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                {
                    var isLoaded = SuyonggaTotalInfoListVM.IsLoaded;
                }
            }

        }

        private void ItemSelectionChanged(object sender, ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var selectedItem = e.Items.FirstOrDefault();

            // The selection and the sub panel change only when the event carries an item. A row
            // without SuyonggaInfo clears both.
            if(selectedItem is not null)
            {
                if(selectedItem.Payload.SuyonggaInfo is not null)
                {
                    // 페이지 정보
                    SuyonggaTotalInfoListVM.PaginationInfo = $"{selectedItem.Payload.SuyonggaInfo.SuyonggaTitle}/{selectedItem.Payload.SuyonggaInfo.MeterManId}";
                    SelectedSuyongga = selectedItem.Payload;
                    this.SubPanelVM.SuyonggaTotalInfo = SelectedSuyongga;
                }
                else
                {
                    SelectedSuyongga = null;
                    SubPanelVM.SuyonggaTotalInfo = null;
                }
            }
        }

        private void ItemCheckedChanged(object sender, ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            var selectedItem = e.Items.FirstOrDefault();

            if (selectedItem != null)
            {
                var checkedItems = SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
            }

            // The pagination text lists the titles of all rows that are now checked.
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo?.SuyonggaTitle).AggregatedPrint();
        }

        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }

        private async void CellDoubleClick(object sender, ItemsControlViewModel<NewMeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var rowItem = e.RowItem;
            var selCell = e.Cells.FirstOrDefault();

            // A double-click opens the selected row's detail in read-only mode.
            var param = new RegisterMeterUnitWorkResultQueryParameterDtoViewModel(null) { EditMode = EditModeType.VIEW, TargetSuyonggaInfo = rowItem };
            _ = await IOverlayExtension.RequestMenu(Overlay, MenuType.계량기작업결과이력_신설_등록, null, false, null, default(MenuType), param);
        }

        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            // 수용가그룹 이벤트
            SuyonggaTotalInfoDtoViewModel suyonggaInfo = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            // The bookmark state is recomputed over every raw row, not just the selected one.
            var assignBookmarkGroup = e.AssignBookmarkGroup;

            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={suyonggaInfo?.SuyonggaInfo.IsBookmarked} / BookMarkStat={suyonggaInfo?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            // IsDirty gates CanApplyInterestSuyongga. It is true while any listed row is marked
            // Add or Remove.
            base.IsDirty = SuyonggaTotalInfoListVM.RawItems.Where(i=>i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)).Any();

            if (base.IsDirty)
            {
                var dirtyTargetCount = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE)).Count();
                // Assign the Add list before the Remove list. The Remove setter reads
                // ShowBookMarkGroupPopup, which this assignment updates.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                var bookmarkAddCount = SuyonggaInfoListToBookmarkAdd.Count();
                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                var bookmarkRemoveCount = SuyonggaInfoListToBookmarkRemove.Count();

                List<string> messageList = new List<string>();
                var message = $"- {Res.common_InterestGroup}";

                string message2 = $"{Res.common_All}: {dirtyTargetCount}";
                string message21 = null;
                string message22 = null;
                if (bookmarkAddCount > 0)
                {
                    message21 = $" / {Res.common_Add}: {bookmarkAddCount}";
                }
                if (bookmarkRemoveCount > 0)
                {
                    message22 = $" / {Res.common_Delete}: {bookmarkRemoveCount}";
                }

                message += $"({message2}{message21}{message22})";

                messageList.Add(message);

                IsDirtyMessageList = messageList;
            }
            else
            {
                IsDirtyMessageList = Enumerable.Empty<string>();
            }

            // Re-evaluates the apply command's CanExecute after IsDirty changes. The field stays
            // null until the command has been read once.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }
        #endregion //Event Handlers
    }
}
