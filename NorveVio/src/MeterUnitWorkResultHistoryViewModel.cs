/*
 * Backs a dialog that lists 수용가 records page by page through
 * MainVM.DataQueryMeterUnitWorkResultHistory. A query parameter VM, a toggleable sub panel and a
 * column selector are built around that list. The constructor wires them in a fixed order: first
 * the parameter VM, then the list VM with its filter and weakly held handlers, then the column
 * filter list that the column selector shares. Checks in the side panel's target filter pass
 * through one handler into QueryParameterVM.TargetFilter and TargetIdList, and are also saved per
 * menu in MainVM.SideFilterSelectionStateDict. The bookmark add and remove lists set the flags for
 * the bookmark popups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.IO.Packaging;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.WebSockets;
using System.Windows;
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;

namespace NorveVio;


public partial class MeterUnitWorkResultHistoryViewModel : DialogViewModel
{
    #region Constructor
    /// <summary>
    /// parentViewModel goes to the base DialogViewModel and defaults to null. Each child VM created
    /// here takes this instance as its parent. MainVM must be assigned before SubPanelVM and the
    /// list VM are built, because both read from it.
    /// </summary>
    public MeterUnitWorkResultHistoryViewModel(ViewModelBase parentViewModel = null)
    : base(parentViewModel)
    {
        WhoAmI = "계량기 작업결과이력 VM";
        // The title comes from the NAME display attribute of MenuType.계량기작업결과이력, the same value
        // SelectedMenuType starts with.
        TitleText = MenuType.계량기작업결과이력.GetDisplayAttributeInfo<MenuType>
        (DisplayAttrType.NAME);

        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;
        // The parameter VM is given this VM's QueryCommand and ExcelExportCommand, so both VMs
        // hold the same command instances.
        QueryParameterVM = new MeterUnitWorkResultHistoryQueryParameterDtoViewModel(this)
        {
            QueryCommand = QueryCommand,
            ExcelExportCommand = ExcelExportCommand
        };

        // The sub panel is built for the current customer site and starts switched off
        // (IsSubPanelOn false) with its toggle visible. Its tab content gets a scrollable height
        // of 900.
        SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
        {
            SubPanelTabItemScrollableAreaHeight = 900,
            IsSubPanelOn = false,
            IsSubPanelToggleVisible = true
        };

        MeterUnitWorkResultHistoryDtoVM = new MeterUnitWorkResultHistoryDtoViewModel(this);

        #region SuyonggaTotalInfoListVM
        // The list VM is created only when none exists yet. All of its filter, loading and event
        // wiring sits inside this guard.
        if (SuyonggaTotalInfoListVM is null)
        {
            // Items are labelled by SuyonggaTitle and grouped by SuyonggaNumber. The group falls
            // back to "" when SuyonggaInfo is null, so every item still gets a category. Pages are
            // fetched through MainVM.DataQueryMeterUnitWorkResultHistory.
            SuyonggaTotalInfoListVM = new ItemsControlViewModel
            <MeterUnitWorkResultHistoryQueryParameterDtoViewModel,
            SuyonggaTotalInfoDtoViewModel>(this)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = (item) => item.SuyonggaInfo?.SuyonggaTitle,
                GetItemCategoryDelegate = (item) => item.SuyonggaInfo?.SuyonggaNumber ?? "",
                PageQueryDelegate = MainVM.DataQueryMeterUnitWorkResultHistory
        };
            // The match is a case-insensitive substring test on the title. With SearchKeyword
            // "Park", the title "Central Park A" is kept, because both sides are lowered to "park"
            // and "central park a". A blank or whitespace keyword lets every item through, and so
            // does any object that is not a SuyonggaTotalInfoDtoViewModel.
            SuyonggaTotalInfoListVM.Filter = (obj) =>
            {
                if (obj is SuyonggaTotalInfoDtoViewModel item)
                {
                    string search = SuyonggaTotalInfoListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(search))
                        return true;

                    search = search.ToLower();
                    return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(search);
                }
                return true;
            };

            // InitiaizeVM runs before LoadAsync, so the list is set up before the first page is
            // requested. The returned task is discarded, so the constructor goes on without
            // waiting for the load.
            SuyonggaTotalInfoListVM.InitiaizeVM();
            _ = SuyonggaTotalInfoListVM.LoadAsync(null);

            //이벤트 쓰려면 WeakEventManager<>.AddHandler() 사용 

            WeakEventManager<ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel,
                        SuyonggaTotalInfoDtoViewModel>.RunCompleted), RunCompleted);
            
            // These subscriptions, like the RunCompleted one above, go through WeakEventManager,
            // so the list VM holds only a weak reference and does not keep this VM alive. Each
            // handler must accept the event args type given as the second type argument.
            WeakEventManager<ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel,
                        SuyonggaTotalInfoDtoViewModel>.ItemsLoaded), ItemsLoaded);

            WeakEventManager<ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>
            .AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel,
                SuyonggaTotalInfoDtoViewModel>.ItemCollectionChanged), ItemCollectionChanged);

            WeakEventManager<ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
            .AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel,
                SuyonggaTotalInfoDtoViewModel>.ItemSelectionChanged), ItemSelectionChanged);

            // ItemCheckedChanged is raised with the same ItemSelectionChangedEventArgs type as
            // ItemSelectionChanged, so both handlers take the same argument shape.
            WeakEventManager<ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
            .AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel,
                SuyonggaTotalInfoDtoViewModel>.ItemCheckedChanged), ItemCheckedChanged);

            WeakEventManager<ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>
            .AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel,
                    SuyonggaTotalInfoDtoViewModel>.SelectedCellCollectionChanged), SelectedCellCollectionChanged);

            WeakEventManager<ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>
            .AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel,
                SuyonggaTotalInfoDtoViewModel>.CellDoubleClick), CellDoubleClick);

            WeakEventManager<ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>
            .AddHandler(SuyonggaTotalInfoListVM, nameof(ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel,
                SuyonggaTotalInfoDtoViewModel>.BookMarkStatusChanged), BookMarkStatusChanged);

            // Stores the payload of the list's current selection, or null when nothing is
            // selected. Later reads of SelectedSuyongga still replace it with the only item
            // whenever the list holds exactly one.
            SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;

            SuyonggaTotalInfoListVM.FrozenColumnCount = SuyonggaTotalInfoListVM.FrozenColumnCount;
        }
        #endregion SuyonggaTotalInfoListVM

        // The column filter list for 계량기작업결과이력 is created here and passed to the column selector
        // below, so both work on the same instance.
        DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.계량기작업결과이력);

        // The selector's height is set to 400, and it reads and changes column choices through the
        // shared DataGridColumnFilterListVM.
        ColumnSelectorVM = new ColumnSelectorViewModel(this)
        {
            DataGridColumnFilterListVM = DataGridColumnFilterListVM,
            ColumnSelectorHeight = 400
        };
    }

    #endregion Constructor

    #region Variables

    SubPanelViewModel? _subPanelVM;

    QueryFilterViewModel? _queryFilterVM;
    MeterUnitWorkResultHistoryQueryParameterDtoViewModel _queryParameterVM;
    MeterUnitWorkResultHistoryDtoViewModel _meterUnitWorkResultHistoryDtoVM;
    ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>? _suyonggaTotalInfoListVM;
    /// <summary>
    /// Holds a selection that was set by hand. The SelectedSuyongga getter overwrites it whenever
    /// the list has exactly one item.
    /// </summary>
    SuyonggaTotalInfoDtoViewModel? _selectedSuyongga;
    /// <summary>
    /// Rewritten on every read of HasSingleSuyongga and read nowhere else.
    /// </summary>
    bool _hasSingleSuyongga;
    PaginationQueryItemViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel>? _lastPageQueryParam;
    
    MeterUnitResistAndExportViewModel? _meterUnitResistViewModel;
    MeterUnitResistAndExportViewModel? _meterUnitExportViewModel;

    #region ColumnSelectorVM
    ColumnSelectorViewModel? _columnSelectorVM;
    bool _columnSelectorVisible;
    ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
    IEnumerable<DataColumnType>? _checkedDataGridColumnTypeList;

    #endregion ColumnSelectorVM
    #region BookmarkContext
    bool _showBookMarkGroupPopup;
    bool _hasOnlyRemoveItems;
    IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkAdd;
    IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkRemove;
    #endregion BookmarkContext

    #region CollectionFilterVM
    MeterUniitManagementSidePanelViewModel? _sidePanelVM;
    SuyonggaSearchViewModel? _suyonggaSearchVM;
    #endregion CollectionFilterVM

    #region MeterUnitWorkInfoManagementPopUpVM

    bool _showMeterUnitWorkInfoManagementPopUp;

    bool _meterUnitWorkInfoManagementPopUpStatusAsNew;

    #endregion MeterUnitWorkInfoManagementPopUpVM

    #region CommandBinding
    RelayCommand<object>? _queryCommand;
    RelayCommand<object>? _excelExportCommand;
    RelayCommand<object>? _selectColumnCommand;
    RelayCommand<object>? _applyInterestSuyonggaCommand;
    RelayCommand<object>? _frozenHistoryCommand;
    RelayCommand<object>? _meterUnitWorkRegisterCommand;
    RelayCommand<object>? _meterUnitWorkManagementCommand;
    RelayCommand<object>? _meterUnitWorkManagementByDetailCommand;
    RelayCommand<object>? _meterUnitWorkManagementByWorkResultChangeCommand;
    RelayCommand<object>? _meterUnitWorkManagementByInfoChangeCommand;
    RelayCommand<object>? _maintenanceManagementDetailViewCommand;
    RelayCommand<object>? _overallBySuyonggaCommand;
    RelayCommand<object>? _workResultReflectRequstDataByTaxExportCommand;
    RelayCommand<object>? _workResultReflectRequstDataBySpaceInfoExportCommand;
    #endregion CommandBinding

    #endregion Variables

    #region Properties

    /// <summary>
    /// Key under which this dialog's side filter selections are stored in
    /// MainVM.SideFilterSelectionStateDict.
    /// </summary>
    MenuType _selectedMenuType = MenuType.계량기작업결과이력; 

    public ViewModelMain MainVM { get; init; }
    public UserItemInfo UserInfo { get; set; }

    public SubPanelViewModel? SubPanelVM
    {
        get => _subPanelVM;
        set => SetProperty(ref _subPanelVM, value);
    }

    public QueryFilterViewModel? QueryFilterVM
    {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }

    public MeterUnitWorkResultHistoryQueryParameterDtoViewModel QueryParameterVM
    {
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value);
    }

    public MeterUnitWorkResultHistoryDtoViewModel MeterUnitWorkResultHistoryDtoVM
    {
        get => _meterUnitWorkResultHistoryDtoVM;
        set => SetProperty(ref _meterUnitWorkResultHistoryDtoVM, value);
    }

    public ItemsControlViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>? SuyonggaTotalInfoListVM
    {
        get => _suyonggaTotalInfoListVM;
        set => SetProperty(ref _suyonggaTotalInfoListVM, value);
    }

    public SuyonggaTotalInfoDtoViewModel? SelectedSuyongga
    {
        get
        {
            // 수용가 데이터가 1건인 경우, 수용가를 선택해야 하는 모든 상황에서
            // 해당 1건을 선택 된 데이터로 반환하도록 한다.
            // 수용가 데이터가 1건이 아닐 경우, 데이터 선택 이후에 수동으로 저장해 주어야 한다.
            if (HasSingleSuyongga)
                _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();

            // When the list has one item, RawItems.First() becomes the selection even if that row
            // was never selected. With zero or several items, whatever was stored last is
            // returned.
            return _selectedSuyongga;
        }
        set
        {
            SetProperty(ref _selectedSuyongga, value); 
        }
    }

    public bool HasSingleSuyongga
    {
        get
        {
            // Counts Items on every read, with no caching and no change notification.
            // SuyonggaTotalInfoListVM is read without a null check, so it must already exist,
            // which the constructor ensures.
            _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;

            return _hasSingleSuyongga;
        }
    }

    /// <summary>
    /// True for an empty list. Like HasSingleSuyongga, it is computed on each read and raises no
    /// notification of its own.
    /// </summary>
    public bool HasNoSuyongga => SuyonggaTotalInfoListVM.Items.Count <= 0;

    public PaginationQueryItemViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel> LastPageQueryParam
    {
        get => _lastPageQueryParam;
        set => SetProperty(ref _lastPageQueryParam, value);
    }


    public MeterUnitResistAndExportViewModel? MeterUnitResistViewModel
    {
        get => _meterUnitResistViewModel;
        set => SetProperty(ref _meterUnitResistViewModel, value);
    }

    public MeterUnitResistAndExportViewModel? MeterUnitExportViewModel
    {
        get => _meterUnitExportViewModel;
        set => SetProperty(ref _meterUnitExportViewModel, value);
    }

    public MenuType SelectedMenuType
    {
        get => _selectedMenuType;
        set => SetProperty(ref _selectedMenuType, value);
    }

    #region ColumnSelectorVM
    public ColumnSelectorViewModel? ColumnSelectorVM
    {
        get => _columnSelectorVM;
        set => SetProperty(ref _columnSelectorVM, value);
    }

    public bool ColumnSelectorVisible
    {
        get => _columnSelectorVisible;
        set => SetProperty(ref _columnSelectorVisible, value);
    }
    public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
    {
        get => _dataGridColumnFilterListVM;
        set => SetProperty(ref _dataGridColumnFilterListVM, value);
    }

    public IEnumerable<DataColumnType>? CheckedDataGridColumnTypeList
    {
        get => _checkedDataGridColumnTypeList;
        set => SetProperty(ref _checkedDataGridColumnTypeList, value);
    }

    #endregion ColumnSelectorVM

    #region BookmarkContext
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


    public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkAdd
    {
        get => _suyonggaInfoListToBookmarkAdd;
        set
        {
            // SetProperty returns false when the same reference is assigned again, so the popup
            // flag changes only when a different list comes in. A null or empty list hides the
            // bookmark group popup; any non-empty list shows it.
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

    public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkRemove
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
                // True only when there is something to remove and the group popup is hidden, so
                // the add list must be assigned before this one to be taken into account. Example:
                // an empty add list (popup false) with two items to remove gives true; if both
                // lists are non-empty it gives false.
                HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
            }
        }
    }
    #endregion BookmarkContext

    #region CollectionFilterVM
    public MeterUniitManagementSidePanelViewModel? SidePanelVM
    {
        get => _sidePanelVM;
        set
        {
            // The previous panel is captured before SetProperty replaces the field, so it can
            // still be reached after the assignment.
            var oldSidePanelVM = _sidePanelVM;
            if (SetProperty(ref _sidePanelVM, value))
            {
                // The checked-items handler is attached to the new panel's TargetFilterVM whenever
                // a non-null panel is assigned. The previous panel is unsubscribed only in the
                // branch where null is assigned.
                if (_sidePanelVM != null)
                    _sidePanelVM.TargetFilterVM.AddCheckedItemCollectionChangedEvent(TargetFilterVM_CheckedItemCollectionChanged);
                else
                    oldSidePanelVM?.TargetFilterVM.RemoveCheckedItemCollectionChangedEvent(TargetFilterVM_CheckedItemCollectionChanged);
            }
        }
    }

    /// <summary>
    /// Runs on each change of the side panel's checked items and rebuilds the query target from
    /// them. SidePanelVM and its TargetFilterVM are read without null checks; the handler is
    /// attached only through the SidePanelVM setter.
    /// </summary>
    async void TargetFilterVM_CheckedItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        LogUtil.AddLog("TargetFilterVM_CheckedItemCollectionChanged", LogType.DEBUG);

        if (!SidePanelVM.TargetFilterVM.CheckedItems.IsNullOrEmpty())
        {// 대상필터에 체크한 항목이 있을 때
            // ViewModelMain 의 SideFilterSelectionStateDict 에 이넘 키가 존재하는지 체크
            // 없으면 딕셔너리 추가
            if (!MainVM.SideFilterSelectionStateDict.
                TryGetValue(SelectedMenuType,
                            out Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> stateDict) &&
                            stateDict is null)
            {
                // A new dictionary is added only when the menu has no entry yet. If an entry
                // exists, even with a null value, it is kept here, and the cases below replace it
                // once matching checked items are found.
                stateDict = new();
                MainVM.SideFilterSelectionStateDict.Add(SelectedMenuType, stateDict);
            }

            // 쿼리파라미터에 대상필터이넘 추가
            QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;

            // 대상필터이넘에 따라서 셀렉션을 확인하는 아이템 타입을 지정해야 한다.
            switch (SidePanelVM.TargetFilterVM.SelectedTargetFilterType)
            {
                // Each case keeps only the checked items of the tree item type for that filter,
                // saves them as a list under the filter type, and sets TargetIdList from their
                // payload IDs. If no checked item has that type, the saved state and TargetIdList
                // keep their earlier values, although TargetFilter has already changed.
                case TargetFilterType.사업_단말기업체:
                    if (SidePanelVM.TargetFilterVM.CheckedItems
                        .OfType<TreeViewItemByProjectCompanyInfoViewModel>()
                        is var checkedProjectCompanyInfos &&
                        !checkedProjectCompanyInfos.IsNullOrEmpty())
                    {
                        // The menu's whole dictionary is replaced, so selections saved earlier for
                        // other filter types of this menu are dropped. ToList stores a snapshot of
                        // the checked items at this moment.
                        stateDict = new()
                        {
                            { SidePanelVM.TargetFilterVM.SelectedTargetFilterType, checkedProjectCompanyInfos.ToList() }
                        };

                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = stateDict;

                        // OfType and Select are deferred, so TargetIdList is not a fixed set of
                        // IDs. It is computed again from the CheckedItems sequence read above each
                        // time it is enumerated.
                        QueryParameterVM.TargetIdList = checkedProjectCompanyInfos.Select(i => i.Payload.ProjectCompanyMapId);
                    }

                    break;
                case TargetFilterType.사업소_검침원:
                    if (SidePanelVM.TargetFilterVM.CheckedItems
                       .OfType<TreeViewItemByMeterManInfoViewModel>()
                       is var checkedMeterManInfos &&
                       !checkedMeterManInfos.IsNullOrEmpty())
                    {
                        stateDict = new()
                        {
                            { SidePanelVM.TargetFilterVM.SelectedTargetFilterType, checkedMeterManInfos.ToList() }
                        };

                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = stateDict;

                        QueryParameterVM.TargetIdList = checkedMeterManInfos.Select(i => i.Payload.MeterManId);
                    }

                    break;
                case TargetFilterType.사업소_블록:
                    if (SidePanelVM.TargetFilterVM.CheckedItems
                        .OfType<TreeViewItemByBlockInfoViewModel>()
                        is var checkedBlockInfos &&
                        !checkedBlockInfos.IsNullOrEmpty())
                    {
                        stateDict = new()
                        {
                            { SidePanelVM.TargetFilterVM.SelectedTargetFilterType, checkedBlockInfos.ToList() }
                        };

                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = stateDict;

                        // Example: with the blocks whose BlockId is 3 and 7 checked, TargetIdList
                        // yields 3 and 7, and the saved state becomes {사업소_블록: [those two items]}.
                        QueryParameterVM.TargetIdList = checkedBlockInfos.Select(i => i.Payload.BlockId);
                    }
                        break;
                case TargetFilterType.사업소_행정동:
                    if (SidePanelVM.TargetFilterVM.CheckedItems
                        .OfType<TreeViewItemByDistrictInfoViewModel>()
                        is var checkedLocalGovInfos &&
                        !checkedLocalGovInfos.IsNullOrEmpty())
                    {
                        stateDict = new()
                        {
                            { SidePanelVM.TargetFilterVM.SelectedTargetFilterType, checkedLocalGovInfos.ToList() }
                        };

                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = stateDict;

                        QueryParameterVM.TargetIdList = checkedLocalGovInfos.Select(i => i.Payload.LocGovId);
                    }
                    break;
                // Uses the same tree item type and LocGovId as 사업소_행정동. Only the selected filter
                // type, which is also the saved key, differs.
                case TargetFilterType.사업소_법정동:
                    if (SidePanelVM.TargetFilterVM.CheckedItems
                        .OfType<TreeViewItemByDistrictInfoViewModel>()
                        is var checkedDistrictInfos &&
                        !checkedDistrictInfos.IsNullOrEmpty())
                    {
                        stateDict = new()
                        {
                            { SidePanelVM.TargetFilterVM.SelectedTargetFilterType, checkedDistrictInfos.ToList() }
                        };

                        MainVM.SideFilterSelectionStateDict[SelectedMenuType] = stateDict;

                        QueryParameterVM.TargetIdList = checkedDistrictInfos.Select(i => i.Payload.LocGovId);
                    }
                    break;
            }
        }
        else
        {// 대상필터에 체크한 항목이 없을 때
            // With nothing checked, the filter type is still recorded and an empty ID list
            // replaces any earlier one. The saved selection state in MainVM is left unchanged.
            QueryParameterVM.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
            QueryParameterVM.TargetIdList = Enumerable.Empty<int>();
        }
    }

    

    public SuyonggaSearchViewModel? SuyonggaSearchVM
    {
        get => _suyonggaSearchVM;
        set => SetProperty(ref _suyonggaSearchVM, value);
    }

    
    #endregion CollectionFilterVM

    #region MeterUnitWorkInfoManagementPopUpVM
    public bool ShowMeterUnitWorkInfoManagementPopUp
    {
        get => _showMeterUnitWorkInfoManagementPopUp;
        set => SetProperty(ref _showMeterUnitWorkInfoManagementPopUp, value);
    }

    public bool MeterUnitWorkInfoManagementPopUpStatusAsNew
    {
        get => _meterUnitWorkInfoManagementPopUpStatusAsNew;
        set => SetProperty(ref _meterUnitWorkInfoManagementPopUpStatusAsNew, value);
    }
    #endregion MeterUnitWorkInfoManagementPopUpVM

    List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();

    public List<Dictionary<string, string>> dics
    {
        get { return _dics; }
        set { SetProperty(ref _dics, value); }
    }


    /// <summary>
    /// Worked out from MainVM.CustomerSite on every read. It raises no change notification of its
    /// own, so a change of site is picked up only when the property is read again.
    /// </summary>
    public bool IsUseWorkTypeBySpaceInfo
    {
        get
        {
            // Only the listed servers show work types by space info: a server whose display name
            // is "jalreria", local test, and the test server; every other site gets false.
            if(MainVM.CustomerSite.GetDisplayAttributeInfo<ServerCode>(DisplayAttrType.GROUPNAME) == "jalreria"||
                MainVM.CustomerSite == ServerCode.로컬 || MainVM.CustomerSite == ServerCode.테스트서버)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    #endregion Properties
}
