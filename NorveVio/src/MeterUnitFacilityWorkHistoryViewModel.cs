/*
 * Runs a dialog screen that lists meter facility work history rows, one
 * SuyonggaTotalInfoDtoViewModel per row, in a paged ItemsControlViewModel, and offers commands
 * over those rows. The constructor wires the query parameter VM, the list VM whose
 * PageQueryDelegate forwards paging requests to MainVM.DataQueryMeterUnitFacilityWorkHistory, weak
 * event handlers on that list, and a column selector loaded from AppConfig. QueryAsync builds a
 * first-page request of 100 rows, caches it in LastPageQueryParam and runs the list's
 * PageQueryCommand; LoadAsync, the query command and the reload message all go through it. Other
 * commands export rows to Excel, stage bookmark changes, open register, detail and overview menus,
 * and build a photo sheet. The photo sheet fetches photos by maintenance key, saves them as PNG
 * files and renders HTML pages from a template for each management type. Dispose removes the
 * handlers and the message registration that the constructor and InitMessaging added.
 */
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using JalbeNex;
using DorleZo;
using NorveVio.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using static LanvoRix.LogUtil;
using System.IO;
using LanvoRix;
using System.Collections.Specialized;
using System.Windows.Controls;
using System.Windows.Documents;
using Path = System.IO.Path;
using Res = FensaTia.Localization.Res;



namespace NorveVio;

/// <summary>
/// The list VM SuyonggaTotalInfoListVM is the shared state here: commands read its Items, RawItems,
/// CheckedRawItems and TotalItemsCount, and event handlers update its PaginationInfo text.
/// QueryParameterVM is the payload of every query this class sends, so the current filter is read
/// from it each time rather than copied.
/// </summary>
public class MeterUnitFacilityWorkHistoryViewModel : DialogViewModel
{
    #region Constructor
    /// <summary>
    /// The order of steps matters here. QueryParameterVM is built first and receives this VM's
    /// QueryCommand and ExcelExportCommand, which the ??= getters create on first read. The list VM
    /// must then exist before its Filter, the event handlers and the SelectedSuyongga read can use
    /// it. The column filter VM is created last and is handed to ColumnSelectorVM.
    /// </summary>
    public MeterUnitFacilityWorkHistoryViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "계량기 설비작업 이력 VM";
        // Set the title text
        TitleText = SelectedMenuType.GetDisplayAttributeInfo<MenuType>(DisplayAttrType.NAME);

        // MainVM comes from the ViewModelMain singleton, and UserInfo is read from its AppConfig,
        // so ViewModelMain.Instance must already be set up when this dialog is constructed.
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;
        // The query parameter VM gets this VM's command objects, so buttons bound in its view run
        // OnQuery and OnExcelExport here rather than logic of their own.
        QueryParameterVM = new MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel(this)
        {
            QueryCommand = this.QueryCommand,
            ExcelExportCommand = this.ExcelExportCommand
        };

        // This DTO VM is created with this VM as its parent. ItemsLoaded later feeds the list's
        // AttachedData into QueryParameterVM.ToggleFilterVM, which is a separate object from this
        // one.
        MeterUnitWorkResultHistoryDtoVM = new MeterUnitFacilityWorkHistoryDtoViewModel(this);


        // The list VM is created only when the property holds no value. The display name delegate
        // uses SuyonggaTitle and the category delegate uses SuyonggaNumber, falling back to ""
        // when SuyonggaInfo is null. Every page request the list makes is forwarded to MainVM with
        // the pagination parameter and the clear flag unchanged.
        SuyonggaTotalInfoListVM ??= new ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
        {
            IsTitleVisible = false,
            GetItemDisplayNameDelegate = (item) => item.SuyonggaInfo?.SuyonggaTitle,
            GetItemCategoryDelegate = (item) => item.SuyonggaInfo?.SuyonggaNumber ?? "",
            PageQueryDelegate = (parameter, clear) => MainVM.DataQueryMeterUnitFacilityWorkHistory(parameter, clear)
        };

        //ItemsVM 장비 필터 조건 설정
        SuyonggaTotalInfoListVM.Filter = (obj) =>
        {

            // Rows pass when the search keyword is blank. Otherwise the row passes only if its
            // title contains the keyword, with both sides lower-cased. For example, the keyword
            // "Ab" becomes "ab" and matches a title "XABY" through "xaby". Objects that are not
            // row VMs always pass.
            if (obj is SuyonggaTotalInfoDtoViewModel objDisplayItem)
            {
                var keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                if (string.IsNullOrWhiteSpace(keyword))
                {
                    return true;
                }

                keyword = keyword.ToLower();

                return objDisplayItem.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);

            }

