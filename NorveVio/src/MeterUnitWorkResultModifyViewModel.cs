/*
 * Runs a dialog that moves or swaps a meter work result between a base account and a target
 * account. LoadAsync takes the parameter object that holds the base account.
 * OnSearchTargetSuyongga opens an account search and checks the chosen account; in swap mode it
 * also checks that account's newest work history. It then stores a copy as the target on that same
 * parameter. OnWorkTypeToggle switches between move and swap and clears the target, so a new
 * search must follow every toggle. Ok fills the parameter's modify item from the base and target
 * keys, asks for confirmation, sends it through MainVM and broadcasts a reload request.
 */
using LanvoRix;

using FensaTia;
using FensaTia.Localization;

using EldaVio;

using MelvaNex;

using DorleZo;


using CommunityToolkit.Mvvm.Input;



using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// Most properties follow one pattern: a backing field and a SetProperty call that raises a
    /// change notification only when the value differs. A few setters do more and trigger one
    /// another in a fixed chain: SelectedTargetProject sets CompanyList and SelectedCompany,
    /// SelectedCompany sets SelectedCompanyId, and SelectedCompanyId rebuilds the worker list.
    /// Changing any link in that chain changes what the later ones see.
    /// </summary>
    public class MeterUnitWorkResultModifyViewModel : DialogViewModel
    {
        //// Common

        // 설정
        public ViewModelMain MainVM { get; init; }                                                     // 메인 뷰 모델
        /// <summary>
        /// Taken from MainVM.AppConfig in the constructor. Its AsCompanyRole flag limits which
        /// target accounts a company-role user may pick in swap mode. Its UserID and UserSeqId
        /// stamp every file item that InitAttatchedFileSectionVM creates.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }                                                      // 현재 사용자 정보
        private MeterUnitWorkResultModifyQueryParameterDtoViewModel? _meterUnitWorkResultModifyQueryParameter;
        /// <summary>
        /// Shared work order for the dialog. LoadAsync assigns it, OnWorkTypeToggle and
        /// OnSearchTargetSuyongga change its mode and its target, and Ok fills its
        /// MeterUnitWorkResultModifyItem before sending it. Several handlers alert and stop when it
        /// is null, so a dialog opened without a proper load parameter cannot save.
        /// </summary>
        public MeterUnitWorkResultModifyQueryParameterDtoViewModel? MeterUnitWorkResultModifyQueryParameter { get => _meterUnitWorkResultModifyQueryParameter; set => SetProperty(ref _meterUnitWorkResultModifyQueryParameter, value); }
        private string? _meterModelName;
        /// <summary>
        /// Model name shown for the chosen target. It is cleared on each mode toggle and on each
        /// accepted search. It is then set from the target's MeterModelInfo or, when that is null,
        /// from the model name the search dialog reported.
        /// </summary>
        public string? MeterModelName { get => _meterModelName; set => SetProperty(ref _meterModelName, value); }

        private SuyonggaSearchViewModel? _suyonggaSearchVM;
        /// <summary>
        /// Holds a value only while OnSearchTargetSuyongga runs. The finally block of that method
        /// disposes it and sets it back to null on every exit.
        /// </summary>
        public SuyonggaSearchViewModel? SuyonggaSearchVM { get => _suyonggaSearchVM; set => SetProperty(ref _suyonggaSearchVM, value); }

        private IEnumerable<CompanyInfoDtoViewModel> _companyByMeterUnitList = new List<CompanyInfoDtoViewModel>();
        /// <summary>
        /// Filled once in the constructor from MainVM's lists: one entry per CompanyId, sorted by
        /// CompanyName.
        /// </summary>
        public IEnumerable<CompanyInfoDtoViewModel> CompanyByMeterUnitList { get => _companyByMeterUnitList; set => SetProperty(ref _companyByMeterUnitList, value); }

        // 검색 / 다양한 조건 적용
        private ServerCode _customerSite;
        /// <summary>
        /// Setting the site changes the display titles and input formats for the account, meter and
        /// status fields. Each case only sets the properties it lists, and the others keep their
        /// earlier values. For example, going from a GalraLioRemote site to a
        /// QuarelixLoRaServerBasic site leaves the customer number title, the customer number
        /// format and the category title as they were.
        /// </summary>
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set
            {
                // SetProperty returns false when the new code equals the current one. Assigning
                // the same site again therefore leaves every title and format as it is, and
                // SuyonggaManagementNumberValidCount is not recomputed.
                if (SetProperty(ref _customerSite, value))
                {
                    switch (_customerSite)
                    {
                        // Only the GalraLioRemote codes and the default case set a customer number
                        // title and format. The same two kinds of site are the only ones that put
                        // the customer number into the history search filter.
                        case ServerCode.인천:
                        case ServerCode.인천_외부:
                            SuyonggaCustomerNumberTitle = Res.common_CustomerNumber;
                            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            SuyonggaCustomerNumberFormat = "AAA-AAAAAA";
                            // Setting SuyonggaManagementNumberFormat also recomputes
                            // SuyonggaManagementNumberValidCount. This format has 2+5+3+3+4+2+1 =
                            // 20 letters once the dashes are gone, so a management number for
                            // these codes must have 20 characters.
                            SuyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";
                            MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                            MeterUnitTypeTitle = Res.common_Type2;
                            MeterCategoryTitle = Res.common_MeterUnitCategory;
                            FaucetStatusTitle = Res.common_FaucetStatus;
                            break;
                        case ServerCode.부천:               //// LoRa Non-Radio
                        case ServerCode.부천_외부:
                        case ServerCode.부천_운영:
                            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            // AA-AAAA-AAA-AAA-AAAA-AA-A has 2+4+3+3+4+2+1 = 19 letters. These
                            // codes therefore need a 19-character management number, one fewer
                            // than the 인천 codes.
                            SuyonggaManagementNumberFormat = "AA-AAAA-AAA-AAA-AAAA-AA-A";
                            MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                            MeterUnitTypeTitle = Res.common_Type2;
                            MeterCategoryTitle = Res.common_MeterUnitCategory;
                            // These codes label the status field with the control-code title. The
                            // 인천 codes and the default case use the faucet-status title instead.
                            FaucetStatusTitle = Res.common_ControlCode;
                            break;
                        case ServerCode.시흥:
                        case ServerCode.시흥_외부:
                            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            // AAA-AAA-AAAA-AA has 3+3+4+2 = 12 letters, so the duplicate check
                            // expects 12 characters for these codes.
                            SuyonggaManagementNumberFormat = "AAA-AAA-AAAA-AA";
                            MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                            MeterUnitTypeTitle = Res.common_Type2;
                            MeterCategoryTitle = Res.common_MeterUnitCategory;
                            FaucetStatusTitle = Res.common_ControlCode;
                            break;
                        case ServerCode.고양:
                        case ServerCode.고양_외부:
                        case ServerCode.고양_DMZ:
                            // The 고양, 구리, 충주, 담양, 안성 and 개발서버 groups set no MeterCategoryTitle, so
                            // that title keeps the value from the previous site or from its
                            // initialiser.
                            SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            // AA-AA-AAA-AAAAAA has 2+2+3+6 = 13 letters. 개발서버 and 포팅서버 use the
                            // same format.
                            SuyonggaManagementNumberFormat = "AA-AA-AAA-AAAAAA";
                            MeterUnitNumberTitle = Res.common_UniqueNumber;
                            MeterUnitTypeTitle = Res.common_Type;
                            FaucetStatusTitle = Res.common_ControlCode;
                            break;
                        case ServerCode.구리:
                        case ServerCode.구리_외부:
                        case ServerCode.구리_DMZ:
                            SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            // AA-AAA-AAAA-AAAA has 2+3+4+4 = 13 letters. The 안성 codes use the same
                            // format and titles.
                            SuyonggaManagementNumberFormat = "AA-AAA-AAAA-AAAA";
                            MeterUnitNumberTitle = Res.common_UniqueNumber;
                            MeterUnitTypeTitle = Res.common_Type;
                            FaucetStatusTitle = Res.common_ControlCode;
                            break;
                        case ServerCode.충주:
                        case ServerCode.충주_외부:
                            SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            // AA-A-AAAAA-AAAAA also comes to 2+1+5+5 = 13 letters, but the dashes
                            // fall in different places from the other 13-letter formats.
                            SuyonggaManagementNumberFormat = "AA-A-AAAAA-AAAAA";
                            MeterUnitNumberTitle = Res.common_UniqueNumber;
                            MeterUnitTypeTitle = Res.common_Type;
                            FaucetStatusTitle = Res.common_ControlCode;
                            break;
                        case ServerCode.담양:                     //// MC Net
                        case ServerCode.담양_외부:
                            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            // AAA-AAA-AAAA-AAAA-A has 3+3+4+4+1 = 15 letters. This group uses the
                            // account-number title together with the plain type title.
                            SuyonggaManagementNumberFormat = "AAA-AAA-AAAA-AAAA-A";
                            MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                            MeterUnitTypeTitle = Res.common_Type;
                            FaucetStatusTitle = Res.common_ControlCode;
                            break;
                        case ServerCode.안성:                     //// MC Net
                        case ServerCode.안성_외부:
                            SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            // Same format and titles as the 구리 codes, giving a 13-character
                            // number.
                            SuyonggaManagementNumberFormat = "AA-AAA-AAAA-AAAA";
                            MeterUnitNumberTitle = Res.common_UniqueNumber;
                            MeterUnitTypeTitle = Res.common_Type;
                            FaucetStatusTitle = Res.common_ControlCode;
                            break;
                        case ServerCode.시연:               //// RF PMS
                            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            // Same format as the 부천 codes, so the expected length is 19
                            // characters.
                            SuyonggaManagementNumberFormat = "AA-AAAA-AAA-AAA-AAAA-AA-A";
                            MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                            MeterUnitTypeTitle = Res.common_Type2;
                            MeterCategoryTitle = Res.common_MeterUnitCategory;
                            FaucetStatusTitle = Res.common_ControlCode;
                            break;
                        case ServerCode.개발서버:                     //// Quarelix Reioct
                        case ServerCode.포팅서버:
                            SuyonggaManagementNumberTitle = FensaTia.Localization.Res.common_ManagementNumber;
                            // Same format as the 고양 codes, so the expected length is 13
                            // characters.
                            SuyonggaManagementNumberFormat = "AA-AA-AAA-AAAAAA";
                            MeterUnitNumberTitle = FensaTia.Localization.Res.common_UniqueNumber;
                            MeterUnitTypeTitle = FensaTia.Localization.Res.common_Type;
                            FaucetStatusTitle = Res.common_ControlCode;
                            break;
                        // Any site code not listed here, including codes added to ServerCode
                        // later, gets the same titles and formats as the GalraLioRemote case.
                        default:
                            // These values match the field initialisers except for
                            // MeterUnitTypeTitle and FaucetStatusTitle, which start out as
                            // common_MeterUnitType and common_ControlCode.
                            SuyonggaCustomerNumberTitle = Res.common_CustomerNumber;
                            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            SuyonggaCustomerNumberFormat = "AAA-AAAAAA";
                            SuyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";
                            MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                            MeterUnitTypeTitle = Res.common_Type2;
                            MeterCategoryTitle = Res.common_MeterUnitCategory;
                            FaucetStatusTitle = Res.common_FaucetStatus;
                            break;
                    }
                }
            }
        }
        private string? _customerSiteName;
        public string? CustomerSiteName { get => _customerSiteName; set => SetProperty(ref _customerSiteName, value); }

        private bool _asCompanyRole = false;
        /// <summary>
        /// The role checks in this class read UserInfo.AsCompanyRole, not this property.
        /// </summary>
        public bool AsCompanyRole { get => _asCompanyRole; set => SetProperty(ref _asCompanyRole, value); }

        private QueryFilterGroupType _queryFilterGroup;
        public QueryFilterGroupType QueryFilterGroup { get => _queryFilterGroup; set => SetProperty(ref _queryFilterGroup, value); }

        private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;               // 검색 조건으로 사용될 수도 있는 이름
        public string SuyonggaManagementNumberTitle { get => _suyonggaManagementNumberTitle; set => SetProperty(ref _suyonggaManagementNumberTitle, value); }
        private string _suyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";           // 검색 조건으로 사용될 수도 있는 포맷
        public string SuyonggaManagementNumberFormat
        {
            get => _suyonggaManagementNumberFormat;

            set
            {
                if (SetProperty(ref _suyonggaManagementNumberFormat, value))
                {
                    // Counts the format's characters after trimming it and removing every '-'. For
                    // example, "AAA-AAA-AAAA-AA" gives 12. A null format gives 0, and a non-empty
                    // number can never have length 0, so every duplicate check would fail the
                    // length test.
                    SuyonggaManagementNumberValidCount = _suyonggaManagementNumberFormat?.Trim()?.Replace("-", "")?.Length ?? 0;
                }
            }
        }

        /// <summary>
        /// 20 is the letter count of the default format. The count is therefore correct before any
        /// site switch recomputes it.
        /// </summary>
        private int _suyonggaManagementNumberValidCount = 20;
        public int SuyonggaManagementNumberValidCount { get => _suyonggaManagementNumberValidCount; set => SetProperty(ref _suyonggaManagementNumberValidCount, value); }

        private string _suyonggaManagementNumber;                                          // 검색 조건으로 사용될 수도 있는 수용가 번호(포맷 적용)
        /// <summary>
        /// Each change passes the formatted text through ExtractDigitsOnly into
        /// SuyonggaManagementNumberInternal, and the duplicate check reads that internal value. The
        /// formatted value is still the one quoted in the "already in use" message.
        /// </summary>
        public string SuyonggaManagementNumber { get => _suyonggaManagementNumber; set { if (SetProperty(ref _suyonggaManagementNumber, value)) { SuyonggaManagementNumberInternal = _suyonggaManagementNumber.ExtractDigitsOnly(); } } }

        private string _suyonggaManagementNumberInternal;                                       // 검색 조건으로 사용될 수도 있는 수용가 번호(포맷 미적용)
        public string SuyonggaManagementNumberInternal
        {
            get => _suyonggaManagementNumberInternal;

            set
            {
                if (SetProperty(ref _suyonggaManagementNumberInternal, value))
                {
                    // The cleanup writes the field directly after SetProperty has raised its
                    // notification, so no second notification reports the cleaned value. A later
                    // set compares against the cleaned field, not against the raw text.
                    _suyonggaManagementNumberInternal = _suyonggaManagementNumberInternal?.Trim();

                    if (!string.IsNullOrWhiteSpace(_suyonggaManagementNumberInternal))
                    {
                        const string D = "-";
                        const string E = "_";

                        // Example: " 12-34_5 " is trimmed to "12-34_5" and then becomes "12345".
                        // Whitespace-only input trims to an empty string and skips this step.
                        _suyonggaManagementNumberInternal = _suyonggaManagementNumberInternal.Replace(E, "").Replace(D, "");
                    }
                }
            }
        }

        private string _suyonggaCustomerNumberTitle = Res.common_CustomerNumber;                 // 검색 조건으로 사용될 수도 있는 이름
        public string SuyonggaCustomerNumberTitle { get => _suyonggaCustomerNumberTitle; set => SetProperty(ref _suyonggaCustomerNumberTitle, value); }
        private string _suyonggaCustomerNumberFormat = "AAA-AAAAAA";             // 검색 조건으로 사용될 수도 있는 포맷
        public string SuyonggaCustomerNumberFormat { get => _suyonggaCustomerNumberFormat; set => SetProperty(ref _suyonggaCustomerNumberFormat, value); }

        private string _suyonggaCustomerNumber;                                          // 검색 조건으로 사용될 수도 있는 수용가 번호(포맷 적용)
        /// <summary>
        /// Works like SuyonggaManagementNumber: the formatted text goes through ExtractDigitsOnly
        /// into SuyonggaCustomerNumberInternal.
        /// </summary>
        public string SuyonggaCustomerNumber { get => _suyonggaCustomerNumber; set { if (SetProperty(ref _suyonggaCustomerNumber, value)) { SuyonggaCustomerNumberInternal = _suyonggaCustomerNumber.ExtractDigitsOnly(); } } }

        private string _suyonggaCustomerNumberInternal;                                       // 검색 조건으로 사용될 수도 있는 수용가 번호(포맷 미적용)
        public string SuyonggaCustomerNumberInternal
        {
            get => _suyonggaCustomerNumberInternal;

            set
            {
                if (SetProperty(ref _suyonggaCustomerNumberInternal, value))
                {
                    // Same cleanup as SuyonggaManagementNumberInternal: trim, then drop every '_'
                    // and '-'. The customer number has no valid-count check in the code shown.
                    _suyonggaCustomerNumberInternal = _suyonggaCustomerNumberInternal?.Trim();

                    if (!string.IsNullOrWhiteSpace(_suyonggaCustomerNumberInternal))
                    {
                        const string D = "-";
                        const string E = "_";

                        _suyonggaCustomerNumberInternal = _suyonggaCustomerNumberInternal.Replace(E, "").Replace(D, "");
                    }
                }
            }
        }

        private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;               // 검색 조건으로 사용될 수도 있는 이름
        public string MeterUnitNumberTitle { get => _meterUnitNumberTitle; set => SetProperty(ref _meterUnitNumberTitle, value); }
        private string? _meterUnitNumber;                                          // 검색 조건으로 사용될 수도 있는 계량기기번/기물번호(포맷 미적용)
        /// <summary>
        /// The raw copy is updated on every set, even when SetProperty reports no change. Blank or
        /// null input stores an empty string, never null, so readers of MeterUnitNumberAsRawNumber
        /// can skip null checks after the first set.
        /// </summary>
        public string? MeterUnitNumber { get => _meterUnitNumber; set { SetProperty(ref _meterUnitNumber, value); if (!string.IsNullOrWhiteSpace(_meterUnitNumber)) { MeterUnitNumberAsRawNumber = _meterUnitNumber; } else { MeterUnitNumberAsRawNumber = ""; } } }
        private string? _meterUnitNumberAsRawNumber;                                          // 검색 조건으로 사용될 수도 있는 계량기기번/기물번호
        public string? MeterUnitNumberAsRawNumber { get => _meterUnitNumberAsRawNumber; set => SetProperty(ref _meterUnitNumberAsRawNumber, value); }
        private string _meterUnitTypeTitle = Res.common_MeterUnitType;               // 검색 조건으로 사용될 수도 있는 이름
        public string MeterUnitTypeTitle { get => _meterUnitTypeTitle; set => SetProperty(ref _meterUnitTypeTitle, value); }
        private string _meterCategoryTitle = Res.common_MeterUnitCategory;               // 검색 조건으로 사용될 수도 있는 이름
        public string MeterCategoryTitle { get => _meterCategoryTitle; set => SetProperty(ref _meterCategoryTitle, value); }
        private string _faucetStatusTitle = Res.common_ControlCode;              // 검색 조건으로 사용될 수도 있는 이름
        public string FaucetStatusTitle { get => _faucetStatusTitle; set => SetProperty(ref _faucetStatusTitle, value); }

        private int _selectedProjectId;
        public int SelectedProjectId { get => _selectedProjectId; set => SetProperty(ref _selectedProjectId, value); }
        private int _selectedCompanyId;
        public int SelectedCompanyId
        {
            get => _selectedCompanyId;
            set
            {
                // The SetProperty result is not checked here. The worker-list rebuild below runs
                // on every set, including a repeat of the same id, and resets the chosen worker
                // each time.
                SetProperty(ref _selectedCompanyId, value);

                MeterUnitWorkerList.Clear();

                // A placeholder "-----" entry with no UserID is always inserted first, so the
                // worker list is never empty and always has something to select.
                UserItemInfo initSel = new UserItemInfo { UserName = "-----", UserID = null, IsDummy = true };
                MeterUnitWorkerList.Add(initSel);

                // Ids of 0 or below mean that no company is chosen. In that case the list holds
                // only the placeholder.
                if (_selectedCompanyId > 0)
                {
                    // 배포처 작업자 선택
                    if (UserInfoListDictByCompany.TryGetValue(_selectedCompanyId, out var v))
                    {
                        MeterUnitWorkerList.AddRange(v);
                    }

                    // Both branches select the first entry, which is the placeholder. Example:
                    // company 7 with three workers gives four entries, and "-----" is selected.
                    MeterUnitWorkerSelected = MeterUnitWorkerList.FirstOrDefault();
                }
                else
                {
                    // 전체 '-----' 선택, 배포처 작업자 명단 없음
                    MeterUnitWorkerSelected = MeterUnitWorkerList.FirstOrDefault();
                }
            }
        }

        private int _selectedProjectCompanyMapId;
        public int SelectedProjectCompanyMapId { get => _selectedProjectCompanyMapId; set => SetProperty(ref _selectedProjectCompanyMapId, value); }

        private ObservableCollection<TreeViewItemByProjectInfoViewModel> _targetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>();
        public ObservableCollection<TreeViewItemByProjectInfoViewModel> TargetProjectList { get => _targetProjectList; set => SetProperty(ref _targetProjectList, value); }

        private TreeViewItemByProjectInfoViewModel? _selectedTargetProject;
        public TreeViewItemByProjectInfoViewModel? SelectedTargetProject
        {
            get => _selectedTargetProject;
            set
            {
                if (SetProperty(ref _selectedTargetProject, value))
                {
                    if (_selectedTargetProject != null)
                    {
                        // Dummy and select-all nodes carry no single project, so the project id
                        // becomes 0. Their children still fill CompanyList and drive the company
                        // selection.
                        if (_selectedTargetProject.IsDummy || _selectedTargetProject.IsSelectAllDummy)
                        {
                            SelectedProjectId = 0;

                            // Cast throws if any child is not a
                            // TreeViewItemByProjectCompanyInfoViewModel. ToList makes a new list,
                            // so later changes to the tree's children do not reach CompanyList.
                            CompanyList = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>()?.ToList();

                            // Both AsCompanyRole branches run the same steps. An empty list clears
                            // the map id and the company; otherwise the first company is selected.
                            if (UserInfo.AsCompanyRole)
                            {
                                if (CompanyList.IsNullOrEmpty())                    // 배포처 정보 없음
                                {
                                    SelectedProjectCompanyMapId = 0;
                                    SelectedCompany = null;
                                }
                                else
                                {
                                    var firstSel = CompanyList.FirstOrDefault();

                                    // The map id is set before SelectedCompany. The
                                    // SelectedCompany setter then sets SelectedCompanyId, which
                                    // rebuilds the worker list for that company.
                                    SelectedProjectCompanyMapId = firstSel?.Payload?.ProjectCompanyMapId ?? 0;
                                    SelectedCompany = firstSel;
                                }
                            }
                            else
                            {
                                if (CompanyList.IsNullOrEmpty())
                                {
                                    SelectedProjectCompanyMapId = 0;
                                    SelectedCompany = null;
                                }
                                else
                                {
                                    var firstSel = CompanyList.FirstOrDefault();

                                    SelectedProjectCompanyMapId = firstSel?.Payload?.ProjectCompanyMapId ?? 0;
                                    SelectedCompany = firstSel;
                                }
                            }
                        }
                        else
                        {
                            // Only this branch reads the node's Payload. The company handling that
                            // follows is the same as in the dummy branch.
                            SelectedProjectId = _selectedTargetProject.Payload.ProjectId;

                            CompanyList = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>()?.ToList();

                            if (UserInfo.AsCompanyRole)
                            {
                                if (CompanyList.IsNullOrEmpty())                    // 배포처 정보 없음
                                {
                                    SelectedProjectCompanyMapId = 0;
                                    SelectedCompany = null;
                                }
                                else
                                {
                                    var firstSel = CompanyList.FirstOrDefault();

                                    SelectedProjectCompanyMapId = firstSel?.Payload?.ProjectCompanyMapId ?? 0;
                                    SelectedCompany = firstSel;
                                }
                            }
                            else
                            {
                                if (CompanyList.IsNullOrEmpty())
                                {
                                    SelectedProjectCompanyMapId = 0;
                                    SelectedCompany = null;
                                }
                                else
                                {
                                    var firstSel = CompanyList.FirstOrDefault();

                                    SelectedProjectCompanyMapId = firstSel?.Payload?.ProjectCompanyMapId ?? 0;
                                    SelectedCompany = firstSel;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A null node clears the project id, the company list and the company.
                        // SelectedProjectCompanyMapId keeps its earlier value in this branch. If
                        // SelectedCompany was already null, SetProperty sees no change and
                        // SelectedCompanyId is not reset.
                        SelectedProjectId = 0;

                        CompanyList = null;
                        SelectedCompany = null;
                    }
                }
            }
        }

        private IEnumerable<TreeViewItemByProjectCompanyInfoViewModel>? _companyList;
        public IEnumerable<TreeViewItemByProjectCompanyInfoViewModel>? CompanyList { get => _companyList; set => SetProperty(ref _companyList, value); }

        private TreeViewItemByProjectCompanyInfoViewModel? _selectedCompany;
        public TreeViewItemByProjectCompanyInfoViewModel? SelectedCompany
        {
            get => _selectedCompany;

            set
            {
                if (SetProperty(ref _selectedCompany, value))
                {
                    // A company node without a Payload counts as no company. The id becomes 0, and
                    // the worker list holds only the placeholder.
                    if (_selectedCompany != null && _selectedCompany.Payload != null)
                    {
                        SelectedCompanyId = _selectedCompany.Payload.CompanyId;
                    }
                    else
                    {
                        SelectedCompanyId = 0;
                    }
                }
            }
        }

        private ApprovalStatus _grantStatus = ApprovalStatus.ALL;
        public ApprovalStatus GrantStatus { get => _grantStatus; set => SetProperty(ref _grantStatus, value); }

        private bool _isSuyonggaDupChecked = false;
        /// <summary>
        /// OnSuyonggaNumDupCheck sets this to true after each query run, whatever the result. A
        /// successful Ok sets it back to false.
        /// </summary>
        public bool IsSuyonggaDupChecked { get => _isSuyonggaDupChecked; set => SetProperty(ref _isSuyonggaDupChecked, value); }

        // 작업결과 변경 작업 데이터
        private EditModeType _editMode = EditModeType.VIEW;
        /// <summary>
        /// Cancel reads this value. In VIEW, the dialog closes without a prompt unless IsEditMode
        /// is set; in MODIFY, Cancel always asks first.
        /// </summary>
        public EditModeType EditMode { get => _editMode; set => SetProperty(ref _editMode, value); }

        private bool _isEditMode;
        public bool IsEditMode
        {
            get => _isEditMode;

            set
            {
                if (SetProperty(ref _isEditMode, value))
                {
                    if (_isEditMode)
                    {
                        TitleText = "계량기작업결과이력(신설) - 수정";
                        OkContents = "저장";
                    }
                    else
                    {
                        // Leaving edit mode restores only the OK caption. TitleText keeps the
                        // edit-mode title until something else sets it.
                        OkContents = "승인";
                    }
                }
            }
        }

        private FileItemsViewModel? _attatchedInputSectionVM = null;
        /// <summary>
        /// OnPhotoShow reads this section's selected file and file list. Dispose(bool) disposes the
        /// section and clears the reference.
        /// </summary>
        public FileItemsViewModel? AttatchedInputSectionVM { get => _attatchedInputSectionVM; set => SetProperty(ref _attatchedInputSectionVM, value); }

        private int _defectExpirationYear;
        /// <summary>
        /// Used only when NewMeterExpireDate changes, so it must be set before the date. Changing
        /// it afterwards leaves DefectExpirationDate unchanged.
        /// </summary>
        public int DefectExpirationYear { get => _defectExpirationYear; set => SetProperty(ref _defectExpirationYear, value); }

        private ObservableCollection<CommonCodeInfoDtoViewModel> _buildingUseList = new ObservableCollection<CommonCodeInfoDtoViewModel>();
        public ObservableCollection<CommonCodeInfoDtoViewModel> BuildingUseList { get => _buildingUseList; set => SetProperty(ref _buildingUseList, value); }

        private CommonCodeInfoDtoViewModel? _buildingUseSelected;
        public CommonCodeInfoDtoViewModel? BuildingUseSelected { get => _buildingUseSelected; set => SetProperty(ref _buildingUseSelected, value); }

        private ObservableCollection<CommonCodeInfoDtoViewModel> _businessSectorList = new ObservableCollection<CommonCodeInfoDtoViewModel>();
        public ObservableCollection<CommonCodeInfoDtoViewModel> BusinessSectorList { get => _businessSectorList; set => SetProperty(ref _businessSectorList, value); }

        private CommonCodeInfoDtoViewModel? _businessSectorSelected;
        public CommonCodeInfoDtoViewModel? BusinessSectorSelected { get => _businessSectorSelected; set => SetProperty(ref _businessSectorSelected, value); }

        private ObservableCollection<MeterManInfoDtoViewModel> _meterManList = new ObservableCollection<MeterManInfoDtoViewModel>();
        public ObservableCollection<MeterManInfoDtoViewModel> MeterManList { get => _meterManList; set => SetProperty(ref _meterManList, value); }

        private MeterManInfoDtoViewModel? _meterManSelected;
        public MeterManInfoDtoViewModel? MeterManSelected
        {
            get => _meterManSelected;

            set
            {
            }
        }

        private ObservableCollection<MeterUnitModelInfoDtoViewModel> _productionCompanyList = new ObservableCollection<MeterUnitModelInfoDtoViewModel>();
        public ObservableCollection<MeterUnitModelInfoDtoViewModel> ProductionCompanyList { get => _productionCompanyList; set => SetProperty(ref _productionCompanyList, value); }

        private MeterUnitModelInfoDtoViewModel? _productionCompanySelected;
        public MeterUnitModelInfoDtoViewModel? ProductionCompanySelected { get => _productionCompanySelected; set => SetProperty(ref _productionCompanySelected, value); }

        private ObservableCollection<CommonCodeInfoDtoViewModel> _meterUnitTypeList = new ObservableCollection<CommonCodeInfoDtoViewModel>();
        public ObservableCollection<CommonCodeInfoDtoViewModel> MeterUnitTypeList { get => _meterUnitTypeList; set => SetProperty(ref _meterUnitTypeList, value); }

        private CommonCodeInfoDtoViewModel? _meterUnitTypeSelected;
        public CommonCodeInfoDtoViewModel? MeterUnitTypeSelected { get => _meterUnitTypeSelected; set => SetProperty(ref _meterUnitTypeSelected, value); }

        private ObservableCollection<MeterCaliberInfoDtoViewModel> _caliberTypeList = new ObservableCollection<MeterCaliberInfoDtoViewModel>();
        public ObservableCollection<MeterCaliberInfoDtoViewModel> CaliberTypeList { get => _caliberTypeList; set => SetProperty(ref _caliberTypeList, value); }

        private MeterCaliberInfoDtoViewModel? _selectedCaliberType;
        public MeterCaliberInfoDtoViewModel? SelectedCaliberType { get => _selectedCaliberType; set => SetProperty(ref _selectedCaliberType, value); }

        private ObservableCollection<MngRst> _meterUnitWorkResultList = new ObservableCollection<MngRst>();
        public ObservableCollection<MngRst> MeterUnitWorkResultList { get => _meterUnitWorkResultList; set => SetProperty(ref _meterUnitWorkResultList, value); }

        private MngRst _meterUnitWorkResultSelected = MngRst.NONE;
        public MngRst MeterUnitWorkResultSelected { get => _meterUnitWorkResultSelected; set => SetProperty(ref _meterUnitWorkResultSelected, value); }

        private ObservableCollection<UserItemInfo> _meterUnitWorkerList = new ObservableCollection<UserItemInfo>();
        public ObservableCollection<UserItemInfo> MeterUnitWorkerList { get => _meterUnitWorkerList; set => SetProperty(ref _meterUnitWorkerList, value); }

        private UserItemInfo? _meterUnitWorkerSelected;
        public UserItemInfo? MeterUnitWorkerSelected { get => _meterUnitWorkerSelected; set => SetProperty(ref _meterUnitWorkerSelected, value); }

        private Dictionary<int, IEnumerable<UserItemInfo>> _userInfoListDictByCompany = new Dictionary<int, IEnumerable<UserItemInfo>>();
        /// <summary>
        /// Keyed by company id. The SelectedCompanyId setter reads it to fill the worker list.
        /// Replacing or filling the dictionary does not refresh a worker list that was already
        /// built.
        /// </summary>
        public Dictionary<int, IEnumerable<UserItemInfo>> UserInfoListDictByCompany { get => _userInfoListDictByCompany; set => SetProperty(ref _userInfoListDictByCompany, value); }

        private ObservableCollection<CommonCodeInfoDtoViewModel> _meterUnitRemarkList = new ObservableCollection<CommonCodeInfoDtoViewModel>();
        public ObservableCollection<CommonCodeInfoDtoViewModel> MeterUnitRemarkList { get => _meterUnitRemarkList; set => SetProperty(ref _meterUnitRemarkList, value); }

        private CommonCodeInfoDtoViewModel? _meterUnitRemarkSelected;
        public CommonCodeInfoDtoViewModel? MeterUnitRemarkSelected { get => _meterUnitRemarkSelected; set => SetProperty(ref _meterUnitRemarkSelected, value); }

        private DateTime? _newMeterExpireDate;
        public DateTime? NewMeterExpireDate
        {
            get => _newMeterExpireDate;

            set
            {
                if (SetProperty(ref _newMeterExpireDate, value))
                {
                    if (_newMeterExpireDate.HasValue)
                    {
                        // Example: with DefectExpirationYear = 2, the defect date is the same day
                        // and time two years after the expire date. A year of 0 copies the expire
                        // date unchanged.
                        DefectExpirationDate = _newMeterExpireDate.Value.AddYears(DefectExpirationYear);
                    }
                    else
                    {
                        // DefectExpirationDate is not nullable, so clearing the expire date sets
                        // it to DateTime.UnixEpoch.
                        DefectExpirationDate = DateTime.UnixEpoch;
                    }
                }
            }
        }

        private DateTime _defectExpirationDate;
        public DateTime DefectExpirationDate { get => _defectExpirationDate; set => SetProperty(ref _defectExpirationDate, value); }



        /// <summary>
        /// Labels for five photo slots for remote-unit work, paired by index with
        /// placeHoldersMarkedByRmUnit. InitAttatchedFileSectionVM passes both lists to
        /// FileItemsViewModel together with a file limit of 5.
        /// </summary>
        private List<string> placeHoldersByRmUnit = new() { "계량기 지침/기물번호", "철거/회수 원격단말기 QR코드", "신규 설치 원격단말기 설치환경", "신규 설치 원격단말기 QR코드", "설치함 전경 주소/호수" };
        private List<bool> placeHoldersMarkedByRmUnit = new() { true, true, true, true, true };

        /// <summary>
        /// The meter-unit slot labels, used when isRmUnit is false. OnPhotoShow always asks for
        /// this set.
        /// </summary>
        private List<string> placeHoldersByMeterUnit = new() { "신규 계량기", "설치지침/기물번호", "계량기함 전경", "설치환경 전경", "주소/호수" };
        private List<bool> placeHoldersMarkedByMeterUnit = new() { true, true, true, true, true };

        public MeterUnitWorkResultModifyViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = $"계량기작업결과변경 VM";

            // 설정

            MainVM = ViewModelMain.Instance;
            // ViewModelMain.Instance must already hold AppConfig, CustomerSite and the company
            // lists, because the constructor reads all of them at once.
            UserInfo = MainVM.AppConfig.UserInfo;                         // 사용자 기본 정보 설정

            TitleText = MenuType.계량기_작업결과_변경.GetDisplayAttributeInfo(DisplayAttrType.NAME);

            // Goes through the CustomerSite setter, so titles, formats and the valid count match
            // the main view's site from the start. If the main site equals the default ServerCode
            // value, SetProperty sees no change and the field initialisers stay.
            CustomerSite = MainVM.CustomerSite;

            var baseDateTime = DateTime.Now.EndOfDay();

            // 배포처 표시: 조회 가능한 모든 배포처 (consumercontroller에서 조회한 계량기 설치)
            CompanyByMeterUnitList = MainVM.ManufacturerCompanyByMeterUnitList.DistinctBy(i => i.CompanyId).OrderBy(i => i.CompanyName).ToList();
            if (IsDebugMode)
            {
                // In debug mode the list is rebuilt from every known company, with the same
                // de-duplication and order.
                CompanyByMeterUnitList = MainVM.AllCompanyList.DistinctBy(i => i.CompanyId).OrderBy(i => i.CompanyName).ToList();
            }

            var initSel = new CommonCodeInfoDtoViewModel
            {
                MstType = MstType.직접입력,
                MstIndex = CommonIndex.BuildingUse,
                MstName = "-----",
                MstDisplayName = "-----",
                IsDummy = true,
            };
        }

        public void OnWorkTypeToggle(object obj)
        {
            try
            {
                if (!CanWorkTypeToggle(obj)) { return; }

                LogUtil.AddLog($"모드 변경 토글 : 이전/맞교환 / obj={obj} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                // The model name is cleared even when obj is not a bool, although nothing else
                // changes in that case.
                MeterModelName = null;

                // obj carries the new mode. true means move, which Ok sends as 작업이전; false means
                // swap, which Ok sends as 교체등록.
                if (obj is bool isTransfer)
                {
                    if (MeterUnitWorkResultModifyQueryParameter != null)
                    {
                        MeterUnitWorkResultModifyQueryParameter.IsWorkTypeTransfer = isTransfer;
                        // The target is cleared because swap mode runs history and ownership
                        // checks that move mode skips. A target picked under one mode is never
                        // re-checked under the other.
                        MeterUnitWorkResultModifyQueryParameter.TargetSuyonggaInfo = null;
                    }
                    else
                    {
                        DialogManager.Alert(Overlay, $"작업결과 변경 정보 없음!");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged. The user gets no alert from this handler, and the
                // other handlers follow the same pattern.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        public async void OnSearchTargetSuyongga(object obj)
        {
            string? errLog = null;

            try
            {
                if (!CanSearchTargetSuyongga(obj)) { return; }

                LogUtil.AddLog($"대상 수용가 검색: obj={obj} (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                if (MeterUnitWorkResultModifyQueryParameter == null)
                {
                    DialogManager.Alert(Overlay, $"작업결과 변경 정보가 없습니다!");

                    return;
                }

                // The new search VM is kept in SuyonggaSearchVM so that the finally block disposes
                // it on every path, including early returns.
                SuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, true)
                {
                    IsSearchResultViewEmbedded = true,
                    OkContents = Res.common_Ok,
                    CancelContents = Res.common_Exit,
                };

                SuyonggaSearchVM.IsSearchResultViewEmbedded = true;
                // Waits for the search dialog to close. Its result fields are read afterwards, and
                // only when IsOk is set.
                await Overlay.RequestMenu(MenuType.수용가검색, SuyonggaSearchVM, asDialog: true);

                if (SuyonggaSearchVM != null && SuyonggaSearchVM.IsOk)
                {
                    MeterModelName = null;                

                    var suyPkMain = SuyonggaSearchVM.SuyPkMain;

                    var suyName = SuyonggaSearchVM.SuyName;
                    var suyonggaManagementNumber = SuyonggaSearchVM.SuyonggaNumberAsResult;
                    var suyonggaCustomerNumber = SuyonggaSearchVM.CustomerNumberAsResult;
                    var countryCode = SuyonggaSearchVM.SiGunGuAsResult;
                    var suyAddr1 = SuyonggaSearchVM.SuyAddr1;
                    var suyAddr2 = SuyonggaSearchVM.SuyAddr2;
                    // selectedSuyongga starts as the row picked in the search. In swap mode the
                    // progress lambda replaces it with the newest history record for that account.
                    var selectedSuyongga = SuyonggaSearchVM.SelectedSuyongga;
                    var meterSerialNumber = SuyonggaSearchVM.MeterSerialNumber;
                    var meterModelName = SuyonggaSearchVM.MeterModelName;
                    var meterModelId = SuyonggaSearchVM.MeterModelID;
                    var meterType = SuyonggaSearchVM.MeterType;

                    // A blank account key ends the search with a toast instead of an alert, and
                    // the target stays unchanged.
                    if (string.IsNullOrWhiteSpace(suyPkMain))
                    {
                        Overlay.ToastAsync($"수용가 키가 유효하지 않습니다! \r\n{suyPkMain}/{suyName}", LanvoRix.NotiLevel.NORMAL);

                        return;
                    }

                    // The base account cannot be chosen as its own target.
                    if (suyPkMain == MeterUnitWorkResultModifyQueryParameter.BaseSuyPkMain)
                    {
                        DialogManager.Alert(Overlay, $"기준 수용가와 대상 수용가가 동일합니다!");

                        return;
                    }

                    // 대상 수용가 검색
                    if (MeterUnitWorkResultModifyQueryParameter.IsWorkTypeTransfer == false)
                    {
                        await RunActionInProgressAsync(async progress =>
                        {
                            var queryMeterUnitParam = new MeterUnitWorkResultHistoryQueryParameterDtoViewModel(this);
                            // A fresh filter is reset and then widened from UnixEpoch to the end
                            // of today, so the query covers every past history record for the
                            // account.
                            queryMeterUnitParam.QueryFilterVM?.ResetFilter();

                            if (queryMeterUnitParam.QueryFilterVM.CurrentQueryFilterItem is QueryFilterByMeterUnitWorkResultHistoryDtoViewModel currUnitMaintQF)
                            {
                                currUnitMaintQF.StartDate = DateTime.UnixEpoch;
                                currUnitMaintQF.EndDate = DateTime.Now.EndOfDay();
                            }

                            // The account filter group is found by comparing display names, not
                            // enum values. Two groups with the same display name would make
                            // FirstOrDefault pick the first of them.
                            var filterSuyongga = queryMeterUnitParam.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(LanvoRix.DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(LanvoRix.DisplayAttrType.NAME))?.FirstOrDefault();

                            // Without an account filter the query could not be narrowed to one
                            // account. The lambda throws here instead of running an unfiltered
                            // search.
                            ArgumentNullException.ThrowIfNull(filterSuyongga, nameof(filterSuyongga));

                            var suyonggaManagementNumber = SuyonggaSearchVM.SuyonggaNumberAsResult;
                            var suyonggaCustomerNumber = SuyonggaSearchVM.CustomerNumberAsResult;

                            // The search uses the management number only, except on GalraLioRemote
                            // sites and the default case, which also filter by customer number.
                            // This mirrors the field set-up in the CustomerSite setter.
                            switch (CustomerSite)
                            {
                                case ServerCode.인천:
                                case ServerCode.인천_외부:
                                    filterSuyongga.SuyonggaCustomerNumber = suyonggaCustomerNumber;
                                    filterSuyongga.SuyonggaManagementNumber = suyonggaManagementNumber;
                                    break;
                                case ServerCode.부천:               //// LoRa Non-Radio
                                case ServerCode.부천_외부:
                                case ServerCode.부천_운영:
                                    filterSuyongga.SuyonggaManagementNumber = suyonggaManagementNumber;
                                    break;
                                case ServerCode.시흥:
                                case ServerCode.시흥_외부:
                                    filterSuyongga.SuyonggaManagementNumber = suyonggaManagementNumber;
                                    break;
                                case ServerCode.고양:
                                case ServerCode.고양_외부:
                                case ServerCode.고양_DMZ:
                                    filterSuyongga.SuyonggaManagementNumber = suyonggaManagementNumber;
                                    break;
                                case ServerCode.구리:
                                case ServerCode.구리_외부:
                                case ServerCode.구리_DMZ:
                                    filterSuyongga.SuyonggaManagementNumber = suyonggaManagementNumber;
                                    break;
                                case ServerCode.충주:
                                case ServerCode.충주_외부:
                                    filterSuyongga.SuyonggaManagementNumber = suyonggaManagementNumber;
                                    break;
                                case ServerCode.담양:                     //// MC Net
                                case ServerCode.담양_외부:
                                    filterSuyongga.SuyonggaManagementNumber = suyonggaManagementNumber;
                                    break;
                                case ServerCode.안성:        //// MC DBMS
                                case ServerCode.안성_외부:
                                    filterSuyongga.SuyonggaManagementNumber = suyonggaManagementNumber;
                                    break;
                                case ServerCode.시연:               //// RF PMS
                                    filterSuyongga.SuyonggaManagementNumber = suyonggaManagementNumber;
                                    break;
                                case ServerCode.개발서버:                    //// Quarelix Reioct
                                case ServerCode.포팅서버:
                                    filterSuyongga.SuyonggaManagementNumber = suyonggaManagementNumber;
                                    break;
                                default:
                                    filterSuyongga.SuyonggaCustomerNumber = suyonggaCustomerNumber;
                                    filterSuyongga.SuyonggaManagementNumber = suyonggaManagementNumber;
                                    break;
                            }

                            // Built with PageMoveType.FirstPage and 500. Only the Items of the
                            // page that comes back are examined below.
                            var queryPaginationQueryItemParam = new PaginationQueryItemViewModel<MeterUnitWorkResultHistoryQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 0, 500, queryMeterUnitParam)
                            {
                                AsAsync = true,
                            };

                            // 계량기 작업결과 이력 정보 조회
                            progress?.Report(Res.common_Begin ?? "");

                            // MainVM runs the history query. QueryResult holds the outcome, and
                            // ResultData.Items holds the rows.
                            var mngWorkHistoryBySuyonggaMaintenanceQueryResult = await MainVM.DataQueryMeterUnitWorkResultHistory(queryPaginationQueryItemParam);

                            var queryResult = mngWorkHistoryBySuyonggaMaintenanceQueryResult.QueryResult;

                            if (queryResult.IsSuccess)
                            {
                                var maintItem = mngWorkHistoryBySuyonggaMaintenanceQueryResult.ResultData.Items;

                                if (maintItem.IsNullOrEmpty())
                                {
                                    errLog = $"조회 성공, 결과 없음";
                                }
                                else
                                {
                                    // Rows without account info, without an account key or without
                                    // account history are dropped before sorting. Example: valid
                                    // rows from today and from last week leave today's row as the
                                    // one picked.
                                    var filteredSuyongga = maintItem.Where(i => i.SuyonggaInfo != null && !string.IsNullOrWhiteSpace(i.SuyonggaInfo.SuyPkMain) && i.HistoryBySuyonggaMaintenance != null);

                                    var orderedSuyongga = filteredSuyongga.OrderByDescending(i => i.HistoryBySuyonggaMaintenance.BaseDateTime);

                                    if (orderedSuyongga.IsNullOrEmpty())
                                    {
                                        errLog = $"조회 성공, 유효 수용가/이력 정보 없음";
                                    }
                                    else
                                    {
                                        // The lambda assigns the outer selectedSuyongga that it
                                        // captured. The checks after the await read this new
                                        // value.
                                        selectedSuyongga = orderedSuyongga.FirstOrDefault();

                                        if (selectedSuyongga == null)
                                        {
                                            errLog = $"조회 성공, 선택 수용가 정보 없음";
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A failed query passes its ErrorLog on, and the alert after the
                                // await shows it.
                                errLog = queryResult.ErrorLog;
                            }

                            progress?.Report(Res.common_End ?? "");
                        }, Res.common_OnQuery);

                        // Every failure path in the lambda leaves a message in errLog. Any message
                        // stops the search before the target changes.
                        if (!string.IsNullOrWhiteSpace(errLog))
                        {
                            DialogManager.Alert(Overlay, $"대상 수용가 검색 실패(계량기 작업결과 이력)! \r\n{suyPkMain}/{suyName}\r\n- {errLog}");

                            return;
                        }

                        // Only a completed (완료) history may be swapped. Any other result is shown
                        // in the alert and stops the search.
                        if (selectedSuyongga.HistoryBySuyonggaMaintenance.MngRst != MngRst.완료)
                        {
                            DialogManager.Alert(Overlay, $"작업불가 항목은 변경 할 수 없습니다\r\n({selectedSuyongga.HistoryBySuyonggaMaintenance.MngRst})");

                            return;
                        }
                        
                        // A meter history that has a map key and is still in 할당 status blocks the
                        // swap.
                        if (selectedSuyongga.HistoryByMeterUnitMaintenance != null
                            && !string.IsNullOrWhiteSpace(selectedSuyongga.HistoryByMeterUnitMaintenance.MeterSuyonggaMapKey)
                            && selectedSuyongga.HistoryByMeterUnitMaintenance.MeterStatus == MeterStatus.할당)
                        {
                            DialogManager.Alert(Overlay, $"작업대기 중인 수용가가 있습니다.\r\n관리자에게 문의 해주세요.");

                            return;
                        }

                        // 현재 이력 - 시공업체는 소속 배포처 실적만 가져와 제한 함.
                        if (UserInfo.AsCompanyRole)
                        {
                            // The company check applies when either account has a meter history.
                            // The two BuildCompanyId values must match, and two nulls count as
                            // equal.
                            if (MeterUnitWorkResultModifyQueryParameter.BaseSuyonggaInfo?.HistoryByMeterUnitMaintenance != null
                                || selectedSuyongga.HistoryByMeterUnitMaintenance != null)
                            {
                                var baseCompanyId = MeterUnitWorkResultModifyQueryParameter.BaseSuyonggaInfo.ProjectCompanyInfoByMeterUnit?.BuildCompanyId;
                                var targetCompanyId = selectedSuyongga.ProjectCompanyInfoByMeterUnit?.BuildCompanyId;

                                if (baseCompanyId != targetCompanyId)
                                {
                                    DialogManager.Alert(Overlay, $"선택한 수용가의 변경 권한이 없습니다.\r\n관리자에 문의해주세요.");
                                    return;
                                }
                            }
                        }
                    }

                    // A new total-info object is built from the DeepCopy of each part. CityCdInfo
                    // and MeterUnitJobHistoryMemo are assigned directly, without DeepCopy.
                    var clonedSelectedSuyongga = new SuyonggaTotalInfoDtoViewModel
                    {
                        CityCdInfo = selectedSuyongga.CityCdInfo,
                        SuyonggaInfo = selectedSuyongga.SuyonggaInfo?.DeepCopy(),
                        HistoryBySuyonggaMaintenance = selectedSuyongga.HistoryBySuyonggaMaintenance?.DeepCopy(),
                        MeterUnitInfo = selectedSuyongga.MeterUnitInfo?.DeepCopy(),
                        MeterModelInfo = selectedSuyongga.MeterModelInfo?.DeepCopy(),
                        MeterManInfo = selectedSuyongga.MeterManInfo?.DeepCopy(),
                        MeterCaliberInfo = selectedSuyongga.MeterCaliberInfo?.DeepCopy(),
                        ProjectCompanyInfoByMeterUnit = selectedSuyongga.ProjectCompanyInfoByMeterUnit?.DeepCopy(),
                        HistoryByMeterUnitMaintenance = selectedSuyongga.HistoryByMeterUnitMaintenance?.DeepCopy(),
                        MeterUnitJobHistoryMemo = selectedSuyongga.MeterUnitJobHistoryMemo,
                        SuyonggaPhotoOutputItem = selectedSuyongga.SuyonggaPhotoOutputItem?.DeepCopy(),
                        SuyonggaPhotoOutputItem2 = selectedSuyongga.SuyonggaPhotoOutputItem2?.DeepCopy(),
                    };

                    // The search dialog's model name is used only when the target has no
                    // MeterModelInfo.
                    if (clonedSelectedSuyongga.MeterModelInfo == null)
                    {
                        MeterModelName = meterModelName;
                    }
                    else
                    {
                        MeterModelName = clonedSelectedSuyongga.MeterModelInfo.ModelName;
                    }

                    // The target is set last, so every earlier return leaves the parameter's
                    // previous target in place.
                    MeterUnitWorkResultModifyQueryParameter.TargetSuyonggaInfo = clonedSelectedSuyongga;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
            finally
            {
                // Runs on every exit, including early returns and exceptions, so no search VM
                // outlives this call.
                SuyonggaSearchVM?.Dispose();
                SuyonggaSearchVM = null;
            }
        }

        /// <summary>
        /// Copies the base account's number, name and addresses to the clipboard as a single line.
        /// GalraLioRemote sites also get the customer number first.
        /// </summary>
        public void OnCopyBaseSuyonggaInfo(object obj)
        {
            try
            {
                if (!CanCopyBaseSuyonggaInfo(obj)) { return; }

                LogUtil.AddLog($"기준 수용가 정보 복사: " + $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                // A base account without info or without a key shows an important toast and copies
                // nothing to the clipboard.
                if (MeterUnitWorkResultModifyQueryParameter.BaseSuyonggaInfo.SuyonggaInfo == null
                    || string.IsNullOrWhiteSpace(MeterUnitWorkResultModifyQueryParameter.BaseSuyonggaInfo.SuyonggaInfo.SuyPkMain))
                {
                    Overlay.ToastAsync($"기준 수용가 정보가 유효하지 않습니다!", LanvoRix.NotiLevel.IMPORTANT);

                    return;
                }

                var suyonggaManagementNumber = MeterUnitWorkResultModifyQueryParameter.BaseSuyonggaInfo.SuyonggaInfo.SuyonggaNumber;
                var suyonggaCustomerNumber = MeterUnitWorkResultModifyQueryParameter.BaseSuyonggaInfo.SuyonggaInfo.CustomerNumber;
                var suyName = MeterUnitWorkResultModifyQueryParameter.BaseSuyonggaInfo.SuyonggaInfo.SuyName;
                var suyAddr1 = MeterUnitWorkResultModifyQueryParameter.BaseSuyonggaInfo.SuyonggaInfo.SuyAddr1;
                var suyAddr2 = MeterUnitWorkResultModifyQueryParameter.BaseSuyonggaInfo.SuyonggaInfo.SuyAddr2;

                // Each entry pairs a label with a value. The first label follows the site's
                // SuyonggaManagementNumberTitle, so it matches the on-screen field name.
                var varTexts = new[]
                {
                    $"{SuyonggaManagementNumberTitle}:{suyonggaManagementNumber}",
                    $"수용가명:{suyName}",
                    $"주소(도로명):{suyAddr1}",
                    $"주소(지번):{suyAddr2}"
                };

                var arrangedVarTexts = varTexts.ToList();

                // Only the 인천 codes add the customer number here. The CustomerSite setter's
                // default case also shows the customer-number field, but sites that fall into it
                // copy no customer number.
                if (CustomerSite == ServerCode.인천 || CustomerSite == ServerCode.인천_외부)
                {
                    arrangedVarTexts.Insert(0, $"고객번호:{suyonggaCustomerNumber}");
                }

                // The bool returned by SetClipboardText picks which toast is shown.
                if (UtilUI.SetClipboardText(arrangedVarTexts.AggregatedPrint(true, " / ", 1, "항목")))
                {
                    Overlay.ToastAsync($"기준수용가 정보가 클립보드에 복사되었습니다!", LanvoRix.NotiLevel.NORMAL);
                }
                else
                {
                    Overlay.ToastAsync($"기준수용가 정보 복사 실패!", LanvoRix.NotiLevel.IMPORTANT);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        public async void OnShowSuyonggaList(object obj)
        {
            try
            {
                if (!CanShowSuyonggaList(obj)) { return; }

                LogUtil.AddLog($"수용가 목록 보기: " + $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                LogStr = null;
                // IsBusy stays set while the list view is requested. It is cleared on both the
                // normal path and the exception path.
                IsBusy = true;

                // obj must be the account list itself. Anything else, including null, shows the
                // no-selection alert.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyList)
                {
                    // The result view opens with its memo, AS, install-management and remote-unit
                    // actions disabled and its OK button hidden.
                    var wVM = new SuyonggaSearchResultViewModel(MainVM.CustomerInfoVM, false, this, false)
                    {
                        Title = FensaTia.Localization.Res.common_SuyonggaList,

                        OkContents = Res.common_Select,
                        CancelContents = Res.common_Exit,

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

                        IsOkButtonVisible = false,
                    };

                    wVM.SuyonggaTotalInfoListVM.LoadData(suyList);

                    // The call is not awaited and asDialog is false, so IsBusy is cleared as soon
                    // as the request returns.
                    MainVM.RequestMenu(MenuType.수용가검색결과, wVM, asDialog: false);
                }
                else
                {
                    LogStr = $"{FensaTia.Localization.Res.common_NoSelectedSuyongga}";
                    LogUtil.AddLog(LogStr, logType: LogType.ERROR);

                    DialogManager.Alert(Overlay, LogStr);
                }

                IsBusy = false;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
                IsBusy = false;
            }
        }

        public async void OnSuyonggaNumDupCheck(object obj)
        {
            try
            {
                if (!CanSuyonggaNumDupCheck(obj)) { return; }

                LogUtil.AddLog($"수용가번호 중복확인: obj={obj}");

                string? errorLog = null;

                // Both checks run on the cleaned internal value, not on the formatted text that
                // the user typed.
                if (string.IsNullOrWhiteSpace(SuyonggaManagementNumberInternal))
                {
                    DialogManager.Alert(Overlay, $"수용가번호를 입력하세요");

                    return;
                }

                // 데이터 포맷 유효성 검사
                if (SuyonggaManagementNumberInternal.Length != SuyonggaManagementNumberValidCount)
                {
                    DialogManager.Alert(Overlay, $"수용가번호가 유효하지 않습니다({SuyonggaManagementNumberValidCount:N0}자리 숫자를 입력하세요)");

                    return;
                }

                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report(Res.common_Begin ?? "");

                    // The cleaned number is sent as SuyPkFull. Only the count of returned rows is
                    // used below.
                    var queryParam = new SuyonggaDupCheckConditionDtoViewModel
                    {
                        SuyPkFull = SuyonggaManagementNumberInternal,
                    };

                    // AsAsync is false here, unlike in the history search. The page settings are
                    // fixed at FirstPage, 0, 1 and 100.
                    var queryPaginationViewnodelParam = new PaginationQueryItemViewModel<SuyonggaDupCheckConditionDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, queryParam)
                    {
                        AsAsync = false,
                    };

                    var dataQueryResult = await MainVM.FundamentalDataQuerySuyonggaDupCheck(queryPaginationViewnodelParam);

                    var queryResultData = dataQueryResult.QueryResult;

                    if (queryResultData.IsSuccess)
                    {
                        var successList = dataQueryResult.ResultData.DataList;

                        var successCnt = successList.Count();
                        LogUtil.AddLog($"successList={successCnt}", logType: LogType.DEBUG);

                        // One or more matches means the number is already in use; zero means it is
                        // free. Both messages go into errorLog, so the alert after the run shows
                        // either one.
                        if (successCnt > 0)
                        {
                            errorLog = "[" + SuyonggaManagementNumber + "]은(는) \r\n이미 사용중인 수용가 번호입니다.";
                        }
                        else
                        {
                            errorLog = "등록 가능한 수용가 번호 입니다.";
                        }
                    }
                    else
                    {
                        errorLog = dataQueryResult.ErrorLog;

                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}\r\n- {queryResultData.ResultCode}({Res.common_ErrorCode}: {queryResultData.ResultErrorCodeDisplay})\r\n- {queryResultData.Reason}";
                        }
                        else
                        {
                            errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResultData.ResultCode}({Res.common_ErrorCode}: {queryResultData.ResultErrorCodeDisplay})\r\n- {queryResultData.Reason}";
                        }
                    }

                    progress?.Report(Res.common_End ?? "");

                }, Res.common_OnQuery);

                // Set after the progress run whatever its outcome, and before any message is
                // shown.
                IsSuyonggaDupChecked = true;

                // Step 3. 오류 처리
                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    LogUtil.AddLog(errorLog, logType: LogType.ERROR);

                    DialogManager.Alert(Overlay, errorLog);

                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        public async void OnEditModeBySuyonggaToggle(object obj)
        {
            try
            {
                if (!CanEditModeBySuyonggaToggle(obj)) { return; }

                LogUtil.AddLog($"정보수정 토글 : 수용가  " + $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        public async void OnEditModeByPhotoToggle(object obj)
        {
            try
            {
                if (!CanEditModeByPhotoToggle(obj)) { return; }

                LogUtil.AddLog($"정보수정 토글 : 작업사진  " + $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }


        /// <summary>
        /// Each command is created on first access and cached in its field, with the matching Can
        /// method as its CanExecute.
        /// </summary>
        private RelayCommand<object>? _workTypeToggleCommand;
        public ICommand WorkTypeToggleCommand => _workTypeToggleCommand ?? (_workTypeToggleCommand = new RelayCommand<object>(OnWorkTypeToggle, CanWorkTypeToggle));

        private RelayCommand<object>? _searchTargetSuyonggaCommand;
        public ICommand SearchTargetSuyonggaCommand => _searchTargetSuyonggaCommand ?? (_searchTargetSuyonggaCommand = new RelayCommand<object>(OnSearchTargetSuyongga, CanSearchTargetSuyongga));

        private RelayCommand<object>? _copyBaseSuyonggaInfoCommand;
        public ICommand CopyBaseSuyonggaInfoCommand => _copyBaseSuyonggaInfoCommand ?? (_copyBaseSuyonggaInfoCommand = new RelayCommand<object>(OnCopyBaseSuyonggaInfo, CanCopyBaseSuyonggaInfo));

        private RelayCommand<object>? _showSuyonggaListCommand;
        public ICommand ShowSuyonggaListCommand => _showSuyonggaListCommand ?? (_showSuyonggaListCommand = new RelayCommand<object>(OnShowSuyonggaList, CanShowSuyonggaList));

        private RelayCommand<object>? _suyonggaNumDupCheckCommand;
        public ICommand SuyonggaNumDupCheckCommand => _suyonggaNumDupCheckCommand ?? (_suyonggaNumDupCheckCommand = new RelayCommand<object>(OnSuyonggaNumDupCheck, CanSuyonggaNumDupCheck));

        private RelayCommand<object>? _editModeBySuyonggaToggleCommand;
        public ICommand EditModeBySuyonggaToggleCommand => _editModeBySuyonggaToggleCommand ?? (_editModeBySuyonggaToggleCommand = new RelayCommand<object>(OnEditModeBySuyonggaToggle, CanEditModeBySuyonggaToggle));

        private RelayCommand<object>? _editModeByPhotoToggleCommand;
        public ICommand EditModeByPhotoToggleCommand => _editModeByPhotoToggleCommand ?? (_editModeByPhotoToggleCommand = new RelayCommand<object>(OnEditModeByPhotoToggle, CanEditModeByPhotoToggle));

        private AsyncRelayCommand<object>? _showSamplePhotoCommand;
        /// <summary>
        /// AsyncRelayCommand awaits the Task that the handler returns, unlike the async void
        /// handlers that the RelayCommands above wrap.
        /// </summary>
        public IAsyncRelayCommand<object> ShowSamplePhotoCommand => _showSamplePhotoCommand ?? (_showSamplePhotoCommand = new AsyncRelayCommand<object>(OnShowSamplePhoto, CanShowSamplePhoto));

        private AsyncRelayCommand<object>? _photoShowCommand;
        public IAsyncRelayCommand<object> PhotoShowCommand => _photoShowCommand ?? (_photoShowCommand = new AsyncRelayCommand<object>(OnPhotoShow, CanPhotoShow));

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // After the base handling, opens the web manual view with ManualLinkUrl as its
            // parameter.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, 
                null, false, 
                null, default, 
                ManualLinkUrl);
        }

        /// <summary>
        /// Every Can method in this class returns true. The commands are always enabled, and the
        /// guard at the top of each handler never stops it.
        /// </summary>
        public bool CanWorkTypeToggle(object obj)
        {
            return true;
        }

        public bool CanSearchTargetSuyongga(object obj)
        {
            return true;
        }

        public bool CanCopyBaseSuyonggaInfo(object obj)
        {
            return true;
        }

        public bool CanShowSuyonggaList(object obj)
        {
            return true;
        }

        public bool CanSuyonggaNumDupCheck(object obj)
        {
            return true;
        }

        public bool CanEditModeBySuyonggaToggle(object obj)
        {
            return true;
        }

        public bool CanEditModeByPhotoToggle(object obj)
        {
            return true;
        }

        public async Task OnShowSamplePhoto(object obj)
        {
            try
            {
                if (!CanShowSamplePhoto(obj)) { return; }
                LogUtil.AddLog($"사진 예시:");

                // The sample view always receives 계량기_신규설치_설치완료 as its parameter, whatever obj is.
                var actParam = MngTypeResult.계량기_신규설치_설치완료;
                await MainVM.RequestMenu(MenuType.유지관리_작업사진촬영예시, null, false, null, default, actParam);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        public bool CanShowSamplePhoto(object obj)
        {
            return true;
        }

        public async Task OnPhotoShow(object obj)
        {
            try
            {
                if (!CanPhotoShow(obj)) { return; }
                LogUtil.AddLog($"사진 보기:");

                // Needs a selected file in AttatchedInputSectionVM. The viewer gets a new section,
                // so turning on download there leaves the input section's settings as they are.
                var currentSelectedFileItem = AttatchedInputSectionVM.SelectedFileItem;
                var selectedFileKey = currentSelectedFileItem.FileKey;
                var selectedCustomKey = currentSelectedFileItem.CustomKey;

                // Built for meter units, so the new section has the five meter-unit slots.
                var showFileSectionVM = InitAttatchedFileSectionVM(isRmUnit: false);

                showFileSectionVM.IsFileDownloadEnabled = true;
                showFileSectionVM.IsFileCheckEnabled = false;
                showFileSectionVM.IsFileCheckAllEnabled = false;

                // Each index pairs the input section's item with the new section's item and passes
                // both to ReplaceFileItem.
                for (int j = 0; j < AttatchedInputSectionVM.FileRawDataList.Count(); j++)
                {
                    var newFileItem = showFileSectionVM.FileRawDataList.ElementAt(j);
                    var oriFileItem = AttatchedInputSectionVM.FileRawDataList.ElementAt(j);

                    showFileSectionVM.ReplaceFileItem(oriFileItem, newFileItem);
                }

                // The selected file is found again by FileKey in the new section, so the viewer
                // opens on the same picture. No match gives null.
                currentSelectedFileItem = showFileSectionVM.FileRawDataList.FirstOrDefault(i => i.FileKey == currentSelectedFileItem.FileKey);


                await Overlay.RequestMenu(MenuType.IMAGE_VIEW, showFileSectionVM, false, null, default, currentSelectedFileItem);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        public bool CanPhotoShow(object obj)
        {
            return true;
        }

        public override async void Ok(object obj)
        {
            string? errorLog = null;

            try
            {
                LogUtil.AddLog($" " + OkContents, logType: LogType.DEBUG);

                // 계량기업무 처리 정보
                if (MeterUnitWorkResultModifyQueryParameter == null)
                {
                    DialogManager.Alert(Overlay, $"작업결과 변경 설정 정보가 없습니다(MeterUnitWorkResultModifyQueryParameter)");

                    return;
                }

                if (MeterUnitWorkResultModifyQueryParameter.BaseSuyonggaInfo == null
                    || string.IsNullOrWhiteSpace(MeterUnitWorkResultModifyQueryParameter.BaseSuyPkMain))
                {
                    DialogManager.Alert(Overlay, $"기준 수용가정보가 유효하지 않습니다(MeterUnitWorkResultModifyQueryParameter.BaseSuyonggaInfo)");

                    return;
                }

                if (MeterUnitWorkResultModifyQueryParameter.TargetSuyonggaInfo == null
                    || string.IsNullOrWhiteSpace(MeterUnitWorkResultModifyQueryParameter.TargetSuyPkMain))
                {
                    DialogManager.Alert(Overlay, $"대상 수용가정보가 유효하지 않습니다(MeterUnitWorkResultModifyQueryParameter.TargetSuyonggaTotalInfo)");

                    return;
                }

                var baseDateTime = DateTime.Now;
                var regUserInfo = UserInfo;

                errorLog = null;

                // The item is created on the first save, then reused and overwritten field by
                // field on later attempts.
                if (MeterUnitWorkResultModifyQueryParameter.MeterUnitWorkResultModifyItem == null)
                {
                    MeterUnitWorkResultModifyQueryParameter.MeterUnitWorkResultModifyItem = new MeterUnitWorkResultModifyItemDtoViewModel();
                }

                // The maintenance id is 0 and both maintenance keys are null. The account keys and
                // meter map keys come from the parameter's base and target.
                MeterUnitWorkResultModifyQueryParameter.MeterUnitWorkResultModifyItem.MeterMaintenanceId = 0;
                // Move mode sends 작업이전 and swap mode sends 교체등록. The same flag picks the wording
                // of the confirmation below.
                MeterUnitWorkResultModifyQueryParameter.MeterUnitWorkResultModifyItem.TaskType = MeterUnitWorkResultModifyQueryParameter.IsWorkTypeTransfer ? MeterTaskType.작업이전 : MeterTaskType.교체등록;
                MeterUnitWorkResultModifyQueryParameter.MeterUnitWorkResultModifyItem.OriSuyPkMain = MeterUnitWorkResultModifyQueryParameter.BaseSuyPkMain;
                MeterUnitWorkResultModifyQueryParameter.MeterUnitWorkResultModifyItem.TgtSuyPkMain = MeterUnitWorkResultModifyQueryParameter.TargetSuyPkMain;
                MeterUnitWorkResultModifyQueryParameter.MeterUnitWorkResultModifyItem.OriMeterMapKey = MeterUnitWorkResultModifyQueryParameter.BaseMeterSuyonggaMapKey;
                MeterUnitWorkResultModifyQueryParameter.MeterUnitWorkResultModifyItem.TgtMeterMapKey = MeterUnitWorkResultModifyQueryParameter.TargetMeterSuyonggaMapKey;
                MeterUnitWorkResultModifyQueryParameter.MeterUnitWorkResultModifyItem.OriMaintenanceKey = null;
                MeterUnitWorkResultModifyQueryParameter.MeterUnitWorkResultModifyItem.TgtMaintenanceKey = null;
                // This sets the parameter's EditMode, not the dialog's own EditMode that Cancel
                // reads.
                MeterUnitWorkResultModifyQueryParameter.EditMode = EditModeType.MODIFY;

                errorLog = null;

                var taskTypeName = MeterUnitWorkResultModifyQueryParameter.IsWorkTypeTransfer ? "작업결과 이전" : "상호 맞교환";

                // A NO answer returns before any request is sent, and the finally block still
                // clears LogStr and IsBusy.
                if (DialogManager.ConfirmSave(Overlay, $"'{taskTypeName}' 작업결과를 변경하시겠습니까?") == DialogReturnType.YES)
                {
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(Res.common_Begin ?? "");

                        var rawResponseData = await MainVM.DataQueryMeterUnitWorkResultModify(MeterUnitWorkResultModifyQueryParameter);

                        var queryResult = rawResponseData.QueryResult;

                        if (queryResult.IsSuccess)
                        {
                            // A successful transport can still carry a failed ResultData. In that
                            // case errorLog takes the server's ErrorLog, or a fixed message when
                            // that is blank.
                            if (rawResponseData.ResultData?.IsSuccess != true)
                            {
                                errorLog = string.IsNullOrWhiteSpace(rawResponseData.ErrorLog) ? "계량기 작업결과 변경 저장에 실패했습니다." : rawResponseData.ErrorLog;
                            }
                            var actResModifyResult = rawResponseData.ResultData?.Data;

                            // Names the register/export menu and the work-history menu as targets
                            // and this menu as the sender. It is sent whenever
                            // QueryResult.IsSuccess is true, whatever ResultData reports.
                            var reloadMsg = new DataReloadRequestMessageWithTarget<MenuType>(
                                new List<MenuType>()
                                {
                                    MenuType.계량기등록반출관리,
                                    MenuType.계량기작업결과이력,
                                }.Distinct().ToList(),
                                MenuType.계량기_작업결과_변경);

                            MessagingService.SendMessage(reloadMsg);
                        }
                        else
                        {
                            errorLog = rawResponseData.ErrorLog;

                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }
                        }

                        progress?.Report(Res.common_End ?? "");

                    }, $"저장");
                }
                else
                {
                    return;
                }

                // Step 3. 오류 처리
                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    // Any message stops here with an alert, so base.Ok runs only when no message
                    // was set.
                    LogUtil.AddLog(errorLog, logType: LogType.ERROR);

                    DialogManager.Alert(Overlay, errorLog);

                    return;
                }

                // The duplicate-check flag is cleared before the success message and before
                // base.Ok.
                IsSuyonggaDupChecked = false;

                DialogManager.DisplayMessage(Overlay, $"저장 성공");

                base.Ok(obj);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);

                LogStr = "";
                IsBusy = false;
            }
            finally
            {
                // Runs after every path, including early returns, so IsBusy and LogStr are reset
                // even when nothing was sent.
                LogStr = "";
                IsBusy = false;
            }
        }

        public override void Cancel(object obj)
        {
            if (EditMode == EditModeType.VIEW)                      // 입력모드
            {
                if (IsEditMode)                              // 작업사진 수정모드임.
                {
                    var result = DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2);

                    if (result == DialogReturnType.YES)
                    {
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // In VIEW mode without IsEditMode, the base Cancel runs without a prompt.
                    base.Cancel(obj);
                }
            }
            else if (EditMode == EditModeType.MODIFY)                        // 수정모드
            {
                // MODIFY always asks first. A NO answer returns and keeps the dialog open.
                var result = DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2);

                if (result == DialogReturnType.YES)
                {
                    base.Cancel(obj);
                }
                else
                {
                    return;
                }
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                // Base loading runs first. The parameter is then taken only if it is a
                // MeterUnitWorkResultModifyQueryParameterDtoViewModel.
                await base.LoadAsync(loadParam, caller);

                LogUtil.AddLog($"파라미터: {loadParam}");
                IsBusy = true;

                var cts = new CancellationTokenSource();

                var baseDateTime = DateTime.Now;

                LogStr = null;

                // 부모창에서 보낸 파라미터
                if (loadParam is MeterUnitWorkResultModifyQueryParameterDtoViewModel wrkPrm)
                {
                    MeterUnitWorkResultModifyQueryParameter = wrkPrm;
                }
                else
                {
                    // Any other type, including null, leaves the earlier parameter in place and
                    // sets this message.
                    LogStr = $"loadParam type mismatch: {loadParam}";
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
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
                // Clears IsBusy and LogStr on every exit. A mismatch message is alerted before
                // this runs.
                IsBusy = false;
                LogStr = null;
            }
        }

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // Points MessagingService at the shared MessagingManager instance, which Ok uses to
            // send its reload message.
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            // Disposal runs before the base teardown.
            base.Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // disposedValue prevents a second run. The attached section is disposed and its
            // reference cleared only when disposing is true.
            if (disposedValue) { return; }

            if (disposing)
            {
                if (AttatchedInputSectionVM != null)
                {
                    AttatchedInputSectionVM.Dispose();
                    AttatchedInputSectionVM = null;
                }
            }

            base.Dispose(disposing);
        }

        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // as gives null for a wrong type, so a message is added to LogStr and no exception
                // is thrown.
                var queryParam = loadParam as MeterUnitWorkResultModifyQueryParameterDtoViewModel;

                if (queryParam == null)
                {
                    var msg = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = msg;
                    }
                    else
                    {
                        // An existing message is kept, and the new one follows a dashed separator.
                        LogStr += $"\r\n---------------\r\n{msg}";
                    }
                }
                else
                {
                    // Both keys come from the target account: the meter map key from its meter
                    // history and the main key from its account info.
                    var meterKey = queryParam.TargetSuyonggaInfo?.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
                    var suyKey = queryParam.TargetSuyonggaInfo?.SuyonggaInfo?.SuyPkMain;

                    if (string.IsNullOrWhiteSpace(meterKey))
                    {
                        // A missing key sets LogStr and returns before the progress run.
                        LogStr = "계량기 작업 키가 없습니다!";

                        return;
                    }

                    if (string.IsNullOrWhiteSpace(suyKey))
                    {
                        LogStr = "수용가 메인 키가 없습니다!";

                        return;
                    }


                    // The progress run only reports begin and end.
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(Res.common_Begin ?? "");

                        progress?.Report(Res.common_End ?? "");

                    }, Res.common_OnQuery);
                }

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


        // 파일/사진 관리
        private FileItemsViewModel InitAttatchedFileSectionVM(bool isRmUnit, MngType mngType = MngType.NONE)
        {
            // Builds a photo section with five slots. isRmUnit picks the remote-unit labels,
            // otherwise the meter-unit labels, and maxFilesCount is 5 either way.
            var baseDateTime = DateTime.Now;
            var subject = "현장설치 사진";
            var maxFilesCount = 5;
            List<string> phs = placeHoldersByRmUnit;
            List<bool> phmarks = placeHoldersMarkedByRmUnit;

            if (!isRmUnit)
            {
                maxFilesCount = 5;
                phs = placeHoldersByMeterUnit;
                phmarks = placeHoldersMarkedByMeterUnit;
            }

            // IsFileSizeShrinkDisabled is read into isImgeShrink and passed on unchanged. A null
            // MainVM gives false.
            var isImgeShrink = MainVM?.IsFileSizeShrinkDisabled ?? false;

            // The positional flags and placeholder lists go to FileItemsViewModel. The initialiser
            // then turns delete and show on and download and check off, wires PhotoShowCommand,
            // and binds the 예시 sub-action to ShowSamplePhotoCommand.
            var result = new FileItemsViewModel(
                 false,
                 true,  false,  true,
                 maxFilesCount,
                 phs,
                 phmarks,
                 true,
                 null,
                 false,
                 isImgeShrink,
                this)
            {
                Title = subject,
                IsConstraintGuideEnabled = false,
                IsFileDeleteEnabled = true,
                IsFileDownloadEnabled = false,
                IsFileShowEnabled = true,
                IsFileCheckAllEnabled = false,
                IsFileCheckEnabled = false,
                FileShowCommand = PhotoShowCommand,

                IsSubActionEnabled = true,
                IsSubAction2Enabled = false,
                SubActionItem1 = "예시",
                SubActionItem1Command = ShowSamplePhotoCommand,
            };

            // Stamps every file item with the current user and one shared timestamp, so all slots
            // in the section carry the same base time.
            foreach (var item in result.FileRawDataList)
            {
                item.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, baseDateTime, UserInfo);
            }

            return result;
        }
    }
}
