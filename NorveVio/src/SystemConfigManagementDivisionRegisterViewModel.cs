/*
 * Backs a dialog for registering or editing one division (사업소) and deciding which meter readers,
 * blocks, legal districts and administrative districts belong to it. LoadAsync takes a (query
 * parameter, edit mode) tuple and calls QueryAsync, which loads the division detail through MainVM
 * and fills four observable lists. Items already owned by the division start selected, and every
 * item is stamped with LoadDataTouchTime. The toggle and selection commands change only items
 * owned by this division or unassigned (DivisionId 0), and they stamp a new TouchTime through
 * ListItemCheckToggle. Ok validates the name and description, rebuilds the DTO's lists (every
 * selected item in NEW mode, only items touched since load in MODIFY mode) and saves with INSERT
 * or UPDATE. The reload message handler registered in InitMessaging and removed in Destroyed lets
 * other screens, or this dialog's own restore command, trigger a reload.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;

#endregion

namespace NorveVio
{
    /// <summary>
    /// 사업소 관리 등록 뷰 모델
    /// </summary>
    public class SystemConfigManagementDivisionRegisterViewModel : DialogViewModel
    {
        #region - Ctors -

        /// <summary>
        /// Sets up the dialog identity, resolves the shared main view model and the logged-in user,
        /// and sets the default title. It also gives SystemConfigItemByDivisionInfo a placeholder
        /// object, so the property is non-null before QueryAsync replaces it with the server's DTO.
        /// </summary>
        public SystemConfigManagementDivisionRegisterViewModel(ViewModelBase parentViewModel = null) : base(
            parentViewModel)
        {
            #region - VM 유형 표시 -

            WhoAmI = "환경설정-사업소관리-등록 VM";

            #endregion - VM 유형 표시 -

            // MainVM is the gateway for all three server calls made here: fetching the detail in
            // QueryAsync, saving in Ok, and reactivating in OnResetInActiveStatus.
            MainVM = ViewModelMain.Instance;

            // The user is read once at construction. Ok later passes its UserID, UserSeqId and the
            // object itself to UpdateBaseDmlData, so a user change after the dialog opens is not
            // picked up.
            UserInfo = MainVM.AppConfig.UserInfo;

            TitleText = "사업소 관리";

            DateTime.Now.EndOfDay();

            // Ok's first guard checks this property for null; this placeholder lets that guard
            // pass even when no query result has arrived yet.
            SystemConfigItemByDivisionInfo = new(null);
        }

        #endregion - Ctors -

        #region - Property(s) -

        /// <summary>
        /// Init-only, so the main view model reference is fixed for the life of the dialog.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        #region - UserInfo 속성 -

        /// <summary>
        /// Read by Ok when it stamps the DTO with the acting user's identifiers.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        #endregion - UserInfo 속성 -

        #region - EditMode 속성 -

        /// <summary>
        /// NEW is the default, so a dialog whose LoadAsync never receives a mode behaves as a
        /// registration: the title has no suffix and Ok sends an INSERT.
        /// </summary>
        private EditModeType _editMode = EditModeType.NEW;
        /// <summary>
        /// Besides driving the title and OK caption below, EditMode selects Ok's save path. NEW
        /// sends every selected item with INSERT; MODIFY sends only items touched after load with
        /// UPDATE. Any other mode leaves setType at INSERT and skips rebuilding the four lists.
        /// </summary>
        public EditModeType EditMode
        {
            get => _editMode;
            set
            {
                // The title and caption are rewritten only when the value actually changes;
                // assigning the current mode again leaves them as they are.
                if (SetProperty(ref _editMode, value, nameof(EditMode)))
                {
                    if (_editMode == EditModeType.MODIFY)
                    {
                        TitleText = "사업소 관리 (수정)";
                        OkContents = Res.common_Save;
                    }
                    else if (_editMode == EditModeType.DELETE)
                    {
                        TitleText = "사업소 관리";
                        OkContents = Res.common_Modify;
                    }
                    else
                    {
                        TitleText = "사업소 관리";
                        OkContents = Res.common_Save;
                    }
                }
            }
        }

        #endregion - EditMode 속성 -

        #region - QueryParameterVM 속성 -

        /// <summary>
        /// Supplied by LoadAsync and passed to QueryAsync. The DivisionId and DivisionName setters
        /// also push their values into it, so it follows the loaded division.
        /// </summary>
        private SystemConfigQueryParameterDtoViewModel? _queryParameterVM;

        /// <summary>
        /// Nullable because it is only filled from the LoadAsync tuple; the mirroring setters check
        /// for null before writing to it.
        /// </summary>
        public SystemConfigQueryParameterDtoViewModel? QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        #endregion - QueryParameterVM 속성 -

        #region - SystemConfigItemByDivisionInfo 속성 -

        /// <summary>
        /// Holds the DTO exchanged with the server. QueryAsync replaces it with the fetched detail,
        /// and Ok overwrites its header fields and four item lists before sending it back.
        /// </summary>
        private DivisionInfoDtoViewModel? _systemConfigItemByDivisionInfo;

        /// <summary>
        /// OnResetInActiveStatus and its CanExecute read IsUse from this object, not from the IsUse
        /// property of this view model, so they reflect the state last loaded from the server.
        /// </summary>
        public DivisionInfoDtoViewModel? SystemConfigItemByDivisionInfo
        {
            get => _systemConfigItemByDivisionInfo;
            set => SetProperty(ref _systemConfigItemByDivisionInfo, value);
        }

        #endregion - SystemConfigItemByDivisionInfo 속성 -

        #region - ShowTotalItems - 전체보기(true)/무소속 항목만 보기(false)

        /// <summary>
        /// True shows every item; false limits all four lists to unassigned items (DivisionId 0).
        /// All four filter methods read this flag.
        /// </summary>
        private bool _showTotalItems = true;

        public bool ShowTotalItems
        {
            get => _showTotalItems;

            set
            {
                // Because every filter reads the flag, a change must refresh all four views. Each
                // getter creates its view on first access, so a refresh can also be what builds
                // the view.
                if (SetProperty(ref _showTotalItems, value))
                {
                    MeterManCollectionView?.Refresh();
                    BlockCollectionView?.Refresh();
                    DistrictAsLegalCollectionView?.Refresh();
                    DistrictAsAdminCollectionView?.Refresh();
                }
            }
        }

        #endregion - ShowTotalItems - 전체보기(true)/무소속 항목만 보기(false)

        #region - DivisionId 속성 - 사업소 식별자

        /// <summary>
        /// Identifier of the division being edited. It is the reference value for the "owned by
        /// this division" checks in the commands and filters, and the value written onto selected
        /// items in Ok.
        /// </summary>
        private int _divisionId;

        /// <summary>
        /// 사업소 식별자
        /// </summary>
        public int DivisionId
        {
            get => _divisionId;

            set
            {
                // When the value changes and a query parameter exists, the id is copied into it.
                // QueryAsync assigns the server's id here, so the parameter ends up pointing at
                // the loaded division.
                if (SetProperty(ref _divisionId, value) && QueryParameterVM != null)
                {
                    QueryParameterVM.DivisionId = _divisionId;
                }
            }
        }

        #endregion - DivisionId 속성 - 사업소 식별자

        #region - DivisionName 속성 - 사업소 명

        /// <summary>
        /// Bound to the name input. Ok trims it, checks that it is between 2 and 16 characters, and
        /// copies it into the DTO.
        /// </summary>
        private string? _divisionName;

        /// <summary>
        /// 사업소 명
        /// </summary>
        public string? DivisionName
        {
            get => _divisionName;

            set
            {
                // Same mirroring as DivisionId: a changed name is written into the query parameter
                // only when one has been supplied.
                if (SetProperty(ref _divisionName, value) && QueryParameterVM != null)
                {
                    QueryParameterVM.DivisionName = _divisionName;
                }
            }
        }

        #endregion - DivisionName 속성 - 사업소 명

        #region - DivisionDesc 속성 - 사업소 설명

        /// <summary>
        /// Optional description. Ok trims it and rejects it only when it has content longer than 32
        /// characters; it is not mirrored into the query parameter.
        /// </summary>
        private string? _divisionDesc;

        /// <summary>
        /// 사업소 설명
        /// </summary>
        public string? DivisionDesc
        {
            get => _divisionDesc;

            set => SetProperty(ref _divisionDesc, value);
        }

        #endregion - DivisionDesc 속성 - 사업소 설명

        #region - IsUse 속성 - 활성화 여부

        /// <summary>
        /// Starts true, so a new division is active unless changed. QueryAsync overwrites it from
        /// the server, and Ok copies it into the DTO.
        /// </summary>
        private bool _isUse = true;

        /// <summary>
        /// 활성화 여부
        /// </summary>
        public bool IsUse
        {
            get => _isUse;

            set => SetProperty(ref _isUse, value);
        }

        #endregion - IsUse 속성 - 활성화 여부

        #region - 검침원 관리

        #region - MeterManCollectionView 속성

        /// <summary>
        /// Backing field for the lazily built view; once set, the getter returns this cached
        /// instance rather than building a new one.
        /// </summary>
        private ListCollectionView? _meterManCollectionView;

        /// <summary>
        /// On first get, the getter takes WPF's default view of MeterManList, attaches the filter,
        /// groups by DivisionId then MeterManId, and sorts by DivisionId descending then display
        /// name ascending. The view stays bound to the list instance present at that moment.
        /// QueryAsync therefore refills the same instance with Clear and AddRange2 instead of
        /// assigning a new list.
        /// </summary>
        public ListCollectionView? MeterManCollectionView
        {
            get
            {
                if (_meterManCollectionView == null)
                {
                    _meterManCollectionView =
                        CollectionViewSource.GetDefaultView(MeterManList) as ListCollectionView;

                    _meterManCollectionView.Filter = SearchFilterByMeterMan;

                    // 그룹 추가
                    _meterManCollectionView
                        ?.GroupDescriptions.Add(new PropertyGroupDescription(
                            nameof(MeterManInfoDtoViewModel.DivisionId)));
                    _meterManCollectionView
                        ?.GroupDescriptions.Add(new PropertyGroupDescription(
                            nameof(MeterManInfoDtoViewModel.MeterManId)));

                    // Descending DivisionId puts unassigned items (DivisionId 0) after every
                    // assigned group. For example, ids 7, 0 and 3 are ordered 7, 3, 0. The second
                    // sort keeps names alphabetical within each group.
                    _meterManCollectionView?.SortDescriptions.Add(
                        new SortDescription(nameof(MeterManInfoDtoViewModel.DivisionId),
                                            ListSortDirection.Descending));
                    _meterManCollectionView?.SortDescriptions.Add(
                        new SortDescription(nameof(MeterManInfoDtoViewModel.MeterManDisplayName),
                                            ListSortDirection.Ascending));
                }

                return _meterManCollectionView;
            }

            set => SetProperty(ref _meterManCollectionView, value);
        }

        #endregion - MeterManCollectionView 속성

        #region - MeterManList 속성

        /// <summary>
        /// Holds every candidate meter reader returned by the query, whatever division it belongs
        /// to. The selection flags on these items decide what Ok sends.
        /// </summary>
        private QuarelixObservableCollection<MeterManInfoDtoViewModel> _meterManList =
            new QuarelixObservableCollection<MeterManInfoDtoViewModel>();

        public QuarelixObservableCollection<MeterManInfoDtoViewModel> MeterManList
        {
            get => _meterManList;
            set => SetProperty(ref _meterManList, value);
        }

        #endregion - MeterManList 속성

        #region - SelectedMeterMan 속성

        /// <summary>
        /// Set only when a click leaves an item selected; deselecting an item does not clear it.
        /// </summary>
        private MeterManInfoDtoViewModel? _selectedMeterMan;

        public MeterManInfoDtoViewModel? SelectedMeterMan
        {
            get => _selectedMeterMan;
            set => SetProperty(ref _selectedMeterMan, value);
        }

        #endregion - SelectedMeterMan 속성

        #region - Search(Filter) 조건

        private string? _searchKeywordByMeterMan;

        /// <summary>
        /// Search text for the meter reader filter. A changed value re-runs the filter, but only
        /// when the list has items, which also avoids building the view for an empty list.
        /// </summary>
        public string? SearchKeywordByMeterMan
        {
            get => _searchKeywordByMeterMan;
            set
            {
                if (SetProperty(ref _searchKeywordByMeterMan, value))
                {
                    if (!MeterManList.IsNullOrEmpty())
                    {
                        MeterManCollectionView?.Refresh();
                    }
                }
            }
        }

        #endregion - Search(Filter) 조건

        #region - TotalCount - 전체항목 수

        /// <summary>
        /// Set only by QueryAsync to the number of items loaded.
        /// </summary>
        private int _totalCountByMeterMan;

        public int TotalCountByMeterMan
        {
            get => _totalCountByMeterMan;
            set
            {
                SetProperty(ref _totalCountByMeterMan, value);
            }
        }

        #endregion - TotalCount - 전체항목 수

        #region - SelectCount - 선택항목 수

        /// <summary>
        /// Recounted over the whole list after every toggle or click. Ok treats zero here, together
        /// with zero in the other three selection counts, as "nothing assigned" and changes its
        /// confirmation text.
        /// </summary>
        private int _selectCountByMeterMan;

        public int SelectCountByMeterMan
        {
            get => _selectCountByMeterMan;
            set
            {
                SetProperty(ref _selectCountByMeterMan, value);
            }
        }

        #endregion - SelectCount - 선택항목 수

        #region - AvailableCount - 미선택항목 수

        /// <summary>
        /// Computed once at load as the number of items that are unassigned or already in this
        /// division, which are the only items the commands allow to change.
        /// </summary>
        private int _availableCountByMeterMan;

        public int AvailableCountByMeterMan
        {
            get => _availableCountByMeterMan;
            set
            {
                SetProperty(ref _availableCountByMeterMan, value);
            }
        }

        #endregion - AvailableCount - 미선택항목 수

        #endregion - 검침원 관리

        #region - 블록 관리

        #region - BlockCollectionView 속성

        /// <summary>
        /// Cached block view; like the meter reader view, it is bound to the BlockList instance
        /// present on first access.
        /// </summary>
        private ListCollectionView? _blockCollectionView;

        /// <summary>
        /// Built on first get with the block filter, grouped by DivisionId then BlockDisplayName,
        /// and sorted so unassigned blocks (DivisionId 0) come after assigned ones and names are
        /// alphabetical within each group.
        /// </summary>
        public ListCollectionView? BlockCollectionView
        {
            get
            {
                if (_blockCollectionView == null)
                {
                    _blockCollectionView = CollectionViewSource.GetDefaultView(BlockList) as ListCollectionView;

                    _blockCollectionView.Filter = SearchFilterByBlock;

                    // 그룹 추가
                    _blockCollectionView?.GroupDescriptions.Add(new PropertyGroupDescription(
                                                                     nameof(BlockInfoDtoViewModel.DivisionId)));
                    _blockCollectionView?.GroupDescriptions.Add(new PropertyGroupDescription(
                                                                     nameof(BlockInfoDtoViewModel.BlockDisplayName)));

                    _blockCollectionView?.SortDescriptions.Add(
                        new SortDescription(nameof(BlockInfoDtoViewModel.DivisionId),
                                            ListSortDirection.Descending));
                    _blockCollectionView?.SortDescriptions.Add(
                        new SortDescription(nameof(BlockInfoDtoViewModel.BlockDisplayName),
                                            ListSortDirection.Ascending));
                }

                return _blockCollectionView;
            }

            set => SetProperty(ref _blockCollectionView, value);
        }

        #endregion - BlockCollectionView 속성

        #region - BlockList 속성

        /// <summary>
        /// Every candidate block from the last query; QueryAsync refills this same instance so the
        /// cached view keeps tracking it.
        /// </summary>
        private QuarelixObservableCollection<BlockInfoDtoViewModel> _blockList =
            new QuarelixObservableCollection<BlockInfoDtoViewModel>();

        public QuarelixObservableCollection<BlockInfoDtoViewModel> BlockList
        {
            get => _blockList;
            set => SetProperty(ref _blockList, value);
        }

        #endregion - BlockList 속성

        #region - SelectedBlock 속성

        /// <summary>
        /// Updated only when a click leaves a block selected.
        /// </summary>
        private BlockInfoDtoViewModel? _selectedBlock;

        public BlockInfoDtoViewModel? SelectedBlock
        {
            get => _selectedBlock;
            set => SetProperty(ref _selectedBlock, value);
        }

        #endregion - SelectedBlock 속성

        #region - Search(Filter) 조건

        private string? _searchKeywordByBlock;

        /// <summary>
        /// A changed keyword refreshes the block view, but only when the list is not empty.
        /// </summary>
        public string? SearchKeywordByBlock
        {
            get => _searchKeywordByBlock;
            set
            {
                if (SetProperty(ref _searchKeywordByBlock, value))
                {
                    if (!BlockList.IsNullOrEmpty())
                    {
                        BlockCollectionView?.Refresh();
                    }
                }
            }
        }

        #endregion - Search(Filter) 조건

        #region - TotalCount - 전체항목 수

        /// <summary>
        /// Number of blocks loaded by the last query.
        /// </summary>
        private int _totalCountByBlock;

        public int TotalCountByBlock
        {
            get => _totalCountByBlock;
            set
            {
                SetProperty(ref _totalCountByBlock, value);
            }
        }

        #endregion - TotalCount - 전체항목 수

        #region - SelectCount - 선택항목 수

        /// <summary>
        /// Count of selected blocks, recomputed over the whole list after each block toggle or
        /// click; Ok reads it.
        /// </summary>
        private int _selectCountByBlock;

        public int SelectCountByBlock
        {
            get => _selectCountByBlock;
            set
            {
                SetProperty(ref _selectCountByBlock, value);
            }
        }

        #endregion - SelectCount - 선택항목 수

        #region - AvailableCount - 미선택항목 수

        /// <summary>
        /// Blocks that were unassigned or owned by this division at load time.
        /// </summary>
        private int _availableCountByBlock;

        public int AvailableCountByBlock
        {
            get => _availableCountByBlock;
            set
            {
                SetProperty(ref _availableCountByBlock, value);
            }
        }

        #endregion - AvailableCount - 미선택항목 수

        #endregion - 블록 관리

        #region - 법정동 관리

        #region - DistrictAsLegalCollectionView 속성

        /// <summary>
        /// Cached legal district view, tied to the DistrictAsLegalList instance present on first
        /// access.
        /// </summary>
        private ListCollectionView? _districtAsLegalCollectionView;

        /// <summary>
        /// Built on first get with the legal district filter, grouped by DivisionId then
        /// LocGovName, and sorted by DivisionId descending so unassigned districts follow the
        /// assigned groups, then by name.
        /// </summary>
        public ListCollectionView? DistrictAsLegalCollectionView
        {
            get
            {
                if (_districtAsLegalCollectionView == null)
                {
                    _districtAsLegalCollectionView =
                        CollectionViewSource.GetDefaultView(DistrictAsLegalList) as ListCollectionView;

                    _districtAsLegalCollectionView.Filter = SearchFilterByDistrictAsLegal;

                    // 그룹 추가
                    _districtAsLegalCollectionView
                        ?.GroupDescriptions.Add(new PropertyGroupDescription(
                                                    nameof(LocGovCodeInfoDtoViewModel.DivisionId)));
                    _districtAsLegalCollectionView
                        ?.GroupDescriptions.Add(new PropertyGroupDescription(
                                                    nameof(LocGovCodeInfoDtoViewModel.LocGovName)));

                    _districtAsLegalCollectionView?.SortDescriptions.Add(
                        new SortDescription(nameof(LocGovCodeInfoDtoViewModel.DivisionId),
                                            ListSortDirection.Descending));
                    _districtAsLegalCollectionView?.SortDescriptions.Add(
                        new SortDescription(nameof(LocGovCodeInfoDtoViewModel.LocGovName),
                                            ListSortDirection.Ascending));
                }

                return _districtAsLegalCollectionView;
            }

            set => SetProperty(ref _districtAsLegalCollectionView, value);
        }

        #endregion - DistrictAsLegalCollectionView 속성

        #region - DistrictAsLegalList 속성

        /// <summary>
        /// Candidate legal districts. They share the LocGovCodeInfoDtoViewModel type with the
        /// administrative list but are kept and saved separately, in DistrictByLegalList.
        /// </summary>
        private QuarelixObservableCollection<LocGovCodeInfoDtoViewModel> _districtAsLegalList =
            new QuarelixObservableCollection<LocGovCodeInfoDtoViewModel>();

        public QuarelixObservableCollection<LocGovCodeInfoDtoViewModel> DistrictAsLegalList
        {
            get => _districtAsLegalList;
            set => SetProperty(ref _districtAsLegalList, value);
        }

        #endregion - DistrictAsLegalList 속성

        #region - SelectedDistrictAsLegal 속성

        /// <summary>
        /// Updated only when a click leaves a legal district selected.
        /// </summary>
        private LocGovCodeInfoDtoViewModel? _selectedDistrictAsLegal;

        public LocGovCodeInfoDtoViewModel? SelectedDistrictAsLegal
        {
            get => _selectedDistrictAsLegal;
            set => SetProperty(ref _selectedDistrictAsLegal, value);
        }

        #endregion - SelectedDistrictAsLegal 속성

        #region - Search(Filter) 조건

        private string? _searchKeywordByDistrictAsLegal;

        /// <summary>
        /// Refreshes the legal district view on change when the list has items.
        /// </summary>
        public string? SearchKeywordByDistrictAsLegal
        {
            get => _searchKeywordByDistrictAsLegal;
            set
            {
                if (SetProperty(ref _searchKeywordByDistrictAsLegal, value))
                {
                    if (!DistrictAsLegalList.IsNullOrEmpty())
                    {
                        DistrictAsLegalCollectionView?.Refresh();
                    }
                }
            }
        }

        #endregion - Search(Filter) 조건

        #region - TotalCount - 전체항목 수

        /// <summary>
        /// Number of legal districts loaded by the last query.
        /// </summary>
        private int _totalCountByDistrictAsLegal;

        public int TotalCountByDistrictAsLegal
        {
            get => _totalCountByDistrictAsLegal;
            set
            {
                SetProperty(ref _totalCountByDistrictAsLegal, value);
            }
        }

        #endregion - TotalCount - 전체항목 수

        #region - SelectCount - 선택항목 수

        /// <summary>
        /// Selected legal districts, recounted after each toggle or click.
        /// </summary>
        private int _selectCountByDistrictAsLegal;

        public int SelectCountByDistrictAsLegal
        {
            get => _selectCountByDistrictAsLegal;
            set
            {
                SetProperty(ref _selectCountByDistrictAsLegal, value);
            }
        }

        #endregion - SelectCount - 선택항목 수

        #region - AvailableCount - 미선택항목 수

        /// <summary>
        /// Legal districts that were unassigned or in this division at load.
        /// </summary>
        private int _availableCountByDistrictAsLegal;

        public int AvailableCountByDistrictAsLegal
        {
            get => _availableCountByDistrictAsLegal;
            set
            {
                SetProperty(ref _availableCountByDistrictAsLegal, value);
            }
        }

        #endregion - AvailableCount - 미선택항목 수

        #endregion - 법정동 관리

        #region - 행정동 관리

        #region - DistrictAsAdminCollectionView 속성

        /// <summary>
        /// Cached administrative district view, tied to the DistrictAsAdminList instance present on
        /// first access.
        /// </summary>
        private ListCollectionView? _districtAsAdminCollectionView;

        /// <summary>
        /// Built on first get with the administrative filter, grouped by DivisionId then
        /// LocGovName, and sorted with unassigned districts after assigned ones and names ascending
        /// within each group.
        /// </summary>
        public ListCollectionView? DistrictAsAdminCollectionView
        {
            get
            {
                if (_districtAsAdminCollectionView == null)
                {
                    _districtAsAdminCollectionView =
                        CollectionViewSource.GetDefaultView(DistrictAsAdminList) as ListCollectionView;

                    _districtAsAdminCollectionView.Filter = SearchFilterByDistrictAsAdmin;

                    // 그룹 추가
                    _districtAsAdminCollectionView
                        ?.GroupDescriptions.Add(new PropertyGroupDescription(
                                                    nameof(LocGovCodeInfoDtoViewModel.DivisionId)));
                    _districtAsAdminCollectionView
                        ?.GroupDescriptions.Add(new PropertyGroupDescription(
                                                    nameof(LocGovCodeInfoDtoViewModel.LocGovName)));

                    _districtAsAdminCollectionView?.SortDescriptions.Add(
                        new SortDescription(nameof(LocGovCodeInfoDtoViewModel.DivisionId),
                                            ListSortDirection.Descending));
                    _districtAsAdminCollectionView?.SortDescriptions.Add(
                        new SortDescription(nameof(LocGovCodeInfoDtoViewModel.LocGovName),
                                            ListSortDirection.Ascending));
                }

                return _districtAsAdminCollectionView;
            }

            set => SetProperty(ref _districtAsAdminCollectionView, value);
        }

        #endregion - DistrictAsAdminCollectionView 속성

        #region - DistrictAsAdminList 속성

        /// <summary>
        /// Candidate administrative districts. Ok saves them into DistrictByAdminList.
        /// </summary>
        private QuarelixObservableCollection<LocGovCodeInfoDtoViewModel> _districtAsAdminList =
            new QuarelixObservableCollection<LocGovCodeInfoDtoViewModel>();

        public QuarelixObservableCollection<LocGovCodeInfoDtoViewModel> DistrictAsAdminList
        {
            get => _districtAsAdminList;
            set => SetProperty(ref _districtAsAdminList, value);
        }

        #endregion - DistrictAsAdminList 속성

        #region - SelectedDistrictAsAdmin 속성

        /// <summary>
        /// Updated only when a click leaves an administrative district selected.
        /// </summary>
        private LocGovCodeInfoDtoViewModel? _selectedDistrictAsAdmin;

        public LocGovCodeInfoDtoViewModel? SelectedDistrictAsAdmin
        {
            get => _selectedDistrictAsAdmin;
            set => SetProperty(ref _selectedDistrictAsAdmin, value);
        }

        #endregion - SelectedDistrictAsAdmin 속성

        #region - Search(Filter) 조건

        private string? _searchKeywordByDistrictAsAdmin;

        /// <summary>
        /// Refreshes the administrative view on change when the list has items.
        /// </summary>
        public string? SearchKeywordByDistrictAsAdmin
        {
            get => _searchKeywordByDistrictAsAdmin;
            set
            {
                if (SetProperty(ref _searchKeywordByDistrictAsAdmin, value))
                {
                    if (!DistrictAsAdminList.IsNullOrEmpty())
                    {
                        DistrictAsAdminCollectionView?.Refresh();
                    }
                }
            }
        }

        #endregion - Search(Filter) 조건

        #region - TotalCount - 전체항목 수

        /// <summary>
        /// Number of administrative districts loaded by the last query.
        /// </summary>
        private int _totalCountByDistrictAsAdmin;

        public int TotalCountByDistrictAsAdmin
        {
            get => _totalCountByDistrictAsAdmin;
            set
            {
                SetProperty(ref _totalCountByDistrictAsAdmin, value);
            }
        }

        #endregion - TotalCount - 전체항목 수

        #region - SelectCount - 선택항목 수

        /// <summary>
        /// Selected administrative districts, recounted after each toggle or click.
        /// </summary>
        private int _selectCountByDistrictAsAdmin;

        public int SelectCountByDistrictAsAdmin
        {
            get => _selectCountByDistrictAsAdmin;
            set
            {
                SetProperty(ref _selectCountByDistrictAsAdmin, value);
            }
        }

        #endregion - SelectCount - 선택항목 수

        #region - AvailableCount - 미선택항목 수

        /// <summary>
        /// Administrative districts that were unassigned or in this division at load.
        /// </summary>
        private int _availableCountByDistrictAsAdmin;

        public int AvailableCountByDistrictAsAdmin
        {
            get => _availableCountByDistrictAsAdmin;
            set
            {
                SetProperty(ref _availableCountByDistrictAsAdmin, value);
            }
        }

        #endregion - AvailableCount - 미선택항목 수

        #endregion - 행정동 관리

        #region - const

        // [min <= param <= max]

        /// <summary>
        /// 사업소 명 - 최소 길이
        /// </summary>
        private const int _divisionNameMinLength = 2;

        /// <summary>
        /// 사업소 명 - 최대 길이
        /// </summary>
        private const int _divisionNameMaxLength = 16;

        /// <summary>
        /// 사업소 설명 - 최소 길이
        /// </summary>
        private const int _divisionDescMinLength = 0;

        /// <summary>
        /// 사업소 설명 - 최대 길이
        /// </summary>
        private const int _divisionDescMaxLength = 32;

        private int msgCount;

        #endregion - const

        #endregion - Property(s) -

        #region - LoadDataTouchTime - 데이터로드 시간

        /// <summary>
        /// Baseline time taken when a query succeeds. Every loaded item's TouchTime is set to
        /// exactly this value, and ListItemCheckToggle later stamps DateTime.Now. In MODIFY mode Ok
        /// sends only items whose TouchTime is strictly later. For example, with a load at time T,
        /// a district clicked at T+5s is sent, while one never clicked still equals T and is left
        /// out.
        /// </summary>
        private DateTime _loadDataTouchTime;

        public DateTime LoadDataTouchTime
        {
            get => _loadDataTouchTime;
            set => SetProperty(ref _loadDataTouchTime, value);
        }

        #endregion - LoadDataTouchTime - 데이터로드 시간

        #region - Command -

        #region - ResetInActiveStatusCommand

        /// <summary>
        /// Lazily created command that reactivates an inactive division.
        /// </summary>
        private RelayCommand<object>? _resetInActiveStatusCommand;

        /// <summary>
        /// The command's CanExecute is CanResetInActiveStatus, so the command is enabled only while
        /// the loaded DTO exists and is inactive.
        /// </summary>
        public ICommand ResetInActiveStatusCommand =>
            _resetInActiveStatusCommand ??= new(OnResetInActiveStatus, CanResetInActiveStatus);

        /// <summary>
        /// Returns false when there is no DTO or the DTO says the division is already in use; only
        /// an inactive, loaded division can be restored.
        /// </summary>
        private bool CanResetInActiveStatus(object obj)
        {
            if (SystemConfigItemByDivisionInfo == null || SystemConfigItemByDivisionInfo.IsUse)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// async void command handler. Exceptions are caught at the end and only logged, so a
        /// failure here shows no dialog to the user.
        /// </summary>
        private async void OnResetInActiveStatus(object obj)
        {
            try
            {
                // Re-checks the CanExecute rule, because the handler can also be reached without
                // the binding's enabled-state check.
                if (!CanResetInActiveStatus(obj))
                {
                    return;
                }

                LogUtil.AddLog($"비활성 해제(복구): obj={obj}");

                // Repeats the IsUse test with a user-facing alert. After the guard above it only
                // matters if IsUse changes between the two checks.
                if (SystemConfigItemByDivisionInfo.IsUse)
                {
                    DialogManager.Alert(Overlay, "이미 활성화된 사업소입니다.");

                    return;
                }

                // Nothing is sent unless the user answers YES; any other answer ends the handler
                // silently.
                var result =
                    DialogManager.Confirm(Overlay, "비활성 상태를 해제(복구) 하시겠습니까?");

                Console.WriteLine($"확인메시지 결과={result}");

                if (result is DialogReturnType.YES) // Yes/No 스타일
                {
                    string? errorLog = null;

                    // The server call runs inside the progress wrapper. errorLog is captured by
                    // the lambda and examined after the await, once the wrapper has finished.
                    await RunActionInProgressAsync(
                        async progress =>
                        {
                            LogUtil.AddLog(
                                $"{nameof(RunActionInProgressAsync)}:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})",
                                LogType.INFO);

                            progress?.Report(Res.common_Begin ?? "");

                            // The activation query takes a list of ids plus a flag; here it gets a
                            // single id, the loaded division's, with true meaning activate.
                            var divisionIdList = new List<int>
                            {
                                SystemConfigItemByDivisionInfo.DivisionId
                            };
                            progress?.Report("비활성 해제(복구)");

                            var getDataResult =
                                await MainVM.DataQueryConfigSetDivisionInfoActivation(divisionIdList,
                                                                                      true);

                            // ReSharper disable once RedundantAssignment
                            var queryResult = getDataResult!.QueryResult!;

                            // A successful call can still report per-id failures. For example,
                            // with one id sent, a result of 0 successes and 1 failure produces an
                            // error message showing both counts.
                            if (queryResult.IsSuccess)
                            {
                                var successList = getDataResult.ResultData!.SuccessList;
                                var failList = getDataResult.ResultData!.FailList;

                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                if (failList.Any())
                                {
                                    errorLog = $"비활성 해제(복구) 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                                }
                            }
                            else
                            {
                                // When the call itself fails, the message is assembled from the
                                // result's ErrorLog plus the ResultCode, the displayable error
                                // code and the Reason.
                                errorLog = getDataResult.ErrorLog;

                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog =
                                        $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                }
                                else
                                {
                                    errorLog +=
                                        $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                }
                            }

                            progress?.Report(Res.common_End ?? "");
                        },
                        Res.common_OnQuery);

                    // Any collected error is logged and shown, and the handler returns before
                    // broadcasting, so no screen reloads after a failed restore.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        DialogManager.Alert(Overlay, errorLog);

                        return;
                    }

                    // Targets both the division list screen and this register/edit screen. This
                    // dialog's own InitMessaging handler reacts to the second target and reloads,
                    // which refreshes the IsUse state shown here.
                    MessagingService.SendMessage(
                                                 new
                                                     FensaTia.DataReloadRequestMessageWithTarget<MenuType>(
                                                      new
                                                          List<MenuType>
                                                          {
                                                              MenuType.환경설정_사업소관리,
                                                              MenuType.환경설정_사업소관리_등록수정
                                                          }));
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}",
                               LogType.ERROR);
            }
        }

        #endregion - ResetInActiveStatusCommand

        #region - ShowTotalItemsToggleCommand

        /// <summary>
        /// Lazily created command that switches between showing all items and showing only
        /// unassigned ones.
        /// </summary>
        private RelayCommand<object>? _showTotalItemsToggleCommand;

        public ICommand ShowTotalItemsToggleCommand =>
            _showTotalItemsToggleCommand ??= new(OnShowTotalItemsToggle, CanShowTotalItemsToggle);

        /// <summary>
        /// Always enabled.
        /// </summary>
        private bool CanShowTotalItemsToggle(object obj)
        {
            return true;
        }

        /// <summary>
        /// The command parameter must be a bool; anything else is logged and ignored. The bool goes
        /// through ShowTotalItems, whose setter refreshes all four views.
        /// </summary>
        private void OnShowTotalItemsToggle(object obj)
        {
            try
            {
                if (!CanShowTotalItemsToggle(obj))
                {
                    return;
                }

                LogUtil.AddLog($"전체항목/무소속항목 보기 토글: obj={obj}");
                if (obj is bool b)
                {
                    ShowTotalItems = b;
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}",
                               LogType.ERROR);
            }
        }

        #endregion - ShowTotalItemsToggleCommand

        #region - ToggleByMeterManItemsCommand

        /// <summary>
        /// Lazily created command that checks or unchecks all eligible meter readers at once.
        /// </summary>
        private RelayCommand<object>? _toggleByMeterManItemsCommand;

        public ICommand ToggleByMeterManItemsCommand =>
            _toggleByMeterManItemsCommand ??= new(OnToggleByMeterManItems, CanToggleByMeterManItems);

        /// <summary>
        /// Always enabled.
        /// </summary>
        private bool CanToggleByMeterManItems(object obj)
        {
            return true;
        }

        /// <summary>
        /// The parameter must be a bool (true checks, false unchecks). The loop walks the whole
        /// MeterManList, not the filtered view, so items hidden by the search or the
        /// unassigned-only filter change too. Items owned by another division are skipped. Each
        /// changed item gets a fresh TouchTime, which includes it in a MODIFY save.
        /// </summary>
        private void OnToggleByMeterManItems(object obj)
        {
            try
            {
                if (!CanToggleByMeterManItems(obj))
                {
                    return;
                }

                LogUtil.AddLog($"검침원 항목 토글: obj={obj}");
                if (obj is bool b)
                {
                    if (!MeterManList.IsNullOrEmpty()) // 빈값 방지
                    {
                        foreach (var meterManInfoDtoViewModel in MeterManList)
                        {
                            // Only items in this division or unassigned may change. For example,
                            // with DivisionId 7, items with 7 or 0 are toggled and an item with 3
                            // is left alone.
                            if ((meterManInfoDtoViewModel.DivisionId == DivisionId) ||
                                (meterManInfoDtoViewModel.DivisionId == 0)) // 항목이 소속이거나 미소속이면
                            {
                                ListItemCheckToggle(meterManInfoDtoViewModel, b);
                            }
                        }

                        // The count is taken over the full list after the loop, so it includes
                        // selected items that are currently filtered out of view.
                        SelectCountByMeterMan = MeterManList.Count(i => i.IsSelected);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}",
                               LogType.ERROR);
            }
        }

        #endregion - ToggleByMeterManItemsCommand

        #region - SelectionChangedByMeterManCommand

        /// <summary>
        /// Lazily created command raised when a single meter reader row is clicked.
        /// </summary>
        private RelayCommand<object>? _selectionChangedByMeterManCommand;

        public ICommand SelectionChangedByMeterManCommand =>
            _selectionChangedByMeterManCommand ??=
                new(OnSelectionChangedByMeterMan, CanSelectionChangedByMeterMan);

        /// <summary>
        /// Always enabled.
        /// </summary>
        private bool CanSelectionChangedByMeterMan(object obj)
        {
            return true;
        }

        /// <summary>
        /// The parameter must be the clicked MeterManInfoDtoViewModel. An eligible item has its
        /// IsSelected flipped and TouchTime renewed; a click on another division's item does
        /// nothing.
        /// </summary>
        private void OnSelectionChangedByMeterMan(object obj)
        {
            try
            {
                if (!CanSelectionChangedByMeterMan(obj))
                {
                    return;
                }

                LogUtil.AddLog($"검침원 선택: obj={obj}");

                if (obj is MeterManInfoDtoViewModel meterManInfoDtoViewModel)
                {
                    if ((meterManInfoDtoViewModel.DivisionId == DivisionId) ||
                        (meterManInfoDtoViewModel.DivisionId == 0)) // 항목이 소속이거나 미소속이면
                    {
                        // The current state is read first so the toggle writes its opposite.
                        // Clicking the same row twice restores the flag, but the item keeps its
                        // newer TouchTime and is still sent in a MODIFY save.
                        var isSelected = meterManInfoDtoViewModel.IsSelected;
                        ListItemCheckToggle(meterManInfoDtoViewModel, !isSelected);

                        if (meterManInfoDtoViewModel.IsSelected)
                        {
                            SelectedMeterMan = meterManInfoDtoViewModel;
                        }

                        // Recounting over the whole list keeps the displayed count and Ok's
                        // nothing-selected check in step with every click.
                        SelectCountByMeterMan = MeterManList.Count(i => i.IsSelected);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}",
                               LogType.ERROR);
            }
        }

        #endregion - SelectionChangedByMeterManCommand

        #region - ToggleByBlockItemsCommand

        /// <summary>
        /// Lazily created command that checks or unchecks every eligible block.
        /// </summary>
        private RelayCommand<object>? _toggleByBlockItemsCommand;

        public ICommand ToggleByBlockItemsCommand =>
            _toggleByBlockItemsCommand ??= new(OnToggleByBlockItems, CanToggleByBlockItems);

        /// <summary>
        /// Always enabled.
        /// </summary>
        private bool CanToggleByBlockItems(object obj)
        {
            return true;
        }

        /// <summary>
        /// Same rule as the meter reader toggle: a bool parameter is applied to every block owned
        /// by this division or unassigned, across the full list including filtered-out blocks, and
        /// then the selected blocks are recounted.
        /// </summary>
        private void OnToggleByBlockItems(object obj)
        {
            try
            {
                if (!CanToggleByBlockItems(obj))
                {
                    return;
                }

                LogUtil.AddLog($"블록 항목 토글: obj={obj}");
                if (obj is bool b)
                {
                    if (!BlockList.IsNullOrEmpty()) // 빈값 방지
                    {
                        foreach (var blockInfoDtoViewModel in BlockList)
                        {
                            if ((blockInfoDtoViewModel.DivisionId == DivisionId) ||
                                (blockInfoDtoViewModel.DivisionId == 0)) // 항목이 소속이거나 미소속이면
                            {
                                ListItemCheckToggle(blockInfoDtoViewModel, b);
                            }
                        }

                        SelectCountByBlock = BlockList.Count(i => i.IsSelected);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}",
                               LogType.ERROR);
            }
        }

        #endregion - ToggleByBlockItemsCommand

        #region - SelectionChangedByBlockCommand

        /// <summary>
        /// Lazily created command for a click on a single block row.
        /// </summary>
        private RelayCommand<object>? _selectionChangedByBlockCommand;

        public ICommand SelectionChangedByBlockCommand =>
            _selectionChangedByBlockCommand ??=
                new(OnSelectionChangedByBlock, CanSelectionChangedByBlock);

        /// <summary>
        /// Always enabled.
        /// </summary>
        private bool CanSelectionChangedByBlock(object obj)
        {
            return true;
        }

        /// <summary>
        /// Flips an eligible block's selection and renews its TouchTime; blocks owned by another
        /// division ignore the click. SelectedBlock follows only when the block ends up selected.
        /// </summary>
        private void OnSelectionChangedByBlock(object obj)
        {
            try
            {
                if (!CanSelectionChangedByBlock(obj))
                {
                    return;
                }

                LogUtil.AddLog($"블록 선택: obj={obj}");

                if (obj is BlockInfoDtoViewModel blockInfoDtoViewModel)
                {
                    if ((blockInfoDtoViewModel.DivisionId == DivisionId) ||
                        (blockInfoDtoViewModel.DivisionId == 0)) // 항목이 소속이거나 미소속이면
                    {
                        var isSelected = blockInfoDtoViewModel.IsSelected;
                        ListItemCheckToggle(blockInfoDtoViewModel, !isSelected);

                        if (blockInfoDtoViewModel.IsSelected)
                        {
                            SelectedBlock = blockInfoDtoViewModel;
                        }

                        SelectCountByBlock = BlockList.Count(i => i.IsSelected);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}",
                               LogType.ERROR);
            }
        }

        #endregion - SelectionChangedByBlockCommand

        #region - ToggleByDistrictAsLegalItemsCommand

        /// <summary>
        /// Lazily created command that checks or unchecks every eligible legal district.
        /// </summary>
        private RelayCommand<object>? _toggleByDistrictAsLegalItemsCommand;

        public ICommand ToggleByDistrictAsLegalItemsCommand =>
            _toggleByDistrictAsLegalItemsCommand ??=
                new(OnToggleByDistrictAsLegalItems, CanToggleByDistrictAsLegalItems);

        /// <summary>
        /// Always enabled.
        /// </summary>
        private bool CanToggleByDistrictAsLegalItems(object obj)
        {
            return true;
        }

        /// <summary>
        /// Applies the bool parameter to each legal district that is unassigned or in this
        /// division, over the whole list, then recounts the selected legal districts.
        /// </summary>
        private void OnToggleByDistrictAsLegalItems(object obj)
        {
            try
            {
                if (!CanToggleByDistrictAsLegalItems(obj))
                {
                    return;
                }

                LogUtil.AddLog($"법정동 항목 토글: obj={obj}");
                if (obj is bool b)
                {
                    if (!DistrictAsLegalList.IsNullOrEmpty()) // 빈값 방지
                    {
                        foreach (var districtAsLegalList in DistrictAsLegalList)
                        {
                            if ((districtAsLegalList.DivisionId == DivisionId) ||
                                (districtAsLegalList.DivisionId == 0)) // 항목이 소속이거나 미소속이면
                            {
                                ListItemCheckToggle(districtAsLegalList, b);
                            }
                        }

                        SelectCountByDistrictAsLegal = DistrictAsLegalList.Count(i => i.IsSelected);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}",
                               LogType.ERROR);
            }
        }

        #endregion - ToggleByDistrictAsLegalItemsCommand

        #region - SelectionChangedByDistrictAsLegalCommand

        /// <summary>
        /// Lazily created command for a click on a single legal district.
        /// </summary>
        private RelayCommand<object>? _selectionChangedByDistrictAsLegalCommand;

        public ICommand SelectionChangedByDistrictAsLegalCommand =>
            _selectionChangedByDistrictAsLegalCommand ??=
                new(OnSelectionChangedByDistrictAsLegal, CanSelectionChangedByDistrictAsLegal);

        /// <summary>
        /// Always enabled.
        /// </summary>
        private bool CanSelectionChangedByDistrictAsLegal(object obj)
        {
            return true;
        }

        /// <summary>
        /// Flips an eligible legal district's selection and renews its TouchTime. A district owned
        /// by another division is left unchanged and the count is not recomputed.
        /// </summary>
        private void OnSelectionChangedByDistrictAsLegal(object obj)
        {
            try
            {
                if (!CanSelectionChangedByDistrictAsLegal(obj))
                {
                    return;
                }

                LogUtil.AddLog($"법정동 선택: obj={obj}");

                if (obj is LocGovCodeInfoDtoViewModel districtAsLegal)
                {
                    if ((districtAsLegal.DivisionId == DivisionId) ||
                        (districtAsLegal.DivisionId == 0)) // 항목이 소속이거나 미소속이면
                    {
                        var isSelected = districtAsLegal.IsSelected;
                        ListItemCheckToggle(districtAsLegal, !isSelected);

                        if (districtAsLegal.IsSelected)
                        {
                            SelectedDistrictAsLegal = districtAsLegal;
                        }

                        SelectCountByDistrictAsLegal = DistrictAsLegalList.Count(i => i.IsSelected);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}",
                               LogType.ERROR);
            }
        }

        #endregion - SelectionChangedByDistrictAsLegalCommand

        #region - ToggleByDistrictAsAdminItemsCommand

        /// <summary>
        /// Lazily created command that checks or unchecks every eligible administrative district.
        /// </summary>
        private RelayCommand<object>? _toggleByDistrictAsAdminItemsCommand;

        public ICommand ToggleByDistrictAsAdminItemsCommand =>
            _toggleByDistrictAsAdminItemsCommand ??=
                new(OnToggleByDistrictAsAdminItems, CanToggleByDistrictAsAdminItems);

        /// <summary>
        /// Always enabled.
        /// </summary>
        private bool CanToggleByDistrictAsAdminItems(object obj)
        {
            return true;
        }

        /// <summary>
        /// Applies the bool parameter to each administrative district that is unassigned or in this
        /// division, over the whole list, then recounts the selected administrative districts.
        /// </summary>
        private void OnToggleByDistrictAsAdminItems(object obj)
        {
            try
            {
                if (!CanToggleByDistrictAsAdminItems(obj))
                {
                    return;
                }

                LogUtil.AddLog($"행정동 항목 토글: obj={obj}");
                if (obj is bool b)
                {
                    if (!DistrictAsAdminList.IsNullOrEmpty()) // 빈값 방지
                    {
                        foreach (var districtAsAdminList in DistrictAsAdminList)
                        {
                            if ((districtAsAdminList.DivisionId == DivisionId) ||
                                (districtAsAdminList.DivisionId == 0)) // 항목이 소속이거나 미소속이면
                            {
                                ListItemCheckToggle(districtAsAdminList, b);
                            }
                        }

                        SelectCountByDistrictAsAdmin = DistrictAsAdminList.Count(i => i.IsSelected);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}",
                               LogType.ERROR);
            }
        }

        #endregion - ToggleByDistrictAsAdminItemsCommand

        #region - SelectionChangedByDistrictAsAdminCommand

        /// <summary>
        /// Lazily created command for a click on a single administrative district.
        /// </summary>
        private RelayCommand<object>? _selectionChangedByDistrictAsAdminCommand;

        public ICommand SelectionChangedByDistrictAsAdminCommand =>
            _selectionChangedByDistrictAsAdminCommand ??=
                new(OnSelectionChangedByDistrictAsAdmin, CanSelectionChangedByDistrictAsAdmin);

        /// <summary>
        /// Always enabled.
        /// </summary>
        private bool CanSelectionChangedByDistrictAsAdmin(object obj)
        {
            return true;
        }

        /// <summary>
        /// Flips an eligible administrative district's selection and renews its TouchTime; other
        /// divisions' districts ignore the click.
        /// </summary>
        private void OnSelectionChangedByDistrictAsAdmin(object obj)
        {
            try
            {
                if (!CanSelectionChangedByDistrictAsAdmin(obj))
                {
                    return;
                }

                LogUtil.AddLog($"행정동 선택: obj={obj}");

                if (obj is LocGovCodeInfoDtoViewModel districtAsAdmin)
                {
                    if ((districtAsAdmin.DivisionId == DivisionId) ||
                        (districtAsAdmin.DivisionId == 0)) // 항목이 소속이거나 미소속이면
                    {
                        var isSelected = districtAsAdmin.IsSelected;
                        ListItemCheckToggle(districtAsAdmin, !isSelected);

                        if (districtAsAdmin.IsSelected)
                        {
                            SelectedDistrictAsAdmin = districtAsAdmin;
                        }

                        SelectCountByDistrictAsAdmin = DistrictAsAdminList.Count(i => i.IsSelected);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}",
                               LogType.ERROR);
            }
        }

        #endregion - SelectionChangedByDistrictAsAdminCommand

        #endregion - Command -

        #region - Ok & Cancel

        #region - Ok

        /// <summary>
        /// Save handler. In order, it validates the DTO, name and description, asks for
        /// confirmation, copies the header fields and rebuilds the four item lists according to
        /// EditMode, stamps audit data, calls the save query, and hands off to base.Ok only when no
        /// error was collected. Any validation failure, a non-YES answer or a save error returns
        /// early without reaching base.Ok.
        /// </summary>
        public override async void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog(" " + OkContents);

                // Captured once before the dialogs, so the audit time passed to UpdateBaseDmlData
                // is when Ok was pressed, not when the request is sent.
                var now = DateTime.Now;

                // 한번씩 보호한다.
                if (SystemConfigItemByDivisionInfo == null)
                {
                    DialogManager.Alert(Overlay, "사업소정보 설정 객체가 없습니다!");

                    return;
                }

                // The trimmed name is written back through the property, so the input shows it
                // and, in MODIFY mode, the query parameter receives it too. The length checks
                // below apply to the trimmed text.
                DivisionName = DivisionName?.Trim();

                if (string.IsNullOrWhiteSpace(DivisionName))
                {
                    DialogManager.Alert(Overlay, "사업소명을 입력하세요!");

                    return;
                }

                // The limits are inclusive, from 2 to 16. For example, "  A  " trims to "A", whose
                // length 1 fails the minimum check below; a 17-character name fails here.
                if (_divisionNameMaxLength < DivisionName.Length)
                {
                    DialogManager.Alert(Overlay,
                                        $"사업소명: {Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {_divisionNameMaxLength}");

                    return;
                }

                if (_divisionNameMinLength > DivisionName.Length)
                {
                    DialogManager.Alert(Overlay,
                                        $"사업소명: {Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {_divisionNameMinLength}");

                    return;
                }

                // The description is optional: null or whitespace skips both checks, and only
                // non-blank text over 32 characters is rejected.
                DivisionDesc = DivisionDesc?.Trim();

                if (!string.IsNullOrWhiteSpace(DivisionDesc))
                {
                    if (_divisionDescMaxLength < DivisionDesc.Length)
                    {
                        DialogManager.Alert(Overlay,
                                            $"사업소설명: {Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {_divisionDescMaxLength}");

                        return;
                    }

                    if (_divisionDescMinLength > DivisionDesc.Length)
                    {
                        DialogManager.Alert(Overlay,
                                            $"사업소설명: {Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {_divisionDescMinLength}");

                        return;
                    }
                }

                #region - 설정된 항목을 체크

                // Relies on the selection counts kept up to date by the commands. When all four
                // are zero the user is warned that the division has no assigned items, but may
                // still save.
                var nothingSelectedItems = SelectCountByMeterMan == 0 &&
                                           SelectCountByBlock == 0 &&
                                           SelectCountByDistrictAsLegal == 0 &&
                                           SelectCountByDistrictAsAdmin == 0;
                var addMsg = Res.common_SaveAsk;

                if (nothingSelectedItems)
                {
                    addMsg = "사업소의 관리 항목 선택이 없습니다.\r\n그대로 저장하시겠습니까?";
                }

                #endregion - 설정된 항목을 체크

                #region - 저장

                // Only YES continues to the save; any other answer leaves the dialog open with
                // nothing sent.
                var resultSave = DialogManager.ConfirmSave(Overlay,
                                                           addMsg);

                Console.WriteLine($"확인메시지 결과={resultSave}");

                if (resultSave is DialogReturnType.YES) // Yes/No 스타일
                {
                    string? errorLog = null;

                    // The save runs inside the progress wrapper. errorLog is written from the
                    // lambda and examined after the await finishes.
                    await RunActionInProgressAsync(
                        async progress =>
                        {
                            LogUtil.AddLog(
                                $"{nameof(RunActionInProgressAsync)}:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})",
                                LogType.INFO);

                            progress?.Report(Res.common_Begin ?? "");

                            #region - API로 사업소세부(사업소담당검침원/사업소담당블록/사업소담당법정동지역/사업소담당행정동지역) 정보 설정 -

                            progress?.Report("사업소정보설정");

                            // INSERT is the fallback; it is kept for NEW and for any mode other
                            // than MODIFY.
                            var setType = SetType.INSERT;

                            // The edited header fields are copied onto the DTO before the item
                            // lists, so the id written onto items below matches the id being
                            // saved.
                            SystemConfigItemByDivisionInfo.DivisionId = DivisionId;
                            SystemConfigItemByDivisionInfo.DivisionName = DivisionName;
                            SystemConfigItemByDivisionInfo.DivisionDesc = DivisionDesc;
                            SystemConfigItemByDivisionInfo.IsUse = IsUse;

                            // NEW mode sends only selected items. Each one is first given this
                            // DivisionId, so an unassigned item chosen here is sent as belonging
                            // to the new division.
                            if (EditMode == EditModeType.NEW)
                            {
                                setType = SetType.INSERT;

                                var selectedMeterManInfoDtoViewModelList =
                                    MeterManList.Where(i => i.IsSelected);

                                // The DTO list is emptied first so it carries just the current
                                // selection, not the candidates it held when loaded.
                                SystemConfigItemByDivisionInfo.MeterManList.Clear();
                                if (!selectedMeterManInfoDtoViewModelList.IsNullOrEmpty())
                                {
                                    selectedMeterManInfoDtoViewModelList.ForEach(
                                                                                 i =>
                                                                                 {
                                                                                     i.DivisionId =
                                                                                         DivisionId;
                                                                                 });
                                    SystemConfigItemByDivisionInfo.MeterManList.AddRange(
                                     selectedMeterManInfoDtoViewModelList);
                                }

                                // Same steps for blocks: clear the DTO list, give selected blocks
                                // this DivisionId, and add them.
                                var selectedBlockInfoDtoViewModelList =
                                    BlockList.Where(i => i.IsSelected);

                                SystemConfigItemByDivisionInfo.BlockList.Clear();
                                if (!selectedBlockInfoDtoViewModelList.IsNullOrEmpty())
                                {
                                    selectedBlockInfoDtoViewModelList.ForEach(
                                                                              i =>
                                                                              {
                                                                                  i.DivisionId =
                                                                                      DivisionId;
                                                                              });
                                    SystemConfigItemByDivisionInfo.BlockList.AddRange(
                                     selectedBlockInfoDtoViewModelList);
                                }

                                // Same steps for legal districts, saved into DistrictByLegalList.
                                var selectedDistrictAsLegalItemList =
                                    DistrictAsLegalList.Where(i => i.IsSelected);

                                SystemConfigItemByDivisionInfo.DistrictByLegalList.Clear();
                                if (!selectedDistrictAsLegalItemList.IsNullOrEmpty())
                                {
                                    selectedDistrictAsLegalItemList.ForEach(
                                                                            i =>
                                                                            {
                                                                                i.DivisionId =
                                                                                    DivisionId;
                                                                            });
                                    SystemConfigItemByDivisionInfo.DistrictByLegalList.AddRange(
                                     selectedDistrictAsLegalItemList);
                                }

                                // Same steps for administrative districts, saved into
                                // DistrictByAdminList.
                                var selectedDistrictAsAdminItemList =
                                    DistrictAsAdminList.Where(i => i.IsSelected);

                                SystemConfigItemByDivisionInfo.DistrictByAdminList.Clear();
                                if (!selectedDistrictAsAdminItemList.IsNullOrEmpty())
                                {
                                    selectedDistrictAsAdminItemList.ForEach(
                                                                            i =>
                                                                            {
                                                                                i.DivisionId =
                                                                                    DivisionId;
                                                                            });
                                    SystemConfigItemByDivisionInfo.DistrictByAdminList.AddRange(
                                     selectedDistrictAsAdminItemList);
                                }
                            }
                            else if (EditMode == EditModeType.MODIFY)
                            {
                                // MODIFY sends only items touched since load. The filter is
                                // deferred, but it tests TouchTime, which the loop below does not
                                // change, so enumerating again for AddRange yields the same items.
                                setType = SetType.UPDATE;

                                var loadedModifiedMeterManInfoDtoViewModelList =
                                    MeterManList
                                       .Where(
                                              i => i.TouchTime > LoadDataTouchTime);

                                SystemConfigItemByDivisionInfo.MeterManList.Clear();
                                if (!loadedModifiedMeterManInfoDtoViewModelList.IsNullOrEmpty())
                                {
                                    // A touched item that ends selected is given this division's
                                    // id; one that ends unselected is set to 0, which releases it.
                                    // For example, a reader of division 7 unchecked after load is
                                    // sent with DivisionId 0.
                                    foreach (var item in loadedModifiedMeterManInfoDtoViewModelList)
                                    {
                                        if (item.IsSelected)
                                        {
                                            item.DivisionId = DivisionId;
                                        }
                                        else
                                        {
                                            item.DivisionId = 0;
                                        }
                                    }

                                    SystemConfigItemByDivisionInfo.MeterManList.AddRange(
                                     loadedModifiedMeterManInfoDtoViewModelList);
                                }

                                // Same touched-since-load rule for blocks: selected ones take this
                                // DivisionId, deselected ones become 0, and untouched blocks are
                                // left out of the request.
                                var loadedModifiedBlockInfoDtoViewModelList
                                    = BlockList
                                       .Where(i => i.TouchTime > LoadDataTouchTime);

                                SystemConfigItemByDivisionInfo.BlockList.Clear();
                                if (!loadedModifiedBlockInfoDtoViewModelList.IsNullOrEmpty())
                                {
                                    foreach (var item
                                             in loadedModifiedBlockInfoDtoViewModelList)
                                    {
                                        if (item.IsSelected)
                                        {
                                            item.DivisionId = DivisionId;
                                        }
                                        else
                                        {
                                            item.DivisionId = 0;
                                        }
                                    }

                                    SystemConfigItemByDivisionInfo.BlockList.AddRange(
                                     loadedModifiedBlockInfoDtoViewModelList);
                                }

                                // Same rule for legal districts, sent in DistrictByLegalList.
                                var loadedModifiedDistrictAsLegalItemList
                                    = DistrictAsLegalList
                                       .Where(i => i.TouchTime > LoadDataTouchTime);

                                SystemConfigItemByDivisionInfo.DistrictByLegalList.Clear();
                                if (!loadedModifiedDistrictAsLegalItemList.IsNullOrEmpty())
                                {
                                    foreach (var item
                                             in loadedModifiedDistrictAsLegalItemList)
                                    {
                                        if (item.IsSelected)
                                        {
                                            item.DivisionId = DivisionId;
                                        }
                                        else
                                        {
                                            item.DivisionId = 0;
                                        }
                                    }

                                    SystemConfigItemByDivisionInfo.DistrictByLegalList.AddRange(
                                     loadedModifiedDistrictAsLegalItemList);
                                }

                                // Same rule for administrative districts, sent in
                                // DistrictByAdminList.
                                var loadedModifiedDistrictAsAdminItemList
                                    = DistrictAsAdminList
                                       .Where(i => i.TouchTime > LoadDataTouchTime);

                                SystemConfigItemByDivisionInfo.DistrictByAdminList.Clear();
                                if (!loadedModifiedDistrictAsAdminItemList.IsNullOrEmpty())
                                {
                                    foreach (var item
                                             in loadedModifiedDistrictAsAdminItemList)
                                    {
                                        if (item.IsSelected)
                                        {
                                            item.DivisionId = DivisionId;
                                        }
                                        else
                                        {
                                            item.DivisionId = 0;
                                        }
                                    }

                                    SystemConfigItemByDivisionInfo.DistrictByAdminList.AddRange(
                                     loadedModifiedDistrictAsAdminItemList);
                                }
                            }

                            // Stamps the DTO with the acting user and the time captured when Ok
                            // started, before it is sent.
                            SystemConfigItemByDivisionInfo.UpdateBaseDmlData(
                             UserInfo.UserID,
                             UserInfo.UserSeqId,
                             now,
                             UserInfo);

                            // setType tells the save query whether to insert or update the DTO
                            // just assembled.
                            var getDataResult =
                                await MainVM.DataQueryConfigSetDivisionInfo(
                                                                            SystemConfigItemByDivisionInfo,
                                                                            setType);

                            // ReSharper disable once RedundantAssignment
                            var queryResult = getDataResult!.QueryResult!;

                            // QueryResult.IsSuccess covers the call itself; ResultData.IsSuccess
                            // is the save outcome. The call can succeed while the save reports
                            // failure.
                            if (queryResult.IsSuccess)
                            {
                                var isSuccess = getDataResult.ResultData!.IsSuccess;
                                var userItem = getDataResult.ResultData!.Data;

                                LogUtil.AddLog($"isSuccess={isSuccess} / userItem={userItem}",
                                               LogType.INFO);
                                if (isSuccess != true)
                                {
                                    // A failed save uses the server's ErrorLog, or a fixed message
                                    // when that is blank.
                                    errorLog = string.IsNullOrWhiteSpace(getDataResult.ErrorLog) ? "사업소 정보 저장에 실패했습니다." : getDataResult.ErrorLog;
                                }

                                // Sent whenever the call succeeds, even if the save reported
                                // failure, and it targets only the division list screen, so this
                                // dialog does not reload itself.
                                MessagingService.SendMessage(
                                                             new
                                                                 FensaTia.DataReloadRequestMessageWithTarget<MenuType>(
                                                                  new List<MenuType>
                                                                  {
                                                                      MenuType.환경설정_사업소관리
                                                                  }));
                            }
                            else
                            {
                                // A failed call builds its message from ErrorLog together with the
                                // ResultCode, the displayable error code and the Reason.
                                errorLog = getDataResult.ErrorLog;

                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog =
                                        $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                }
                                else
                                {
                                    errorLog +=
                                        $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                }
                            }

                            #endregion - API로 사업소세부(사업소담당검침원/사업소담당블록/사업소담당법정동지역/사업소담당행정동지역) 정보 설정 -

                            progress?.Report(Res.common_End ?? "");
                        },
                        Res.common_OnQuery);

                    // With an error the dialog stays open and base.Ok is not called, so the user
                    // can correct the input and try again.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);

                        DialogManager.Alert(Overlay, errorLog);

                        return;
                    }

                    base.Ok(obj);
                }

                #endregion - 저장
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}",
                               LogType.ERROR);

                // The catch resets the same busy and message state as the finally block.
                LogStr = "";
                IsBusy = false;
            }
            finally
            {
                // Runs on every exit, including the early validation returns, so the busy
                // indicator and message text are cleared whatever path Ok took.
                LogStr = "";
                IsBusy = false;
            }
        }

        #endregion - Ok

        #region - Cancel

        /// <summary>
        /// Cancelling always asks for confirmation; only YES reaches base.Cancel, and any other
        /// answer leaves the dialog and its unsaved changes as they are.
        /// </summary>
        public override void Cancel(object obj)
        {
            var result
                = DialogManager.Confirm(Overlay,
                                        Res.common_ExitNoSaveAsk2);

            Console.WriteLine($"확인메시지 결과={result}");

            if (result is DialogReturnType.YES) // Yes/No 스타일
            {
                base.Cancel(obj);
            }
        }

        #endregion - Cancel

        #endregion - Ok & Cancel

        #region - InitializeVM

        /// <summary>
        /// Adds nothing to the base initialization; the caller name is passed through unchanged.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        #endregion - InitializeVM

        #region - LoadAsync 로딩 시 최초 1회 실행

        /// <summary>
        /// Expects loadParam to be a tuple of the query parameter view model and an EditModeType,
        /// for example (param, EditModeType.MODIFY). On a match both are stored; otherwise only a
        /// mismatch message goes into LogStr. The query parameter is then reset to a name-type
        /// search with no text that excludes inactive divisions, and QueryAsync fills the lists.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null,
                                             [CallerMemberName] string caller ="")
        {
            try
            {
                await base.LoadAsync(loadParam, caller);
                // Marks the dialog busy after the base load has finished; the finally block clears
                // the flag on every exit.
                IsBusy = true;

                if (loadParam is
                    (SystemConfigQueryParameterDtoViewModel queryParameterVM, EditModeType mode))
                {
                    QueryParameterVM = queryParameterVM;
                    // Assigning the mode here runs the EditMode setter, which updates the title
                    // and OK caption before the data arrives.
                    EditMode = mode;
                }
                else
                {
                    LogStr = $"loadParam type mismatch: {loadParam}";
                }

                // These resets change only the search fields. DivisionId and DivisionName on the
                // parameter are left as supplied, and QueryAsync sends them to fetch the detail.
                QueryParameterVM.DivisionSearchType = DivisionSearchType.사업소명;
                QueryParameterVM.SearchInt = 0;
                QueryParameterVM.SearchText = null;
                QueryParameterVM.IsContainInActive = false;

                // The same parameter object is passed to QueryAsync, so the DivisionId and
                // DivisionName setters that mirror into QueryParameterVM also update the object
                // used for this query.
                await QueryAsync(QueryParameterVM);

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);

                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}",
                               LogType.ERROR);

                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
                LogStr = null;
            }
        }

        #endregion - LoadAsync 로딩 시 최초 1회 실행

        #region - ReLoadAsync

        /// <summary>
        /// Called by the reload message handler below. The reload itself is handled by the base
        /// class.
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null,
                                               [CallerMemberName] string caller ="")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        #endregion - ReLoadAsync

        #region - InitMessaging

        /// <summary>
        /// Registers this dialog with the shared messaging manager for targeted reload messages.
        /// Destroyed removes the registration, so the two calls must stay paired.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;
            MessagingService
               .RegisterMessage<FensaTia.DataReloadRequestMessageWithTarget<MenuType>>(
                    this,
                    async (recipient, message) =>
                    {
                        LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                        // Reacts only when the target list names this register/edit screen.
                        // OnResetInActiveStatus includes that target; Ok's save broadcast does
                        // not.
                        if (message is not null && message.TargetList.Contains(MenuType.환경설정_사업소관리_등록수정))
                        {
                            // 리로딩 처리...

                            await ReLoadAsync(null, "InitMessaging");
                        }
                    });
        }

        #endregion - InitMessaging

        #region - Destroyed

        /// <summary>
        /// Unregisters all reload messages for this instance so the shared messaging manager no
        /// longer calls back into a destroyed dialog.
        /// </summary>
        public override void Destroyed()
        {
            base.Destroyed();

            MessagingService
               .UnregisterAllMessages<FensaTia.DataReloadRequestMessageWithTarget<MenuType>>(
                                                                                                    this);
        }

        #endregion - Destroyed

        #region - Query

        /// <summary>
        /// QueryAsync
        /// </summary>
        public async Task QueryAsync(SystemConfigQueryParameterDtoViewModel queryParam)
        {
            // The do/while(false) block acts as a breakable section: a missing parameter breaks
            // straight to the common error reporting after the loop.
            try
            {
                do
                {
                    // A null parameter sets the message without calling the server.
                    if (queryParam == null)
                    {
                        LogStr = "조회 파라미터가 없습니다!";

                        break;
                    }

                    #region - 백그라운드 진행율 표시와 함께 실제 작업을 수행 -

                    string? errorLog = null;

                    // The fetch runs inside the progress wrapper. errorLog is captured by the
                    // lambda and copied into LogStr after the await.
                    await RunActionInProgressAsync(
                        async progress =>
                        {
                            LogUtil.AddLog(
                                $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})",
                                LogType.INFO);

                            progress?.Report(Res.common_Begin ?? "");

                            #region - API로 사업소세부 정보 구하기 -

                            // Fetches the division detail, including the candidate lists for all
                            // four kinds of item.
                            var getDataResult =
                                await MainVM.DataQueryConfigGetDivisionInfo(
                                                                            queryParam);

                            // ReSharper disable once RedundantAssignment
                            var queryResult = getDataResult!.QueryResult!;

                            // A successful call with a null ResultData only raises a toast. The
                            // lambda then returns, leaving the lists, counts and LoadDataTouchTime
                            // unchanged.
                            if (queryResult.IsSuccess)
                            {
                                // getDataResult.ResultData == 응답 DTO
                                if (getDataResult.ResultData == null)
                                {
                                    Overlay.ToastAsync("응답 사업소정보 객체가 NULL입니다.",
                                                       NotiLevel.IMPORTANT);

                                    progress?.Report(Res.common_End ?? "");

                                    return;
                                }

                                // The baseline is taken before any item is stamped, so every
                                // loaded item's TouchTime equals it exactly and later clicks
                                // compare as strictly greater.
                                LoadDataTouchTime = DateTime.Now;

                                // The server DTO becomes the object Ok will edit and resend. The
                                // header properties below are filled from it, and the DivisionId
                                // and DivisionName setters mirror into the query parameter.
                                SystemConfigItemByDivisionInfo = getDataResult.ResultData;

                                DivisionId = SystemConfigItemByDivisionInfo.DivisionId;
                                DivisionName = SystemConfigItemByDivisionInfo.DivisionName;
                                DivisionDesc = SystemConfigItemByDivisionInfo.DivisionDesc;
                                IsUse = SystemConfigItemByDivisionInfo.IsUse;

                                // Each list is refreshed only when the server returns items. An
                                // empty or null list leaves the previous view model list and its
                                // counts unchanged.
                                if (!SystemConfigItemByDivisionInfo.MeterManList.IsNullOrEmpty())
                                {
                                    var meterManInfoDtoViewModelList =
                                        SystemConfigItemByDivisionInfo.MeterManList;

                                    progress?.Report(
                                                     $"검침원 목록:{meterManInfoDtoViewModelList?.Count():N0}건");

                                    await Task.Delay(20); // 진행율 표시 내부 반영 미세"텀"

                                    // 목록의 TouchTime 초기화..
                                    meterManInfoDtoViewModelList.ForEach(
                                                                         i =>
                                                                         {
                                                                             // Resets every item to the load baseline so that, in
                                                                             // MODIFY mode, only items clicked afterwards are
                                                                             // sent.
                                                                             i.TouchTime =
                                                                                 LoadDataTouchTime;
                                                                         });

                                    // Preselects items already owned by the loaded division. For
                                    // example, with DivisionId 7, items with 7 start checked and
                                    // those with 0 or 3 do not.
                                    meterManInfoDtoViewModelList
                                       .Where(i => i.DivisionId == DivisionId)
                                       .ForEach(
                                                i =>
                                                {
                                                    i.IsSelected = true;
                                                });

                                    // The existing list instance is cleared and refilled so the
                                    // cached collection view stays attached to it. DeferRefresh
                                    // batches the view update until the using block ends, and the
                                    // getter builds the view if this is its first use.
                                    MeterManList.Clear();
                                    using (MeterManCollectionView.DeferRefresh())
                                    {
                                        MeterManList.AddRange2(meterManInfoDtoViewModelList);
                                    }

                                    // Example: 10 readers, 3 in division 7, 4 unassigned and 3 in
                                    // division 2, give Total 10, Select 3 and Available 7.
                                    TotalCountByMeterMan = meterManInfoDtoViewModelList.Count();
                                    SelectCountByMeterMan = meterManInfoDtoViewModelList.Count(i => i.IsSelected);

                                    AvailableCountByMeterMan =
                                        meterManInfoDtoViewModelList.Count(
                                            i => i.DivisionId == 0 ||
                                                 i.DivisionId == DivisionId);

                                    meterManInfoDtoViewModelList = null;
                                }

                                // Same load steps for blocks: stamp the baseline, preselect this
                                // division's blocks, refill BlockList under a deferred refresh,
                                // then compute the three counts.
                                if (!SystemConfigItemByDivisionInfo.BlockList.IsNullOrEmpty())
                                {
                                    var blockInfoDtoViewModelList =
                                        SystemConfigItemByDivisionInfo.BlockList;

                                    progress?.Report(
                                                     $"블록 목록:{blockInfoDtoViewModelList?.Count():N0}건");

                                    await Task.Delay(20); // 진행율 표시 내부 반영 미세"텀"

                                    // 목록의 TouchTime 초기화..
                                    blockInfoDtoViewModelList.ForEach(
                                                                      i =>
                                                                      {
                                                                          i.TouchTime =
                                                                              LoadDataTouchTime;
                                                                      });

                                    blockInfoDtoViewModelList
                                       .Where(i => i.DivisionId == DivisionId)
                                       .ForEach(
                                                i =>
                                                {
                                                    i.IsSelected = true;
                                                });

                                    BlockList.Clear();
                                    using (BlockCollectionView.DeferRefresh())
                                    {
                                        BlockList.AddRange2(blockInfoDtoViewModelList);
                                    }

                                    TotalCountByBlock = blockInfoDtoViewModelList.Count();
                                    SelectCountByBlock = blockInfoDtoViewModelList.Count(i => i.IsSelected);

                                    AvailableCountByBlock =
                                        blockInfoDtoViewModelList.Count(
                                            i => i.DivisionId == 0 ||
                                                 i.DivisionId == DivisionId);

                                    blockInfoDtoViewModelList = null;
                                }

                                // Same load steps for legal districts, read from the DTO's
                                // DistrictByLegalList.
                                if (!SystemConfigItemByDivisionInfo.DistrictByLegalList.IsNullOrEmpty())
                                {
                                    var districtAsLegalItemList = SystemConfigItemByDivisionInfo.DistrictByLegalList;

                                    progress?.Report(
                                                     $"법정동 목록:{districtAsLegalItemList?.Count():N0}건");

                                    await Task.Delay(20); // 진행율 표시 내부 반영 미세"텀"

                                    // 목록의 TouchTime 초기화..
                                    districtAsLegalItemList.ForEach(
                                                                     i =>
                                                                     {
                                                                         i.TouchTime =
                                                                             LoadDataTouchTime;
                                                                     });

                                    districtAsLegalItemList
                                       .Where(i => i.DivisionId == DivisionId)
                                       .ForEach(
                                                i =>
                                                {
                                                    i.IsSelected = true;
                                                });

                                    DistrictAsLegalList.Clear();
                                    using (DistrictAsLegalCollectionView.DeferRefresh())
                                    {
                                        DistrictAsLegalList.AddRange2(districtAsLegalItemList);
                                    }

                                    TotalCountByDistrictAsLegal =
                                        districtAsLegalItemList.Count();
                                    SelectCountByDistrictAsLegal =
                                        districtAsLegalItemList.Count(i => i.IsSelected);

                                    AvailableCountByDistrictAsLegal =
                                        districtAsLegalItemList.Count(
                                            i => i.DivisionId == 0 ||
                                                 i.DivisionId == DivisionId);

                                    districtAsLegalItemList = null;
                                }

                                // Same load steps for administrative districts, read from the
                                // DTO's DistrictByAdminList.
                                if (!SystemConfigItemByDivisionInfo.DistrictByAdminList.IsNullOrEmpty())
                                {
                                    var districtAsAdminItemList = SystemConfigItemByDivisionInfo.DistrictByAdminList;

                                    progress?.Report(
                                                     $"행정동 목록:{districtAsAdminItemList?.Count():N0}건");

                                    await Task.Delay(20); // 진행율 표시 내부 반영 미세"텀"

                                    // 목록의 TouchTime 초기화..
                                    districtAsAdminItemList.ForEach(
                                                                     i =>
                                                                     {
                                                                         i.TouchTime =
                                                                             LoadDataTouchTime;
                                                                     });

                                    districtAsAdminItemList
                                       .Where(i => i.DivisionId == DivisionId)
                                       .ForEach(
                                                i =>
                                                {
                                                    i.IsSelected = true;
                                                });

                                    DistrictAsAdminList.Clear();
                                    using (DistrictAsAdminCollectionView.DeferRefresh())
                                    {
                                        DistrictAsAdminList.AddRange2(districtAsAdminItemList);
                                    }

                                    TotalCountByDistrictAsAdmin =
                                        districtAsAdminItemList.Count();
                                    SelectCountByDistrictAsAdmin =
                                        districtAsAdminItemList.Count(i => i.IsSelected);

                                    AvailableCountByDistrictAsAdmin =
                                        districtAsAdminItemList.Count(
                                            i => i.DivisionId == 0 ||
                                                 i.DivisionId == DivisionId);

                                    districtAsAdminItemList = null;
                                }
                            }
                            else
                            {
                                // A failed call builds its message from ErrorLog together with the
                                // ResultCode, the displayable error code and the Reason.
                                errorLog = getDataResult.ErrorLog;

                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog =
                                        $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                }
                                else
                                {
                                    errorLog +=
                                        $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                }
                            }

                            #endregion - API로 사업소세부 정보 구하기 -

                            progress?.Report(Res.common_End ?? "");
                        },
                        Res.common_OnQuery);

                    // The error is moved into LogStr so the reporting step after the loop handles
                    // it the same way as a missing parameter.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogStr = errorLog;
                    }

                    #endregion - 백그라운드 진행율 표시와 함께 실제 작업을 수행 -
                } while (false);

                // Any message is logged and shown, and the busy flag is cleared first so the alert
                // is not covered by the busy overlay state.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;

                    LogUtil.AddLog(LogStr, LogType.ERROR);

                    DialogManager.Alert(Overlay, LogStr);
                }

                return;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}",
                               LogType.ERROR);

                IsBusy = false;
            }
            finally
            {
                // Runs on every exit and clears the message and busy state, including after an
                // alert has been shown.
                LogStr = "";
                IsBusy = false;
            }
        }

        #endregion - Query

        #region - SearchFilterByMeterMan

        /// <summary>
        /// 검침원 목록 검색(선택적으로 활용! 콤보박스 활용시)
        /// </summary>
        private bool SearchFilterByMeterMan(object obj)
        {
            // Filter for the meter reader view. With ShowTotalItems false, only unassigned readers
            // pass. A non-blank keyword must also appear, case-insensitively, in MeterManName. For
            // example, the keyword "kim" keeps "Kim Su" and hides "Lee". A reader with a blank
            // name skips the keyword test and passes on the ownership rule alone. Objects of any
            // other type always pass.
            if (obj is MeterManInfoDtoViewModel t)
            {
                var isFiltered = true;
                var searchText = SearchKeywordByMeterMan;

                if (!ShowTotalItems)
                {
                    isFiltered = t.DivisionId == 0; // 사업소에 소속이 없음(여부)
                }

                if (string.IsNullOrWhiteSpace(searchText) ||
                    string.IsNullOrWhiteSpace(t.MeterManName))
                {
                    return isFiltered;
                }

                // Both sides are lowered so the match ignores case; Contains then finds the
                // keyword anywhere in the name.
                searchText = searchText.ToLower();
                isFiltered &= t.MeterManName.ToLower().Contains(searchText);

                return isFiltered ;
            }

            return true;
        }

        #endregion - SearchFilterByMeterMan

        #region - SearchFilterByBlock

        /// <summary>
        /// 블록 목록 검색(선택적으로 활용! 콤보박스 활용시)
        /// </summary>
        private bool SearchFilterByBlock(object obj)
        {
            // Filter for the block view. It applies the same unassigned-only rule and a
            // case-insensitive keyword match on BlockDisplayName, the same field the view groups
            // and sorts by. A blank display name skips the keyword test.
            if (obj is BlockInfoDtoViewModel t)
            {
                var isFiltered = true;
                var searchText = SearchKeywordByBlock;

                if (!ShowTotalItems)
                {
                    isFiltered = t.DivisionId == 0; // 사업소에 소속이 없음(여부)
                }

                if (string.IsNullOrWhiteSpace(searchText) ||
                    string.IsNullOrWhiteSpace(t.BlockDisplayName))
                {
                    return isFiltered;
                }

                searchText = searchText.ToLower();
                isFiltered &= t.BlockDisplayName.ToLower().Contains(searchText);

                return isFiltered ;
            }

            return true;
        }

        #endregion - SearchFilterByBlock

        #region - SearchFilterByDistrictAsAdmin

        /// <summary>
        /// 행정동 지역 목록 검색(선택적으로 활용! 콤보박스 활용시)
        /// </summary>
        private bool SearchFilterByDistrictAsAdmin(object obj)
        {
            // Filter for the administrative district view. It applies the unassigned-only rule
            // when ShowTotalItems is false and matches the keyword against LocGovName without
            // regard to case.
            if (obj is LocGovCodeInfoDtoViewModel t)
            {
                var isFiltered = true;
                var searchText = SearchKeywordByDistrictAsAdmin;

                if (!ShowTotalItems)
                {
                    isFiltered = t.DivisionId == 0; // 사업소에 소속이 없음(여부)
                }

                if (string.IsNullOrWhiteSpace(searchText) ||
                    string.IsNullOrWhiteSpace(t.LocGovName))
                {
                    return isFiltered;
                }

                searchText = searchText.ToLower();
                isFiltered &= t.LocGovName.ToLower().Contains(searchText);

                return isFiltered;
            }

            return true;
        }

        #endregion - SearchFilterByDistrictAsAdmin

        #region - SearchFilterByDistrictAsLegal

        /// <summary>
        /// 법정동 지역 목록 검색(선택적으로 활용! 콤보박스 활용시)
        /// </summary>
        private bool SearchFilterByDistrictAsLegal(object obj)
        {
            // Filter for the legal district view, with the same rules as the administrative filter
            // and its own keyword, SearchKeywordByDistrictAsLegal.
            if (obj is LocGovCodeInfoDtoViewModel t)
            {
                var isFiltered = true;
                var searchText = SearchKeywordByDistrictAsLegal;

                if (!ShowTotalItems)
                {
                    isFiltered = t.DivisionId == 0; // 사업소에 소속이 없음(여부)
                }

                if (string.IsNullOrWhiteSpace(searchText) ||
                    string.IsNullOrWhiteSpace(t.LocGovName))
                {
                    return isFiltered;
                }

                searchText = searchText.ToLower();
                isFiltered &= t.LocGovName.ToLower().Contains(searchText);

                return isFiltered;
            }

            return true;
        }

        #endregion - SearchFilterByDistrictAsLegal

        #region - ListItemCheckToggle

        /// <summary>
        /// Shared by every toggle and click command. It sets the selection flag and stamps the
        /// current time. The fresh TouchTime is what puts the item into a MODIFY save, even if the
        /// flag ends where it started. The return value is always 0 and no caller reads it.
        /// </summary>
        private int ListItemCheckToggle(ServiceBaseViewModel targetItem,
                                        bool   isChecked = true)
        {
            targetItem.IsSelected = isChecked;
            targetItem.TouchTime = DateTime.Now;

            return 0;
        }

        #endregion - ListItemCheckToggle
    }
}