            return true;

        };

        // The list VM is initialized before it loads. LoadAsync is started without await, so the
        // constructor returns while that load may still be running.
        SuyonggaTotalInfoListVM.InitiaizeVM();
        SuyonggaTotalInfoListVM.LoadAsync();

        // The generic WPF WeakEventManager attaches by event name string and holds this VM's
        // handlers weakly, so the list VM does not keep the dialog alive. Each event name must
        // match an event on ItemsControlViewModel, and Dispose removes the same seven handlers
        // with the same names.
        WeakEventManager<ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
        WeakEventManager<ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
        WeakEventManager<ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
        WeakEventManager<ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
        WeakEventManager<ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
        WeakEventManager<ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
        WeakEventManager<ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
        WeakEventManager<ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

        // This reads the current selection into the backing field. The SelectedSuyongga getter
        // still returns the first raw item instead whenever the list holds exactly one row.
        SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;

        SuyonggaTotalInfoListVM.FrozenColumnCount = SuyonggaTotalInfoListVM.FrozenColumnCount;

        // The column list is built from the AppConfig entries for this menu's filter target. The
        // same VM is then shared with the column selector popup, and OnExcelExport reads its
        // CheckedItems to decide which columns to export.
        DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.계량기_설비작업_이력);
        ColumnSelectorVM = new ColumnSelectorViewModel(this)
        {
            DataGridColumnFilterListVM = DataGridColumnFilterListVM,
            ColumnSelectorHeight = 400,
        };

    }
    #endregion Constructor

    // 관리타입
    private MenuType _selectedMenuType = MenuType.계량기_설비작업_이력;

    #region Properties

    /// <summary>
    /// Get ServerCode related values for coding
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// User related INFO
    /// </summary>
    public UserItemInfo UserInfo { get; set; }

    /// <summary>
    /// 서브패널 VM
    /// </summary>
    private SubPanelViewModel _subPanelVM;
    /// <summary>
    /// Nothing in this class assigns this property. ItemSelectionChanged sets its SuyonggaTotalInfo
    /// to null when the selected row has no customer info, so it must hold a value by then.
    /// </summary>
    public SubPanelViewModel SubPanelVM
    {
        get => _subPanelVM;
        set => SetProperty(ref _subPanelVM, value);
    }

    /// <summary>
    /// 조회조건 VM
    /// </summary>
    private QueryFilterViewModel _queryFilterVM;
    public QueryFilterViewModel QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }

    /// <summary>
    /// 계량기 설비작업 조회조건 VM
    /// </summary>
    private MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel _queryParameterVM;
    /// <summary>
    /// This object is the payload of QueryAsync, QueryAllListAsync and the Excel export pages, and
    /// it carries IsAllSearch during a full query. Dispose disposes it and sets it to null.
    /// </summary>
    public MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel QueryParameterVM
    {
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value);
    }

    /// <summary>
    /// 계량기 설비작업 관리 VM
    /// </summary>
    private MeterUnitFacilityWorkHistoryDtoViewModel _meterUnitWorkResultHistoryDtoVM;
    public MeterUnitFacilityWorkHistoryDtoViewModel MeterUnitWorkResultHistoryDtoVM
    {
        get => _meterUnitWorkResultHistoryDtoVM;
        set => SetProperty(ref _meterUnitWorkResultHistoryDtoVM, value);
    }

    /// <summary>
    /// 수용가 아이템 목록 VM
    /// </summary>
    private ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
    /// <summary>
    /// Commands read RawItems for the bookmark state, Items for what is shown, CheckedRawItems for
    /// checked rows and TotalItemsCount for the server-side total, so these four views can differ
    /// in size.
    /// </summary>
    public ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
    {
        get => _suyonggaTotalInfoListVM;
        set => SetProperty(ref _suyonggaTotalInfoListVM, value);
    }

    /// <summary>
    /// SubPanel에서 사용하는 선택된 수용가 정보
    /// 단일 항목일 경우 직접 반환하고, 아니면 기존 값 유지
    /// </summary>
    private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;

    /// <summary>
    /// When the list shows exactly one row, the getter overwrites the backing field with the first
    /// element of RawItems, without raising change notification. In every other case it returns the
    /// last value that was set. The count comes from Items, while the value comes from RawItems.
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
    /// 수용가 목록이 단일 항목인지 여부 (변경 추적용)
    /// </summary>
    private bool _hasSingleSuyongga;
    /// <summary>
    /// The value is worked out again from Items.Count on every read. The backing field only keeps
    /// the last result, and no change notification is raised when it changes.
    /// </summary>
    public bool HasSingleSuyongga
    {
        get
        {
            _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;// CheckedItems 대신 Items 사용

            return _hasSingleSuyongga;
        }
    }

    /// <summary>
    /// True when the displayed list is empty, so the zero-row case is always judged by Items and
    /// not by TotalItemsCount.
    /// </summary>
    public bool HasNoSuyongga => SuyonggaTotalInfoListVM.Items.Count <= 0;

    /// <summary>
    /// 수동 최근 페이지 조회조건 캐쉬 (쿼리기준: ItemsCntrol:ItemsLoaded/ PagingControlVM:ItemsLoaded)
    /// </summary>
    private PaginationQueryItemViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel> _lastPageQueryParam;
    /// <summary>
    /// QueryAsync assigns a fresh first-page request here and then passes this same object to
    /// PageQueryCommand, so it always describes the most recent QueryAsync call, not later page
    /// moves.
    /// </summary>
    public PaginationQueryItemViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel> LastPageQueryParam
    {
        get => _lastPageQueryParam;
        set => SetProperty(ref _lastPageQueryParam, value);
    }

    // 탭 컨트롤 VM
    private MeterUnitResistAndExportViewModel _meterUnitResistViewModel;
    public MeterUnitResistAndExportViewModel MeterUnitResistViewModel
    {
        get => _meterUnitResistViewModel;
        set => SetProperty(ref _meterUnitResistViewModel, value);
    }

    private MeterUnitResistAndExportViewModel _meterUnitExportViewModel;
    public MeterUnitResistAndExportViewModel MeterUnitExportViewModel
    {
        get => _meterUnitExportViewModel;
        set => SetProperty(ref _meterUnitExportViewModel, value);
    }

    /// <summary>
    /// The field initializer has already set this to the work history menu before the constructor
    /// body runs, so the TitleText lookup in the constructor reads that menu type.
    /// </summary>
    public MenuType SelectedMenuType
    {
        get => _selectedMenuType;
        set => SetProperty(ref _selectedMenuType, value);
    }



    /// <summary>
    /// 표시열리스트 팝업창
    /// </summary>
    private ColumnSelectorViewModel _columnSelectorVM;
    public ColumnSelectorViewModel ColumnSelectorVM
    {
        get => _columnSelectorVM;
        set => SetProperty(ref _columnSelectorVM, value);
    }

    private bool _columnSelectorVisible = false;
    /// <summary>
    /// OnSelectColumn flips this flag on each run of the select-column command. Nothing else in
    /// this class sets it.
    /// </summary>
    public bool ColumnSelectorVisible
    {
        get => _columnSelectorVisible;
        set => SetProperty(ref _columnSelectorVisible, value);
    }

    private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
    /// <summary>
    /// 표시열 항목 목록
    /// </summary>
    public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
    {
        get => _dataGridColumnFilterListVM;
        set => SetProperty(ref _dataGridColumnFilterListVM, value);
    }

    /// <summary>
    /// The column list's ItemCheckedChanged handler fills this with the checked column types as a
    /// List. The photo sheet reads MainVM.CheckedDataGridColumnTypeList instead, not this property.
    /// </summary>
    private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
    /// <summary>
    /// 선택된 항목들, 이 값은 AppConfig 설정까지 수행됨.
    /// </summary>
    public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
    {
        get => _checkedDataGridColumnTypeList;
        set => SetProperty(ref _checkedDataGridColumnTypeList, value);
    }


    private bool _showBookMarkGroupPopup = false;
    /// <summary>
    /// The SuyonggaInfoListToBookmarkAdd setter drives this flag. While it is true,
    /// OnApplyInterestSuyongga opens the interest group menu instead of deleting directly.
    /// </summary>
    public bool ShowBookMarkGroupPopup
    {
        get => _showBookMarkGroupPopup;
        set => SetProperty(ref _showBookMarkGroupPopup, value);
    }

    private bool _hasOnlyRemoveItems = false;
    /// <summary>
    /// Set only by the SuyonggaInfoListToBookmarkRemove setter. When true, OnApplyInterestSuyongga
    /// sends the removals to the server directly and returns.
    /// </summary>
    public bool HasOnlyRemoveItems
    {
        get => _hasOnlyRemoveItems;
        set => SetProperty(ref _hasOnlyRemoveItems, value);
    }

    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
    /// <summary>
    /// When the value changes, the popup flag is true for a non-empty list and false for a null or
    /// empty one. BookMarkStatusChanged assigns this list before the remove list, so the remove
    /// setter reads a popup flag that is already up to date.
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
                else
                {
                    ShowBookMarkGroupPopup = true;
                }
            }
        }
    }

    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
    /// <summary>
    /// When the value changes, HasOnlyRemoveItems becomes the opposite of the popup flag for a
    /// non-empty list. For example, 0 additions and 2 removals give popup false and
    /// HasOnlyRemoveItems true, while 1 addition and 2 removals give false. If SetProperty reports
    /// no change, the flag keeps its earlier value.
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
                    HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                }
            }
        }
    }

    private MeterUniitManagementSidePanelViewModel _sidePanelVM;
    /// <summary>
    /// SidePanel에 넘기는 조회조건 Filter VM
    /// </summary>
    public MeterUniitManagementSidePanelViewModel SidePanelVM
    {
        // The setter subscribes the handler on the new side panel's TargetFilterVM when the new
        // value is not null. Unsubscribing from the previous VM happens only when the new value is
        // null.
        get => _sidePanelVM;
        set
        {
            var previousSidePanelVM = _sidePanelVM;
            if (SetProperty(ref _sidePanelVM, value))
            {
                if (_sidePanelVM != null)
                {
                    _sidePanelVM.TargetFilterVM.AddCheckedItemCollectionChangedEvent(TargetFilterVM_CheckedItemCollectionChanged);
                }
                else
                {
                    previousSidePanelVM?.TargetFilterVM.RemoveCheckedItemCollectionChangedEvent(TargetFilterVM_CheckedItemCollectionChanged);
                }
            }
        }
    }

    /// <summary>
    /// The handler only writes a log line. The method contains no await, so it runs to completion
    /// synchronously.
    /// </summary>
    private async void TargetFilterVM_CheckedItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        LogUtil.AddLog($"TargetFilterVM_CheckedItemCollectionChanged");
    }



    /// <summary>
    /// OnMeterUnitFacilityWorkRegister creates a new search VM for each run and, in its finally
    /// block, disposes it and sets this property back to null.
    /// </summary>
    private SuyonggaSearchViewModel _suyonggaSearchVM;
    /// <summary>
    /// 수용가 기본정보 조회조건 검색 VM
    /// </summary>
    public SuyonggaSearchViewModel SuyonggaSearchVM
    {
        get => _suyonggaSearchVM;
        set => SetProperty(ref _suyonggaSearchVM, value);
    }

    private bool _showMeterUnitWorkInfoManagementPopUp;
    /// <summary>
    /// 계량기설비작업정보관리 팝업창에서 표시되는 메뉴
    /// </summary>
    public bool ShowMeterUnitWorkInfoManagementPopUp
    {
        get => _showMeterUnitWorkInfoManagementPopUp;
        set => SetProperty(ref _showMeterUnitWorkInfoManagementPopUp, value);
    }

    private bool _meterUnitWorkInfoManagementPopUpStatusAsNew;
    /// <summary>
    /// 계량기설비작업 등록팝업 신규 여부
    /// </summary>
    public bool MeterUnitWorkInfoManagementPopUpStatusAsNew
    {
        get => _meterUnitWorkInfoManagementPopUpStatusAsNew;
        set => SetProperty(ref _meterUnitWorkInfoManagementPopUpStatusAsNew, value);
    }

    private ServerCode _customerSite;
    public ServerCode CustomerSite
    {
        get { return _customerSite; }
        set
        {
            // SetProperty returns true only when the site code actually changes, so the label
            // switch below runs once for each change and not on repeated assignments of the same
            // value.
            if (SetProperty(ref _customerSite, value))
            {
                // Each site code picks the label for the number column. Only Peldaza, Zalrerio and
                // the default case also set the customer-number label; other sites keep the label
                // they had before.
                switch (_customerSite)
                {
                    case ServerCode.인천:
                    case ServerCode.인천_외부:
                        SuyonggaCustomerNumberTitle = FensaTia.Localization.Res.common_CustomerNumber;
                        SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
                        break;
                    case ServerCode.부천:
                    case ServerCode.부천_외부:
                    case ServerCode.부천_운영:
                        SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
                        break;

                    case ServerCode.시흥:
                    case ServerCode.시흥_외부:
                        SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
                        break;

                    // Each case in this group and the groups that follow sets only the
                    // management-number label, to either the management-number or the
                    // customer-number text from the shared resources.
                    case ServerCode.고양:
                    case ServerCode.고양_외부:
                    case ServerCode.고양_DMZ:
                        SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_ManagementNumber;
                        break;

                    case ServerCode.구리:
                    case ServerCode.구리_외부:
                    case ServerCode.구리_DMZ:
                        SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_ManagementNumber;
                        break;
                    case ServerCode.충주:
                    case ServerCode.충주_외부:                    
                        SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_ManagementNumber;
                        break;
                    case ServerCode.담양:
                    case ServerCode.담양_외부:
                        SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_ManagementNumber;
                        break;
                    case ServerCode.안성:
                    case ServerCode.안성_외부:
                        SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
                        break;
                    case ServerCode.시연:
                        SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
                        break;
                    case ServerCode.개발서버:
                    case ServerCode.포팅서버:
                        SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_ManagementNumber;
                        break;
                    // Any ServerCode value without its own case falls here and resets both labels
                    // to their initial texts.
                    default:
                        SuyonggaCustomerNumberTitle = FensaTia.Localization.Res.common_CustomerNumber;
                        SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
                        break;
                }
            }
        }
    }
    private string _customerSiteName;
    public string CustomerSiteName
    {
        get { return _customerSiteName; }
        set { SetProperty(ref _customerSiteName, value); }
    }

    /// <summary>
    /// This label starts as the customer-number resource text and changes only through
    /// CustomerSite. BuildPage writes its current value into {{SUYONGGA_NO_TITLE}} on every photo
    /// page.
    /// </summary>
    private string _suyonggaManagementNumberTitle = FensaTia.Localization.Res.common_SuyonggaNumber;
    /// <summary>
    /// [지역 커스텀 추가 항목] 수용가 관리번호 제목
    /// </summary>
    public string SuyonggaManagementNumberTitle
    {
        get => _suyonggaManagementNumberTitle;
        set => SetProperty(ref _suyonggaManagementNumberTitle, value);
    }
    /// <summary>
    /// Only the first case group and the default case reassign this label, so other site codes
    /// leave whatever text it held before.
    /// </summary>
    private string _suyonggaCustomerNumberTitle = FensaTia.Localization.Res.common_CustomerNumber;
    /// <summary>
    /// [지역 커스텀 추가 항목] 수용가 고객번호  제목
    /// </summary>
    public string SuyonggaCustomerNumberTitle
    {
        get => _suyonggaCustomerNumberTitle;
        set => SetProperty(ref _suyonggaCustomerNumberTitle, value);
    }

    private FileItemsViewModel _attatchedFilesVM;
    /// <summary>
    /// 첨부파일 목록 VM
    /// </summary>
    public FileItemsViewModel AttatchedFilesVM
    {
        get => _attatchedFilesVM;
        set => SetProperty(ref _attatchedFilesVM, value);
    }

    /// <summary>
    /// 단일 항목 첨부 파일 목록
    /// </summary>
    private List<FileInfoViewModel> _attatchedFileList = new List<FileInfoViewModel>();

    public List<FileInfoViewModel> AttatchedFileList
    {
        get => _attatchedFileList;
        set => SetProperty(ref _attatchedFileList, value);
    }

    /// <summary>
    /// 첨부 파일 항목 리스트 - 사진출력용
    /// </summary>
    private List<FileInfoViewModel> _attatchedFileByPhotoList = new List<FileInfoViewModel>();

    /// <summary>
    /// OnPhotoSave clears this list and fills it with Clear and AddRange rather than through the
    /// setter, so reusing the same list raises no property change while photos are collected.
    /// </summary>
    public List<FileInfoViewModel> AttatchedFileByPhotoList
    {
        get => _attatchedFileByPhotoList;
        set => SetProperty(ref _attatchedFileByPhotoList, value);
    }

    /// <summary>
    /// 파일 첨부 리스트
    /// IEnumerable<FileInfoViewModel>
    ///     - 동일키를 묶어서 리스트로 딕셔너리로 관리(MultiSelect일 경우 중복발생으로 인한 List처리 용도)
    ///     - FileInfoViewModel.SuyPkMain/FileInfoViewModel.MaintenanceKey
    ///     - 이력정보당 파일첨부 2개씩 1:2 대응
    /// </summary>
    private Dictionary<(string SuyPkMain, string MaintenanceKey), List<FileInfoViewModel>> _attatchedFileByPhotoListDict = new Dictionary<(string SuyPkMain, string MaintenanceKey), List<FileInfoViewModel>>();
    /// <summary>
    /// OnPhotoSave rebuilds this lookup by grouping the fetched photos on (SuyPkMain,
    /// MaintenanceKey). For example, files keyed (A,k1), (A,k1) and (B,k2) become two entries
    /// holding lists of 2 and 1 files, which the per-row loop then looks up by its own pair.
    /// </summary>
    public Dictionary<(string SuyPkMain, string MaintenanceKey), List<FileInfoViewModel>> AttatchedFileByPhotoListDict
    {
        get => _attatchedFileByPhotoListDict;
        set => SetProperty(ref _attatchedFileByPhotoListDict, value);
    }

    private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
    /// <summary>
    /// Each dictionary is one Excel row that maps a column title to its cell text. OnExcelExport
    /// replaces this list at the start of every export and both export branches append to it.
    /// </summary>
    public List<Dictionary<string, string>> dics
    {
        get => _dics;
        set => SetProperty(ref _dics, value);
    }
    #endregion Properties
    #region Commands

    private RelayCommand<object> _queryCommand;
    /// <summary>
    /// Each command is created on first read of its property. QueryCommand and ExcelExportCommand
    /// are first read in the constructor, so they exist from the start, while other commands may
    /// stay null until a view binds them.
    /// </summary>
    public ICommand QueryCommand =>
        _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);

    private RelayCommand<object> _excelExportCommand;
    public ICommand ExcelExportCommand =>
        _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);

    private RelayCommand<object> _selectColumnCommand;
    public ICommand SelectColumnCommand =>
        _selectColumnCommand ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn);

    /// <summary>
    /// LoadAsync and BookMarkStatusChanged call NotifyCanExecuteChanged through this backing field
    /// with ?., so before any view has read the command property the notification is skipped.
    /// </summary>
    private RelayCommand<object> _applyInterestSuyonggaCommand;
    /// <summary>
    /// 관심수용가등록 적용
    /// </summary>
    public ICommand ApplyInterestSuyonggaCommand =>
        _applyInterestSuyonggaCommand ??= new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga);

    /// <summary>
    /// This command opens a customer search popup, then the register menu in NEW mode for the
    /// customer that was picked.
    /// </summary>
    private RelayCommand<object> _meterUnitFacilityWorkRegistCommand;
    /// <summary>
    /// 계량기 설비작업 등록
    /// </summary>
    public ICommand MeterUnitFacilityWorkRegistCommand =>
        _meterUnitFacilityWorkRegistCommand ??= new RelayCommand<object>(OnMeterUnitFacilityWorkRegister, CanMeterUnitFacilityWorkRegister);

    /// <summary>
    /// The command parameter must be a non-empty collection of row VMs, and exactly one row is
    /// needed to open the register menu in MODIFY mode.
    /// </summary>
    private RelayCommand<object> _meterUnitFacilityWorkDetailViewCommand;
    /// <summary>
    /// 계량기 설비작업 상세보기
    /// </summary>
    public ICommand MeterUnitFacilityWorkDetailViewCommand =>
        _meterUnitFacilityWorkDetailViewCommand ??= new RelayCommand<object>(OnMeterUnitFacilityWorkDetailView, CanMeterUnitFacilityWorkDetailView);

    /// <summary>
    /// This opens the per-customer overview menu for one selected row and carries over the current
    /// date range.
    /// </summary>
    private RelayCommand<object> _overallBySuyonggaCommand;
    public ICommand OverallBySuyonggaCommand =>
        _overallBySuyonggaCommand ??= new RelayCommand<object>(OnOverallBySuyongga, CanOverallBySuyongga);

    private RelayCommand<object> _photoSaveCommand;
    public ICommand PhotoSaveCommand =>
        _photoSaveCommand ??= new RelayCommand<object>(OnPhotoSave, CanPhotoSave);



    /// <summary>
    /// This chooses between the AS board detail and the maintenance board detail by the checked
    /// row's MngType.
    /// </summary>
    private RelayCommand<object> _maintenanceManagementDetailViewCommand;
    public ICommand MaintenanceManagementDetailViewCommand =>
        _maintenanceManagementDetailViewCommand ??= new RelayCommand<object>(OnMaintenanceManagementDetailView, CanMaintenanceManagementDetailView);




    #endregion Commands

    #region CanCommand, Command

    private bool CanExcelExport(object obj)
    {
        return true;
    }
    /// <summary>
    /// The flow is: check that rows exist, reset dics, set IsBusy, ask for the scope, pick a file,
    /// build one dictionary per row and write the table. The finally block clears IsBusy on every
    /// path, including a cancelled save dialog.
    /// </summary>
    private async void OnExcelExport(object obj)
    {
        try
        {
            if (!CanExcelExport(obj))
            {
                return;
            }

            // The empty check uses the displayed Items, so a filter that hides every row also
            // blocks the export.
            if (SuyonggaTotalInfoListVM.Items.Count == 0)
            {
                ToastAsync("조회된 이력정보가 없습니다.");
                return;
            }

            LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

            dics = new List<Dictionary<string, string>>();
            IsBusy = true;

            // The three button labels are passed in order. "취소", or any result other than OK or
            // Apply, matches neither if-block below, so the method falls straight through to
            // finally.
            var dialogExcelExportAction = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" });

            // OK is "현재", which exports only the rows already loaded. Apply is "전체",
            // which re-queries the server with the current filter.
            if (dialogExcelExportAction.Value == DialogReturnType.OK)
            {
                // 현재 조회된 데이터에서 엑셀로 저장 
                string filepath = UtilExcel.OpenExcelSaveDialog("계량기설비작업이력_현재", false);
                // An empty path, as from a cancelled save dialog, ends the export before any rows
                // are built.
                if (string.IsNullOrEmpty(filepath))
                    return;


                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");


                    progress?.Report(Res.common_Excel + ": " + Res.common_Begin);
                    await Task.Run(() =>
                    {

                        // Rows are built on a thread-pool task from the currently loaded Items.
                        // For each row, one dictionary gets the first title and value pair for
                        // every checked column, and FixColumnAdd then adds the fixed columns. For
                        // example, 3 checked columns and 2 rows give 2 dictionaries of 3 entries
                        // each, plus the fixed ones.
                        foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                        {
                            var dic = new Dictionary<string, string>();
                            // 체크된 컬럼리스트 만큼 반복
                            if (ColumnSelectorVM != null)
                            {
                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select((i) => ExcelConvertManager.CheckColumnByDic(i.Payload, row, MenuType.계량기_설비작업_이력).FirstOrDefault()));
                            }

                            // 추가항목 기입
                            ExcelConvertManager.FixColumnAdd(MenuType.계량기_설비작업_이력, dic, row);

                            dics.Add(dic);
                        }
                    });

                    // The collected dictionaries are turned into a DataTable, and
                    // PagingExcelExport writes it to the chosen path.
                    var dt = UtilExcel.ConvertToDataTable(dics);
                    UtilExcel.PagingExcelExport(filepath, "계량기설비작업이력", null, dt, true, false, false, "");

                    progress?.Report(Res.common_Excel + ": " + Res.common_End);

                }, "", true, false, false);
            }
            // This check is a separate if rather than an else, but the dialog result can match
            // only one of the two values, so at most one branch runs.
            if (dialogExcelExportAction.Value == DialogReturnType.APPLY)
            {
                // 필터된 전체조회 엑셀 다운로드
                string filepath = UtilExcel.OpenExcelSaveDialog("계량기설비작업이력_전체", false);
                if (string.IsNullOrEmpty(filepath))
                    return;


                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report(Res.common_Begin ?? "");
                    // 총 페이지 수 계산 (1회 최대 500건)
                    const int pageSize = 500;
                    // The page count comes from the server-side total at 500 rows per request. For
                    // example, a total of 1,234 gives Ceiling(2.468) = 3 requests. A total of 0
                    // gives 0, so the loop below does not run and only an empty table is written.
                    int totalpage = (int)Math.Ceiling((double)SuyonggaTotalInfoListVM.TotalItemsCount / pageSize);

                    foreach (int pagenum in Enumerable.Range(1, totalpage))
                    {

                        // Each request asks for page pagenum, counting from 1, with 500 rows and
                        // AsAsync set. It carries the live QueryParameterVM, so every page uses
                        // the filter as it stands when that page is requested.
                        var queryParam = new PaginationQueryItemViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel>(
                           pageMoveType: PageMoveType.InitPage,
                            currentPageIndex: 0,
                            targetPageIndex: pagenum,
                            itemsPerPageCount: pageSize,
                            payload: QueryParameterVM
                        )
                        { AsAsync = true };
                        progress?.Report($"엑셀 출력자료 조회중 {pagenum}/{totalpage}");

                        // 데이터 조회
                        var result = await MainVM.DataQueryMeterUnitFacilityWorkHistory(queryParam, false);

                        // A failed page stops the export with an alert, and no file is written.
                        if (result.QueryResult.IsSuccess)
                        {

                            // A successful page with no items adds nothing and the loop goes on to
                            // the next page.
                            var list = result.ResultData.Items;

                            LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})");

                            // 결과가 있을 경우
                            if (!list.IsNullOrEmpty())
                            {
                                await Task.Run(() =>
                                {
                                    foreach (var row in list)
                                    {
                                        var dic = new Dictionary<string, string>();
                                        // 체크된 컬럼리스트 만큼 반복
                                        if (ColumnSelectorVM != null)
                                        {
                                            dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select((i) => ExcelConvertManager.CheckColumnByDic(i.Payload, row)
                                                .FirstOrDefault()));
                                        }
                                        ExcelConvertManager.FixColumnAdd(MenuType.계량기_설비작업_이력, dic, row);
                                        dics.Add(dic);
                                    }
                                });
                            }
                        }
                        else
                        {
                            // The message combines the error log, result code, display error code
                            // and reason. It is posted through BeginInvoke, and return leaves only
                            // this lambda, so the outer method goes on to finally normally.
                            string errorLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                            LogUtil.AddLog(errorLog);
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {pagenum}/{totalpage}\r\n{errorLog}"));
                            return;
                        }
                        // A 100 ms pause separates consecutive page requests.
                        await Task.Delay(100);
                    }

                    progress?.Report("엑셀파일로 저장중...");

                    await Task.Delay(10);


                    // The table is built asynchronously from every collected row, and
                    // AllRowExcelExport writes all rows to the chosen file.
                    await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "계량기설비작업이력", null);

                }, "", true, false, false);
            }
        }
        catch (Exception ex)
        {
            // Exceptions are only logged here, and finally still clears IsBusy.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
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
    /// <summary>
    /// As an async void command handler, the method catches and logs every exception itself,
    /// because nothing awaits it. The actual work is QueryAsync with the current QueryParameterVM.
    /// </summary>
    private async void OnQuery(object obj)
    {
        try
        {
            if (!CanQuery(obj))
            {
                return;
            }
            LogUtil.AddLog($"조회: obj={obj}");

            await QueryAsync(QueryParameterVM);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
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
            if (!CanSelectColumn(obj))
            {
                return;
            }
            LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
            LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
            // The log line above records the visibility before the toggle, and this line inverts
            // it.
            ColumnSelectorVisible = !ColumnSelectorVisible;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }

    }

    private bool CanApplyInterestSuyongga(object obj)
    {
        // Only a value of exactly true enables the apply command. IsDirty is set in
        // BookMarkStatusChanged and cleared in LoadAsync.
        if (IsDirty == true)
            return true;

        return false;
    }
    /// <summary>
    /// There are two paths. When only removals are staged, they go to the server at once and the
    /// method returns. Otherwise, if the popup flag is set, the interest group menu opens with
    /// every staged row. If neither flag is set, the command does nothing.
    /// </summary>
    private async void OnApplyInterestSuyongga(object obj)
    {
        try
        {
            if (!CanApplyInterestSuyongga(obj))
            {
                return;
            }

            LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");
            string? errorLog = null;



            // 관심수용가 삭제인 경우 바로 처리
            if (HasOnlyRemoveItems)
            {
                // The remove list is a deferred query over RawItems, so Count() re-evaluates it
                // against the current bookmark states.
                LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}");

                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");


                    progress?.Report(Res.common_Delete + ": " + Res.common_Begin);


                    // The rows are sent with SetType.DELETE. A successful call returns separate
                    // success and failure lists.
                    var queryResult = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE);

                    if (queryResult.QueryResult.IsSuccess)
                    {
                        var successList = queryResult.ResultData.SuccessList;
                        var failList = queryResult.ResultData.FailList;

                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                        // A partial failure shows an alert but still sends the reload message
                        // below, which names both this menu and the interest group. Because
                        // InitMessaging re-queries on this menu type, this dialog reloads its own
                        // list as well.
                        if (failList.Any())
                        {
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                        }


                        // 메시지 보내기 (리로드 적용)
                        MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>
                        {
                            MenuType.계량기_설비작업_이력, // 무조건 리로드
                            MenuType.관심그룹 // 무조건 리로드
                        }));
                    }
                    else
                    {
                        // errorLog is captured by the BeginInvoke closure, so the alert shows the
                        // text built in this branch.
                        errorLog = $"{queryResult.ErrorLog}\r\n- {queryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                        LogUtil.AddLog(errorLog);
                        BeginInvoke(() =>
                        {
                            DialogManager.Alert(Overlay, errorLog);
                        });

                    }

                    progress?.Report(Res.common_Delete + ": " + Res.common_End);
                }, Res.common_BookmarkSuyongga);

                return;
            }

            if (ShowBookMarkGroupPopup == true)
            {
                // Union joins the add and remove lists and drops duplicates by default equality.
                // An empty union throws, and the catch below only logs it, so the user sees no
                // message.
                var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                if (bookmarkTargetItems.Count() <= 0)
                    throw new TargetParameterCountException("bookmarkTargetItems count is 0");

                LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}");
                // The returned menu VM is not used. The interest group menu receives this menu
                // type as its caller and the staged rows as its targets.
                var popupMenuVm = MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.계량기_설비작업_이력, bookmarkTargetItems);
            }

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }


    }

    private bool CanMeterUnitFacilityWorkRegister(object obj)
    {
        return true;
    }
    /// <summary>
    /// The search popup is awaited through Overlay.RequestMenu, so the lines after it run once the
    /// popup closes. The register menu opens only when the search ended with OK and a non-blank
    /// customer key. The finally block disposes the search VM on every path.
    /// </summary>
    private async void OnMeterUnitFacilityWorkRegister(object obj)
    {
        try
        {
            if (!CanMeterUnitFacilityWorkRegister(obj))
            {
                return;
            }
            LogUtil.AddLog($"계량기 설비작업 등록 : obj={obj}");

            SuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, true)
            {
                IsSearchResultViewEmbedded = true,// 수용가 검색 결과 보기는 항상 재조회함. false: 작업완료 > 바로확인 됨
                                                  // 주의: 화면미출력시 이력정보 조회 실패, 다른 화면에서 실행해서 에러 판단이 어려움
                OkContents = FensaTia.Localization.Res.common_Ok,
                CancelContents = FensaTia.Localization.Res.common_Exit
            };
            // 데이터 조회/결과 보기 내장
            SuyonggaSearchVM.IsSearchResultViewEmbedded = true;

            // 계량기 설비작업 정보 등록 ==> 수용가 검색 팝업 이동
            // 등록 성공 시 등록 완료 후 > 업무작업정보로 재조회

            // 수용가 검색 팝업창 출력
            await Overlay.RequestMenu(MenuType.수용가검색, SuyonggaSearchVM, true);// 팝업창 표시
            // The null check covers the search VM being cleared while the popup was open.
            if (SuyonggaSearchVM != null && SuyonggaSearchVM.IsOk)
            {
                var suyName = SuyonggaSearchVM.SuyName;
                var suyPkMain = SuyonggaSearchVM.SuyPkMain;
                var suyonggaTotalInfo = SuyonggaSearchVM.SelectedSuyongga;

                // A blank key shows a toast with the key and name and stops here. The finally
                // block still disposes the search VM.
                if (string.IsNullOrWhiteSpace(suyPkMain))
                {
                    Overlay.ToastAsync($"수용가 키가 유효하지 않습니다! {suyPkMain}/{suyName}");
                    return;
                }

                // Each sub-object except CityCdInfo is deep-copied, so edits on the register
                // screen do not reach the search result objects. CityCdInfo stays the same shared
                // reference.
                var newsuyonggaTotalInfo = new SuyonggaTotalInfoDtoViewModel(null)
                {
                    CityCdInfo = suyonggaTotalInfo.CityCdInfo,
                    SuyonggaInfo = suyonggaTotalInfo.SuyonggaInfo?.DeepCopy(),
                    HistoryBySuyonggaMaintenance = suyonggaTotalInfo.HistoryBySuyonggaMaintenance?.DeepCopy(),
                    MeterUnitInfo = suyonggaTotalInfo.MeterUnitInfo?.DeepCopy(),
                    MeterModelInfo = suyonggaTotalInfo.MeterModelInfo?.DeepCopy(),
                    MeterManInfo = suyonggaTotalInfo.MeterManInfo?.DeepCopy(),
                    MeterCaliberInfo = suyonggaTotalInfo.MeterCaliberInfo?.DeepCopy(),
                    ProjectCompanyInfoByMeterUnit = suyonggaTotalInfo.ProjectCompanyInfoByMeterUnit?.DeepCopy(),
                    HistoryByMeterUnitMaintenance = suyonggaTotalInfo.HistoryByMeterUnitMaintenance?.DeepCopy(),
                    SuyonggaPhotoOutputItem = suyonggaTotalInfo.SuyonggaPhotoOutputItem?.DeepCopy(),
                    SuyonggaPhotoOutputItem2 = suyonggaTotalInfo.SuyonggaPhotoOutputItem2?.DeepCopy(),
                };

                // The data-out flag depends only on the second photo output item having SaveStatus
                // 완료. A null second item, or the first item alone, leaves it false.
                var IsDataOut = false;
                if (newsuyonggaTotalInfo.SuyonggaPhotoOutputItem2?.SaveStatus == ImgOutStatus.완료)
                {
                    IsDataOut = true;
                }

                //메시지 보내기 (파라메터 전달)
                MeterUnitFacilityWorkQueryParameterDtoViewModel workDtoParameter = new MeterUnitFacilityWorkQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfo = newsuyonggaTotalInfo,
                    FacilityType = newsuyonggaTotalInfo.HistoryBySuyonggaMaintenance?.MngType,
                    IsDataOut = IsDataOut,
                    Memo = newsuyonggaTotalInfo.HistoryBySuyonggaMaintenance?.MngNote,
                    EditMode = EditModeType.NEW
                };

                // The register menu receives the facility type and memo from the maintenance
                // history, with EditMode NEW.
                await Overlay.RequestMenu(MenuType.계량기_설비작업_등록, loadParam: workDtoParameter);


            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
        finally
        {
            SuyonggaSearchVM?.Dispose();
            SuyonggaSearchVM = null;
        }

    }

    /// <summary>
    /// The command parameter must be a non-empty collection of row VMs. Any other object, including
    /// null, disables the command.
    /// </summary>
    public bool CanMeterUnitFacilityWorkDetailView(object obj)
    {
        if (obj is (IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList) && !suyonggaTotalInfoList.IsNullOrEmpty())
        {
            return true;
        }
        return false;

    }
    public async void OnMeterUnitFacilityWorkDetailView(object obj)
    {
        try
        {
            if (!CanMeterUnitFacilityWorkDetailView(obj))
            {
                return;
            }
            LogUtil.AddLog($"계량기 설비작업 - 상세보기: obj={obj}");

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItemList)
            {
                if (selectedItemList.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }
                // Several selected rows are rejected with a toast, because the register screen
                // edits one record.
                if (selectedItemList.Count() > 1)
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }
                var selectedItem = selectedItemList.FirstOrDefault();
                // A row without a customer key is rejected before any copying starts.
                if (selectedItem == null || string.IsNullOrWhiteSpace(selectedItem.SuyonggaInfo?.SuyPkMain))
                {
                    Overlay.ToastAsync($"유효하지 않은 수용가입니다!");
                    return;
                }

                // 이력정보를 매개변수로 넘겨 주어야 함
                var suyonggaTotalInfo = selectedItem;

                // This builds the same deep copy as the register path, so the edit screen works on
                // detached objects apart from the shared CityCdInfo.
                var newsuyonggaTotalInfo = new SuyonggaTotalInfoDtoViewModel(null)
                {
                    CityCdInfo = suyonggaTotalInfo.CityCdInfo,
                    SuyonggaInfo = suyonggaTotalInfo.SuyonggaInfo?.DeepCopy(),
                    HistoryBySuyonggaMaintenance = suyonggaTotalInfo.HistoryBySuyonggaMaintenance?.DeepCopy(),
                    MeterUnitInfo = suyonggaTotalInfo.MeterUnitInfo?.DeepCopy(),
                    MeterModelInfo = suyonggaTotalInfo.MeterModelInfo?.DeepCopy(),
                    MeterManInfo = suyonggaTotalInfo.MeterManInfo?.DeepCopy(),
                    MeterCaliberInfo = suyonggaTotalInfo.MeterCaliberInfo?.DeepCopy(),
                    ProjectCompanyInfoByMeterUnit = suyonggaTotalInfo.ProjectCompanyInfoByMeterUnit?.DeepCopy(),
                    HistoryByMeterUnitMaintenance = suyonggaTotalInfo.HistoryByMeterUnitMaintenance?.DeepCopy(),
                    SuyonggaPhotoOutputItem = suyonggaTotalInfo.SuyonggaPhotoOutputItem?.DeepCopy(),
                    SuyonggaPhotoOutputItem2 = suyonggaTotalInfo.SuyonggaPhotoOutputItem2?.DeepCopy(),
                };

                var IsDataOut = false;
                if (newsuyonggaTotalInfo.SuyonggaPhotoOutputItem2?.SaveStatus == ImgOutStatus.완료)
                {
                    IsDataOut = true;
                }

                MeterUnitFacilityWorkQueryParameterDtoViewModel workDtoParameter = new MeterUnitFacilityWorkQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfo = newsuyonggaTotalInfo,
                    FacilityType = newsuyonggaTotalInfo.HistoryBySuyonggaMaintenance?.MngType,
                    IsDataOut = IsDataOut,
                    Memo = newsuyonggaTotalInfo.HistoryBySuyonggaMaintenance?.MngNote,
                    EditMode = EditModeType.MODIFY
                };

                // The parameter differs from the register path only in EditMode MODIFY, so the
                // register menu opens the existing history record for editing.
                await Overlay.RequestMenu(MenuType.계량기_설비작업_등록, loadParam: workDtoParameter);

                return;

            }
            Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
            return;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    /// <summary>
    /// The command is enabled for any non-empty row collection, but the handler accepts only
    /// exactly one row.
    /// </summary>
    private bool CanOverallBySuyongga(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList && !suyonggaTotalInfoList.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }

    private async void OnOverallBySuyongga(object obj)
    {
        try
        {
            if (!CanOverallBySuyongga(obj))
            {
                return;
            }
            LogUtil.AddLog($"수용가별이력: obj={obj}");

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItemList)
            {
                if (selectedItemList.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }
                if (selectedItemList.Count() > 1)
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }
                var selectedItem = selectedItemList.FirstOrDefault();


                // The overview DTO gets the one-item list as its row list and that same row as the
                // selected customer.
                OverallBySuyonggaQueryParameterDtoViewModel queryDtoVM =
                    new OverallBySuyonggaQueryParameterDtoViewModel(null)
                    {
                        SuyonggaTotalInfoList = selectedItemList,
                        SelectedSuyonggaInfo = selectedItem,
                    };

                // 쿼리필터 정보 전달
                var filterVM = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                // Only StartDate and EndDate are copied from the current query filter item; the
                // other constructor arguments are fixed literals.
                queryDtoVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem
                    = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true, null)
                    {
                        StartDate = filterVM.StartDate,
                        EndDate = filterVM.EndDate,
                    };


                await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: queryDtoVM);

                return;
            }
            Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
            return;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    private bool CanMaintenanceManagementDetailView(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList && !suyonggaTotalInfoList.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// This handler ignores its parameter and its CanExecute check. It works on the list's checked
    /// rows and requires exactly one, with toasts through MainVM for zero or several.
    /// </summary>
    private async void OnMaintenanceManagementDetailView(object obj)
    {
        try
        {
            // 조회결과 목록에서 체크항목 중 1건인 경우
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
            // 체크항목 중 1건 조회
            var item = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
            // A checked row without maintenance history gets a toast and opens nothing.
            if (item.HistoryBySuyonggaMaintenance != null)
            {

                var key = item.HistoryBySuyonggaMaintenance.MaintenanceKey;

                var mngType = item.HistoryBySuyonggaMaintenance.MngType;
                // The five AS types listed here go to the AS request detail menu. Every other
                // management type goes to the maintenance board detail with its MngType.
                if (
                    mngType == MngType.AS요청              //112
                    || mngType == MngType.AS처리             //111
                    || mngType == MngType.AS승인           //126
                    || mngType == MngType.AS거절           //127
                    || mngType == MngType.AS이력          //128
                    )
                {
                    // The AS detail parameter takes a list even for one row, so the single checked
                    // row is wrapped in a one-item list.
                    var dtoList = new List<SuyonggaTotalInfoDtoViewModel> { item };
                    AfterServiceItemDetailViewQueryParameterDtoViewModel paraMeter = new AfterServiceItemDetailViewQueryParameterDtoViewModel(null)
                    {
                        TargetSuyonggaInfoList = dtoList,
                        TargetSuyonggaInfo = item,
                        MaintenanceKey = key,
                    };


                    await Overlay.RequestMenu(MenuType.AS요청게시판_상세, loadParam: paraMeter);

                }
                else
                {
                    var param = new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel(null)
                    {
                        SuyonggaTotalInfo = item,
                        MaintenanceKey = key,
                        MngType = mngType,
                    };

                    await Overlay.RequestMenu(MenuType.유지관리게시판_상세보기, loadParam: param);
                }


            }
            else
            {
                Overlay.ToastAsync("이력정보가 없습니다! HistoryBySuyonggaMaintenance is NULL!");

            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }
    #region 메뉴얼

    public override bool CanManualView(object obj)
    {
        return base.CanManualView(obj);
    }

    /// <summary>
    /// The base handler runs first, then the web manual menu opens with ManualLinkUrl. The
    /// RequestMenu call is not awaited.
    /// </summary>
    public override void OnManualView(object obj)
    {
        base.OnManualView(obj);
        Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
    }
    #endregion 메뉴얼



    #region 사진대지 처리
    private Boolean CanPhotoSave(object obj)
    {
        return true;
    }

    /// <summary>
    /// The flow is: check the result count, choose a desktop folder, ask for "선택" or "전체", collect
    /// target rows and drop those without customer info or history, and check the template files. A
    /// progress action then builds output DTOs, fetches photos by maintenance key, writes the
    /// photos and one HTML file for each management type, and the list is queried again at the end.
    /// The finally block resets IsAllSearch, which QueryAllListAsync may have set.
    /// </summary>
    private async void OnPhotoSave(object obj)
    {
        try
        {
            if (!CanPhotoSave(obj))
            {
                return;
            }

            LogUtil.AddLog($"전체사진대지 저장: obj={obj}");

            #region 1. 리스트 조회 결과 없으면 return

            // The check uses the server-side total, so it also passes when the list is filtered
            // down to zero visible rows. The "전체" branch then checks Items separately.
            if (SuyonggaTotalInfoListVM == null || SuyonggaTotalInfoListVM.TotalItemsCount <= 0)
            {
                DialogManager.Alert(Overlay, "조회 결과가 없습니다");
                return;
            }

            #endregion 1. 리스트 조회 결과 없으면 return

            // 핵심 출력 데이터 분리
            List<PhotoOutputListByMeterUnitFacilityWorkItemDtoViewModel> photoOutputListItemList =
                new List<PhotoOutputListByMeterUnitFacilityWorkItemDtoViewModel>();

            {
                #region 2.1 목록에 수용가가 있으면 수용가 리스트 dto로 변경

                IEnumerable<SuyonggaTotalInfoDtoViewModel> targetManagementBoardList = Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();
                // 이력 총수: 조회 cnt-ALL
                var totalCount = SuyonggaTotalInfoListVM?.TotalItemsCount ?? 0;

                // pc바탕화면
                var desktopMissionSaveDirectory = $"사진대지_계량기_설비작업_{DateTime.Now.ToString("yyyyMMddHHmm")}";
                // The folder name carries a timestamp to the minute ("yyyyMMddHHmm"), so two runs
                // within the same minute write into the same folder and overwrite its files.
                var fileSaveFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), desktopMissionSaveDirectory);

                if (!fileSaveFolderPath.IsValidFolderName())
                {
                    DialogManager.Alert(Overlay, $"저장경로가 유효하지 않습니다: {fileSaveFolderPath}");
                    return;
                }
                // The total is formatted with N0, so 1234 appears as "1,234".
                var dialogMessage = $"['계량기 설비작업 사진대지' 자료 출력]\r\n저장하시겠습니까? (총{totalCount:N0}건)                \r\n- '선택': 선택 다건 수용가 출력\r\n- '전체': 조회결과 전체 수용가 출력 \r\n- 저장경로: {fileSaveFolderPath}";


                // true means selected rows and false means every row. The null case never reaches
                // the processing, because the else branch below returns.
                bool? selectType = null;

                var dialogAction = DialogManager.ConfirmAlt(Overlay, dialogMessage, null, false, false, false, new List<string>() { "선택", "전체", "취소" });
                // The dialog buttons map as 선택 to OK, 전체 to Apply, and 취소 or any other
                // result to an immediate return.
                if (dialogAction.GetValueOrDefault() == DialogReturnType.OK)
                {
                    selectType = true;
                    // '선택': 선택 다건 수용가 출력
                    if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedItems)
                    {
                        // "선택" takes rows from the command parameter, which must be a non-empty
                        // row collection. Rows without SuyonggaInfo are dropped before processing.
                        if (selectedItems.IsNullOrEmpty())
                        {
                            Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                            return;
                        }

                        // 사진대지 출력 대상
                        // SuyonggaInfo가 NULL인 경우 제외
                        targetManagementBoardList = selectedItems
                            .Where(i => i.SuyonggaInfo != null)
                            .ToList() ?? Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();
                    }
                    else
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }
                }
                else if (dialogAction.GetValueOrDefault() == DialogReturnType.APPLY)
                {
                    selectType = false;
                    // 조회 결과 전체 수용가 출력
                    if (SuyonggaTotalInfoListVM.Items.IsNullOrEmpty() == false)
                    {
                        // 사진대지 출력 대상
                        // 서버 조회 다건 처리
                        var progressMessage = "";
                        // "전체" ignores the loaded page and fetches every matching row from the
                        // server through QueryAllListAsync.
                        IEnumerable<SuyonggaTotalInfoDtoViewModel> totalList = Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();
                        {
                            // 서버에서 전체 리스트 조회
                            var allRows = await QueryAllListAsync(QueryParameterVM);

                            // A null result means the query failed or the parameter type did not
                            // match; an empty result means no rows. Both end the command here with
                            // different messages.
                            if (allRows == null)
                            {
                                progressMessage = "전체수용가 조회 실패!";
                                DialogManager.Alert(Overlay, progressMessage);
                                return;
                            }
                            else if (allRows.Any() == false)
                            {
                                DialogManager.DisplayMessage(Overlay, "전체수용가 조회 결과 없음!");
                                return;
                            }

                            totalList = allRows;
                        }

                        if (totalList.IsNullOrEmpty())
                        {
                            Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                            return;
                        }

                        // SuyonggaInfo가 NULL인 경우 제외
                        targetManagementBoardList = totalList
                            .Where(i => i.SuyonggaInfo != null)
                            .ToList() ?? Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();

                    }
                    else
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }
                }
                else
                {
                    return;
                }
                #endregion 2.1 목록에 수용가가 있으면 수용가 리스트 dto로 변경



                #region 2.2 출력 dto 내용 채우기
                // When every target row lacked SuyonggaInfo, the list is empty and the command
                // ends without any message.
                if (!targetManagementBoardList.IsNullOrEmpty())
                {
                    #region 2.2.1 출력항목 준비하기
                    // 출력대상 무결성 검증
                    var errLog = default(string);
                    // targetSuyonggaValidList becomes either the whole target list, when no row
                    // lacks history, or a filtered query. It therefore holds only rows whose
                    // HistoryBySuyonggaMaintenance is not null.
                    IEnumerable<SuyonggaTotalInfoDtoViewModel>? targetSuyonggaValidList = default;

                    // 유지관리 기록이 NULL 확인
                    if (targetManagementBoardList.Where(i => i.HistoryBySuyonggaMaintenance == null).IsNullOrEmpty())
                    {
                        // 대상 수용가 중 유지관리 이력 정보가 모두 유효함
                        targetSuyonggaValidList = targetManagementBoardList;
                    }
                    else
                    {
                        // Rows without maintenance history are dropped with an important toast.
                        // The filtered list is a deferred Where, evaluated again each time it is
                        // enumerated below.
                        Overlay.ToastAsync("유효하지 않은 계량기 유지관리이력 정보가 있습니다!", LanvoRix.NotiLevel.IMPORTANT);
                        // 대상 수용가 중 유지관리 이력 정보가 유효한 항목만 추림
                        targetSuyonggaValidList = targetManagementBoardList.Where(i => i.HistoryBySuyonggaMaintenance != null);
                        if (targetSuyonggaValidList.IsNullOrEmpty())
                        {
                            errLog = "유효한 계량기 유지관리이력 정보가 없습니다!";
                            DialogManager.Alert(Overlay, errLog);
                            return;
                        }
                    }


                    // Each row is paired as (customer key, management type). For example, two rows
                    // for customer A that are both 설비_함_교체 give Count 2 but Distinct 1, so the
                    // duplicate toast appears. Processing continues, and the photo loop later
                    // numbers such rows with _중복_n.
                    var targetSuyonggaIdMngList = targetSuyonggaValidList.Select(i => (i.SuyonggaInfo.SuyPkMain, i.HistoryBySuyonggaMaintenance.MngType));

                    //중복 항목 밸리데이션 체크 - 설비타입
                    if (targetSuyonggaIdMngList.Count() != targetSuyonggaIdMngList.Distinct().Count())
                    {
                        Overlay.ToastAsync("중복 설비항목 수용가가 존재함!");
                    }


                    // These keys are what the photo query is sent. A repeated key only triggers a
                    // toast, and the key is still sent as many times as it appears.
                    var maintenanceKeyList = targetSuyonggaValidList.Select(i => i.HistoryBySuyonggaMaintenance.MaintenanceKey);
                    //해당 출력 내용의 maintenanceKey 조회
                    if (maintenanceKeyList.IsNullOrEmpty())
                    {
                        errLog = "유효한 유지관리 키가 없습니다!";
                        DialogManager.Alert(Overlay, errLog);
                        return;
                    }
                    //중복 항목 밸리데이션 체크 - MaintenanceKey
                    if (maintenanceKeyList.Count() != maintenanceKeyList.Distinct().Count())
                    {
                        Overlay.ToastAsync("중복 MaintenanceKey가 존재함!");
                    }

                    #region 사진대지 서식 템플릿 불러오기(in Data) : html, css
                    // HTML 템플릿 파일 경로: 계량기설비작업사진대지_TEMPLATE.html
                    var dataFormPathByHtml = Path.Combine("Data\\서식\\계량기설비작업사진대지\\", "계량기설비작업사진대지_TEMPLATE.html");

                    // 매개체 존재여부 확인
                    if (string.IsNullOrWhiteSpace(dataFormPathByHtml) || !File.Exists(dataFormPathByHtml))
                    {
                        // The template paths are relative, so they resolve against the process's
                        // current directory. A template absent from that location stops the
                        // command before any folder or file is written.
                        errLog = "서식이 없습니다(HTML): " + dataFormPathByHtml;
                        DialogManager.Alert(Overlay, errLog);
                        return;
                    }
                    // css 템플릿 파일 경로: 계량기설비작업사진대지_style.css
                    var dataFormPathByCss = Path.Combine("Data\\서식\\계량기설비작업사진대지\\", "계량기설비작업사진대지_style.css");
                    // 매개체 존재여부 확인
                    if (string.IsNullOrWhiteSpace(dataFormPathByCss) || !File.Exists(dataFormPathByCss))
                    {
                        errLog = "서식이 없습니다(CSS): " + dataFormPathByCss;
                        DialogManager.Alert(Overlay, errLog);
                        return;
                    }




                    #endregion

                    #endregion 2.2.1 출력항목 준비하기

                    #region 사진대지 처리 : 수용가, 사진, 서식
                    // errLog is declared outside this lambda and set inside it on a failed photo
                    // batch. After the lambda returns, a non-blank errLog suppresses the
                    // completion message and the re-query.
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");


                        progress?.Report(Res.common_Begin ?? "");

                        string? itemErrLog = null;

                        #region 결과 파일을 저장할 폴더 생성
                        // The folder is created only when absent. The per-type subfolders below
                        // are created with Directory.CreateDirectory, which also does nothing for
                        // existing folders.
                        if (!string.IsNullOrWhiteSpace(fileSaveFolderPath) && !Directory.Exists(fileSaveFolderPath))
                        {
                            Directory.CreateDirectory(fileSaveFolderPath);
                        }
                        #endregion 결과 파일을 저장할 폴더 생성

                        #region 출력항목 준비(타입, 수용가키, 관리번호, 제목, 파일명)

                        // These three flags come from the main VM's checked column list, not from
                        // this dialog's column selector. They decide which parts make up each
                        // page's management number.
                        var isSiGunGuValid = false;
                        if (
                                (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.시군구) && MainVM.HasSiGunGuList)
                             )
                        {
                            isSiGunGuValid = true;
                        }

                        var isMeterUnitIdValid = false;
                        if (
                            MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.고객번호)
                            )
                        {
                            isMeterUnitIdValid = true;
                        }


                        var isSuyonggaValid = false;
                        if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.수용가번호)
                            || MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.관리번호)
                            )
                        {
                            isSuyonggaValid = true;
                        }

                        #region 기본 출력 내용 채우기
                        var htmlFooter = "</body>\r\n</html>";


                        // One output DTO is built for each valid row, in list order, and this
                        // order is also the page order in the HTML. Both title fields are set to
                        // the customer key.
                        foreach (var item in targetSuyonggaValidList)
                        {
                            // The -1 fallback for MngType is not reached, because every row in the
                            // valid list has maintenance history.
                            var raw = new PhotoOutputListByMeterUnitFacilityWorkItemDtoViewModel(null)
                            {
                                MngType = item.HistoryBySuyonggaMaintenance?.MngType ?? (MngType)(-1),
                                SuyPkMain = item.SuyonggaInfo.SuyPkMain,
                                MaintenanceKey = item.HistoryBySuyonggaMaintenance.MaintenanceKey,

                                // 표시되는 제목 기록 (필드자체를 수용가키로 함)
                                SuyonggaManagementNumberTitle = item.SuyonggaInfo.SuyPkMain,
                                CustomerNumberTitle = item.SuyonggaInfo.SuyPkMain,

                                // 값 자료 - 일단 기본값으로 적재
                                SuyonggaNumber = item.SuyonggaInfo.SuyonggaNumber,
                                CustomerNumber = item.SuyonggaInfo.CustomerNumber,

                                SiGunGu = item.CityCdInfo?.MstDisplayName,
                                SuyAddr1 = item.SuyonggaInfo.SuyAddr1,
                                SuyAddr2 = item.SuyonggaInfo.SuyAddr2,
                                Note = item.HistoryBySuyonggaMaintenance.MngNote,

                            };

                            // The management number is assembled in this order: 시군구, then "_" and
                            // the customer number, then "_" and the customer management number. A
                            // part is added only when its column flag is on and its value is not
                            // blank, not "N/A" and not made only of "_" and "-". For example, with
                            // all flags on, "X", "123" and "45" give "X_123_45", while a customer
                            // number of "--" gives "X_45".
                            if (isSiGunGuValid && !string.IsNullOrWhiteSpace(raw.SiGunGu))
                            {
                                raw.SuyonggaManagementNumber = raw.SiGunGu ?? "";
                            }

                            if (isMeterUnitIdValid && !string.IsNullOrWhiteSpace(raw.CustomerNumber) && !(raw.CustomerNumber == "N/A"))
                            {
                                if (!string.IsNullOrWhiteSpace(raw.CustomerNumber.Replace("_", "")?.Replace("-", "")))
                                {
                                    if (string.IsNullOrWhiteSpace(raw.SuyonggaManagementNumber))
                                    {
                                        raw.SuyonggaManagementNumber = raw.CustomerNumber ?? "";
                                    }
                                    else
                                    {
                                        raw.SuyonggaManagementNumber = raw.SuyonggaManagementNumber + "_" + raw.CustomerNumber;
                                    }
                                }
                            }

                            if (isSuyonggaValid && !string.IsNullOrWhiteSpace(raw.SuyonggaNumber) && !(raw.SuyonggaNumber == "N/A"))
                            {
                                if (!string.IsNullOrWhiteSpace(raw.SuyonggaNumber.Replace("_", "")?.Replace("-", "")))
                                {
                                    if (string.IsNullOrWhiteSpace(raw.SuyonggaManagementNumber))
                                    {
                                        raw.SuyonggaManagementNumber = raw.SuyonggaNumber ?? "";
                                    }
                                    else
                                    {
                                        raw.SuyonggaManagementNumber = raw.SuyonggaManagementNumber + "_" + raw.SuyonggaNumber;
                                    }
                                }
                            }

                            // Photo file base names are added only when the assembled number is
                            // not blank; the two identical entries are explained below.
                            if (!string.IsNullOrWhiteSpace(raw.SuyonggaManagementNumber))
                            {
                                var p = raw.SuyonggaManagementNumber!;
                                raw.AttatchedPhotoFileNameList.Add(p);
                                // The same name is added twice because the photo pages read index
                                // 0 for picture 1 and index 1 for picture 2. Both names share a
                                // base, and the "_Pic1.png" and "_Pic2.png" suffixes keep the two
                                // files apart. If the management number is blank, nothing is
                                // added, and the photos of this item are not saved.
                                raw.AttatchedPhotoFileNameList.Add(p);
                            }
                            photoOutputListItemList.Add(raw);
                        }
                        #endregion 기본 출력 내용 채우기
                        #endregion 출력항목 준비(타입, 수용가키, 관리번호, 제목, 파일명)



                        #region 서버 조회 준비(사진, maintenanceKey 10건씩 묶기)
                        // 서버 조회
                        var splitlist = maintenanceKeyList.ToList().SplitList(10).ToList();
                        // SplitList(10) groups the keys, and each group becomes one server
                        // request, counted in the progress text as index/count.
                        var splitlistCount = splitlist.Count();

                        // 전체 이미지 파일을 담을 리스트
                        AttatchedFileByPhotoList.Clear();

                        #endregion 서버 조회 준비(사진, maintenanceKey 10건씩 묶기)

                        #region 서버에서 파일자료 조회


                        // Both branches run the same batch loop; selectType only chooses which
                        // copy runs.
                        if (selectType == true)
                        {
                            #region 선택 다건 처리
                            // 서버 조회
                            foreach (var tp in splitlist)
                            {
                                // IndexOf returns the position of this batch in splitlist, plus
                                // one, for the "current/total" progress text.
                                var index = splitlist.IndexOf(tp) + 1;
                                progress?.Report($"사진정보 조회 {FensaTia.Localization.Res.common_Begin} ({index}/{splitlistCount})");
                                var result = await QueryAttatchedFileAsync(tp, ImgOutKind.사진대지);
                                // A null result means the request failed. The alert appends
                                // _imgOutErrLog when present, the collected photos are discarded
                                // and the lambda ends, leaving errLog set. An empty result only
                                // shows a toast and moves on to the next batch.
                                if (result == null)
                                {
                                    errLog = $"사진 조회 실패 @ 현재:{index:N0}/전체:{splitlistCount:N0}!";
                                    if (!string.IsNullOrWhiteSpace(_imgOutErrLog))
                                    {
                                        errLog += "\r\n" + _imgOutErrLog;
                                    }
                                    DialogManager.Alert(Overlay, errLog);
                                    AttatchedFileByPhotoList.Clear();
                                    return;
                                }
                                else if (result.Any() == false)
                                {
                                    Overlay.ToastAsync($"사진 조회 결과 없음 @ 현재:{index:N0}/전체:{splitlistCount:N0}!");
                                }
                                else
                                {
                                    AttatchedFileByPhotoList.AddRange(result);
                                }
                                // A 50 ms pause separates consecutive photo requests.
                                await Task.Delay(50);
                            }
                            #endregion 선택 다건 처리
                        }
                        else
                        {
                            #region 전체 조회 처리
                            // 서버 조회
                            foreach (var tp in splitlist)
                            {
                                var index = splitlist.IndexOf(tp) + 1;
                                progress?.Report($"사진정보 조회 {FensaTia.Localization.Res.common_Begin} ({index}/{splitlistCount})");
                                var result = await QueryAttatchedFileAsync(tp, ImgOutKind.사진대지);
                                if (result == null)
                                {
                                    errLog = $"사진 조회 실패 @ 현재:{index:N0}/전체:{splitlistCount:N0}!";
                                    if (!string.IsNullOrWhiteSpace(_imgOutErrLog))
                                    {
                                        errLog += "\r\n" + _imgOutErrLog;
                                    }
                                    DialogManager.Alert(Overlay, errLog);
                                    AttatchedFileByPhotoList.Clear();
                                    return;
                                }
                                else if (result.Any() == false)
                                {
                                    Overlay.ToastAsync($"사진 조회 결과 없음 @ 현재:{index:N0}/전체:{splitlistCount:N0}!");
                                }
                                else
                                {
                                    AttatchedFileByPhotoList.AddRange(result);
                                }
                                await Task.Delay(50);

                            }
                            #endregion 전체 조회 처리
                        }
                        // 사진의 키값으로 파일 분리 (수용가키 + maintenanceKey)
                        AttatchedFileByPhotoListDict.Clear();
                        if (!AttatchedFileByPhotoList.IsNullOrEmpty())
                        {
                            // Photos are grouped under (SuyPkMain, MaintenanceKey) so that each
                            // row finds its own photos below. When no photo came back, the
                            // dictionary stays empty after the Clear above.
                            AttatchedFileByPhotoListDict = AttatchedFileByPhotoList.GroupBy(i => (i.SuyPkMain, i.MaintenanceKey)).ToDictionary(g => g.Key, g => g.ToList());


                        }


                        #endregion 서버에서 파일자료 조회



                        #region 사진대지 출력
                        // Each photo that could not be found or saved adds one line here, and the
                        // same text is written to the log.
                        List<string> saveFailList = new List<string>();

                        // 계량기함과 앵글밸브를 구분하여 출력
                        var mngTypeList = targetSuyonggaValidList.GroupBy(i => i.HistoryBySuyonggaMaintenance.MngType);
                        // Rows are processed per management type. Only 설비_함_교체, named 계량기함, and
                        // 설비_밸브_교체, named 앵글밸브, produce output; any other type shows a toast and
                        // is skipped. Each type gets its own subfolder holding the copied
                        // template, the CSS and a 사진폴더 folder for the photos.
                        foreach (var group in mngTypeList)
                        {
                            string? mngTypeName = null;
                            string? mngTypePath = null;
                            string? mngTypePhotoPath = null;
                            string? mngTypeHtmlPath = null;
                            string? mngTypeCssPath = null;
                            var mngType = group.Key;
                            switch (mngType)
                            {
                                case MngType.설비_함_교체: mngTypeName = "계량기함"; break;
                                case MngType.설비_밸브_교체: mngTypeName = "앵글밸브"; break;
                                default:
                                    itemErrLog = $"유효하지 않은 관리타입({mngType})";
                                    LogUtil.AddLog(itemErrLog);
                                    Overlay.ToastAsync(itemErrLog);
                                    continue;
                            }

                            // 저장경로 지정 (수용가 관리타입별)
                            mngTypePath = Path.Combine(fileSaveFolderPath, mngTypeName);
                            // The HTML template is copied with a ".template" extension and read
                            // back from that copy later, and the finished page is written beside
                            // it with ".html".
                            mngTypeHtmlPath = Path.Combine(mngTypePath, "계량기설비작업사진대지(" + mngTypeName + ")" + ".template");
                            mngTypePhotoPath = Path.Combine(mngTypePath, "사진폴더");
                            mngTypeCssPath = Path.Combine(mngTypePath, "계량기설비작업사진대지_style.css");

                            // 동일한 관리타입별로 서식 파일, 사진서식 파일을 백업
                            Directory.CreateDirectory(mngTypePath);
                            Directory.CreateDirectory(mngTypePhotoPath);

                            // Both copies overwrite existing files, so a second run in the same
                            // folder replaces the template and stylesheet.
                            File.Copy(dataFormPathByHtml, mngTypeHtmlPath, true);
                            File.Copy(dataFormPathByCss, mngTypeCssPath, true);

                            // photoOutputListItemList [groupByMngTypeItemList + photoOutputListItemByTypeList]
                            var groupByMngTypeItemList = targetSuyonggaValidList.Where(i => i.HistoryBySuyonggaMaintenance.MngType == mngType);
                            // The output DTOs of this type are found by filtering the full DTO
                            // list, so they keep the order of targetSuyonggaValidList.
                            var photoOutputListItemByTypeList = photoOutputListItemList.Where(i => i.MngType == mngType);

                            // 출력대상 없음
                            if (photoOutputListItemByTypeList.IsNullOrEmpty())
                            {
                                itemErrLog = $"목록(photoOutputListItemList)에 관리타입({mngType})이 존재하지 않습니다!";
                                LogUtil.AddLog(itemErrLog);
                                Overlay.ToastAsync(itemErrLog);
                                continue;
                            }


                            #region photoOutputListItemByTypeList.AttatchedPhotoFileTitleList = 해당 수용가의 첨부파일 목록
                            // 수용가를 순회하면서 해당 수용가의 첨부파일 목록을 가져옴
                            // 중복수용가 구분을 위해 수용가별 카운트 확인
                            var countBySuyPkMain = new Dictionary<string, int>();



                            // Each row of this type is matched to its output DTO by customer key
                            // and maintenance key, which tells it where to write and how its photo
                            // files are named.
                            foreach (var it in group)
                            {
                                var suyPkMain = it.SuyonggaInfo.SuyPkMain;
                                var maintenanceKey = it.HistoryBySuyonggaMaintenance.MaintenanceKey;
                                // 여기서는 반드시 출력대상인 항목
                                var outputItem = photoOutputListItemByTypeList.FirstOrDefault(i => i.SuyPkMain == suyPkMain && i.MaintenanceKey == maintenanceKey);
                                if (outputItem == null)
                                {
                                    itemErrLog = $"목록(photoOutputListItemByTypeList)에 ({suyPkMain},{maintenanceKey}) 항목이 존재하지 않습니다!";
                                    LogUtil.AddLog(itemErrLog);
                                    Overlay.ToastAsync(itemErrLog);
                                    continue;
                                }


                                // 사진 목록 확인
                                if (!AttatchedFileByPhotoListDict.TryGetValue((suyPkMain, maintenanceKey), out var attatchedFileList) ||
                                    attatchedFileList.IsNullOrEmpty())
                                {
                                    // Without photos for the pair, both photo slots are recorded
                                    // as failures and the row is skipped. The output DTO's
                                    // AttatchedPhotoFileTitleList must hold at least two entries
                                    // for these reads.
                                    itemErrLog = $"파일 데이터가 없음" +
                                        $"- MngType: {mngType} / File1: {outputItem.AttatchedPhotoFileTitleList[0]}";
                                    LogUtil.AddLog(itemErrLog);
                                    saveFailList.Add($"MngType: {mngType} / File1: {outputItem.AttatchedPhotoFileTitleList[0]}");

                                    itemErrLog = $"파일 데이터가 없음" +
                                        $"- MngType: {mngType} / File2: {outputItem.AttatchedPhotoFileTitleList[1]}";
                                    LogUtil.AddLog(itemErrLog);
                                    saveFailList.Add($"MngType: {mngType} / File2: {outputItem.AttatchedPhotoFileTitleList[1]}");

                                    itemErrLog = null;
                                    continue;
                                }


                                // 사진 File 데이터 - 저장시점에서 확인해야함

                                /// 중복수용가 구분
                                /// 동일 관리타입 내에서 중복되는 수용가에 대해서는 카운트를 증가
                                /// 수용가 관리번호는 뒤에 중복_1 / 중복_2 / 중복_3 같은 방식으로 표시
                                bool isDup = groupByMngTypeItemList
                                    .Count(i => i.SuyonggaInfo.SuyPkMain == suyPkMain) > 1;
                                // A customer counts as a duplicate when more than one row of this
                                // type shares its key. The counter rises by one for each
                                // occurrence, in row order. For example, customer A appearing
                                // three times gets the numbers 1, 2 and 3.
                                int count = 0;
                                string DupFix = "";

                                if (isDup)
                                {
                                    // 중복된 수용가에 대해선 넘어오는 이력정보 순서대로 +1씩 증가
                                    if (countBySuyPkMain.ContainsKey(suyPkMain))
                                    {
                                        countBySuyPkMain[suyPkMain] += 1;
                                    }
                                    else
                                    {
                                        countBySuyPkMain[suyPkMain] = 1;
                                    }
                                    count = countBySuyPkMain[suyPkMain];
                                }



                                if (isDup)
                                {
                                    // The photo file base uses "_DUP_n" and is built from the
                                    // number before it changes, while the displayed number gets
                                    // "_중복_n". For example, a number of "N" with count 2 gives the
                                    // file base "N_DUP_2" and the display "N_중복_2". A blank number
                                    // still gives a base such as "_DUP_1", so duplicate rows get
                                    // file names even without a management number.
                                    DupFix = $"{outputItem.SuyonggaManagementNumber}_DUP_{count:N0}";

                                    // 중복된 수용가에 대해선 관리번호 뒤에 넘버링 붙이기
                                    outputItem.SuyonggaManagementNumber = $"{outputItem.SuyonggaManagementNumber}_중복_{count:N0}";

                                    // The two file name entries are replaced together, so index 0
                                    // and index 1 keep the same base, and the suffixes added below
                                    // tell the two files apart.
                                    outputItem.AttatchedPhotoFileNameList.Clear();
                                    outputItem.AttatchedPhotoFileNameList.Add(DupFix);
                                    outputItem.AttatchedPhotoFileNameList.Add(DupFix);

                                }


                                // emptyFilek1 and emptyFilek2 stay false in this method, so only a
                                // null file or a short name list counts as an absent photo below.
                                FileInfoViewModel? file1 = null;
                                FileInfoViewModel? file2 = null;
                                var emptyFilek1 = false;
                                var emptyFilek2 = false;

                                // Both types take the files with FileIndex 0 and 1. The default
                                // branch is not reached, because the outer switch has already
                                // skipped any other type.
                                switch (mngType)
                                {
                                    case MngType.설비_함_교체:
                                        file1 = attatchedFileList.FirstOrDefault(i => i.FileIndex == 0);
                                        file2 = attatchedFileList.FirstOrDefault(i => i.FileIndex == 1);
                                        break;
                                    case MngType.설비_밸브_교체:
                                        file1 = attatchedFileList.FirstOrDefault(i => i.FileIndex == 0);
                                        file2 = attatchedFileList.FirstOrDefault(i => i.FileIndex == 1);
                                        break;
                                    default:
                                        LogUtil.AddLog($"유효하지 않은 관리타입({mngType})");
                                        continue;
                                }

                                // File1 사진 저장
                                {
                                    // 파일이 존재하지 않거나 파일 데이터가 NULL인 경우
                                    if (file1 == null || emptyFilek1 || outputItem.AttatchedPhotoFileNameList.Count < 1)
                                    {
                                        // A slot fails when no file has that index or when no file
                                        // name was assigned to the row, as happens for a blank
                                        // management number.
                                        itemErrLog = $"파일 데이터가 없음";
                                        itemErrLog += emptyFilek1 ? "(파일 메타데이터만 존재)" : "";
                                        itemErrLog += $"- MngType: {mngType} / File1: {outputItem.AttatchedPhotoFileTitleList[0]}";

                                        LogUtil.AddLog(itemErrLog);
                                        saveFailList.Add($"MngType: {mngType} / File1: {outputItem.AttatchedPhotoFileTitleList[0]}");
                                    }
                                    else
                                    {
                                        var extension1 = Path.GetExtension(file1.DisplayName);
                                        string? fileSavePath1 = null;

                                        // Whatever the source file's extension, the saved name
                                        // ends in "_Pic1.png", which is the name BuildPage writes
                                        // into {{PHOTO1_PATH}}. The bytes are written as they are,
                                        // without conversion.
                                        if (string.IsNullOrEmpty(extension1) == true)
                                        {
                                            // 확장자가 없는 경우 결과 파일명을 그대로 사용

                                            fileSavePath1 = Path.Combine(mngTypePhotoPath, outputItem.AttatchedPhotoFileNameList[0]);
                                            fileSavePath1 += "_Pic1.png";

                                        }
                                        else
                                        {
                                            # region 확장자 처리 생략
                                            // 확장자가 있는 경우에도 결과 파일명을 그대로 사용
                                            fileSavePath1 = Path.Combine(mngTypePhotoPath, outputItem.AttatchedPhotoFileNameList[0]);
                                            fileSavePath1 += "_Pic1.png";
                                            #endregion 
                                        }

                                        // A null return from ConvertByteArrayToFile counts as a
                                        // failed save. The failure is logged and listed, and the
                                        // loop continues with the next slot.
                                        if (LanvoRix.Util.ConvertByteArrayToFile(file1.FileData, fileSavePath1, false) == null)
                                        {
                                            itemErrLog = "파일 저장 실패";
                                            itemErrLog += $"- MngType: {mngType} / File1: {outputItem.AttatchedPhotoFileTitleList[0]}";

                                            LogUtil.AddLog(itemErrLog);
                                            saveFailList.Add($"MngType: {mngType} / File1: {outputItem.AttatchedPhotoFileTitleList[0]}");
                                        }
                                    }
                                }

                                // File2 사진 저장
                                {

                                    // 파일이 존재하지 않거나 파일 데이터가 NULL인 경우
                                    if (file2 == null || emptyFilek2 || outputItem.AttatchedPhotoFileNameList.Count < 2)
                                    {
                                        itemErrLog = $"파일 데이터가 없음";
                                        itemErrLog += emptyFilek2 ? "(파일 메타데이터만 존재)" : "";
                                        itemErrLog += $"- MngType: {mngType} / File2: {outputItem.AttatchedPhotoFileTitleList[1]}";
                                        LogUtil.AddLog(itemErrLog);
                                        saveFailList.Add($"MngType: {mngType} / File2: {outputItem.AttatchedPhotoFileTitleList[1]}");
                                    }
                                    else
                                    {
                                        // The second photo follows the same rule as the first,
                                        // with "_Pic2.png" to match {{PHOTO2_PATH}}.
                                        var extension2 = Path.GetExtension(file2.DisplayName);
                                        string? fileSavePath2 = null;

                                        if (string.IsNullOrEmpty(extension2) == true)
                                        {
                                            // 확장자가 없는 경우 결과 파일명을 그대로 사용

                                            fileSavePath2 = Path.Combine(mngTypePhotoPath, outputItem.AttatchedPhotoFileNameList[1]);
                                            fileSavePath2 += "_Pic2.png";

                                        }
                                        else
                                        {
                                            // 확장자가 있는 경우에도 결과 파일명을 그대로 사용
                                            fileSavePath2 = Path.Combine(mngTypePhotoPath, outputItem.AttatchedPhotoFileNameList[1]);
                                            fileSavePath2 += "_Pic2.png";
                                        }

                                        if (LanvoRix.Util.ConvertByteArrayToFile(file2.FileData, fileSavePath2, false) == null)
                                        {
                                            itemErrLog = "파일 저장 실패";
                                            itemErrLog += $"- MngType: {mngType} / File2: {outputItem.AttatchedPhotoFileTitleList[1]}";

                                            LogUtil.AddLog(itemErrLog);
                                            saveFailList.Add($"MngType: {mngType} / File2: {outputItem.AttatchedPhotoFileTitleList[1]}");
                                        }
                                    }

                                }
                                itemErrLog = null;
                            }
                            #endregion 목록의 파일명을 기준으로 이미지 파일 조회


                            #region 서식 저장


                            // HTML 저장
                            string? errmsg1 = null;
                            string? errmsg2 = null;

                            // The finished page is written beside the copied template in the type
                            // folder, so the relative "사진폴더/" links in each page resolve from
                            // there.
                            string outputHtmlPath = Path.Combine(mngTypePath, "계량기설비작업사진대지(" + mngTypeName + ")" + ".html"); // 결과 파일 경로

                            var cx = CancellationToken.None;

                            // 템플릿 로드
                            var tpl = await File.ReadAllTextAsync(mngTypeHtmlPath, cx);

                            #region html 사진 출력 파일 path 처리
                            // errmsg1 receives the header, meaning everything up to the body tag
                            // with {{TYPE}} replaced. errmsg2 receives the first "paper" block,
                            // which is repeated as the template for each page.
                            errmsg1 = BuildPageHeader(tpl, mngType);

                            // 페이지 생성 템플릿 분리 (반복 블록)
                            errmsg2 = BuildPageTemplate(tpl);

                            #endregion html 사진 출력 파일 path 처리

                            #region 계량기함 or 앵글밸브 -> html 출력 처리
                            // StreamWriter로 스트리밍 쓰기
                            await using var fs = new FileStream(outputHtmlPath,
                                FileMode.Create,
                                FileAccess.Write,
                                FileShare.None,
                                bufferSize: 64 * 1024,
                                options: FileOptions.Asynchronous | FileOptions.SequentialScan);

                            #region 2.0 페이지 단위로 처리하기
                            var index = 0;
                            // UTF-8 without a byte order mark is used. Both await using
                            // declarations dispose at the end of this loop iteration, the writer
                            // before the stream, so each type's file is closed before the next
                            // type starts.
                            await using var writer = new StreamWriter(fs, new UTF8Encoding(encoderShouldEmitUTF8Identifier: false), bufferSize: 64 * 1024);
                            // 페이지 본문 생성
                            var sb = new StringBuilder();
                            var page = default(string?);
                            // Every page of this type is first built into one StringBuilder, and
                            // then the header, the pages and the footer are written in three
                            // calls.
                            foreach (var item in photoOutputListItemByTypeList)
                            {
                                page = BuildPage(errmsg2, item);
                                sb.Append(page);
                            }

                            // 제목 섹션 기입
                            await writer.WriteLineAsync(errmsg1);

                            // 페이지 본문 섹션 기입
                            page = sb.ToString();
                            // The page body goes between the header, which ends with the body tag,
                            // and the closing footer, giving one complete HTML document for each
                            // management type.
                            await writer.WriteLineAsync(page);

                            // 파일 끝 섹션 기입
                            await writer.WriteLineAsync(htmlFooter);

                            // 버퍼에 담아둔 데이터를 강제로 파일에 밀어넣어서 저장 보장
                            await writer.FlushAsync(cx);

                            itemErrLog = null;
                            #endregion 2.0 페이지 단위로 계량기함 or 앵글밸브 처리하기

                            #endregion 계량기함 or 앵글밸브 -> html 출력 처리

                            #endregion 서식 저장
                        }
                        #endregion 사진대지 출력

                    }, "사진대지 처리");
                    #endregion 사진대지 처리 : 수용가, 사진, 서식

                    // errLog stays blank unless a photo batch failed inside the progress action,
                    // so the completion message and the list re-query are skipped after such a
                    // failure.
                    if (string.IsNullOrWhiteSpace(errLog))
                    {

                        DialogManager.DisplayMessage(Overlay, "사진대지 처리 완료");
                        await QueryAsync(QueryParameterVM);
                    }
                }
                #endregion 2.2 출력 dto 내용 채우기


            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
        finally
        {
            // IsAllSearch is reset on every exit, whether or not QueryAllListAsync ran.
            QueryParameterVM.IsAllSearch = false;
        }

    }
    #endregion 사진대지 처리

    #endregion CanCommand, Command

    #region Methods

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);

    }

    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        // Dirty state is cleared before querying so the apply command starts out disabled.
        await base.LoadAsync(loadParam, caller);

        // DirtyMessage를 비움
        IsDirtyMessageList = Enumerable.Empty<string>();
        // Clearing the message list comes first, and IsDirty is then set to false explicitly,
        // before the apply command is told to re-check.
        IsDirty = false;

        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();


        // A load parameter of the query DTO type is queried as it is and is not copied into
        // QueryParameterVM. Any other parameter, including null, queries with the dialog's own
        // QueryParameterVM.
        if (loadParam is MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel loadParamDto)
        {
            await QueryAsync(loadParamDto);
        }
        else
        {
            await QueryAsync(QueryParameterVM);
        }
    }

    /// <summary>
    /// The argument passed in is ignored, and the base class receives its cached LoadParam instead.
    /// </summary>
    public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        //캐쉬 파라메터 사용
        await base.ReLoadAsync(LoadParam, caller);
    }


    /// <summary>
    /// The message handler queries again only when the message's TargetList names this menu type.
    /// That includes the reload this dialog sends after removing bookmarks.
    /// </summary>
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);

        // VM이 초기화될 때 메시지 구독
        MessagingService = MessagingManager.Instance;

        // 데이터 리로드 메시지 구독
        MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
        {
            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

            // 다른 메뉴에서 변경 요청시 자신의 타입과 일치하는 경우에만 리로드
            var retn = message != null &&
                    message.TargetList.Contains(MenuType.계량기_설비작업_이력);

            if (retn == true)
            {
                await QueryAsync(QueryParameterVM);
            }
        });
    }



    /// <summary>
    /// Dispose runs before the base teardown, so handlers and messages are released before the base
    /// class cleans up.
    /// </summary>
    public override void Destroyed()
    {
        Dispose();
        base.Destroyed();
    }

    /// <summary>
    /// The disposedValue guard makes a second call skip the cleanup and go straight to the base
    /// Dispose.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                // The handlers are removed with the same event names and delegates used in the
                // constructor. Any mismatch would leave a handler attached to the list VM.
                WeakEventManager<ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);

                WeakEventManager<ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // The query parameter VM is disposed and set to null here, so commands that read
                // QueryParameterVM after disposal find null.
                QueryParameterVM?.Dispose();
                QueryParameterVM = null!;

                MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);

            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// #! QueryAsync
    /// 비동기 조회
    /// 화면갱신을 위해 excute를 task로 처리한 bad-case
    /// </summary>
    /// <param name="loadParam"></param>
    public async Task QueryAsync(object loadParam)
    {
        try
        {
            // Only a MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel starts a query. Any
            // other value, including null, is appended to LogStr, which is then shown in an alert.
            // The finally block always clears LogStr and IsBusy.
            if (loadParam is MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel Vm)
            {

                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report(Res.common_Begin ?? "");



                    // Every QueryAsync call starts at page 1 with 100 rows per page and AsAsync
                    // false, so the list returns to the first page whatever page it was on.
                    var queryParam = new PaginationQueryItemViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel>(
                        pageMoveType: PageMoveType.InitPage,
                        currentPageIndex: 0,
                        targetPageIndex: 1,
                        itemsPerPageCount: 100, // 기본값 default 페이지 100건 
                        payload: Vm
                    )
                    { AsAsync = false };

                    LastPageQueryParam = queryParam;

                    // The page command is executed on a thread-pool thread. The list VM's own
                    // handlers, such as ItemsLoaded and RunCompleted, log their thread for this
                    // reason.
                    await Task.Run(() =>
                    {
                        SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                    });


                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery);
            }
            else
            {
                var sbError = $"loadParam type mismatch: {loadParam}";

                // Several messages stack up with a dashed separator. For example, an existing
                // entry followed by a type mismatch gives "old\r\n---------------\r\nloadParam
                // type mismatch: …".
                if (string.IsNullOrWhiteSpace(LogStr) == true)
                {
                    LogStr = sbError ?? "";
                }
                else
                {
                    LogStr += "\r\n---------------\r\n" + sbError;
                }

            }

            // LogStr(로그)에 오류 내용(Alert)이 있는 경우 Alert메시지 표시
            if (string.IsNullOrWhiteSpace(LogStr) == false)
            {
                // Any text in LogStr at this point is shown, whether this method wrote it or other
                // code set it during the query.
                IsBusy = false;
                LogUtil.AddLog(LogStr);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            IsBusy = false;
        }
        finally
        {
            LogStr = "";
            IsBusy = false;
        }
    }

    /// <summary>
    /// #! QueryAllListAsync
    /// 전체 수용가번호 조회
    /// 원격의 수배의 데이터를 로딩하므로 해당 조회에 영향이 없는 조건을 MaximumRecordCountPerPage 최대값 기준으로 Raw 데이터로 반환
    /// </summary>
    /// <param name="loadParam"></param>
    public async Task<IEnumerable<SuyonggaTotalInfoDtoViewModel>> QueryAllListAsync(MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel loadParam)
    {
        // The result is null on failure or a null parameter, an empty sequence when the query
        // succeeds with no rows, and the server's item list otherwise. The request payload is
        // QueryParameterVM itself, and loadParam only has to pass the type check.
        IEnumerable<SuyonggaTotalInfoDtoViewModel>? result = null;
        string? errorLog = null;

        // The parameter is already of this type, so the pattern fails only for null, which leaves
        // the result null.
        if (loadParam is MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel Vm)
        {
            await RunActionInProgressAsync(async progress =>
            {
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                progress?.Report(Res.common_Begin ?? "");
                // IsAllSearch is true for the whole request and is reset after the progress
                // action. Page size int.MaxValue asks for every row in one request.
                QueryParameterVM.IsAllSearch = true;

                var queryParam = new PaginationQueryItemViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel>(
                    pageMoveType: PageMoveType.InitPage,
                    currentPageIndex: 0,
                    targetPageIndex: 1,
                    itemsPerPageCount: int.MaxValue, // 기본값 default 페이지 최대 건수
                    payload: QueryParameterVM
                )
                { AsAsync = true };

                // 전체 목록 조회
                var queryResult = await MainVM.DataQueryMeterUnitFacilityWorkHistory(queryParam, false);
                var runResult = queryResult.QueryResult;

                if (runResult.IsSuccess)
                {
                    var list = queryResult.ResultData.Items;

                    // 데이터가 없는 경우
                    if (list.IsNullOrEmpty())
                    {
                        errorLog = "조회결과가 없습니다!";
                        runResult = new RunResult(false, errorLog);
                        result = Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();
                    }
                    else
                    {
                        // The server's item list is returned as it is. OnPhotoSave then filters
                        // and processes these rows.
                        result = list;
                    }
                }
                else
                {
                    errorLog = queryResult.ErrorLog;
                    // BadCase: 메시지를 누적함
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
        }
        else
        {
            errorLog = $"loadParam type mismatch: {loadParam}";
        }

        QueryParameterVM.IsAllSearch = false;
        return result;
    }

    /// <summary>
    /// The column list VM is built from the AppConfig entries for filterTarget. Its search filter
    /// matches column names case-insensitively, and its checked state is written back into those
    /// same AppConfig entries whenever checks change. On any exception an empty list VM with no
    /// parent is returned.
    /// </summary>
    public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(
        DataGridColumnFilterTarget filterTarget)
    {
        try
        {
            ItemsControlViewModel<object, DataColumnItem>? listVM = new ItemsControlViewModel<object, DataColumnItem>(null);

            // Data Filter 항목 itemsVM 생성
            listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
            {
                GetItemDisplayNameDelegate = item => item.ColumnName,
                GetItemCategoryDelegate = item => item.ColumnGroup
            };

            //ItemsVM 장비 필터 조건 설정
            listVM.Filter = (obj) =>
            {

                // A blank keyword shows every column. Otherwise the lower-cased column name must
                // contain the lower-cased keyword.
                if (obj is DataColumnItem objDisplayItem)
                {

                    var keyword = listVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(keyword))
                    {
                        return true;
                    }

                    keyword = keyword.ToLower();

                    string objItem = objDisplayItem.ColumnName.ToLower();


                    return objItem.Contains(keyword);

                }

                return true;
            };

            listVM.InitiaizeVM();

            // On each check change, the checked column types are collected, every AppConfig entry
            // for this target is marked selected or not, and PaginationInfo lists the checked
            // names.
            listVM.ItemCheckedChanged += (sender, e) =>
            {
                CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList() ?? null;

                #region Item Check 변경사항 설정파일에 반영
                // AppConfig.DataGridColumnFilteListDict기준으로 설정/저장하도록 함
                foreach (var i in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                {
                    // Fixed columns stay selected even when unchecked. For example, an entry with
                    // IsFixedSelected true keeps IsSelected true, while an unchecked normal column
                    // becomes false.
                    if (i.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(i.ColumnType))
                    {
                        i.IsSelected = true;
                    }
                    else
                    {
                        i.IsSelected = false;
                    }
                }
 
                #endregion Item Check 변경사항 설정파일에 반영

                #region Check Log Print
                var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();

                LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                #endregion 

                listVM.PaginationInfo =
                    listVM.CheckedItems
                    .Select(i => $"{i.DisplayName}")
                    .AggregatedPrint();
            };
            // The same AppConfig list is loaded into the VM, and its IsSelected values are then
            // copied onto both the item VM and its payload by matching ColumnType.
            var loadList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
            if (!loadList.IsNullOrEmpty())
            {
                listVM.LoadData(loadList);

                // 기존 정보에 기반하여 상태 업데이트
                foreach (var item in listVM.Items)
                {
                    // Every item is compared with every config entry. When two entries share a
                    // ColumnType, the later one decides.
                    foreach (var i in loadList)
                    {
                        if (i.ColumnType == item.Payload.ColumnType)
                        {
                            // item.Payload, subItem1ViewModel.IsSelected, subItem2ViewModel.IsSelected; 일치됨
                            item.Payload.IsSelected = item.IsSelected = i.IsSelected;
                        }
                    }
                }
            }
            else
            {
                LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY");
            }
            return listVM;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            return new ItemsControlViewModel<object, DataColumnItem>(null)
            {

            };
        }
    }

    /// <summary>
    /// 사진대지 조회 및 출력
    /// 계량기설비작업이력의 유지관리 키로 첨부 사진 파일을 조회
    /// </summary>
    /// <param name="maintenanceKeyList"></param>
    /// <returns></returns>
    public async Task<IEnumerable<FileInfoViewModel>?> QueryAttatchedFileAsync(IEnumerable<string> maintenanceKeyList, ImgOutKind imgOutKind = ImgOutKind.사진대지)
    {
        // The error text is reset first, so after the call _imgOutErrLog holds only this call's
        // error. A null or empty key list returns null at once without setting it.
        _imgOutErrLog = null!;
        IEnumerable<FileInfoViewModel>? result = null;
        string? errorLog = null;
        if (maintenanceKeyList.IsNullOrEmpty())
        {
            errorLog = "maintenanceKeyList is NULL";
            return result;
        }

        RunResult? runResult = null;
        var fileCount = 0;
        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

        // All keys of one batch go in a single server call, together with the requested image
        // kind.
        var queryResult = await MainVM.DataQueryCompletionPhotoOutputByPeriodByAttatchedFilesByMeterUnit(
        maintenanceKeyList,
        imgOutKind: imgOutKind);
        runResult = queryResult.QueryResult;

        if (runResult.IsSuccess)
        {
            var list = queryResult.ResultData.DataList;
            fileCount = list.Count();

            var totalCount = queryResult.ResultData.TotalCount;
            LogUtil.AddLog($"totalCount={totalCount} / fileCount={fileCount}");
            
            // A successful call with zero files returns an empty sequence rather than null, and
            // the "no files" text is still logged and kept in _imgOutErrLog. OnPhotoSave treats
            // only null as a failure.
            if (fileCount <= 0)
            {
                errorLog = "조회결과 파일이 없습니다!";
                runResult = new RunResult(false, errorLog);
                result = Enumerable.Empty<FileInfoViewModel>();
            }
            else if (!list.IsNullOrEmpty())
            {
                result = list;
            }
        }
        else
        {
            errorLog = queryResult.ErrorLog;
            // BadCase: 메시지를 누적함
            if (string.IsNullOrWhiteSpace(errorLog))
            {
                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
            }
            else
            {
                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
            }
        }
        // Any error text is logged and kept for the caller, which appends it to its failure alert.
        if (!string.IsNullOrWhiteSpace(errorLog))
        {
            LogUtil.AddLog(errorLog);
            _imgOutErrLog = errorLog;
        }
        return result;
    }

    #endregion Methods
    #region EventHandler
    /// <summary>
    /// A failed run shows its Reason in an alert posted through BeginInvoke. Successful runs only
    /// write the log line.
    /// </summary>
    private void RunCompleted(object? sender, RunResultEventArgs e)
    {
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
    private void ItemsLoaded(object? sender, EventArgs e)
    {
        LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        if (SuyonggaTotalInfoListVM != null)
        {
            var itemsCount = SuyonggaTotalInfoListVM.Items.Count();

            // AttachedData is cast explicitly, so a null value passes through as null, while an
            // object of any other type would throw InvalidCastException.
            QueryParameterVM.ToggleFilterVM = (MeterUnitFacilityWorkHistoryDtoViewModel)SuyonggaTotalInfoListVM.AttachedData;
            // The status text shows the loaded row count and the word "AttachedData" when that
            // data is present.
            SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {((SuyonggaTotalInfoListVM.AttachedData != null) ? "AttachedData" : null)} ";
        }
    }
    private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        var cv = SuyonggaTotalInfoListVM.ItemCollectionView;


        if (cv != null)
        {
            LogUtil.AddLog($"ItemCollectionChanged / Total Count: {cv.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }
    }
    private void ItemSelectionChanged(object? sender, ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        // Only the first item in the event counts. An event with no items changes nothing.
        var item = e.Items.FirstOrDefault();

        if (item != null)
        {
            if (item.Payload.SuyonggaInfo != null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo = $"{item.Payload.SuyonggaInfo.SuyonggaTitle}/{item.Payload.SuyonggaInfo.MeterManId}";

                SelectedSuyongga = item.Payload;
            }
            else
            {
                // A row without customer info clears both the dialog's selection and the side
                // panel's customer.
                SelectedSuyongga = null;
                SubPanelVM.SuyonggaTotalInfo = null;
            }
        }
    }



    /// <summary>
    /// The status text lists the titles of all checked rows, joined by AggregatedPrint, and is
    /// rebuilt on every check change.
    /// </summary>
    private void ItemCheckedChanged(object? sender, ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {

        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

        // 체크 항목 출력 2024.05.07 명시적으로 구분하기 위해 이와 같이 표시함
        SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems
            .Select(i => i.Payload.SuyonggaInfo?.SuyonggaTitle)
            .AggregatedPrint();

    }

    private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
    }
    /// <summary>
    /// SetPaginationCondition 참고 필요 CellDoubleClickEvent
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void CellDoubleClick(object? sender, ItemsControlViewModel<MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {
        // Double-clicking a cell only writes a log line; no menu opens from this handler.
        LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
    }

    /// <summary>
    /// A row counts as staged only when BookMarkStat equals exactly NO|INTERIM_ADD, a pending
    /// addition, or YES|INTERIM_REMOVE, a pending removal; any other flag mix is ignored. The add
    /// list is assigned before the remove list, so HasOnlyRemoveItems reads the new popup flag.
    /// When nothing is staged, the two lists keep their last values.
    /// </summary>
    private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
    {
        // The selected item is read only for the log line; it may be null when no row is selected.
        var vm = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        var groupAssign = e.AssignBookmarkGroup;

        LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={vm?.SuyonggaInfo.IsBookmarked} / BookMarkStat={vm?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={groupAssign} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        // 관심수용가 저장 필요여부 재검사
        // 관심수용가등록 플래그 셋
        IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
        if (IsDirty == true)
        {
            var addOrDeleteItemCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            // 타이틀로 찍어보기
            SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
            // The add and remove lists are deferred Where queries over RawItems, so each Count()
            // and each later enumeration re-reads the current bookmark states.
            var countAdd = SuyonggaInfoListToBookmarkAdd.Count();

            SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            var countRemove = SuyonggaInfoListToBookmarkRemove.Count();

            var msgList = new List<string>();
            var dirtyMsgTarget = $"- {Res.common_InterestGroup}";
            var strAll = $"{Res.common_All}: {addOrDeleteItemCount}";
            string? strAdd = null;
            string? strDel = null;
            if (countAdd > 0)
            {
                strAdd = $" / {Res.common_Add}: {countAdd}";
            }
            if (countRemove > 0)
            {
                strDel = $" / {Res.common_Delete}: {countRemove}";
            }

            // For example, 2 additions and 1 removal give "- {group}({all}: 3 / {add}: 2 /
            // {delete}: 1)" with localized labels. A part with a count of zero is left out.
            dirtyMsgTarget += $"({strAll}{strAdd}{strDel})";
            msgList.Add(dirtyMsgTarget);
            IsDirtyMessageList = msgList;
        }
        else
        {
            // Empty로 IsDirtMessageList Empty 처리 시 IsDirty = false;로 자동 초기화 처리됨
            IsDirtyMessageList = Enumerable.Empty<string>();
        }
        // The apply command re-checks CanExecute, which follows the IsDirty value set above.
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
    }

    #endregion EventHandler
    #region 사진대지 Helper함수

    /// <summary>
    /// QueryAttatchedFileAsync writes this field, and OnPhotoSave appends it to the alert when a
    /// photo batch fails.
    /// </summary>
    private string? _imgOutErrLog;
    /// <summary>
    /// 페이지 헤더 렌더링
    /// 2025.05.14 반입
    /// </summary>
    /// <param name="html"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    internal static string BuildPageHeader(string html, MngType type)
    {

        // {{TYPE}} is replaced in the whole template, but only the text up to and including the
        // first body tag, matched case-insensitively, is returned. Without a body tag, IndexOf
        // gives -1 and the result is the first 5 characters.
        if (string.IsNullOrWhiteSpace(html))
            throw new ArgumentNullException(nameof(html));



        html = html.Replace("{{TYPE}}", Encode(type.GetDisplayAttributeInfo<MngType>(DisplayAttrType.NAME) ?? ""));



        // <body> 태그까지를 헤더로 사용
        var startIdx = html.IndexOf("<body>", StringComparison.OrdinalIgnoreCase);
        return html.Substring(0, startIdx + "<body>".Length);


    }

    /// <summary>
    /// 페이지 템플릿 렌더링
    /// 2025.05.14 반입
    /// </summary>
    /// <param name="html"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    /// <exception cref="Exception"></exception>
    internal static string BuildPageTemplate(string html)
    {
        // The returned block runs from the first "paper" div up to the next "paper" div, or up to
        // the closing body tag when there is only one. A template with several paper divs
        // therefore repeats only its first one. {{TYPE}} here is still the raw placeholder that
        // BuildPage fills for each item.
        if (string.IsNullOrWhiteSpace(html))
            throw new ArgumentNullException(nameof(html));



        var startIdx = html.IndexOf("<div class=\"paper\"", StringComparison.OrdinalIgnoreCase);
        if (startIdx < 0)
        {
            throw new Exception("페이지 템플릿을 찾을 수 없습니다.");
        }
        var endIdx = html.IndexOf("<div class=\"paper\"", startIdx + "<div class=\"paper\"".Length, StringComparison.OrdinalIgnoreCase);
        if (endIdx < 0)
        {
            endIdx = html.IndexOf("</body>", StringComparison.OrdinalIgnoreCase);
        }

        return html.Substring(startIdx, endIdx - startIdx);
    }

    /// <summary>
    /// 사진 파일에 대한 html 경로의 구분자를 '/'로 변환
    /// 2025.05.14 반입
    /// </summary>
    internal static string ToRelativeHtmlPath(string path)
        => path.Replace("\\", "/");

    /// <summary>
    /// Null becomes an empty string, and markup characters are HTML-encoded. For example, "&lt;a
    /// &amp; b&gt;" becomes "&amp;lt;a &amp;amp; b&amp;gt;".
    /// </summary>
    internal static string Encode(string text)
        => WebUtility.HtmlEncode(text ?? string.Empty);


    /// <summary>
    /// 사진대지 출력 정보 반환
    /// 2025.05.14 반입
    /// </summary>
    /// <param name="template"></param>
    /// <param name="item"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    private string BuildPage(
        string template,
        PhotoOutputListByMeterUnitFacilityWorkItemDtoViewModel item)
    {

        // Text values are HTML-encoded, and photo paths are not encoded but have backslashes
        // turned into "/". ElementAtOrDefault returns null for an empty name list, which gives
        // "사진폴더/_Pic1.png". AttatchedPhotoFileTitleList must hold at least two entries, or its
        // indexer throws.
        if (string.IsNullOrWhiteSpace(template))
            throw new ArgumentNullException(nameof(template));

        // The management number title comes from this dialog's current CustomerSite label, so
        // every page in one run uses the same heading.
        ArgumentNullException.ThrowIfNull(item, nameof(item));


        // 실제 이미지 경로로 치환              
        return template
            .Replace("{{TITLE}}", Encode(item.Title ?? ""))
            .Replace("{{TYPE}}", Encode(item.MngType.GetDisplayAttributeInfo<MngType>(DisplayAttrType.NAME) ?? ""))

            .Replace("{{SUYONGGA_NO_TITLE}}", Encode(SuyonggaManagementNumberTitle ?? ""))
            .Replace("{{SUYONGGA_NO}}", Encode(item.SuyonggaManagementNumber ?? ""))
            .Replace("{{ADDRESS}}", Encode(item.SuyAddr1 ?? ""))
            .Replace("{{MEMO}}", Encode(item.Note ?? ""))

            .Replace("{{PHOTO1_TITLE}}", Encode(item.AttatchedPhotoFileTitleList[0] ?? ""))
            .Replace("{{PHOTO2_TITLE}}", Encode(item.AttatchedPhotoFileTitleList[1] ?? ""))

            .Replace("{{PHOTO1_PATH}}", ToRelativeHtmlPath("사진폴더/" + item.AttatchedPhotoFileNameList.ElementAtOrDefault(0) + "_Pic1.png"))
            .Replace("{{PHOTO2_PATH}}", ToRelativeHtmlPath("사진폴더/" + item.AttatchedPhotoFileNameList.ElementAtOrDefault(1) + "_Pic2.png"))

            ;

    }

    #endregion 사진대지 Helper함수
}
