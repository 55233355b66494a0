/*
 * Runs a dialog that lists customer rows found for metering SNS notification. The user can
 * inspect, check and bookmark those rows, and must confirm a chosen customer before the dialog
 * closes. The constructor builds a paged list view model whose page query comes from the main view
 * model, subscribes to the list's events through weak handlers, and applies per-site column titles
 * and frozen-column counts keyed on CustomerSite. List events feed SelectedSuyongga, IsDirty and
 * the list's PaginationInfo text, and Ok reads that state to build a per-site confirmation
 * summary. A reload message re-runs the last page query, and Dispose removes the handlers and
 * clears the list's delegates before disposing it.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Thread = System.Threading.Thread;
using Action = System.Action;

namespace NorveVio
{
    using SuyonggaListViewModel = ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>;

    /// <summary>
    /// SNS 알림용 수용가 검색결과에 대한 ViewModel 구현
    /// </summary>
    public class SuyonggaSearchResultByMeteringSnsNotiViewModel : DialogViewModel
    {
        #region  COMMON
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="customerInfo"></param>
        /// <param name="parent"></param>
        public SuyonggaSearchResultByMeteringSnsNotiViewModel(CustomerInfoViewModel customerInfo, ViewModelBase parent = null)
             : base(parent)
        {
            WhoAmI = "검침관리  SNS 알림용 수용가 검색결과 VM";
            // The main view model must be assigned before the list is built, because the list's
            // page query and the column filter configuration used below are both read from it.
            MainVM = ViewModelMain.Instance;

            // This check must come before the two reads of customerInfo below. The site stored
            // from it picks the title set in the switch at the end of this constructor and the
            // summary lines built in Ok.
            if (customerInfo == null)
            {
                throw new ArgumentNullException("customerInfo is NULL");
            }

            CustomerSite = customerInfo.CustomerSite;
            CustomerSiteName = customerInfo.CustomerSiteName;

            // The list is built only when none exists yet. Every later step in this block, and the
            // FrozenColumnCount writes in the switch below, act on this instance.
            if (SuyonggaTotalInfoListVM == null)
            {
                // The list is given the constructor's parent rather than this view model. A row's
                // display name is its SuyonggaTitle and its category is its SuyonggaNumber, with
                // null mapped to an empty string so category grouping never receives null. Pages
                // are fetched through the main view model's query method each time the list asks
                // for one.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>(parent)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.SuyonggaInfo.SuyonggaTitle,
                    GetItemCategoryDelegate = (item) => item.SuyonggaInfo.SuyonggaNumber ?? "",

                    ShowMessagePopup = true,
                    // 성능개선을 위해 페이지 단위 조회
                    PageQueryDelegate = MainVM.DataQueryMeteringSnsNotiTargetManagementBySuyongga,
                };

                // A null row or a blank keyword lets every row pass. Otherwise both the keyword
                // and the title are lower-cased and the title must contain the keyword, so keyword
                // "Ab" matches title "xaBy". The keyword is read from the list on each call, so
                // changing SearchKeyword changes the result without replacing this delegate.
                SuyonggaTotalInfoListVM.Filter = (system) =>
                {
                    if (system is null)
                        return true;
                    else
                    {
                        var searchKeyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(searchKeyword))
                            return true;
                        else
                        {
                            searchKeyword = searchKeyword.ToLower();
                            return system.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(searchKeyword);
                        }
                    }
                };

                // The list is initialized before loading starts. LoadAsync is started without
                // being awaited, so the constructor goes on to attach the handlers below while the
                // first load may still be running.
                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync();

                // Handling command for DataGrid Context Menu 
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

                // VM 자체이벤트 핸들링 등록
                WeakEventManager<SuyonggaListViewModel, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                // These weak subscriptions keep the list from holding this view model alive
                // through its events. Dispose removes each one with the same event name and
                // handler, so any event added here needs a matching RemoveHandler there.
                WeakEventManager<SuyonggaListViewModel, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<SuyonggaListViewModel, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<SuyonggaListViewModel, SuyonggaListViewModel.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<SuyonggaListViewModel, SuyonggaListViewModel.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<SuyonggaListViewModel, SuyonggaListViewModel.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<SuyonggaListViewModel, SuyonggaListViewModel.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<SuyonggaListViewModel, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Initial Selection
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            // The column filter list is built from the configured column set for the 수용가검색결과
            // target, and the column selector then receives that same list instance.
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.수용가검색결과);
            ColumnSelectorVM = new ColumnSelectorViewModel(this) { DataGridColumnFilterListVM = DataGridColumnFilterListVM };

            ColumnSelectorVM = new ColumnSelectorViewModel(this) { DataGridColumnFilterListVM = DataGridColumnFilterListVM };


            // 프로젝트별 기본 차단/잠금 컬럼을 여기서 처리해보자.
            switch (CustomerSite)
            {
                // Every branch sets QueryFilterGroup to 수용가; the branches differ only in header
                // titles and frozen column count. The ServerCode.인천 sites and the default freeze 6
                // columns and title the faucet column with common_FaucetStatus. Every other listed
                // site freezes 8 and uses common_ControlCode. Only this branch assigns
                // CustomerNumberTitle; elsewhere it keeps its field initializer.
                case ServerCode.인천:
                case ServerCode.인천_외부:
                    QueryFilterGroup = QueryFilterGroupType.수용가;

                    CustomerNumberTitle = Res.common_CustomerNumber;
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_Classification;
                    FaucetStatusTitle = Res.common_FaucetStatus;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 6;
                    break;

                // Titles that a branch does not assign keep their field initializers. For example,
                // ProjectNameTitle, CaliberTypeTitle and SiGunGuTitle are the same for every site.
                case ServerCode.부천:
                case ServerCode.부천_외부:
                case ServerCode.부천_운영:
                    QueryFilterGroup = QueryFilterGroupType.수용가;
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;

                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_Classification;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;

                case ServerCode.시흥:
                case ServerCode.시흥_외부:
                    QueryFilterGroup = QueryFilterGroupType.수용가;
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;

                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_Classification;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;

                // The 고양, 구리, 충주 and 안성 groups and 개발서버/포팅서버 share one title set:
                // common_ManagementNumber, common_UniqueNumber, common_Type and
                // common_MeterUnitType2.
                case ServerCode.고양:
                case ServerCode.고양_외부:
                case ServerCode.고양_DMZ:
                    QueryFilterGroup = QueryFilterGroupType.수용가;
                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;

                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitType2;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;

                case ServerCode.구리:
                case ServerCode.구리_외부:
                case ServerCode.구리_DMZ:
                    QueryFilterGroup = QueryFilterGroupType.수용가;
                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;

                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitType2;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;

                case ServerCode.충주:
                case ServerCode.충주_외부:
                    QueryFilterGroup = QueryFilterGroupType.수용가;
                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;

                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitType2;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;

                // 담양 pairs the suyongga-number titles with common_Type and
                // common_MeterUnitCategory, a mix that no other listed site uses.
                case ServerCode.담양:
                case ServerCode.담양_외부:
                    QueryFilterGroup = QueryFilterGroupType.수용가;
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;

                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;

                case ServerCode.안성:
                case ServerCode.안성_외부:
                    QueryFilterGroup = QueryFilterGroupType.수용가;
                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;

                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitType2;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;

                // The test environment shares the Jaltavex filter group but uses its own title
                // set.
                case ServerCode.시연:
                    // 개발/테스트 Env
                    QueryFilterGroup = QueryFilterGroupType.수용가;

                    // These titles match the 부천 and 시흥 branches, including the frozen column count
                    // of 8.
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_Classification;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;

                case ServerCode.개발서버:
                case ServerCode.포팅서버:
                    QueryFilterGroup = QueryFilterGroupType.수용가;
                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitType2;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;

                // Unlisted sites title the management-number column with common_CustomerNumber and
                // reuse the ServerCode.인천 faucet title and 6 frozen columns.
                default:
                    QueryFilterGroup = QueryFilterGroupType.수용가;
                    SuyonggaManagementNumberTitle = Res.common_CustomerNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_FaucetStatus;
                    SuyonggaTotalInfoListVM.FrozenColumnCount = 6;           // Default Marketing Version Column Locking
                    break;
            }
        }
        /// <summary>
        /// Shared main view model. It is the source of the list's page query, the column filter
        /// configuration and the Excel export's checked column list. Dispose clears it to null.
        /// </summary>
        public ViewModelMain MainVM { get; set; }

        ColumnSelectorViewModel _columnSelectorVM;
        public ColumnSelectorViewModel ColumnSelectorVM { get => _columnSelectorVM; set => SetProperty(ref _columnSelectorVM, value); }

        bool _columnSelectorVisible;
        public bool ColumnSelectorVisible { get => _columnSelectorVisible; set => SetProperty(ref _columnSelectorVisible, value); }

        bool _showBookMarkGroupPopup;
        public bool ShowBookMarkGroupPopup { get => _showBookMarkGroupPopup; set => SetProperty(ref _showBookMarkGroupPopup, value); }

        bool _hasOnlyRemoveItems;
        public bool HasOnlyRemoveItems { get => _hasOnlyRemoveItems; set => SetProperty(ref _hasOnlyRemoveItems, value); }

        IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        /// <summary>
        /// The bookmark group popup follows this list, but only when the reference actually
        /// changes. A non-empty list shows the popup; null or empty hides it.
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

        IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        /// <summary>
        /// HasOnlyRemoveItems reads ShowBookMarkGroupPopup at the moment this setter runs, so the
        /// add list must be set first. An empty add list followed by remove list {x} gives true,
        /// while add {y} followed by remove {x} gives false. Later changes to the add list do not
        /// recompute this flag.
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


        bool _isExcelExportEnabled;
        public bool IsExcelExportEnabled { get => _isExcelExportEnabled; set => SetProperty(ref _isExcelExportEnabled, value); }

        bool _isInterestGroupApplyEnabled;
        public bool IsInterestGroupApplyEnabled { get => _isInterestGroupApplyEnabled; set => SetProperty(ref _isInterestGroupApplyEnabled, value); }

        bool _isShowMemoEnabled;
        public bool IsShowMemoEnabled { get => _isShowMemoEnabled; set => SetProperty(ref _isShowMemoEnabled, value); }

        bool _isRegisterMemoEnabled;
        public bool IsRegisterMemoEnabled { get => _isRegisterMemoEnabled; set => SetProperty(ref _isRegisterMemoEnabled, value); }

        bool _isRegisterASEnabled;
        public bool IsRegisterASEnabled { get => _isRegisterASEnabled; set => SetProperty(ref _isRegisterASEnabled, value); }

        bool _isInstallDoneManagementEnabled;
        public bool IsInstallDoneManagementEnabled { get => _isInstallDoneManagementEnabled; set => SetProperty(ref _isInstallDoneManagementEnabled, value); }

        bool _isInstallChangeManagementEnabled;
        public bool IsInstallChangeManagementEnabled { get => _isInstallChangeManagementEnabled; set => SetProperty(ref _isInstallChangeManagementEnabled, value); }

        bool _isRemoteUnitDumpAsNotAvailableEnabled;
        public bool IsRemoteUnitDumpAsNotAvailableEnabled { get => _isRemoteUnitDumpAsNotAvailableEnabled; set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value); }

        bool _isRemoteUnitDumpAsLostEnabled;
        public bool IsRemoteUnitDumpAsLostEnabled { get => _isRemoteUnitDumpAsLostEnabled; set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value); }

        bool _isRemoteUnitInstallCancelRetrieveEnabled;
        public bool IsRemoteUnitInstallCancelRetrieveEnabled { get => _isRemoteUnitInstallCancelRetrieveEnabled; set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value); }


        ServerCode _customerSite;
        public ServerCode CustomerSite { get => _customerSite; set => SetProperty(ref _customerSite, value); }

        string _customerSiteName;
        public string CustomerSiteName { get => _customerSiteName; set => SetProperty(ref _customerSiteName, value); }

        bool _asCompanyRole;
        public bool AsCompanyRole { get => _asCompanyRole; set => SetProperty(ref _asCompanyRole, value); }

        QueryFilterGroupType _queryFilterGroup;
        public QueryFilterGroupType QueryFilterGroup { get => _queryFilterGroup; set => SetProperty(ref _queryFilterGroup, value); }

        ControlLayoutType _layoutType;
        public ControlLayoutType LayoutType { get => _layoutType; set => SetProperty(ref _layoutType, value); }

        /// <summary>
        /// Column header titles start from these resource defaults, and the constructor's site
        /// switch overrides some of them. Binding to these properties lets the grid headers follow
        /// the site.
        /// </summary>
        string _projectNameTitle = Res.common_Project;
        public string ProjectNameTitle { get => _projectNameTitle; set => SetProperty(ref _projectNameTitle, value); }

        string _companyTitle = Res.common_CompanyName;
        public string CompanyTitle
        {
            get => _companyTitle;
            set => SetProperty(ref _companyTitle, value);
        }

        string _suyonggaNameTitle = Res.common_SuyonggaName;
        public string SuyonggaNameTitle
        {
            get => _suyonggaNameTitle;
            set => SetProperty(ref _suyonggaNameTitle, value);
        }

        string _customerNumberTitle = Res.common_CustomerNumber;
        public string CustomerNumberTitle
        {
            get => _customerNumberTitle;
            set => SetProperty(ref _customerNumberTitle, value);
        }

        string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
        public string SuyonggaManagementNumberTitle
        {
            get => _suyonggaManagementNumberTitle;
            set => SetProperty(ref _suyonggaManagementNumberTitle, value);
        }

        string _suyonggaThingNumberTitle = Res.common_ThingNumber;
        public string SuyonggaThingNumberTitle
        {
            get => _suyonggaThingNumberTitle;
            set => SetProperty(ref _suyonggaThingNumberTitle, value);
        }

        string _siGunGuTitle = Res.common_SiGunGu;
        public string SiGunGuTitle
        {
            get => _siGunGuTitle;
            set => SetProperty(ref _siGunGuTitle, value);
        }

        string _addressTitle = Res.common_Address;
        public string AddressTitle
        {
            get => _addressTitle;
            set => SetProperty(ref _addressTitle, value);
        }

        string _manufacturerCompanyTitle = Res.common_Manufacturer;
        public string ManufacturerCompanyTitle
        {
            get => _manufacturerCompanyTitle;
            set => SetProperty(ref _manufacturerCompanyTitle, value);
        }

        string _meterUnitNumberTitle = Res.common_MeterUnitNumber;
        public string MeterUnitNumberTitle
        {
            get => _meterUnitNumberTitle;
            set => SetProperty(ref _meterUnitNumberTitle, value);
        }

        string _caliberTypeTitle = Res.common_Caliber;
        public string CaliberTypeTitle
        {
            get => _caliberTypeTitle;
            set => SetProperty(ref _caliberTypeTitle, value);
        }

        string _meterUnitTypeTitle = Res.common_MeterUnitType;
        public string MeterUnitTypeTitle
        {
            get => _meterUnitTypeTitle;
            set => SetProperty(ref _meterUnitTypeTitle, value);
        }

        string _meterCategoryTitle = Res.common_Classification;
        public string MeterCategoryTitle
        {
            get => _meterCategoryTitle;
            set => SetProperty(ref _meterCategoryTitle, value);
        }

        string _meterUnitReplaceDateTitle = Res.common_MeterUnitReplaceDateTime;
        public string MeterUnitReplaceDateTitle
        {
            get => _meterUnitReplaceDateTitle;
            set => SetProperty(ref _meterUnitReplaceDateTitle, value);
        }

        string _faucetStatusTitle = Res.common_ControlCode;
        public string FaucetStatusTitle
        {
            get => _faucetStatusTitle;
            set => SetProperty(ref _faucetStatusTitle, value);
        }

        string _businessSectorTitle = Res.common_BusinessSector;
        public string BusinessSectorTitle
        {
            get => _businessSectorTitle;
            set => SetProperty(ref _businessSectorTitle, value);
        }

        /// <summary>
        /// This header is a fixed literal, not a resource lookup, so it is the same for every site
        /// and language.
        /// </summary>
        string _remoteUnitUniqueIdTitle = "IMEI/UUID";
        public string RemoteUnitUniqueIdTitle
        {
            get => _remoteUnitUniqueIdTitle;
            set => SetProperty(ref _remoteUnitUniqueIdTitle, value);
        }

        string _remoteUnitTypeTitle = Res.common_RemoteUnitType;
        public string RemoteUnitTypeTitle
        {
            get => _remoteUnitTypeTitle;
            set => SetProperty(ref _remoteUnitTypeTitle, value);
        }

        string _remoteUnitInstallDateTitle = Res.common_RemoteUnitInstallDateTime;
        public string RemoteUnitInstallDateTitle
        {
            get => _remoteUnitInstallDateTitle;
            set => SetProperty(ref _remoteUnitInstallDateTitle, value);
        }

        string _commTypeTitle = Res.common_CommunicationType;
        public string CommTypeTitle
        {
            get => _commTypeTitle;
            set => SetProperty(ref _commTypeTitle, value);
        }

        string _buildStatusTitle = Res.common_BuildStatus;
        public string BuildStatusTitle
        {
            get => _buildStatusTitle;
            set => SetProperty(ref _buildStatusTitle, value);
        }

        string _blockTitle = Res.common_Block;
        public string BlockTitle
        {
            get => _blockTitle;
            set => SetProperty(ref _blockTitle, value);
        }

        /// <summary>
        /// The value is recomputed from Items.Count on every read and cached in _hasSingleSuyongga
        /// as a side effect. No change notification is raised, so bindings do not refresh on their
        /// own when the count changes.
        /// </summary>
        public bool HasSingleSuyongga
        {
            get
            {
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
                return _hasSingleSuyongga;
            }
        }

        /// <summary>
        /// A count of zero makes Ok close the dialog without any confirmation.
        /// </summary>
        public bool HasNoSuyongga => SuyonggaTotalInfoListVM.Items.Count <= 0;

        bool _hasSingleSuyongga;

        ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel> _suyonggaTotalInfoListVM;

        public ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }


        MeteringSnsNotificationHistoryInfoDtoViewModel _selectedSuyongga;
        // 한번만 Suyongga 가 조회된 케이스에서는 Selection 을 별도로 하지 않아도
        // DataGrid 에 바인딩된 SeletedItem 이 변경되지 않는 문제가 발생해서, 무조건 코드에서 선택하도록 변경함
        public MeteringSnsNotificationHistoryInfoDtoViewModel SelectedSuyongga
        {
            // When exactly one row exists, every read overwrites the backing field with the first
            // raw item. It does this directly rather than through SetProperty, so this path raises
            // neither PropertyChanged nor DataItemSelected. The count is taken from Items while
            // the item comes from RawItems.
            get
            {
                if (this.HasSingleSuyongga)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }

            // DataItemSelected is raised only when the value actually changes; assigning the same
            // row again raises nothing.
            set
            {
                if (SetProperty(ref _selectedSuyongga, value))
                {
                    OnDataItemSelected(new DataItemSelectedEventArgs(_selectedSuyongga));
                }
            }
        }


        /// <summary>
        /// Ok reads this for its SiGunGu summary line. While it is null, the line shows an empty
        /// value.
        /// </summary>
        CommonCodeInfoDtoViewModel _selectedSiGunGu;
        public CommonCodeInfoDtoViewModel SelectedSiGunGu
        {
            get => _selectedSiGunGu;
            set
            {
                if (SetProperty(ref _selectedSiGunGu, value))
                {
                    var id = _selectedSiGunGu.MstIndex;
                }
            }
        }


        ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }

        /// <summary>
        /// The column filter list's checked handler writes this list. The Excel export reads
        /// MainVM's list of the same name instead of this one.
        /// </summary>
        IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }

        RelayCommand<object> _showMemoCommand;         // 메모 보기  
        /// <summary>
        /// The command is created lazily once. The same instance is handed to the list for its
        /// context menu and is detached from the list in Dispose.
        /// </summary>
        public ICommand ShowMemoCommand => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));
        /// <summary>
        /// The command is enabled for a non-empty sequence of SuyonggaTotalInfoDtoViewModel or for
        /// a single such item. Null, an empty sequence and any other type disable it.
        /// </summary>
        bool CanShowMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList && !suyonggaInfoList.IsNullOrEmpty())
                return true;
            else if (obj is SuyonggaTotalInfoDtoViewModel)
                return true;
            else
                return false;
        }

        /// <summary>
        /// For a sequence argument, only its non-emptiness matters; the row actually shown is taken
        /// from the list's checked rows, which must number exactly one. With 0 checked rows a
        /// no-selection toast appears, with 2 a single-item-only toast appears, and with 1 the memo
        /// detail menu opens if the memo is valid. As an async void method, it catches and logs its
        /// own exceptions because no caller can observe them.
        /// </summary>
        async void OnShowMemo(object obj)
        {
            try
            {
                if (CanShowMemo(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList && !suyonggaInfoList.IsNullOrEmpty())
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);

                        return;
                    }

                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var firstSelectedItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                    // A row without a valid memo produces a toast instead of opening the memo
                    // board.
                    if (firstSelectedItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo == true)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, default, firstSelectedItem);
                    }
                    else
                    {
                        Overlay.ToastAsync($"등록된 메모가 없습니다!");
                        return;
                    }
                }

                else if (obj is SuyonggaTotalInfoDtoViewModel suyonggaInfo)
                {
                    if (suyonggaInfo.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo == true)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, default, suyonggaInfo);
                    }
                    else
                    {
                        Overlay.ToastAsync($"등록된 메모가 없습니다!");
                        return;
                    }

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

        RelayCommand<object> _excelExportCommand;     // 엑셀 출력         
        /// <summary>
        /// The command is created lazily; CanExcelExport enables it for any non-null argument.
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        bool CanExcelExport(object obj)
        {
            if (obj == null)
                return false;

            return true;
        }

        async void OnExcelExport(object obj)
        {
            try
            {
                if (CanExcelExport(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                // Export runs only when the argument is this dialog's result list
                // (SuyonggaTotalInfoListVM). Any other non-null argument does nothing.
                if (obj is ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel> itemsControlVM)
                {
                    // The column headers are collected in the order of the main view model's
                    // checked columns. The work pauses 300 ms per column and reports a percentage
                    // after each one: with 4 columns the reports read 25, 50, 75 and 100, and with
                    // 3 columns the first report rounds 33.3 to 33. With zero columns the loop
                    // does not run, so no division by zero occurs.
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                        List<string> colHeaders = new List<string>();

                        var checkedColumns = MainVM.CheckedDataGridColumnTypeList;
                        double processedColumnCount = 0;
                        double targetColumnCount = checkedColumns.Count();
                        foreach (var item in checkedColumns)
                        {
                            colHeaders.Add(item.GetDisplayAttributeInfo(DisplayAttrType.NAME));

                            await Task.Delay(300);

                            var tmpCount = (processedColumnCount + 1);
                            processedColumnCount = tmpCount;
                            progress?.Report($"{((processedColumnCount / targetColumnCount) * 100): ##0} {"%"}");
                        }

                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    }, $"{Res.common_Excel}", true);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        /// <summary>
        /// Ok closes the dialog through base.Ok in three cases: there are no rows, there is no
        /// selection and the user confirms, or there is a selection and the user confirms its
        /// summary. Any exception is logged and leaves the dialog open.
        /// </summary>
        public override void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog($" {OkContents}");

                // When the view model is dirty and the user answers YES to the save prompt,
                // CheckIsDirty returns true and Ok returns without closing. When the view model is
                // not dirty, or the user gives any other answer, Ok continues.
                if (CheckIsDirty() == true)
                {
                    // 안전 리턴
                    return;
                }

                if (HasNoSuyongga)
                {
                    base.Ok(obj);
                }

                else if (SelectedSuyongga == null)
                {
                    // Because SelectedSuyongga returns the only row when there is exactly one,
                    // this prompt appears only when there are two or more rows and none is
                    // selected. Only a YES answer closes the dialog.
                    var dr = DialogManager.Confirm(Overlay, Res.common_NoSelectedItems + "\r\n" + Res.common_ProceedAsk);
                    LogUtil.AddLog($"확인메시지 결과={dr}");
                    if (dr == DialogReturnType.YES)
                    {
                        base.Ok(obj);
                    }
                    else
                    {
                        // 안전 리턴                     
                        return;
                    }
                }
                else
                {
                    var customerNumber = SelectedSuyongga.SuyonggaInfo.CustomerNumber;
                    var suyonggaNumber = SelectedSuyongga.SuyonggaInfo.SuyonggaNumber;
                    var suyonggaName = SelectedSuyongga.SuyonggaInfo.SuyName;
                    // SiGunGu is optional here. With no selected SiGunGu, the interpolated line
                    // prints an empty value after the colon.
                    var siGunGu = SelectedSiGunGu?.MstDisplayName;

                    string summaryText;
                    // The summary always starts with the selected-customer heading and the name
                    // line. For a 부천 site it then adds only "-{management title}: {number}". For a
                    // 시흥 site it adds that line plus "-{SiGunGu title}: {value}".
                    summaryText = $"{Res.common_SelectedSuyongga}\r\n-{SuyonggaNameTitle}: {suyonggaName}\r\n";
                    // These summary lines mirror the per-site titles set in the constructor. Sites
                    // that use CustomerNumberTitle there also show the customer number here. The
                    // Beltetia, Dalrara, Landenia, Garnetor, Belvolio and demo groups add the SiGunGu
                    // line.
                    switch (CustomerSite)
                    {
                        case ServerCode.인천:
                        case ServerCode.인천_외부:
                            summaryText += $"-{CustomerNumberTitle}: {customerNumber}\r\n-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n";
                            break;

                        case ServerCode.부천:
                        case ServerCode.부천_외부:
                        case ServerCode.부천_운영:
                            summaryText += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n";

                            break;

                        case ServerCode.시흥:
                        case ServerCode.시흥_외부:
                            summaryText += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n-{SiGunGuTitle}: {siGunGu}\r\n";

                            break;

                        case ServerCode.고양:
                        case ServerCode.고양_외부:
                        case ServerCode.고양_DMZ:
                            summaryText += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n-{SiGunGuTitle}: {siGunGu}\r\n";
                            break;

                        case ServerCode.구리:
                        case ServerCode.구리_외부:
                        case ServerCode.구리_DMZ:
                            summaryText += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n-{SiGunGuTitle}: {siGunGu}\r\n";
                            break;

                        case ServerCode.충주:
                        case ServerCode.충주_외부:
                            summaryText += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n-{SiGunGuTitle}: {siGunGu}\r\n";

                            break;

                        case ServerCode.담양:
                        case ServerCode.담양_외부:
                            summaryText += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n";

                            break;

                        case ServerCode.안성:
                        case ServerCode.안성_외부:
                            summaryText += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n-{SiGunGuTitle}: {siGunGu}\r\n";

                            break;

                        case ServerCode.시연:
                            summaryText += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n";

                            break;

                        case ServerCode.개발서버:
                        case ServerCode.포팅서버:
                            summaryText += $"-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n-{SiGunGuTitle}: {siGunGu}\r\n";

                            break;

                        default:
                            summaryText += $"-{CustomerNumberTitle}: {customerNumber}\r\n-{SuyonggaManagementNumberTitle}: {suyonggaNumber}\r\n";
                            break;

                    }

                    // The summary and the proceed question are shown together, and the answer is
                    // logged. Only YES closes the dialog.
                    var dr = DialogManager.Confirm(Overlay, summaryText + "\r\n" + Res.common_ProceedAsk);
                    LogUtil.AddLog($"확인메시지 결과={dr}");
                    if (dr == DialogReturnType.YES)
                    {
                        base.Ok(obj);
                    }
                    else
                    {
                        // 안전 리턴                     
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        /// <summary>
        /// The same dirty-state gate as in Ok applies: a YES to the save prompt keeps the dialog
        /// open.
        /// </summary>
        public override void Cancel(object obj)
        {
            if (CheckIsDirty() == true)
            {
                // 안전 리턴
                return;
            }

            base.Cancel(obj);
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// RunActionInProgressAsync is called without being awaited, so this method returns before
        /// the re-query finishes. The returned task therefore does not track the reload.
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            OverlayByParent.RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                if (SuyonggaTotalInfoListVM != null)
                {
                    var currentPageIndex = SuyonggaTotalInfoListVM.CurrentPageIndex;
                    var totalPageCount = SuyonggaTotalInfoListVM.TotalPagesCount;

                    // The reload re-executes the page query with the last parameter the list used,
                    // so it repeats the same query. When no query has run yet there is no
                    // parameter, nothing is fetched and IsDirty keeps its value. When a query does
                    // run, IsDirty is cleared right after the command is invoked.
                    if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                    {
                        var paginationRequestParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                        SuyonggaTotalInfoListVM.PageQueryCommand.Execute(paginationRequestParam);
                        IsDirty = false;
                    }

                }
            }, $"{Res.common_OnQuery}");
        }
        #endregion //COMMON

        #region MESSAGING
        /// <summary>
        /// MessagingService must be assigned here before Dispose can unregister from it. Reload
        /// messages are acted on only when their target list contains 검침값SNS알림관리_대상관리, and the
        /// reload they trigger is not awaited.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;

            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this,
            async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                if (message != null && message.TargetList.Contains(MenuType.검침값SNS알림관리_대상관리))
                {
                    ReLoadAsync();
                }
            });
        }
        #endregion //MESSAGING

        /// <summary>
        /// Disposal runs before the base class's Destroyed teardown.
        /// </summary>
        public override void Destroyed()
        {
            base.Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// The disposedValue guard skips cleanup on a second call. base.Dispose(disposing) still
        /// runs every time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The handlers are removed while the list reference is still valid; after the
                    // list is set to null below, RemoveHandler would have no source to detach
                    // from.
                    WeakEventManager<SuyonggaListViewModel, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<SuyonggaListViewModel, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<SuyonggaListViewModel, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<SuyonggaListViewModel, SuyonggaListViewModel.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<SuyonggaListViewModel, SuyonggaListViewModel.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<SuyonggaListViewModel, SuyonggaListViewModel.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<SuyonggaListViewModel, SuyonggaListViewModel.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<SuyonggaListViewModel, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    // The list's delegates are cleared before it is disposed. The filter closure
                    // captures this view model, and ShowMemoCommand and the page query delegate
                    // point back into this view model and the main view model, so clearing them
                    // keeps the list from holding either alive.
                    if (SuyonggaTotalInfoListVM != null)
                    {
                        // Circular Reference 방지
                        SuyonggaTotalInfoListVM.PageQueryDelegateParameter = null;
                        SuyonggaTotalInfoListVM.PageQueryDelegate = null;
                        SuyonggaTotalInfoListVM.Filter = null;
                        SuyonggaTotalInfoListVM.ShowMemoCommand = null;

                        SuyonggaTotalInfoListVM.Dispose();
                        SuyonggaTotalInfoListVM = null;
                    }

                    ColumnSelectorVM?.Dispose();
                    ColumnSelectorVM = null;
                    DataGridColumnFilterListVM?.Dispose();
                    DataGridColumnFilterListVM = null;
                    MainVM = null;
                    // This unregister relies on MessagingService having been assigned by
                    // InitMessaging.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(recipient: this);
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// A clean view model returns false at once, with no prompt. A non-empty msg replaces
        /// IsDirtyMessageList with a one-element list before the prompt. A null msg leaves the
        /// existing list in place, which is the case for both Ok and Cancel. Only a YES answer
        /// returns true, and both Ok and Cancel treat true as a reason to stay open.
        /// </summary>
        private bool CheckIsDirty(string msg = null)
        {
            if (IsDirty == false)
            {
                return false;
            }

            var msgs = new List<string>();

            if (!string.IsNullOrEmpty(msg))
            {
                msgs.Add(msg);
                IsDirtyMessageList = msgs;
            }

            var dr = DialogManager.ConfirmSaveIsDirty(Overlay, IsDirtyMessageList);
            LogUtil.AddLog($"확인메시지 결과={dr}");
            if (dr == DialogReturnType.YES)
            {
                return true;
            }
            else
            {
                // 안전 리턴
                return false;
            }
        }

        /// <summary>
        /// The list's rows are the configured columns for filterTarget. A row's display name is the
        /// column name and its category is the column group. Checking rows writes the selection
        /// back into the shared configuration entries. On any exception the error is logged and an
        /// empty list with a null parent is returned, so callers always receive an instance.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            ItemsControlViewModel<object, DataColumnItem> listVM = null;
            try
            {
                listVM = new ItemsControlViewModel<object, DataColumnItem>(null);
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) => item.ColumnName,
                    GetItemCategoryDelegate = (item) => item.ColumnGroup,
                };

                // Same rule as the result list's filter, applied to ColumnName: null or a blank
                // keyword passes, and otherwise a case-insensitive substring match is required.
                // For example, keyword "NUM" matches column "MeterNumber".
                listVM.Filter = (column) =>
                {
                    if (column is null)
                        return true;

                    var searchKeyword = listVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(searchKeyword))
                        return true;

                    searchKeyword = searchKeyword.ToLower();
                    var columnName = column.ColumnName.ToLower();
                    return columnName.Contains(searchKeyword);
                };

                listVM.InitiaizeVM();

                // On every check change, the checked column types are recomputed and pushed into
                // the shared configuration. A configured column stays selected if it is fixed or
                // its type is checked, and is deselected otherwise. The checked display names are
                // then joined into the list's PaginationInfo text.
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    var checkedColumns = listVM?.CheckedItems.Select(i => i.Payload);
                    CheckedDataGridColumnTypeList = checkedColumns.Select(i => i.ColumnType).ToList();

                    foreach (var column in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        if (column.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(column.ColumnType))
                        {
                            column.IsSelected = true;
                        }
                        else
                        {
                            column.IsSelected = false;
                        }
                    }

                    var selItemsCount = listVM.Items.Count(i => i.IsSelected);
                    var notSelItemsCount = listVM.Items.Count(i => !i.IsSelected);

                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(false, ",", 1, "항목");
                };

                // At load time, each row and its payload take IsSelected from the configuration
                // entry with the same ColumnType, so the list opens with the previously saved
                // column choice. When no columns are configured, the list stays empty and only an
                // error is logged.
                var columnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (!columnFilterList.IsNullOrEmpty())
                {
                    listVM.LoadData(columnFilterList, false, true, false, null, null);

                    foreach (var item in listVM.Items)
                    {
                        foreach (var column in columnFilterList)
                        {
                            if (column.ColumnType == item.Payload.ColumnType)
                            {
                                item.Payload.IsSelected = item.IsSelected = column.IsSelected;
                            }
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
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }

        #region ItemsControl 이벤트 핸들링
        /// <summary>
        /// On failure, the selection is cleared and the failure reason is captured into a local,
        /// then shown in an alert through BeginInvoke. On success with exactly one row, that row
        /// becomes the selection and raises DataItemSelected. In both cases the result is re-raised
        /// to this view model's own RunCompleted listeners.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var runResult = e.RunResult;
            if (!runResult.IsSuccess)
            {
                SelectedSuyongga = null;
                var errLog = runResult.Reason;
                BeginInvoke(new Action(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                }));
            }
            else if (HasSingleSuyongga)
            {
                SelectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
            }

            OnRunCompleted(new RunResultEventArgs(runResult));
        }

        /// <summary>
        /// The list's status text is replaced with the loaded item count, plus a marker when
        /// AttachedData is set.
        /// </summary>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM != null)
            {
                var itemCount = SuyonggaTotalInfoListVM.Items.Count;
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {itemCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        /// <summary>
        /// This handler only logs, and only while the collection view exists.
        /// </summary>
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var collectionView = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (collectionView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        /// <summary>
        /// Only the first of the newly selected rows is used. It updates the status text and the
        /// selection; an event carrying no items leaves the previous selection unchanged.
        /// </summary>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var selectedItem = e.Items.FirstOrDefault();
            if (selectedItem != null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo = $"{selectedItem.Payload.SuyonggaInfo.SuyonggaTitle}/{selectedItem.Payload.SuyonggaInfo.MeterManId}";
                SelectedSuyongga = selectedItem.Payload;
            }
        }

        /// <summary>
        /// Every checked raw row, not just the rows in this event, is forwarded to
        /// DataItemsChecked. The status text then lists the checked titles.
        /// </summary>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            OnDataItemsChecked(new DataItemCheckedEventArgs(SuyonggaTotalInfoListVM.CheckedRawItems));
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint(false, ",", 1, "항목");
        }

        /// <summary>
        /// The selection follows the current cell only when the grid selects by cell. An invalid
        /// current cell then clears SelectedSuyongga to null.
        /// </summary>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string displayName = null;
            SelectableItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel> selectedItem = null;

            var currentCell = SuyonggaTotalInfoListVM.CurrentCell;
            if (currentCell.IsValid)
            {
                var column = currentCell.Column;
                selectedItem = currentCell.Item as SelectableItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel>;
                isFrozen = column.IsFrozen;
                displayIndex = column.DisplayIndex;
                displayName = column.Header?.ToString() ?? "TemplateCol";
                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
            }

            if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedSuyongga = selectedItem?.Payload;
            }
        }

        /// <summary>
        /// This handler only logs the double-clicked cell and row; it changes no state.
        /// </summary>
        private async void CellDoubleClick(object sender, ItemsControlViewModel<SuyonggaSearchRequestConditionDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var rowItem = e.RowItem;
            var cell = e.Cells.FirstOrDefault();
            var column = cell.Column;
            var isFrozen = column.IsFrozen;
            var displayIndex = column.DisplayIndex;
            var displayName = column.Header ?? "TemplateCol";
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");

            if (rowItem != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem?.SuyonggaInfo.SuyName}");
            }
        }

        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            // This reads the grid's current SelectedItem for the log line only; it may be null
            // when a bookmark event arrives with no selected row.
            var selectedItem = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            var assignBookmarkGroup = e.AssignBookmarkGroup;
            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={selectedItem?.SuyonggaInfo.IsBookmarked} / BookMarkStat={selectedItem?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // A row counts as pending when its bookmark status is exactly NO combined with
            // INTERIM_ADD or YES combined with INTERIM_REMOVE. Any such row makes the view model
            // dirty, which puts the save prompt in front of Ok and Cancel. Once no row is pending,
            // the dirty messages are cleared.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            if (!IsDirty)
            {
                IsDirtyMessageList = Enumerable.Empty<string>();
            }
        }
        #endregion
    }
}
