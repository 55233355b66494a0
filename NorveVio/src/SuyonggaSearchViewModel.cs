/*
 * Drives a dialog that searches customer records by number, name, address, meter serial or, on
 * some sites, 분구, and hands the chosen record to listeners. The constructor configures titles,
 * number formats and search types per ServerCode, then creates an owned
 * SuyonggaSearchResultViewModel and listens weakly to its RunCompleted and DataItemSelected
 * events. A search builds a condition and a paging parameter, runs the result list's
 * PageQueryCommand, and polls IsQueryFinished until RunCompleted sets it. It then clears the
 * selection, selects the only hit, or opens the result menu. Selections from the result view are
 * copied into flat display properties and raised again as DataItemSelected.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using static LanvoRix.UtilExtensions;
using static FensaTia.Localization.Res;

namespace NorveVio
{
    /// <summary>
    /// Dialog view model that owns the embedded search-result view model and mirrors its selection
    /// into its own result properties.
    /// </summary>
    public class SuyonggaSearchViewModel : DialogViewModel
    {
        /// <summary>
        /// Default format strings, replaced per site in the constructor; 부천, 시흥 and similar sites
        /// change only the management number format, so the customer number format keeps this
        /// default.
        /// </summary>
        private string _suyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";
        private string _suyonggaCustomerNumberFormat = "AAA-AAAAAA";
        private bool _isFirst = true;

        /// <summary>
        /// customerInfo must not be null; its site code selects the per-site policy, and
        /// isSearchResultViewEmbedded is applied last because its setter changes layout on the
        /// already-created result view model.
        /// </summary>
        public SuyonggaSearchViewModel(CustomerInfoViewModel customerInfo, ViewModelBase parent = null, bool isSearchResultViewEmbedded = false) : base(parent)
        {
            base.WhoAmI = "수용가 검색 VM";
            MainVM = ViewModelMain.Instance;
            TitleText = "수용가 검색";

            // Fails before any state is built or any handler is registered, so a null argument
            // leaves nothing to dispose.
            if (customerInfo == null) throw new ArgumentNullException($"{nameof(customerInfo)} is NULL");

            CustomerSite = customerInfo.CustomerSite;
            CustomerSiteName = customerInfo.CustomerSiteName;

            // The result view model is created with every memo, AS and install management action
            // disabled and an OK button labelled as a selection, so it is used here only to pick
            // one record.
            SuyonggaSearchResultVM = new SuyonggaSearchResultViewModel(customerInfo, true, this, isSearchResultViewEmbedded)
            {
                OkContents = common_Select, // 선택 
                CancelContents = common_Cancel, // 취소 
                OkButtonWidth = 140,
                CancelButtonWidth = 140,

                IsShowMemoEnabled = false,
                IsRegisterMemoEnabled = false,
                IsRegisterASEnabled = false,
                IsInstallDoneManagementEnabled = false,
                IsInstallChangeManagementEnabled = false,
                IsRemoteUnitDumpAsNotAvailableEnabled = false,
                IsRemoteUnitDumpAsLostEnabled = false,
                IsRemoteUnitInstallCancelRetrieveEnabled = false,

                IsOkButtonVisible = true
            };
            // WeakEventManager keeps the result view model from holding this dialog alive through
            // the handlers; Dispose removes the same two handlers.
            WeakEventManager<SuyonggaSearchResultViewModel, RunResultEventArgs>.AddHandler(SuyonggaSearchResultVM, nameof(SuyonggaSearchResultVM.RunCompleted), RunCompleted);
            WeakEventManager<SuyonggaSearchResultViewModel, DataItemSelectedEventArgs>.AddHandler(SuyonggaSearchResultVM, nameof(SuyonggaSearchResultVM.DataItemSelected), DataItemSelected);

            ////=============================================

            SuyonggaManagementNumberTitle = common_SuyonggaNumber; // 수용가번호
            SiGunGuTitle = common_SiGunGu; // 시군구
            SuyonggaNameTitle = common_SuyonggaName; // 수용가명
            AddressTitle = common_Address; // 주소

            MeterUnitNumberTitle = common_MeterUnitNumber; // 계량기번호

            // 공용기능 사용 메뉴에 따라 적용할 검색대상 정책 등록!
            switch (CustomerSite)
            {
                    // Every case sets QueryFilterGroup to the same value; the cases differ only in
                    // the number and meter titles and in the management number format, and 인천 and
                    // the default case also set the customer number format.
                    case ServerCode.인천:
                    case ServerCode.인천_외부:

                        QueryFilterGroup = QueryFilterGroupType.수용가; // KPSGAC_Common_String

                        SuyonggaManagementNumberTitle = common_CustomerNumber; // 고객번호
                        MeterUnitNumberTitle = common_MeterUnitNumber; // 계량기번호

                        SuyonggaCustomerNumberFormat = "AAA-AAAAAA"; // 23-200047, 23-000047, 고객번호 포맷 지정
                        SuyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A"; // 관리번호 포맷 지정

                        break;
                    // These three codes share one branch, so a change here applies to all of them.
                    case ServerCode.부천:
                    case ServerCode.부천_외부:
                    case ServerCode.부천_운영:

                        QueryFilterGroup = QueryFilterGroupType.수용가; // PKYCYC_Common_String
                        
                        SuyonggaManagementNumberTitle = common_SuyonggaNumber; // 수용가번호
                        MeterUnitNumberTitle = common_MeterUnitNumber; // 계량기번호

                        SuyonggaManagementNumberFormat = "AA-AAAA-AAA-AAA-AAAA-AA-A";  // 관리번호 포맷 지정
                        break;

                    case ServerCode.시흥:
                    case ServerCode.시흥_외부:

                        QueryFilterGroup = QueryFilterGroupType.수용가; // USNSWC_Common_String

                        SuyonggaManagementNumberTitle = common_SuyonggaNumber; // 수용가번호
                        MeterUnitNumberTitle = common_MeterUnitNumber; // 계량기번호

                        SuyonggaManagementNumberFormat = "AAA-AAA-AAAA-AA"; // 관리번호 포맷 지정
                        break;

                    // The 고양 branch and the 개발서버/포팅서버 branch set identical titles and format.
                    case ServerCode.고양:
                    case ServerCode.고양_외부:
                    case ServerCode.고양_DMZ:

                        QueryFilterGroup = QueryFilterGroupType.수용가; // GHSCMC_Common_String

                        SuyonggaManagementNumberTitle = common_ManagementNumber; // 관리번호
                        MeterUnitNumberTitle = common_UniqueNumber; // 고유번호

                        SuyonggaManagementNumberFormat = "AA-AA-AAA-AAAAAA"; // 관리번호 포맷 지정
                        break;

                    case ServerCode.구리:
                    case ServerCode.구리_외부:
                    case ServerCode.구리_DMZ:

                        QueryFilterGroup = QueryFilterGroupType.수용가; // SEJSAC_Common_String

                        SuyonggaManagementNumberTitle = common_ManagementNumber; // 관리번호
                        MeterUnitNumberTitle = common_UniqueNumber; // 고유번호

                        SuyonggaManagementNumberFormat = "AA-AAA-AAAA-AAAA";  // 관리번호 포맷 지정
                        break;

                    case ServerCode.충주:
                    case ServerCode.충주_외부:

                        QueryFilterGroup = QueryFilterGroupType.수용가; // DTNLAC_Common_String

                        SuyonggaManagementNumberTitle = common_ManagementNumber; // 관리번호
                        MeterUnitNumberTitle = common_UniqueNumber; // 고유번호

                        SuyonggaManagementNumberFormat = "AA-A-AAAAA-AAAAA";  // 관리번호 포맷 지정
                        break;

                    case ServerCode.담양:
                    case ServerCode.담양_외부:

                        QueryFilterGroup = QueryFilterGroupType.수용가; // GJMGAC_Common_String

                        SuyonggaManagementNumberTitle = common_SuyonggaNumber; // 수용가번호
                        MeterUnitNumberTitle = common_UniqueNumber; // 고유번호

                        SuyonggaManagementNumberFormat = "AAA-AAA-AAAA-AAAA-A"; // 관리번호 포맷 지정
                        break;

                    case ServerCode.안성:
                    case ServerCode.안성_외부:

                        QueryFilterGroup = QueryFilterGroupType.수용가; // CJSCHC_Common_String

                        SuyonggaManagementNumberTitle = common_ManagementNumber; // 관리번호
                        MeterUnitNumberTitle = common_UniqueNumber; // 고유번호

                        SuyonggaManagementNumberFormat = "AA-AAA-AAAA-AAAA"; // 관리번호 포맷 지정
                        break;

                    case ServerCode.시연:
                        QueryFilterGroup = QueryFilterGroupType.수용가; // gPKYCYC_Common_String

                        SuyonggaManagementNumberTitle = common_SuyonggaNumber; // 수용가번호
                        MeterUnitNumberTitle = common_MeterUnitNumber; // 계량기번호

                        SuyonggaManagementNumberFormat = "AA-AAAA-AAA-AAA-AAAA-AA-A";  // 관리번호 포맷 지정
                        break;

                    case ServerCode.개발서버:
                    case ServerCode.포팅서버:

                        QueryFilterGroup = QueryFilterGroupType.수용가; // GHSCMC_Common_String

                        SuyonggaManagementNumberTitle = common_ManagementNumber; // 관리번호
                        MeterUnitNumberTitle = common_UniqueNumber; // 고유번호

                        SuyonggaManagementNumberFormat = "AA-AA-AAA-AAAAAA"; // 관리번호 포맷 지정
                        break;

                    // Any ServerCode not listed above falls here and gets the customer number
                    // title and both formats, matching the 인천 branch.
                    default:

                        // 산업용 공용 기능 테스트 및 결과 확인(default)
                        QueryFilterGroup = QueryFilterGroupType.수용가;

                        SuyonggaManagementNumberTitle = common_CustomerNumber; // 고객번호
                        MeterUnitNumberTitle = common_MeterUnitNumber; // 계량기번호

                        SuyonggaCustomerNumberFormat = "AAA-AAAAAA"; // 23-200047, 23-000047, 고객번호 포맷 지정
                        SuyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A"; // 관리번호 포맷 지정

                        break;
            }

            ////=============================================

            // 검색 대상 구분
            var customerNumber = new SuyonggaSearchTypeItem(SuyonggaSearchType.SUY_PK_2, SuyonggaManagementNumberTitle); // 수용가번호
            // Each item takes the title string current at this point, so the site switch above
            // must run first or the items keep the default titles; the 분구 item is created for
            // every site but is added only by the next switch.
            var suyonggaName = new SuyonggaSearchTypeItem(SuyonggaSearchType.SUY_NM, SuyonggaNameTitle); // 수용가명
            var bungu = new SuyonggaSearchTypeItem(SuyonggaSearchType.SUY_PK_5, BunGuTitle); //분구
            var address = new SuyonggaSearchTypeItem(SuyonggaSearchType.SUY_ADDR, AddressTitle); // 주소
            var meterSerialNumber = new SuyonggaSearchTypeItem(SuyonggaSearchType.METER_SERIAL_NO, MeterUnitNumberTitle); // 계량기번호

            // Number, name, address and meter serial are offered on every site, in this order; the
            // 분구 entry, when present, is appended last.
            SuyonggaSearchTypeItemList = new ObservableCollection<SuyonggaSearchTypeItem>
            {
                customerNumber,
                suyonggaName,
                address,
                meterSerialNumber,
            };

            // Only 인천, 부천, 시연 and unlisted codes, through the default branch, get the 분구 search
            // type; the other listed sites keep the four base types.
            switch (CustomerSite)
            {
                case ServerCode.인천:
                case ServerCode.인천_외부:
                    // Adding after the initial four keeps 분구 last in the drop-down for these
                    // sites.
                    SuyonggaSearchTypeItemList.Add(bungu);
                    break;
                case ServerCode.부천:
                case ServerCode.부천_외부:
                case ServerCode.부천_운영:
                    SuyonggaSearchTypeItemList.Add(bungu);
                    break;

                case ServerCode.시연:
                    SuyonggaSearchTypeItemList.Add(bungu);
                    break;

                case ServerCode.담양:
                case ServerCode.담양_외부:
                    break;

                case ServerCode.고양:
                case ServerCode.고양_외부:
                case ServerCode.고양_DMZ:
                    break;

                case ServerCode.구리:
                case ServerCode.구리_외부:
                case ServerCode.구리_DMZ:
                    break;

                case ServerCode.시흥:
                case ServerCode.시흥_외부:
                    break;

                case ServerCode.충주:
                case ServerCode.충주_외부:
                    break;

                case ServerCode.안성:
                case ServerCode.안성_외부:
                    break;

                case ServerCode.개발서버:
                case ServerCode.포팅서버:
                    break;

                default:
                    SuyonggaSearchTypeItemList.Add(bungu);
                    break;
            }

            // 최초 선택 
            SelectedSuyonggaSearchTypeItem = customerNumber;

            // The initial type selection above runs while SiGunGuList is still empty, so its reset
            // picks null; the dummy "-----" entry is inserted first here and then selected
            // explicitly. When the main list is null or empty, SiGunGuList stays empty and no
            // region is selected.
            if (!MainVM.CommonCodeBySuyonggaSiGunGuCodeList.IsNullOrEmpty())
            {
                // The dummy carries MstIndex 0 and IsDummy true so it can be told apart from real
                // region codes; it is also what SearchAll picks through FirstOrDefault.
                var noDummy = new CommonCodeInfoDtoViewModel(null)
                {
                    MstType = MstType.직접입력,
                    MstIndex = 0, // CommonIndex
                    MstName = "-----",
                    MstDisplayName = "-----",
                    IsDummy = true
                };
                // The dummy goes in before the shared list so FirstOrDefault, used on type change
                // and in SearchAll, returns it.
                SiGunGuList.Add(noDummy);
                SiGunGuList.AddRange(MainVM.CommonCodeBySuyonggaSiGunGuCodeList);

                // 최초 선택(-------)
                SelectedSiGunGu = noDummy;
            }

            ////=============================================
            IsSearchResultViewEmbedded = isSearchResultViewEmbedded;
        }


        public ViewModelMain MainVM { get; set; }

        private bool _isSearchResultViewEmbedded = false;
        /// <summary>
        /// Only a change to true alters layout: it switches to vertical narrow layout, sets the
        /// "검색대상" title, hides the border and the result area, and through LayoutType pushes the
        /// layout to the result view model. Setting false later restores none of these.
        /// </summary>
        public bool IsSearchResultViewEmbedded
        {
            get => _isSearchResultViewEmbedded;
            set
            {
                // SetProperty returns false when the value is unchanged, so assigning the initial
                // false in the constructor does nothing.
                if (SetProperty(ref _isSearchResultViewEmbedded, value, nameof(IsSearchResultViewEmbedded)))
                {
                    if (_isSearchResultViewEmbedded)
                    {

                        HasUpperRoundCorner = null;
                        LayoutType = ControlLayoutType.VERTICAL_NARROW;
                        Title = "검색대상";
                        IsBorderVisible = false;
                        IsResultViewVisible = false;
                    };
                }
            }
        }

        private SuyonggaSearchTargetActionType _searchTargetActionType;
        public SuyonggaSearchTargetActionType SearchTargetActionType
        {
            get => _searchTargetActionType;
            set => SetProperty(ref _searchTargetActionType, value, nameof(SearchTargetActionType));
        }

        private ServerCode _customerSite;
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set => SetProperty(ref _customerSite, value, nameof(CustomerSite));
        }
        private string _customerSiteName;
        public string CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value, nameof(CustomerSiteName));
        }
        private bool _asCompanyRole;
        public bool AsCompanyRole
        {
            get => _asCompanyRole;
            set => SetProperty(ref _asCompanyRole, value, nameof(AsCompanyRole));
        }

        private QueryFilterGroupType _queryFilterGroup;
        public QueryFilterGroupType QueryFilterGroup
        {
            get => _queryFilterGroup;
            set => SetProperty(ref _queryFilterGroup, value, nameof(QueryFilterGroup));
        }

        /// <summary>
        /// Exposed with change notification so the view picks up the per-site format chosen in the
        /// constructor.
        /// </summary>
        public string SuyonggaManagementNumberFormat
        {
            get => _suyonggaManagementNumberFormat;
            set => SetProperty(ref _suyonggaManagementNumberFormat, value, nameof(SuyonggaManagementNumberFormat));
        }
        public string SuyonggaCustomerNumberFormat
        {
            get => _suyonggaCustomerNumberFormat;
            set => SetProperty(ref _suyonggaCustomerNumberFormat, value, nameof(SuyonggaCustomerNumberFormat));
        }

        private bool _isActive;
        public bool IsActive
        {
            get => _isActive;
            set => SetProperty(ref _isActive, value, nameof(IsActive));
        }


        private bool _isResultViewVisible = true;
        public bool IsResultViewVisible
        {
            get => _isResultViewVisible;
            set => SetProperty(ref _isResultViewVisible, value, nameof(IsResultViewVisible));
        }

        /// <summary>
        /// IsAllFaucetTargeted has effect only while IsAllFaucetTargetedVisible is also true; both
        /// searches then send project ids of 0 instead of ProjectId and ProjectCompanyMapId.
        /// </summary>
        private bool _isAllFaucetTargetedVisible;
        public bool IsAllFaucetTargetedVisible
        {
            get => _isAllFaucetTargetedVisible;
            set => SetProperty(ref _isAllFaucetTargetedVisible, value, nameof(IsAllFaucetTargetedVisible));
        }
        private bool _isAllFaucetTargeted;
        public bool IsAllFaucetTargeted
        {
            get => _isAllFaucetTargeted;
            set => SetProperty(ref _isAllFaucetTargeted, value, nameof(IsAllFaucetTargeted));
        }

        // UpperRoundCorner 처리
        private bool? _hasUpperRoundCorner;
        /// <summary>
        /// Nullable; the embedded and narrow horizontal layouts set it to null.
        /// </summary>
        public bool? HasUpperRoundCorner
        {
            get => _hasUpperRoundCorner;
            set => SetProperty(ref _hasUpperRoundCorner, value, nameof(HasUpperRoundCorner));
        }

        private bool _isBorderVisible = true;
        public bool IsBorderVisible
        {
            get => _isBorderVisible;
            set => SetProperty(ref _isBorderVisible, value, nameof(IsBorderVisible));
        }

        private bool _isTitleVisible = true;
        public bool IsTitleVisible
        {
            get => _isTitleVisible;
            set => SetProperty(ref _isTitleVisible, value, nameof(IsTitleVisible));
        }

        private string _title = common_SuyonggaSearch;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value, nameof(Title));
        }

        /// <summary>
        /// On a real change the layout is always forwarded to the result view model when it exists;
        /// the narrow horizontal layout also hides the rounded corner, border and title here.
        /// </summary>
        private ControlLayoutType _layoutType;
        public ControlLayoutType LayoutType
        {
            get => _layoutType;
            set
            {
                if (SetProperty(ref _layoutType, value, nameof(LayoutType)))
                {
                    // The enum member name is used as declared; only this layout hides the title.
                    if (_layoutType == ControlLayoutType.HORIZONTALL_NARROW)
                    {
                        HasUpperRoundCorner = null;
                        IsBorderVisible = false;
                        IsTitleVisible = false;
                    }

                    // During construction this runs after the result view model exists, because
                    // IsSearchResultViewEmbedded is assigned last.
                    if (SuyonggaSearchResultVM != null) SuyonggaSearchResultVM.LayoutType = value;
                }
            }
        }

        private int _projectId = 0;
        public int ProjectId
        {
            get => _projectId;
            set => SetProperty(ref _projectId, value, nameof(ProjectId));
        }

        private int _projectCompanyMapId = 0;
        public int ProjectCompanyMapId
        {
            get => _projectCompanyMapId;
            set => SetProperty(ref _projectCompanyMapId, value, nameof(ProjectCompanyMapId));
        }

        private ObservableCollection<SuyonggaSearchTypeItem> _suyonggaSearchTypeItemList;
        public ObservableCollection<SuyonggaSearchTypeItem> SuyonggaSearchTypeItemList
        {
            get => _suyonggaSearchTypeItemList;
            set => SetProperty(ref _suyonggaSearchTypeItemList, value, nameof(SuyonggaSearchTypeItemList));
        }

        private SuyonggaSearchTypeItem _selectedSuyonggaSearchTypeItem;
        /// <summary>
        /// Changing the search type reloads that type's keyword history and clears every typed
        /// value, so a keyword meant for one type is never sent under another.
        /// </summary>
        public SuyonggaSearchTypeItem SelectedSuyonggaSearchTypeItem
        {
            get => _selectedSuyonggaSearchTypeItem;
            set
            {
                if (SetProperty(ref _selectedSuyonggaSearchTypeItem, value, nameof(SelectedSuyonggaSearchTypeItem)))
                {
                    // A null or NONE type has no history entry in the dictionary, so both the
                    // keyword and the history list are cleared instead of looking one up.
                    if (_selectedSuyonggaSearchTypeItem is null || _selectedSuyonggaSearchTypeItem.SuyonggaSearchType == SuyonggaSearchType.NONE)
                    {
                        SearchKeyword = "";
                        SearchKeywordHistoryList = new List<string>();
                    }
                    else if (SearchKeywordHistoryListDict is not null)
                    {
                        // The dictionary indexer throws for a type that has no key; every type
                        // offered by the constructor has one. The history list is rebuilt as a new
                        // List so the view is notified.
                        var hashSet = SearchKeywordHistoryListDict[_selectedSuyonggaSearchTypeItem.SuyonggaSearchType];
                        SearchKeywordHistoryList = hashSet?.ToList() ?? new List<string>();
                    }

                    //구의(100) 인 경우 addr로 넘어오기 때문에 
                    SuyonggaManagementNumber = null;
                    // Setting SuyonggaManagementNumber to null first cascades through
                    // SuyonggaManagementNumberInternal and may set SearchKeyword to null when the
                    // new type is SUY_PK_2; the next line then leaves it empty.
                    CustomerNumber = null;
                    SearchKeyword = "";

                    // Picks the first entry, which is the "-----" dummy when the region list was
                    // filled, or null when it is empty.
                    SelectedSiGunGu = SiGunGuList?.FirstOrDefault();
                }
            }
        }



        private string _suyonggaManagementNumberTitle = common_SuyonggaNumber; // 수용가번호
        public string SuyonggaManagementNumberTitle
        {
            get => _suyonggaManagementNumberTitle;
            set => SetProperty(ref _suyonggaManagementNumberTitle, value, nameof(SuyonggaManagementNumberTitle));
        }
        private string _suyonggaThingNumberTitle = common_ThingNumber; // 사물번호
        public string SuyonggaThingNumberTitle
        {
            get => _suyonggaThingNumberTitle;
            set => SetProperty(ref _suyonggaThingNumberTitle, value, nameof(SuyonggaThingNumberTitle));
        }
        private string _siGunGuTitle = common_SiGunGu; // 시군구
        public string SiGunGuTitle
        {
            get => _siGunGuTitle;
            set => SetProperty(ref _siGunGuTitle, value, nameof(SiGunGuTitle));
        }
        private string _suyonggaNameTitle = common_SuyonggaName; // 수용가명
        public string SuyonggaNameTitle
        {
            get => _suyonggaNameTitle;
            set => SetProperty(ref _suyonggaNameTitle, value, nameof(SuyonggaNameTitle));
        }
        private string _addressTitle = common_Address; // 주소
        public string AddressTitle
        {
            get => _addressTitle;
            set => SetProperty(ref _addressTitle, value, nameof(AddressTitle));
        }
        private string _meterUnitNumberTitle = common_MeterUnitNumber; // 계량기번호
        public string MeterUnitNumberTitle
        {
            get => _meterUnitNumberTitle;
            set => SetProperty(ref _meterUnitNumberTitle, value, nameof(MeterUnitNumberTitle));
        }

        private string _bunGuTitle = "분구";
        public string BunGuTitle
        {
            get => _bunGuTitle;
            set => SetProperty(ref _bunGuTitle, value, nameof(BunGuTitle));
        }


        private ObservableCollection<CommonCodeInfoDtoViewModel> _siGunGuList = new ObservableCollection<CommonCodeInfoDtoViewModel>();
        public ObservableCollection<CommonCodeInfoDtoViewModel> SiGunGuList
        {
            get => _siGunGuList;
            set => SetProperty(ref _siGunGuList, value, nameof(SiGunGuList));
        }

        private CommonCodeInfoDtoViewModel _selectedSiGunGu;
        public CommonCodeInfoDtoViewModel SelectedSiGunGu
        {
            get => _selectedSiGunGu;
            set
            {
                // Only the forwarding to the result view model has an effect; codeIndex is
                // computed but not read.
                if (SetProperty(ref _selectedSiGunGu, value, nameof(SelectedSiGunGu)))
                {
                    //현재 미사용...DB에 조건이 없음
                    CommonIndex? codeIndex = null;
                    if (_selectedSiGunGu is not null)
                        codeIndex = _selectedSiGunGu.MstIndex;

                    if (SuyonggaSearchResultVM is not null)
                        SuyonggaSearchResultVM.SelectedSiGunGu = _selectedSiGunGu;
                }
            }
        }

        //메시지 상자 구분을 위해 Dictionary로 변경
        private Dictionary<SuyonggaSearchType, HashSet<string>> _searchKeywordHistoryListDict = new Dictionary<SuyonggaSearchType, HashSet<string>>
        {
            {SuyonggaSearchType.SUY_PK_3, new HashSet<string>() },
            {SuyonggaSearchType.SUY_PK_2, new HashSet<string>() },
            {SuyonggaSearchType.SUY_PK_1, new HashSet<string>() },
            {SuyonggaSearchType.SUY_PK_4, new HashSet<string>() },
            {SuyonggaSearchType.SUY_PK_5, new HashSet<string>() },
            {SuyonggaSearchType.SUY_NM, new HashSet<string>() },
            {SuyonggaSearchType.SUY_ADDR, new HashSet<string>() },
            {SuyonggaSearchType.METER_SERIAL_NO, new HashSet<string>() }
        };
        /// <summary>
        /// One HashSet per search type keeps each type's typed keywords separate and free of
        /// duplicates; the set is filled in OnSearchCommand and copied into
        /// SearchKeywordHistoryList.
        /// </summary>
        public Dictionary<SuyonggaSearchType, HashSet<string>> SearchKeywordHistoryListDict => _searchKeywordHistoryListDict;

        private List<string> _searchKeywordHistoryList = new List<string>();
        public List<string> SearchKeywordHistoryList
        {
            get => _searchKeywordHistoryList;
            set => SetProperty(ref _searchKeywordHistoryList, value, nameof(SearchKeywordHistoryList));
        }

        /// <summary>
        /// The value sent as the search keyword; the type change, the number normalizers and the
        /// search command all read or overwrite it.
        /// </summary>
        private string _searchKeyword;
        public string SearchKeyword
        {
            get => _searchKeyword;
            set => SetProperty(ref _searchKeyword, value, nameof(SearchKeyword));

        }

        private string _suyonggaManagementNumber;
        public string SuyonggaManagementNumber
        {
            get => _suyonggaManagementNumber;
            set
            {
                // Every real change is passed to the Internal property, which holds the normalized
                // form.
                if (SetProperty(ref _suyonggaManagementNumber, value, nameof(SuyonggaManagementNumber)))
                {
                    SuyonggaManagementNumberInternal = _suyonggaManagementNumber;
                }
            }
        }

        private string _suyonggaManagementNumberInternal;
        public string SuyonggaManagementNumberInternal
        {
            get => _suyonggaManagementNumberInternal;
            set
            {
                // The trim and the removal of dashes and underscores are written straight to the
                // field after SetProperty has notified, so no second notification is raised for
                // the cleaned text. Example: " 12-34_5 " is trimmed to "12-34_5", then stored as
                // "12345".
                if (SetProperty(ref _suyonggaManagementNumberInternal, value, nameof(SuyonggaManagementNumberInternal)))
                {
                    // Null skips both steps and stays null; whitespace-only text is trimmed to ""
                    // and skips the replace.
                    if (_suyonggaManagementNumberInternal is not null) _suyonggaManagementNumberInternal = _suyonggaManagementNumberInternal?.Trim();
                    if (!String.IsNullOrWhiteSpace(_suyonggaManagementNumberInternal))
                    {
                        var dash = "-";
                        var underBar = "_";
                        // Underscores are removed along with dashes, so placeholder characters and
                        // separators are both dropped.
                        _suyonggaManagementNumberInternal = _suyonggaManagementNumberInternal.Replace(underBar, "").Replace(dash, "");
                    }

                    // 파라미터 변경
                    if (SelectedSuyonggaSearchTypeItem?.SuyonggaSearchType == SuyonggaSearchType.SUY_PK_2)
                        SearchKeyword = _suyonggaManagementNumberInternal;
                }
            }
        }



        private string _customerNumber;
        public string CustomerNumber
        {
            get => _customerNumber;
            set
            {
                if (SetProperty(ref _customerNumber, value, nameof(CustomerNumber)))
                {
                    SuyonggaManagementNumberInternal = _customerNumber;
                }
            }
        }

        private string _customerNumberInternal;
        public string CustomerNumberInternal
        {
            get => _customerNumberInternal;
            set
            {
                // Follows the same trim and dash and underscore removal as
                // SuyonggaManagementNumberInternal, then copies the result into SearchKeyword only
                // when the selected type is SUY_PK_2.
                if (SetProperty(ref _customerNumberInternal, value, nameof(CustomerNumberInternal)))
                {
                    if (_customerNumberInternal is not null) _customerNumberInternal = _customerNumberInternal?.Trim();
                    if (!String.IsNullOrWhiteSpace(_customerNumberInternal))
                    {
                        var dash = "-";
                        var underBar = "_";
                        _customerNumberInternal = _customerNumberInternal.Replace(underBar, "").Replace(dash, "");
                    }

                    // 파라미터 변경
                    if (SelectedSuyonggaSearchTypeItem?.SuyonggaSearchType == SuyonggaSearchType.SUY_PK_2)
                        SearchKeyword = _customerNumberInternal;
                }
            }
        }


        private SuyonggaSearchRequestConditionDtoViewModel _searchCondition;
        public SuyonggaSearchRequestConditionDtoViewModel SearchCondition
        {
            get => _searchCondition;
            set => SetProperty(ref _searchCondition, value, nameof(SearchCondition));
        }

        /// <summary>
        /// Holds the paging parameter of the last keyword search; OnlyOneTargetSearch reuses it
        /// when the result list has none, and Dispose disposes it.
        /// </summary>
        private PaginationQueryItemViewModel<SuyonggaSearchRequestConditionDtoViewModel> _lastPageQueryParam;
        public PaginationQueryItemViewModel<SuyonggaSearchRequestConditionDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value, nameof(LastPageQueryParam));
        }


        private SuyonggaSearchResultViewType _suyonggaSearchResultViewType;
        public SuyonggaSearchResultViewType SuyonggaSearchResultViewType
        {
            get => _suyonggaSearchResultViewType;
            set
            {
                // Forwarded only on a real change and only while the result view model exists.
                if (SetProperty(ref _suyonggaSearchResultViewType, value, nameof(SuyonggaSearchResultViewType)))
                {
                    if (SuyonggaSearchResultVM is not null)
                        SuyonggaSearchResultVM.SuyonggaSearchResultViewType = _suyonggaSearchResultViewType;
                }
            }
        }

        private SuyonggaSearchResultViewModel _suyonggaSearchResultVM;
        public SuyonggaSearchResultViewModel SuyonggaSearchResultVM
        {
            get => _suyonggaSearchResultVM;
            set => SetProperty(ref _suyonggaSearchResultVM, value, nameof(SuyonggaSearchResultVM));
        }

        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        /// <summary>
        /// Copies the selected record into flat properties for display; null clears them all, and
        /// MeterModelID falls back to 0 rather than null.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get => _selectedSuyongga;
            set
            {
                if (SetProperty(ref _selectedSuyongga, value, nameof(SelectedSuyongga)))
                {
                    if (_selectedSuyongga is not null)
                    {
                        // Each nested part of the record may be null, so every read is
                        // null-conditional and a missing part yields a null property.
                        SuyPkMain = _selectedSuyongga.SuyonggaInfo?.SuyPkMain;
                        MaintenanceKey = _selectedSuyongga.HistoryBySuyonggaMaintenance?.MaintenanceKey;
                        MeterSuyonggaMapKey = _selectedSuyongga.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
                        ReRegistKey = _selectedSuyongga.ReRegistSiteInfo?.ReRegistKey;

                        SuyName = _selectedSuyongga.SuyonggaInfo?.SuyName;
                        SuyonggaNumberAsResult = _selectedSuyongga.SuyonggaInfo?.SuyonggaNumber;
                        CustomerNumberAsResult = _selectedSuyongga.SuyonggaInfo?.CustomerNumber;
                        SiGunGuAsResult = _selectedSuyongga.CityCdInfoDisplay;
                        SuyAddr1 = _selectedSuyongga.SuyonggaInfo?.SuyAddr1;
                        SuyAddr2 = _selectedSuyongga.SuyonggaInfo?.SuyAddr2;
                        MeterSerialNumber = _selectedSuyongga.MeterUnitInfo?.MeterSerialNumber;
                        MeterModelID = _selectedSuyongga.MeterUnitInfo?.MeterModelID ?? 0;
                        // Model name falls back from the record's model info to the meter unit's
                        // model info, then to a placeholder that shows the meter's model code and
                        // model id.
                        MeterModelName = _selectedSuyongga.MeterModelInfo?.ModelName
                                         ?? _selectedSuyongga.MeterUnitInfo?.MeterModelInfo?.ModelName
                                         ?? $"----- (모델코드:{_selectedSuyongga.MeterUnitInfo?.MeterModelCode}/모델ID:{_selectedSuyongga.MeterUnitInfo?.MeterModelID})";
                        MeterType = _selectedSuyongga.MeterUnitInfo?.MeterType;
                    }
                    else
                    {
                        SuyPkMain = null;
                        MaintenanceKey = null;
                        MeterSuyonggaMapKey = null;
                        ReRegistKey = null;

                        SuyName = null;
                        SuyonggaNumberAsResult = null;
                        CustomerNumberAsResult = null;
                        SiGunGuAsResult = null;
                        SuyAddr1 = null;
                        SuyAddr2 = null;
                        MeterSerialNumber = null;
                        MeterModelID = 0;
                        MeterModelName = null;
                        MeterType = null;
                    }
                }
            }
        }

        /// <summary>
        /// Starts true; each search sets it false before querying and RunCompleted sets it true
        /// again, which ends the polling loops in the search commands.
        /// </summary>
        private bool _isQueryFinished = true;
        public bool IsQueryFinished
        {
            get => _isQueryFinished;
            set => SetProperty(ref _isQueryFinished, value, nameof(IsQueryFinished));
        }

        private string _suyPkMain;
        public string SuyPkMain
        {
            get => _suyPkMain;
            set => SetProperty(ref _suyPkMain, value, nameof(SuyPkMain));
        }

        private string _suyonggaNumberAsResult;
        public string SuyonggaNumberAsResult
        {
            get => _suyonggaNumberAsResult;
            set => SetProperty(ref _suyonggaNumberAsResult, value, nameof(SuyonggaNumberAsResult));
        }

        private string _customerNumberAsResult;
        public string CustomerNumberAsResult
        {
            get => _customerNumberAsResult;
            set => SetProperty(ref _customerNumberAsResult, value, nameof(CustomerNumberAsResult));
        }

        private string _siGunGuAsResult;
        public string SiGunGuAsResult
        {
            get => _siGunGuAsResult;
            set => SetProperty(ref _siGunGuAsResult, value, nameof(SiGunGuAsResult));
        }

        private string _suyName;
        public string SuyName
        {
            get => _suyName;
            set => SetProperty(ref _suyName, value, nameof(SuyName));
        }

        private string _suyAddr1;
        public string SuyAddr1
        {
            get => _suyAddr1;
            set => SetProperty(ref _suyAddr1, value, nameof(SuyAddr1));
        }

        private string _suyAddr2;
        public string SuyAddr2
        {
            get => _suyAddr2;
            set => SetProperty(ref _suyAddr2, value, nameof(SuyAddr2));
        }

        private string _meterSerialNumber;
        public string MeterSerialNumber
        {
            get => _meterSerialNumber;
            set => SetProperty(ref _meterSerialNumber, value, nameof(MeterSerialNumber));
        }

        private string _meterModelName;
        public string MeterModelName
        {
            get => _meterModelName;
            set => SetProperty(ref _meterModelName, value, nameof(MeterModelName));
        }

        private int _meterModelID;
        public int MeterModelID
        {
            get => _meterModelID;
            set => SetProperty(ref _meterModelID, value, nameof(MeterModelID));
        }

        private string _meterType;
        public string MeterType
        {
            get => _meterType;
            set => SetProperty(ref _meterType, value, nameof(MeterType));
        }

        private string _maintenanceKey;
        public string MaintenanceKey
        {
            get => _maintenanceKey;
            set => SetProperty(ref _maintenanceKey, value, nameof(MaintenanceKey));
        }

        private string _meterSuyonggaMapKey;
        public string MeterSuyonggaMapKey
        {
            get => _meterSuyonggaMapKey;
            set => SetProperty(ref _meterSuyonggaMapKey, value, nameof(MeterSuyonggaMapKey));
        }
        private string _reRegistKey;
        public string ReRegistKey
        {
            get => _reRegistKey;
            set => SetProperty(ref _reRegistKey, value, nameof(ReRegistKey));
        }

        /// <summary>
        /// Commands are created lazily on first read and then cached in the backing fields.
        /// </summary>
        public ICommand SearchCommand => _searchCommand ?? (_searchCommand = new RelayCommand<object>(OnSearchCommand, CanSearchCommand));
        private RelayCommand<object> _searchCommand;
        public ICommand SearchAllCommand => _searchAllCommand ?? (_searchAllCommand = new RelayCommand<object>(OnSearchAllCommand, CanSearchAllCommand));
        private RelayCommand<object> _searchAllCommand;

        
        /// <summary>
        /// Always true, so the command is always enabled and the guard in OnSearchCommand never
        /// returns early.
        /// </summary>
        private bool CanSearchCommand(object obj)
        {
            return true;
        }

        /// <summary>
        /// async void, so exceptions thrown after the first await are not returned to the caller;
        /// the finally block still clears IsBusy.
        /// </summary>
        private async void OnSearchCommand(object obj)
        {
            if (!CanSearchCommand(obj))
                return;

            LogUtil.AddLog($"수용가검색 Command: obj={obj}");

            try
            {
                IsBusy = true;

                // Minimum keyword lengths: 3 for SUY_PK_2, SUY_PK_5 and METER_SERIAL_NO, 2 for
                // SUY_NM and SUY_ADDR; other types have no minimum. A null or whitespace-only
                // keyword counts as length 0.
                int minLength = 0;
                bool isInvalidInputLength = false;
                int keyLength = 0;
                if (!String.IsNullOrWhiteSpace(SearchKeyword)) keyLength = SearchKeyword.Length;
                if (SelectedSuyonggaSearchTypeItem is not null)
                {
                    // Example: type SUY_NM with keyword "김" gives keyLength 1, below minLength 2,
                    // so isInvalidInputLength becomes true and the alert shows 2.
                    switch (SelectedSuyonggaSearchTypeItem.SuyonggaSearchType)
                    {
                        case SuyonggaSearchType.SUY_PK_2:// 수용가번호
                            minLength = 3;
                            if (keyLength < minLength) isInvalidInputLength = true;
                            break;
                        case SuyonggaSearchType.SUY_PK_5: // 분구
                            minLength = 3;
                            if (keyLength < minLength) isInvalidInputLength = true;
                            break;
                        case SuyonggaSearchType.SUY_NM:// 수용가명
                            minLength = 2;
                            if (keyLength < minLength) isInvalidInputLength = true;
                            break;
                        case SuyonggaSearchType.SUY_ADDR: // 주소
                            minLength = 2;
                            if (keyLength < minLength) isInvalidInputLength = true;
                            break;
                        case SuyonggaSearchType.METER_SERIAL_NO: // 계량기번호
                            minLength = 3;
                            if (keyLength < minLength) isInvalidInputLength = true;
                            break;
                        default:
                            break;
                    }
                }

                // The alert goes to this dialog's own overlay and the method returns before
                // IsQueryFinished is cleared, so no query is started.
                if (isInvalidInputLength)
                {
                    var message = $"입력 키워드 {common_BelowMinLength}! \r\n({common_MinLength}:{minLength})";
                    DialogManager.Alert(Overlay, message);
                    return;
                }

                // Cleared before the query so the polling loop below waits until RunCompleted sets
                // it back.
                IsQueryFinished = false;
                await Task.Delay(100);

                // Progress is shown on the parent's overlay when the parent implements IOverlay,
                // otherwise on this dialog's; when embedded it is always this dialog's.
                IOverlay ioverlay = ParentViewModel as IOverlay;
                ioverlay ??= this.Overlay;
                if (IsSearchResultViewEmbedded)
                {
                    ioverlay = this.Overlay;
                }
                await ioverlay.RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    // The condition takes the current search type, keyword and region selection;
                    // the region may be the "-----" dummy.
                    SearchCondition = new SuyonggaSearchRequestConditionDtoViewModel(null)
                    {
                        SearchTargetActionType = this.SearchTargetActionType,
                        ProjectId = ProjectId,
                        ProjectCompanyMapId = ProjectCompanyMapId,
                        SearchType = SelectedSuyonggaSearchTypeItem.SuyonggaSearchType,
                        SearchKeyword = SearchKeyword,
                        SiGunGu = SelectedSiGunGu,
                    };

                    // Only a real, non-NONE type records the keyword; HashSet.Add ignores a
                    // repeated keyword, so the history list shows each keyword once.
                    if (SearchKeywordHistoryListDict is not null && SelectedSuyonggaSearchTypeItem is not null && SelectedSuyonggaSearchTypeItem.SuyonggaSearchType != SuyonggaSearchType.NONE)
                    {
                        var searchType = SelectedSuyonggaSearchTypeItem.SuyonggaSearchType;
                        if (SearchKeywordHistoryListDict[searchType] is HashSet<string> hashSet)
                        {
                            hashSet.Add(SearchKeyword);

                            this.SearchKeywordHistoryList = hashSet.ToList();
                        }
                    }

                    // Both flags must be true; the zeroed ids override the ProjectId and
                    // ProjectCompanyMapId copied into the condition above.
                    if (IsAllFaucetTargetedVisible && IsAllFaucetTargeted)
                    {
                        SearchCondition.ProjectId = 0;
                        SearchCondition.ProjectCompanyMapId = 0;
                    }

                    // Stored in LastPageQueryParam so OnlyOneTargetSearch can fall back to it
                    // later.
                    var pageQueryParam = new PaginationQueryItemViewModel<SuyonggaSearchRequestConditionDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, SearchCondition) { AsAsync = false };
                    LastPageQueryParam = pageQueryParam;

                    // Cleared before the query is dispatched so the result view model starts this
                    // run as not completed.
                    SuyonggaSearchResultVM.IsRunCompleted = false;

                    // The page query command runs on a thread pool thread, so the await returns
                    // once it has been dispatched; completion is detected only through
                    // IsQueryFinished.
                    await Task.Run(() =>
                    {
                        SuyonggaSearchResultVM.SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                    });

                    // Polls every 200 ms until RunCompleted sets IsQueryFinished; the loop also
                    // ends once MainVM is null, which Dispose sets, so a closed dialog stops
                    // waiting.
                    while (!IsQueryFinished && MainVM is not null)
                    {
                        await Task.Delay(200);
                    }

                    // After a loop that stopped because MainVM became null, this check fails and
                    // no result handling runs.
                    if (IsQueryFinished && MainVM is not null)
                    {
                        // Result handling touches the UI-bound selection and dialogs, so it is
                        // queued through BeginInvoke.
                        BeginInvoke(() =>
                        {
                            // No hit clears the result selection; the alert appears only when the
                            // parent implements IOverlay, otherwise nothing is shown.
                            if (SuyonggaSearchResultVM.HasNoSuyongga)
                            {
                                if (MainVM is not null && SuyonggaSearchResultVM is not null)
                                {
                                    var message = "검색 결과가 없습니다!";

                                    SuyonggaSearchResultVM.SelectedSuyongga = null;

                                    IOverlay parentOverlay = this.ParentViewModel as IOverlay;
                                    if (parentOverlay is not null)
                                    {
                                        DialogManager.Alert(parentOverlay, message);
                                    }
                                }

                            }
                            else if (SuyonggaSearchResultVM.HasSingleSuyongga)
                            {
                                // A single hit is selected at once, which lets the result view
                                // model raise its selection without the user picking.
                                SuyonggaSearchResultVM.SelectedSuyongga = SuyonggaSearchResultVM.SuyonggaTotalInfoListVM.RawItems.First();
                            }
                            else
                            {
                                // 재검증 할 때 이쪽 불필요해서 막음.
                                if (!IsSearchResultViewEmbedded)
                                {
                                    // Several hits open the separate result menu with the shared
                                    // result view model, but only when the results are not already
                                    // shown inside this dialog.
                                    MainVM.RequestMenu(MenuType.수용가검색결과, SuyonggaSearchResultVM);
                                }
                            }
                        });
                    }
                }, common_OnQuery, true);
            }
            finally
            {
                IsBusy = false;
            }

        }

        private bool CanSearchAllCommand(object obj)
        {
            return true;
        }

        /// <summary>
        /// Same flow as OnSearchCommand, but with a fixed SUY_NM type, a null keyword, the first
        /// region entry and no length check, history update or stored LastPageQueryParam.
        /// </summary>
        private async void OnSearchAllCommand(object obj)
        {
            if (!CanSearchAllCommand(obj))
                return;

            LogUtil.AddLog($"수용가검색(전체) Command: obj={obj}");

            try
            {
                IsBusy = true;
                IsQueryFinished = false;
                await Task.Delay(100);

                IOverlay ioverlay = ParentViewModel as IOverlay;
                ioverlay ??= this.Overlay;
                if (IsSearchResultViewEmbedded)
                {
                    ioverlay = this.Overlay;
                }
                await ioverlay.RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    // SiGunGuList.FirstOrDefault is the "-----" dummy when the list was filled, so
                    // the current region selection is ignored.
                    SearchCondition = new SuyonggaSearchRequestConditionDtoViewModel(null)
                    {
                        SearchTargetActionType = this.SearchTargetActionType,
                        ProjectId = ProjectId,
                        ProjectCompanyMapId = ProjectCompanyMapId,
                        SearchType = SuyonggaSearchType.SUY_NM, // 수용가명
                        SearchKeyword = null,
                        SiGunGu = SiGunGuList?.FirstOrDefault(),
                    };

                    if (IsAllFaucetTargetedVisible && IsAllFaucetTargeted)
                    {
                        SearchCondition.ProjectId = 0;
                        SearchCondition.ProjectCompanyMapId = 0;
                    }

                    // This parameter stays local; LastPageQueryParam keeps the one from the last
                    // keyword search.
                    var pageQueryParam = new PaginationQueryItemViewModel<SuyonggaSearchRequestConditionDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, SearchCondition) { AsAsync = false };

                    SuyonggaSearchResultVM.IsRunCompleted = false;

                    await Task.Run(() =>
                    {
                        SuyonggaSearchResultVM.SuyonggaTotalInfoListVM.PageQueryCommand.Execute(pageQueryParam);
                    });

                    // Unlike OnSearchCommand this loop checks only IsQueryFinished, so it keeps
                    // polling after Dispose until RunCompleted runs.
                    while (!IsQueryFinished)
                    {
                        await Task.Delay(200);
                    }

                    if (IsQueryFinished)
                    {
                        BeginInvoke(() =>
                        {
                            if (SuyonggaSearchResultVM.HasNoSuyongga)
                            {
                                var message = "검색 결과가 없습니다!";

                                SuyonggaSearchResultVM.SelectedSuyongga = null;

                                IOverlay parentOverlay = this.ParentViewModel as IOverlay;
                                if (parentOverlay is not null)
                                {
                                    DialogManager.Alert(parentOverlay, message);
                                }
                            }
                            else if (SuyonggaSearchResultVM.HasSingleSuyongga)
                            {
                                SuyonggaSearchResultVM.SelectedSuyongga = SuyonggaSearchResultVM.SuyonggaTotalInfoListVM.RawItems.First();
                            }
                            else
                            {
                                // 재검증 할 때 이쪽 불필요해서 막음.
                                if (!IsSearchResultViewEmbedded)
                                {
                                    MainVM.RequestMenu(MenuType.수용가검색결과, SuyonggaSearchResultVM);
                                }
                            }
                        });
                    }
                }, common_OnQuery, true);
            }
            finally
            {
                IsBusy = false;
            }

        }


        /// <summary>
        /// Raises DataItemSelected with this dialog's SelectedSuyongga before closing; an exception
        /// from a listener or from base.Ok is logged and swallowed, and in that case the dialog is
        /// not closed by this call.
        /// </summary>
        public override void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog($"{OkContents}");

                // These three locals are read only for the log line; the event uses
                // SelectedSuyongga.
                var selSuyLocal = SelectedSuyongga;
                var selSuy = SuyonggaSearchResultVM?.SelectedSuyongga;
                var selSuyOnList = SuyonggaSearchResultVM?.SelectedSuyonggaOnList;

                LogUtil.AddLog($"selSuyLocal={selSuyLocal} / selSuy={selSuy} / selSuyOnList={selSuyOnList}");

                OnDataItemSelected(new DataItemSelectedEventArgs(SelectedSuyongga));

                base.Ok(obj);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        public override void Cancel(object obj)
        {
            base.Cancel(obj);
        }

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }

        public override async Task ReLoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// The messaging service is assigned after the base setup has run.
        /// </summary>
        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = FensaTia.MessagingManager.Instance;
        }

        /// <summary>
        /// When embedded, the owner disposes this view model, so Destroyed only runs the base
        /// teardown.
        /// </summary>
        public override void Destroyed()
        {

            if (!IsSearchResultViewEmbedded)
            {
                // 겸색 결과 화면이 검색 화면 내부에 있는 경우, dispose하지 않는다.
                // 상위 부모 VM 에서 dispose 할 것이다.
                Dispose();
            }

            base.Destroyed();
        }

        /// <summary>
        /// Cleanup runs once, guarded by disposedValue, and only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Handlers are removed before the result view model is disposed and nulled,
                    // because RemoveHandler needs the same source instance used in AddHandler.
                    WeakEventManager<SuyonggaSearchResultViewModel, RunResultEventArgs>.RemoveHandler(SuyonggaSearchResultVM, nameof(SuyonggaSearchResultVM.RunCompleted), RunCompleted);
                    WeakEventManager<SuyonggaSearchResultViewModel, DataItemSelectedEventArgs>.RemoveHandler(SuyonggaSearchResultVM, nameof(SuyonggaSearchResultVM.DataItemSelected), DataItemSelected);
                    SuyonggaSearchResultVM?.Dispose();
                    SuyonggaSearchResultVM = null;

                    SuyonggaSearchTypeItemList?.Clear();
                    SuyonggaSearchTypeItemList = null;

                    SiGunGuList?.Clear();
                    SiGunGuList = null;

                    LastPageQueryParam?.Dispose();
                    LastPageQueryParam = null;

                    // Nulling MainVM also ends the polling loop of a running OnSearchCommand.
                    MainVM = null;
                }
            }

            base.Dispose(disposing);
        }


        #region ■■■■■■■■■■■■■■■■■■■■ 수용가 자동 검색을 위해 호출하는 메서드 ■■■■■■■■■■■■■■■■■■■■


        /// <summary>
        /// 임의 검색 조건에 대한 수용가 자동 검색이 필요한 경우를 위한 추가 구현
        /// </summary>
        public async void OnlyOneTargetSearch(SuyonggaInfoDtoViewModel info)
        {
            // info must not be null, since its SuyName and SuyPkMain are read. The search runs by
            // name, then picks the result whose name and SuyPkMain both match info.
            try
            {
                IsBusy = true;

                // Changes the search type on the currently selected item object itself, so the
                // condition below is built with SUY_NM.
                SelectedSuyonggaSearchTypeItem.SuyonggaSearchType = SuyonggaSearchType.SUY_NM; // 수용가명

                await Overlay.RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    SearchCondition = new SuyonggaSearchRequestConditionDtoViewModel(null)
                    {
                        SearchTargetActionType = this.SearchTargetActionType,
                        ProjectId = ProjectId,
                        ProjectCompanyMapId = ProjectCompanyMapId,
                        SearchType = SelectedSuyonggaSearchTypeItem.SuyonggaSearchType,
                        SearchKeyword = info.SuyName,
                        SiGunGu = SelectedSiGunGu,
                    };


                    // When the result list already holds a paging parameter, that object is reused
                    // with the new condition as its payload instead of starting from the first
                    // page.
                    if (SuyonggaSearchResultVM.SuyonggaTotalInfoListVM is not null)
                    {
                        var pageIndex = SuyonggaSearchResultVM.SuyonggaTotalInfoListVM.CurrentPageIndex;
                        var totalPageCount = SuyonggaSearchResultVM.SuyonggaTotalInfoListVM.TotalPagesCount;

                        if (SuyonggaSearchResultVM.SuyonggaTotalInfoListVM.PageQueryDelegateParameter is not null)
                        {
                            var pageQueryParam = SuyonggaSearchResultVM.SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                            pageQueryParam.Payload = SearchCondition;

                            LastPageQueryParam = pageQueryParam;
                        }
                    }
                    // A new first-page parameter is created only when no parameter was found above
                    // and no earlier search stored one.
                    if (LastPageQueryParam is null)
                    {
                        var pageQueryParam = new PaginationQueryItemViewModel<SuyonggaSearchRequestConditionDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, SearchCondition) { AsAsync = false };
                        LastPageQueryParam = pageQueryParam;
                    }

                    await Task.Delay(500); //아래 InProgress 효과를 보여주기 위함...

                    // The command is executed inside the progress action without Task.Run and
                    // without polling IsQueryFinished, so the checks below read whatever results
                    // the list holds once the progress action returns.
                    SuyonggaSearchResultVM.IsRunCompleted = false;
                    SuyonggaSearchResultVM.SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);

                }, common_OnQuery, true);

                // Outcomes are reported with a toast on the parent overlay rather than an alert,
                // and only when the parent implements IOverlay.
                if (SuyonggaSearchResultVM.HasNoSuyongga)
                {
                    SuyonggaSearchResultVM.SelectedSuyongga = null;

                    (ParentViewModel as IOverlay)?.ToastAsync("검색 결과가 없습니다!", NotiLevel.NORMAL);
                }
                else if (SuyonggaSearchResultVM.HasSingleSuyongga)
                {
                    SuyonggaSearchResultVM.SelectedSuyongga = SuyonggaSearchResultVM.SuyonggaTotalInfoListVM.RawItems.First();
                }
                else
                {
                    // 조회 후 결과 목록 중, 제일 처음 일치하는 수용가 선정 필수 ~!!!

                    var firstLike = SuyonggaSearchResultVM.SuyonggaTotalInfoListVM.Items.Where(p => p.Payload.SuyonggaInfo.SuyName == info.SuyName && p.Payload.SuyonggaInfo.SuyPkMain == info.SuyPkMain).FirstOrDefault();
                    // The match needs both the same SuyName and the same SuyPkMain; a name match
                    // alone is not selected, and no match gives the same toast as an empty result.
                    if (firstLike is not null)
                        SuyonggaSearchResultVM.SelectedSuyongga = firstLike.Payload;
                    else
                        (ParentViewModel as IOverlay)?.ToastAsync("검색 결과가 없습니다!", NotiLevel.NORMAL);
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        #endregion ■■■■■■■■■■■■■■■■■■■■ 수용가 자동 검색을 위해 호출하는 메서드 ■■■■■■■■■■■■■■■■■■■■

        /// <summary>
        /// Runs when the result view model finishes a query, possibly off the UI thread; it is what
        /// releases the search polling loops.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            string errLog;
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var result = e.RunResult;
            // A failed run clears the selection, logs the reason and shows it in an alert queued
            // to the UI thread.
            if (!result.IsSuccess)
            {
                SelectedSuyongga = null;

                errLog = result.Reason;
                LogUtil.AddLog(errLog, LogType.ERROR);

                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }

            // Set for success and failure alike, so a failed query still ends the wait in the
            // search commands; the result is then passed on to this view model's own listeners.
            IsQueryFinished = true;
            OnRunCompleted(new RunResultEventArgs(result));
        }

        /// <summary>
        /// Does nothing once the result view model or MainVM has been cleared by Dispose.
        /// </summary>
        private void DataItemSelected(object sender, DataItemSelectedEventArgs e)
        {
            var ownerViewModel = SuyonggaSearchResultVM;
            var mainViewModel = MainVM;

            if (ownerViewModel is null || mainViewModel is null) return;

            SelectedSuyongga = ownerViewModel.SelectedSuyongga;

            // The mini view's sub info is shown only while a record is selected, and only when the
            // mini view itself is visible.
            if (mainViewModel.IsMiniViewVisible)
            {
                mainViewModel.IsMiniViewSubInfoVisible = SelectedSuyongga is not null;
            }

            OnDataItemSelected(new DataItemSelectedEventArgs(SelectedSuyongga));
        }
    }
}
