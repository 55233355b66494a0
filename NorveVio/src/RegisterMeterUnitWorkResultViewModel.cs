/*
 * Backs a dialog for entering, editing or viewing a meter work result, holding the lookup lists,
 * per-site labels and number masks, and the photo section the dialog binds to. The constructor
 * pulls the current user, the customer site and shared reference data from the ViewModelMain
 * singleton. It puts a "-----" dummy entry at the head of each lookup list and selects it, then
 * builds the photo attachment section, and calls InitMapVM last. Setting CustomerSite rewrites
 * titles and masks, and each change of the management-number mask recomputes how many characters a
 * complete number has. Setting a management number stores a digits-only copy and mirrors the raw
 * text into the save item's TempSuyonggaInfo.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.NetworkInformation;
using LanvoRix;
using AlraVio;
using FensaTia;
using FensaTia.Localization;
using DorleZo;

using FenteTro;
using CommunityToolkit.Mvvm.Input;


namespace NorveVio
{
    public partial class RegisterMeterUnitWorkResultViewModel : DialogViewModel
    {
        #region Fields

        /// <summary>
        /// Backing field for CustomerSite; its setter does the per-site title and mask switching,
        /// so assign through the property, not this field.
        /// </summary>
        private ServerCode _customerSite;
        private string? _customerSiteName;
        private bool _asCompanyRole;
        private QueryFilterGroupType _queryFilterGroup;
        /// <summary>
        /// Count of mask characters left after the dashes are removed from
        /// SuyonggaManagementNumberFormat; kept in step by that property's setter and by the
        /// constructor.
        /// </summary>
        private int _suyonggaManagementNumberValidCount;
        private string? _suyonggaManagementNumber;
        /// <summary>
        /// Receives the output of ExtractDigitsOnly on the management number, while
        /// _suyonggaManagementNumber keeps the text as entered.
        /// </summary>
        private string? _suyonggaManagementNumberInternal;
        private string? _suyonggaCustomerNumber;
        private string? _suyonggaCustomerNumberInternal;
        private string? _meterUnitNumber;
        private string? _meterUnitNumberAsRawNumber;
        private int _selectedProjectId;
        private int _selectedCompanyId;
        private int _selectedProjectCompanyMapId;
        private TreeViewItemByProjectInfoViewModel? _selectedTargetProject;
        private IEnumerable<TreeViewItemByProjectCompanyInfoViewModel>? _companyList;
        private TreeViewItemByProjectCompanyInfoViewModel? _selectedCompany;
        private bool _isSuyonggaDupChecked;
        private EditModeType _editMode;
        private bool _isEditMode;
        private bool _isEditModeOnSuyonggaInfo;
        private bool _isEditOnSuyonggaInfoVisible;
        private bool _isEditModeOnMeterUnitInfo;
        private bool _isEditOnMeterUnitInfoVisible;
        private bool _isEditModeOnMeterUnitPhoto;
        private bool _isEditOnMeterUnitPhotoVisible;
        private SuyonggaTotalInfoDtoViewModel? _targetSuyonggaInfo;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _targetSuyonggaInfoList;
        private int _targetSuyonggaInfoListCount;
        private FileItemsViewModel? _attatchedInputSectionVM;
        private int _defectExpirationYear;
        private CommonCodeInfoDtoViewModel? _buildingUseSelected;
        private CommonCodeInfoDtoViewModel? _businessSectorSelected;
        private MeterManInfoDtoViewModel? _meterManSelected;
        private MeterUnitModelInfoDtoViewModel? _productionCompanySelected;
        private CommonCodeInfoDtoViewModel? _meterUnitTypeSelected;
        private MeterCaliberInfoDtoViewModel? _selectedCaliberType;
        private UserItemInfo? _meterUnitWorkerSelected;
        private CommonCodeInfoDtoViewModel? _meterUnitRemarkSelected;
        private DateTime? _newMeterExpireDate;
        private DateTime _defectExpirationDate;
        private QuarelixMapViewModel? _mapVM;
        private bool _isStep3Success;
        private bool _hasErrorByLonLatOri;
        private bool _hasErrorByLonLat;
        private bool _hasErrorByBorderCross;
        private string? _address;
        private string? _addressByOld;
        private double? _lat;
        private double? _lon;
        private string? _addressByMod;
        private string? _addressByModOld;
        private double _latByMod;
        private double _lonByMod;

        /// <summary>
        /// Placeholder captions and their marked flags are parallel lists: entry i of each marks
        /// list belongs to entry i of its captions list, so both lists of a pair must keep the same
        /// length, five here.
        /// </summary>
        private List<string> placeHoldersByRmUnit = new() { "계량기 지침/기물번호", "철거/회수 원격단말기 QR코드", "신규 설치 원격단말기 설치환경", "신규 설치 원격단말기 QR코드", "설치함 전경 주소/호수" };
        private List<bool> placeHoldersMarkedByRmUnit = new() { true, true, true, true, true };
        /// <summary>
        /// These meter-unit captions and flags are the ones handed to the photo section in the
        /// constructor, together with a slot count of five.
        /// </summary>
        private List<string> placeHoldersByMeterUnit = new() { "신규 계량기", "설치지침/기물번호", "계량기함 전경", "설치환경 전경", "주소/호수" };
        private List<bool> placeHoldersMarkedByMeterUnit = new() { true, true, true, true, true };

        /// <summary>
        /// The title and mask defaults here match the fallback branch of the CustomerSite setter,
        /// so they stand whenever that setter makes no change.
        /// </summary>
        private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
        /// <summary>
        /// Twenty mask characters once the dashes are removed (2+5+3+3+4+2+1).
        /// </summary>
        private string _suyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";
        private string _suyonggaCustomerNumberTitle = Res.common_CustomerNumber;
        /// <summary>
        /// Nine mask characters once the dash is removed (3+6).
        /// </summary>
        private string _suyonggaCustomerNumberFormat = "AAA-AAAAAA";
        private string _phoneNumber = "";
        private string _cellPhoneNumber = "";
        private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;
        private string _meterUnitTypeTitle = Res.common_MeterUnitType;
        private string _meterCategoryTitle = Res.common_MeterUnitCategory;
        private string _faucetStatusTitle = Res.common_ControlCode;

        private ObservableCollection<TreeViewItemByProjectInfoViewModel> _targetProjectList = new();
        private ApprovalStatus _grantStatus = ApprovalStatus.ALL;
        private ObservableCollection<CommonCodeInfoDtoViewModel> _buildingUseList = new();
        private ObservableCollection<CommonCodeInfoDtoViewModel> _businessSectorList = new();
        private ObservableCollection<MeterManInfoDtoViewModel> _meterManList = new();
        private ObservableCollection<MeterUnitModelInfoDtoViewModel> _productionCompanyList = new();
        private ObservableCollection<CommonCodeInfoDtoViewModel> _meterUnitTypeList = new();
        private ObservableCollection<MeterCaliberInfoDtoViewModel> _caliberTypeList = new();
        private ObservableCollection<MngRst> _meterUnitWorkResultList = new();
        /// <summary>
        /// Starts at NONE, which is also the first entry the constructor puts in the result list.
        /// </summary>
        private MngRst _meterUnitWorkResultSelected = MngRst.NONE;
        private ObservableCollection<UserItemInfo> _meterUnitWorkerList = new();
        private Dictionary<int, IEnumerable<UserItemInfo>> _userInfoListDictByCompany = new();
        private ObservableCollection<CommonCodeInfoDtoViewModel> _meterUnitRemarkList = new();
        /// <summary>
        /// Starts as an empty sequence rather than null, so it can be enumerated before any step-3
        /// check has filled it.
        /// </summary>
        private IEnumerable<InstallCompletionInfoErrorType> _errorByStep3List = Enumerable.Empty<InstallCompletionInfoErrorType>();

        #endregion

        #region Commands

        private RelayCommand<object>? _showSuyonggaListCommand;
        private RelayCommand<object>? _suyonggaNumDupCheckCommand;
        private RelayCommand<object>? _editModeBySuyonggaToggleCommand;
        private RelayCommand<object>? _editModeByMeterUnitToggleCommand;
        private RelayCommand<object>? _editModeByPhotoToggleCommand;
        private AsyncRelayCommand<object>? _showSamplePhotoCommand;
        private AsyncRelayCommand<object>? _photoShowCommand;

        #endregion

        #region 계량기작업결과 vs 계량기작업계획

        #region Metering Plan

        private MeterUnitWorkResultHistoryDetailDtoViewModel? _meterUnitWorkResultHistoryDetailInfo;
        public MeterUnitWorkResultHistoryDetailDtoViewModel? MeterUnitWorkResultHistoryDetailInfo
        {
            get => _meterUnitWorkResultHistoryDetailInfo;
            set => SetProperty(ref _meterUnitWorkResultHistoryDetailInfo, value);
        }

        #endregion

        #region Metering Menu

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        private RegisterMeterUnitWorkResultItemDtoViewModel _registerMeterUnitWorkResultItem;
        public RegisterMeterUnitWorkResultItemDtoViewModel RegisterMeterUnitWorkResultItem
        {
            get => _registerMeterUnitWorkResultItem;
            set => SetProperty(ref _registerMeterUnitWorkResultItem, value);
        }

        /// <summary>
        /// Separate item that saving reads from; the SuyonggaManagementNumber setter writes the
        /// entered number into its TempSuyonggaInfo, and the displayed item above is left
        /// untouched.
        /// </summary>
        private RegisterMeterUnitWorkResultItemDtoViewModel _registerMeterUnitWorkResultItemForSave;
        public RegisterMeterUnitWorkResultItemDtoViewModel RegisterMeterUnitWorkResultItemForSave
        {
            get => _registerMeterUnitWorkResultItemForSave;
            set => SetProperty(ref _registerMeterUnitWorkResultItemForSave, value);
        }

        #endregion

        #endregion

        #region Site Settings

        public ServerCode CustomerSite
        {
            get => _customerSite;
            set
            {
                // SetProperty returns true only when the value really changes, so assigning the
                // current site again rewrites no titles or masks.
                if (SetProperty(ref _customerSite, value))
                {
                    // Each matched case ends in return; a site that matches no case falls through
                    // to the defaults after the switch. Cases set only some properties, so the
                    // rest keep whatever an earlier site or the field initializers left.
                    switch (_customerSite)
                    {
                        case ServerCode.인천:
                        case ServerCode.인천_외부:
                            SuyonggaCustomerNumberTitle = Res.common_CustomerNumber;
                            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            SuyonggaCustomerNumberFormat = "AAA-AAAAAA";
                            SuyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";
                            MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                            MeterUnitTypeTitle = Res.common_Type2;
                            MeterCategoryTitle = Res.common_MeterUnitCategory;
                            FaucetStatusTitle = Res.common_FaucetStatus;
                            return;
                        // No case except the 인천 pair and the fallback sets the customer-number
                        // title and mask, so for these sites those values carry over unchanged.
                        case ServerCode.부천:
                        case ServerCode.부천_외부:
                        case ServerCode.부천_운영:
                            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            // Nineteen mask characters without dashes (2+4+3+3+4+2+1), one fewer
                            // than the 인천 mask.
                            SuyonggaManagementNumberFormat = "AA-AAAA-AAA-AAA-AAAA-AA-A";
                            MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                            MeterUnitTypeTitle = Res.common_Type2;
                            MeterCategoryTitle = Res.common_MeterUnitCategory;
                            FaucetStatusTitle = Res.common_ControlCode;
                            return;
                        case ServerCode.시흥:
                        case ServerCode.시흥_외부:
                            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            // Twelve mask characters without dashes (3+3+4+2).
                            SuyonggaManagementNumberFormat = "AAA-AAA-AAAA-AA";
                            MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                            MeterUnitTypeTitle = Res.common_Type2;
                            MeterCategoryTitle = Res.common_MeterUnitCategory;
                            FaucetStatusTitle = Res.common_ControlCode;
                            return;
                        // Cases from here through 개발서버/포팅서버 leave MeterCategoryTitle as it was,
                        // except 시연.
                        case ServerCode.고양:
                        case ServerCode.고양_외부:
                        case ServerCode.고양_DMZ:
                            SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            // Thirteen mask characters without dashes (2+2+3+6); the development
                            // and porting servers use the same mask.
                            SuyonggaManagementNumberFormat = "AA-AA-AAA-AAAAAA";
                            MeterUnitNumberTitle = Res.common_UniqueNumber;
                            MeterUnitTypeTitle = Res.common_Type;
                            FaucetStatusTitle = Res.common_ControlCode;
                            return;
                        case ServerCode.구리:
                        case ServerCode.구리_외부:
                        case ServerCode.구리_DMZ:
                            SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            SuyonggaManagementNumberFormat = "AA-AAA-AAAA-AAAA";
                            MeterUnitNumberTitle = Res.common_UniqueNumber;
                            MeterUnitTypeTitle = Res.common_Type;
                            FaucetStatusTitle = Res.common_ControlCode;
                            return;
                        case ServerCode.충주:
                        case ServerCode.충주_외부:
                            SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            // Thirteen mask characters without dashes (2+1+5+5).
                            SuyonggaManagementNumberFormat = "AA-A-AAAAA-AAAAA";
                            MeterUnitNumberTitle = Res.common_UniqueNumber;
                            MeterUnitTypeTitle = Res.common_Type;
                            FaucetStatusTitle = Res.common_ControlCode;
                            return;
                        case ServerCode.담양:
                        case ServerCode.담양_외부:
                            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            // Fifteen mask characters without dashes (3+3+4+4+1).
                            SuyonggaManagementNumberFormat = "AAA-AAA-AAAA-AAAA-A";
                            MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                            MeterUnitTypeTitle = Res.common_Type;
                            FaucetStatusTitle = Res.common_ControlCode;
                            return;
                        case ServerCode.안성:
                        case ServerCode.안성_외부:
                            SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            SuyonggaManagementNumberFormat = "AA-AAA-AAAA-AAAA";
                            MeterUnitNumberTitle = Res.common_UniqueNumber;
                            MeterUnitTypeTitle = Res.common_Type;
                            FaucetStatusTitle = Res.common_ControlCode;
                            return;
                        case ServerCode.시연:
                            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            SuyonggaManagementNumberFormat = "AA-AAAA-AAA-AAA-AAAA-AA-A";
                            MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                            MeterUnitTypeTitle = Res.common_Type2;
                            MeterCategoryTitle = Res.common_MeterUnitCategory;
                            FaucetStatusTitle = Res.common_ControlCode;
                            return;
                        case ServerCode.개발서버:
                        case ServerCode.포팅서버:
                            SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            SuyonggaManagementNumberFormat = "AA-AA-AAA-AAAAAA";
                            MeterUnitNumberTitle = Res.common_UniqueNumber;
                            MeterUnitTypeTitle = Res.common_Type;
                            FaucetStatusTitle = Res.common_ControlCode;
                            return;
                    }

                    // Fallback for unlisted sites; it sets the same eight values as the 인천 cases,
                    // including the customer-number title and mask.
                    SuyonggaCustomerNumberTitle = Res.common_CustomerNumber;
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    SuyonggaCustomerNumberFormat = "AAA-AAAAAA";
                    SuyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_FaucetStatus;
                }
            }
        }

        public string? CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }

        public bool AsCompanyRole
        {
            get => _asCompanyRole;
            set => SetProperty(ref _asCompanyRole, value);
        }

        public QueryFilterGroupType QueryFilterGroup
        {
            get => _queryFilterGroup;
            set => SetProperty(ref _queryFilterGroup, value);
        }

        public string SuyonggaManagementNumberTitle
        {
            get => _suyonggaManagementNumberTitle;
            set => SetProperty(ref _suyonggaManagementNumberTitle, value);
        }

        public string SuyonggaManagementNumberFormat
        {
            get => _suyonggaManagementNumberFormat;
            set
            {
                if (SetProperty(ref _suyonggaManagementNumberFormat, value))
                {
                    // Trims the mask, drops every dash and counts what is left; a null mask gives
                    // 0. For "AAA-AAA-AAAA-AA" this is 12. The count updates only when the mask
                    // actually changes.
                    SuyonggaManagementNumberValidCount = _suyonggaManagementNumberFormat?.Trim()?.Replace("-", "")?.Length ?? 0;
                }
            }
        }

        public int SuyonggaManagementNumberValidCount
        {
            get => _suyonggaManagementNumberValidCount;
            set => SetProperty(ref _suyonggaManagementNumberValidCount, value);
        }

        public string? SuyonggaManagementNumber
        {
            get => _suyonggaManagementNumber;
            set
            {
                if (SetProperty(ref _suyonggaManagementNumber, value))
                {
                    // The digits-only copy is taken on each change, so the two fields stay in
                    // step; the raw text keeps its dashes.
                    SuyonggaManagementNumberInternal = _suyonggaManagementNumber.ExtractDigitsOnly();

                    // Nothing is mirrored while the save item is unset, so a number entered before
                    // that item is assigned reaches only this view model.
                    if (RegisterMeterUnitWorkResultItemForSave != null)
                    {
                        // Creates the temporary customer record on first use, so later assignments
                        // write into the same instance.
                        if (RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo == null)
                        {
                            RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo = new TempSuyonggaInfoDtoViewModel(null);
                        }

                        // The save item gets the number as entered, with dashes, not the
                        // digits-only copy.
                        RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.SuyonggaNumber = _suyonggaManagementNumber;
                    }
                }
            }
        }

        #endregion

        public RegisterMeterUnitWorkResultViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "계량기작업결과이력(신설) - 계량기작업결과등록/수정/상세 VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            TitleText = "계량기작업결과이력(신설) - 상세보기";

            // Goes through the property so the site's titles and masks are applied; if the site
            // equals the field's current value, nothing is rewritten and the field initializers
            // stand.
            CustomerSite = MainVM.CustomerSite;

            // One timestamp for the whole construction; the same value stamps every attached file
            // entry further down.
            var now = DateTime.Now;
            var endOfToday = now.EndOfDay();

            // Set directly because the mask setter recalculates only on a change. When the site
            // keeps the initial mask, the count would otherwise stay 0; with the default mask it
            // becomes 20.
            SuyonggaManagementNumberValidCount = SuyonggaManagementNumberFormat?.Trim()?.Replace("-", "")?.Length ?? 0;

            UserInfoListDictByCompany = MainVM.UserInfoListDictByCompany;

            #region BuildingUseList
            // One dummy instance shared by four lists: building use, business sector, meter type
            // and remark. A change to its fields shows in all four, and its MstIndex stays
            // BuildingUse in each.
            var firstItem = new CommonCodeInfoDtoViewModel(null)
            {
                MstType = MstType.직접입력,
                MstIndex = CommonIndex.BuildingUse,
                MstName = "-----",
                MstDisplayName = "-----",
                IsDummy = true
            };

            // The dummy goes in first, so it sits at index 0 whether or not reference data exists.
            BuildingUseList.Add(firstItem);

            if (!MainVM.CommonCodeByBuildingUseList.IsNullOrEmpty())
            {
                BuildingUseList.AddRange(MainVM.CommonCodeByBuildingUseList);
            }

            // Because the dummy is first, this always selects the "-----" placeholder, never real
            // data.
            BuildingUseSelected = BuildingUseList.FirstOrDefault();
            #endregion

            #region BusinessSectorList

            // Same object as the building-use dummy, not a copy.
            BusinessSectorList.Add(firstItem);

            if (!MainVM.CommonCodeByBusinessSectorCodeList.IsNullOrEmpty())
            {
                BusinessSectorList.AddRange(MainVM.CommonCodeByBusinessSectorCodeList);
            }

            BusinessSectorSelected = BusinessSectorList.FirstOrDefault();

            #endregion

            #region MeterManList
            // Meter staff, model, and caliber lists each use their own dummy type, since their
            // item types differ from the common-code items.
            var firstItem2 = new MeterManInfoDtoViewModel(null)
            {
                MeterManDisplayName = "-----",
                IsDummy = true
            };

            MeterManList.Add(firstItem2);

            if (!MainVM.MeterManInfoList.IsNullOrEmpty())
            {
                MeterManList.AddRange(MainVM.MeterManInfoList);
            }

            MeterManSelected = MeterManList.FirstOrDefault();
            #endregion

            // If the main filter has no projects, TargetProjectList stays the empty collection
            // from its initializer and SelectedTargetProject is not assigned here.
            if (!MainVM.QueryFilterByMeterUnitVM.TargetProjectList.IsNullOrEmpty())
            {
                // Drops both the dummy and the select-all dummy entries, so only real projects can
                // be chosen and the first real one becomes the selection.
                var targetProjectList = MainVM.QueryFilterByMeterUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);
                TargetProjectList = new(targetProjectList);
                SelectedTargetProject = TargetProjectList.FirstOrDefault();
            }

            #region ProductionCompanyList
            var lastItem2 = new MeterUnitModelInfoDtoViewModel(null)
            {
                ModelName = "-----",
                IsDummy = true
            };

            // Clear runs before the dummy is added, so the dummy ends up at index 0 and this list
            // is rebuilt from MainVM data alone.
            ProductionCompanyList.Clear();

            ProductionCompanyList.Add(lastItem2);

            if (!MainVM.MeterUnitModelInfoList.IsNullOrEmpty())
            {
                ProductionCompanyList.AddRange(MainVM.MeterUnitModelInfoList);
            }

            ProductionCompanySelected = ProductionCompanyList.FirstOrDefault();
            #endregion

            #region MeterUnitTypeList

            // The shared common-code dummy again heads this list, so the default selection is
            // "-----".
            MeterUnitTypeList.Add(firstItem);

            if (!MainVM.CommonCodeByMeterUnitTypeCodeList.IsNullOrEmpty())
            {
                MeterUnitTypeList.AddRange(MainVM.CommonCodeByMeterUnitTypeCodeList);
            }

            MeterUnitTypeSelected = MeterUnitTypeList.FirstOrDefault();
            #endregion

            #region CaliberTypeList
            // Caliber entries get their own "-----" dummy marked IsDummy, selected by default like
            // the others.
            var firstItem3 = new MeterCaliberInfoDtoViewModel(null)
            {
                MeterCaliberName = "-----",
                IsDummy = true
            };

            CaliberTypeList.Add(firstItem3);

            if (!MainVM.MeterCaliberInfoList.IsNullOrEmpty())
            {
                CaliberTypeList.AddRange(MainVM.MeterCaliberInfoList);
            }

            SelectedCaliberType = CaliberTypeList.FirstOrDefault();
            #endregion

            #region MeterUnitRemarkList

            // Remark list reuses the shared common-code dummy, making it the fourth list to hold
            // that instance.
            MeterUnitRemarkList.Add(firstItem);

            if (!MainVM.CommonCodeByMeterUnitRemarkList.IsNullOrEmpty())
            {
                MeterUnitRemarkList.AddRange(MainVM.CommonCodeByMeterUnitRemarkList);
            }

            MeterUnitRemarkSelected = MeterUnitRemarkList.FirstOrDefault();
            #endregion

            #region MeterUnitWorkResultList

            // The result choices are fixed to three values in this order, so NONE is the initial
            // selection.
            MeterUnitWorkResultList = new()
            {
                MngRst.NONE,
                MngRst.작업불가,
                MngRst.완료
            };

            MeterUnitWorkResultSelected = MeterUnitWorkResultList.FirstOrDefault();

            #endregion

            #region Metering Menu

            if (!MainVM.CommonCodeByGlobalSettingList.IsNullOrEmpty())
            {
                // Takes the first global setting whose MstCode matches and reads its MstName; a
                // missing setting yields null.
                var meterDefectExpirationYear = MainVM.CommonCodeByGlobalSettingList.FirstOrDefault(i => i.MstCode == "METER_DEFECT_EXPIRATION_YEAR")?.MstName;

                // Only a non-blank value that parses as an int is applied; for example "abc" or an
                // empty name leaves DefectExpirationYear at its previous value.
                if (!string.IsNullOrWhiteSpace(meterDefectExpirationYear) && int.TryParse(meterDefectExpirationYear, out int defectExpirationYear))
                {
                    DefectExpirationYear = defectExpirationYear;
                }
            }

            // Falls back to false when the flag cannot be read, and is passed to the photo section
            // as its file-size option.
            bool useNewFileSizeLogic = MainVM?.IsFileSizeShrinkDisabled ?? false;
            // Photo section with five slots, fed the meter-unit captions and marks. It wires three
            // command properties by reading them now: one toggles photo edit mode, one shows
            // sample photos, one opens a photo. Deletion and download are switched off here,
            // viewing is on.
            AttatchedInputSectionVM = new FileItemsViewModel(false, true, false, true, 5, placeHoldersByMeterUnit, placeHoldersMarkedByMeterUnit, true, null, false, useNewFileSizeLogic, this)
            {
                Title = "계량기 작업사진",
                IsConstraintGuideEnabled = true,
                IsSubActionEnabled = true,
                SubActionItem1 = "사진수정",
                SubActionItem1Command = EditModeByPhotoToggleCommand,
                IsSubAction2Enabled = true,
                SubActionItem2 = "예시",
                SubActionItem2Command = ShowSamplePhotoCommand,
                FileShowCommand = PhotoShowCommand,
                IsFileDeleteEnabled = false,
                IsFileDownloadEnabled = false,
                IsFileShowEnabled = true                
            };

            // Stamps each file entry the section already holds with the current user's ID,
            // sequence ID, the shared timestamp and user info, passing false as the last flag.
            foreach (var let in AttatchedInputSectionVM.FileRawDataList)
            {
                let.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo, false);
            }

            #endregion

            #region Map

            // Runs last, after the lists, selections and photo section are in place.
            InitMapVM();

            #endregion
        }
    }
}
